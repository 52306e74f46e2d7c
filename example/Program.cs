// Does the host's part: loads the plugins folder's DLLs as BepInEx does, then calls the plug-in's Awake as Unity does.
using BepInEx;
using HarmonyLib;
using MixtapeFix;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

Paths.PluginPath = Path.GetFullPath(args[0]);
foreach (string dll in Directory.GetFiles(Paths.PluginPath, "*.dll", SearchOption.AllDirectories))
{
    Assembly.LoadFrom(dll);
}

AccessTools.Method(typeof(MixtapeFixPlugin), "Awake").Invoke(new MixtapeFixPlugin(), null);

MethodInfo getAllTracks = AccessTools.Method("Spookbox.Mixtape:GetAllTracks");
if (getAllTracks != null)
{
    foreach (string track in (List<string>)getAllTracks.Invoke(null, null))
    {
        Console.WriteLine(track);
    }
}
