/*
 * Extends another plugin's Mixtape track list, found by reflection, with tracks from nested
 * folders. Awake looks up the Mixtape methods by name and stops if any is absent. It then patches
 * GetAllTracks with AllTracks and calls Load only if the patch changed the list. AllTracks adds
 * tracks from every folder named SpookboxMixtape under the plugin path, keeps one track per file
 * name and sorts by name. It relies on getTracksFromDir being set in Awake.
 */
using BepInEx;
using BepInEx.Logging;
using HarmonyLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace MixtapeFix
{
    [BepInPlugin("NortaTia.MixtapeFix", "MixtapeFix", "1.0.0")]
    [BepInDependency("xerren.cwspookbox", BepInDependency.DependencyFlags.SoftDependency)]
    public class MixtapeFixPlugin : BaseUnityPlugin
    {
        /// <summary>
        /// Static so the static postfix can log too.
        /// </summary>
        internal static new ManualLogSource Logger { get; private set; }

        private void Awake()
        {
            Logger = base.Logger;
            MethodInfo getAllTracks = AccessTools.Method("Spookbox.Mixtape:GetAllTracks");
            getTracksFromDir = AccessTools.Method("Spookbox.Mixtape:GetTracksFromDir");

            MethodInfo load = AccessTools.Method("Spookbox.Mixtape:Load");
            if (getAllTracks == null || getTracksFromDir == null || load == null)
            {
                Logger.LogWarning("Spöökbox not found, nothing to fix");
                return;
            }

            // Snapshot taken before patching, for comparison with the patched result.
            List<string> previousTracks = (List<string>)getAllTracks.Invoke(null, null);

            // From here on, every GetAllTracks result passes through AllTracks.
            new Harmony("NortaTia.MixtapeFix").Patch(getAllTracks, postfix: new HarmonyMethod(typeof(MixtapeFixPlugin), nameof(AllTracks)));

            List<string> updatedTracks = (List<string>)getAllTracks.Invoke(null, null);
            // Order-sensitive: a list that was only re-sorted also counts as changed and triggers
            // Load.
            if (!previousTracks.SequenceEqual(updatedTracks, StringComparer.OrdinalIgnoreCase))
            {
                load.Invoke(null, null);
            }
        }

        private static void AllTracks(ref List<string> __result)
        {
            // Recursive search for folders named exactly TracksDirName.
            IEnumerable<string> extraTracks = Directory.GetDirectories(Paths.PluginPath, TracksDirName, SearchOption.AllDirectories)
                .SelectMany(dir => (IEnumerable<string>)getTracksFromDir.Invoke(null, new object[] { dir }));

            List<string> tracks = new List<string>();
            HashSet<string> addedTracks = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Original tracks come first, so on a name clash they win; a/x.ogg then b/X.OGG keeps
            // only a/x.ogg.
            foreach (string track in __result.Concat(extraTracks))
            {
                if (addedTracks.Add(Path.GetFileName(track)))
                {
                    tracks.Add(track);
                }
            }

            // Compares counts only, so added and dropped entries that balance out go unlogged.
            if (tracks.Count != __result.Count)
            {
                Logger.LogInfo($"Track list: {__result.Count} found by Spöökbox -> {tracks.Count} after adding nested folders and removing duplicates");
            }

            // Sorted by file name alone, ignoring folder and case.
            __result = tracks
                .OrderBy(Path.GetFileName, StringComparer.InvariantCultureIgnoreCase)
                .ToList();
        }

        private const string TracksDirName = "SpookboxMixtape";

        /// <summary>
        /// Set in Awake before the patch is applied.
        /// </summary>
        private static MethodInfo getTracksFromDir;
    }
}
