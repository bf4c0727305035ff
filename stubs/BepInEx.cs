// Stand-in for the BepInEx plugin loader (with MonoMod, which it ships): only what the plugin uses.
using System;
using System.Reflection;
using BepInEx.Logging;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public string Name;
        /// <summary>
        /// Keeps only the name, while the BepInEx attribute also keeps the GUID and version.
        /// </summary>
        public BepInPlugin(string guid, string name, string version) { Name = name; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute
    {
        public enum DependencyFlags { HardDependency = 1 }
        /// <summary>
        /// Drops both arguments, which BepInEx records.
        /// </summary>
        public BepInDependency(string guid, DependencyFlags flags) { }
    }

    public class PluginInfo { }

    public class BaseUnityPlugin : MonoBehaviour
    {
        public PluginInfo Info { get; } = new PluginInfo();
        protected ManualLogSource Logger { get; }

        protected BaseUnityPlugin()
        {
            Logger = new ManualLogSource(GetType().GetCustomAttribute<BepInPlugin>().Name);
        }
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        private readonly string sourceName;
        public ManualLogSource(string sourceName) { this.sourceName = sourceName; }
        public void LogDebug(object data) => Console.WriteLine($"[Debug:{sourceName}] {data}");
    }
}

namespace BepInEx.Configuration { internal class Placeholder { } }
namespace MonoMod.RuntimeDetour { internal class Placeholder { } }
