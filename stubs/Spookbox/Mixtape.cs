// Stand-in for the Spöökbox mod: a small working replacement of its mixtape, only the members MixtapeFix calls.
using BepInEx;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Spookbox
{
    public static class Mixtape
    {
        /// <summary>Tracks in plugins/&lt;mod&gt;/SpookboxMixtape only, none deeper.</summary>
        public static List<string> GetAllTracks() => Directory.GetDirectories(Paths.PluginPath)
            .Select(dir => Path.Combine(dir, "SpookboxMixtape"))
            .Where(Directory.Exists)
            .SelectMany(GetTracksFromDir)
            .ToList();

        public static IEnumerable<string> GetTracksFromDir(string dir) => Directory.GetFiles(dir);

        public static void Load()
        {
            foreach (string track in GetAllTracks())
            {
                Console.WriteLine($"Loaded {track}");
            }
        }
    }
}
