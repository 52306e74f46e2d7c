// Stand-in for the BepInEx plug-in framework: only the members MixtapeFix uses.
using BepInEx.Logging;
using System;
using System.Reflection;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// This stub keeps only Name and drops GUID and Version, which the real BepInPlugin exposes
        /// as properties.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version) => this.Name = Name;

        public string Name { get; }
    }

    public class BepInDependency : Attribute
    {
        public enum DependencyFlags { SoftDependency }

        public BepInDependency(string DependencyGUID, DependencyFlags Flags)
        {
        }
    }

    public abstract class BaseUnityPlugin
    {
        protected ManualLogSource Logger { get; }

        protected BaseUnityPlugin() => Logger = new ManualLogSource(GetType().GetCustomAttribute<BepInPlugin>().Name);
    }

    public static class Paths
    {
        /// <summary>The plugins folder; the host sets it.</summary>
        public static string PluginPath { get; set; }
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource(string sourceName)
    {
        public void LogInfo(object data) => Log("Info", data);

        public void LogWarning(object data) => Log("Warning", data);

        private void Log(string level, object data) => Console.WriteLine($"[{level}:{sourceName}] {data}");
    }
}
