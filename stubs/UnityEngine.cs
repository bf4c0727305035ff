// Stand-in for the Unity engine: only what the plugin, the start and the tests use.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Tests only for null, while Unity's check also fails for destroyed objects.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class Sprite : Object { }

    public class Component : Object
    {
        public GameObject gameObject;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // As the engine does, a new component's Awake runs as soon as it is added.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }
    }

    // A bundle is a zip archive here; an asset is named by its path in the archive.
    public class AssetBundle : Object
    {
        private List<string> paths;

        public static AssetBundle LoadFromStream(Stream stream)
        {
            using (ZipArchive zip = new ZipArchive(stream))
            {
                return new AssetBundle { paths = zip.Entries.Select(e => e.FullName).ToList() };
            }
        }

        public T LoadAsset<T>(string name) where T : Object, new() => paths.Contains(name) ? new T { name = name } : null;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();
        /// <summary>
        /// Stays below 1 here, while Unity's Random.value can return 1.
        /// </summary>
        public static float value => (float)random.NextDouble();
    }

    public class ParticleSystem
    {
        public struct PlaybackState { }
    }
}

namespace UnityEngine.Networking
{
    public static class NetworkServer
    {
        public static bool active;
    }
}

namespace UnityEngine.AddressableAssets
{
    using UnityEngine.ResourceManagement.AsyncOperations;

    public static class Addressables
    {
        /// <summary>
        /// Any key yields a fresh object named after the key, while Unity's Addressables fail for
        /// keys they cannot find.
        /// </summary>
        public static AsyncOperationHandle<T> LoadAssetAsync<T>(string key) where T : Object, new() => new AsyncOperationHandle<T> { result = new T { name = key } };
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public class AsyncOperationHandle<T>
    {
        internal T result;
        public T WaitForCompletion() => result;
    }
}

namespace UnityEngine.SceneManagement { internal class Placeholder { } }
namespace UnityEngine.PlayerLoop { internal class Placeholder { } }
