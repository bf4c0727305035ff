/*
 * Loads an asset bundle that is embedded as a manifest resource in this assembly and exposes it
 * statically to the rest of the plugin.
 */
using System.IO;
using System.Reflection;
using UnityEngine;

namespace VoidScorpion
{
    internal class Assets
    {
        public static AssetBundle MainAssets { get; private set; }

        public static void Init()
        {
            // Init must run before anything reads MainAssets, and the resource stream is disposed
            // once loading returns.
            using (Stream assetStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("VoidScorpion.voidscorpion"))
            {
                MainAssets = AssetBundle.LoadFromStream(assetStream);
            }
        }
    }
}
