// Stand-in for the Unity engine's scene loading and Resources. No scene files exist: a scene is a build
// index and a name; what a scene holds is built by a builder that the start or a test registers for it
// (SceneManager.Builders). Resources.Load gives a registered prefab, or a blank placeholder for art and sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class AsyncOperation : YieldInstruction
    {
        internal int doneFrame;
        internal Action onDone;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
        public float progress => isDone ? 1f : 0.9f;
    }

    public static partial class Resources
    {
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();
        /// <summary>Registers what Load returns for a path, as a file under Resources/ would.</summary>
        /// A GameObject registered here becomes an asset: out of the scene, active, and woken only in its copies.
        public static void Register(string path, Object asset)
        {
            registered[path] = asset;
            if (asset is GameObject go)
            {
                Engine.Unregister(go);
                go.transform.parent = null;
                go.activeSelf = true;
            }
        }
        public static T Load<T>(string path) where T : Object
        {
            if (registered.TryGetValue(path, out var o)) return o as T;
            if (typeof(T) == typeof(GameObject) || typeof(Component).IsAssignableFrom(typeof(T))) return null;
            if (!placeholders.TryGetValue(path + "|" + typeof(T).Name, out o))
            {
                o = (Object)Activator.CreateInstance(typeof(T));
                o.name = path;
                placeholders[path + "|" + typeof(T).Name] = o;
            }
            return (T)o;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public partial struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
        public bool IsValid() => buildIndex >= 0;
    }

    public static partial class SceneManager
    {
        /// <summary>Scene names by build index, as in the build settings.</summary>
        public static readonly List<string> BuildScenes = new List<string>();
        /// <summary>Builds a scene's objects when it is loaded, by build index.</summary>
        public static readonly Dictionary<int, Action> Builders = new Dictionary<int, Action>();
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        static Scene active = new Scene { buildIndex = 0, name = "" };
        static readonly List<AsyncOperation> pending = new List<AsyncOperation>();

        public static Scene GetActiveScene() => active;
        public static int sceneCountInBuildSettings => BuildScenes.Count;

        public static void LoadScene(int index) => Load(index);
        public static void LoadScene(string name) => Load(IndexOf(name));
        public static AsyncOperation LoadSceneAsync(int index) => Queue(index);
        public static AsyncOperation LoadSceneAsync(string name) => Queue(IndexOf(name));

        static int IndexOf(string name)
        {
            int i = BuildScenes.IndexOf(name);
            if (i < 0) throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            return i;
        }

        static AsyncOperation Queue(int index)
        {
            var op = new AsyncOperation { doneFrame = Time.frameCount + 1 };
            op.onDone = () => Load(index);
            pending.Add(op);
            return op;
        }

        // A scene load: the objects not kept on load go, the new scene's builder runs.
        static void Load(int index)
        {
            Engine.UnloadScene();
            active = new Scene { buildIndex = index, name = index >= 0 && index < BuildScenes.Count ? BuildScenes[index] : index.ToString() };
            if (Builders.TryGetValue(index, out var build)) build();
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Tick()
        {
            foreach (var op in pending.ToArray())
                if (Time.frameCount >= op.doneFrame && op.allowSceneActivation)
                {
                    pending.Remove(op);
                    op.onDone();
                    op.isDone = true;
                }
        }

        internal static void Reset() { pending.Clear(); active = new Scene { buildIndex = 0, name = BuildScenes.Count > 0 ? BuildScenes[0] : "" }; }
    }
}
