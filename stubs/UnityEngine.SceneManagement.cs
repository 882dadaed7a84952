// Plain stand-in for Unity's scene manager (UnityEngine.SceneManagement): the build's scene list is
// src/Resources/BuildScenes.txt; a load unloads what is not kept, lets the host build the scene and
// raises sceneLoaded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded => name != null;
        public string path => "Assets/Scenes/" + name + ".unity";
        public bool IsValid() => name != null;
        public GameObject[] GetRootGameObjects() => Engine.Live().Where(g => g.transform.parent == null).ToArray();
    }

    public static class SceneManager
    {
        static List<string> buildScenes;
        static Scene active = new Scene { name = "", buildIndex = -1 };
        static (Scene scene, AsyncOperation op)? pending;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;

        static List<string> BuildScenes => buildScenes ??= File.ReadAllLines(Path.Combine(Resources.Folder, "BuildScenes.txt")).Where(l => l.Length > 0).ToList();
        public static int sceneCountInBuildSettings => BuildScenes.Count;
        /// <summary>
        /// Always 1, since only one scene is kept; Unity counts every loaded scene.
        /// </summary>
        public static int sceneCount => 1;

        internal static void Reset()
        {
            active = new Scene { name = "", buildIndex = -1 };
            pending = null;
            sceneLoaded = null;
            sceneUnloaded = null;
        }

        public static Scene GetActiveScene() => active;
        public static Scene GetSceneByBuildIndex(int index) => index >= 0 && index < BuildScenes.Count ? new Scene { name = BuildScenes[index], buildIndex = index } : default;
        /// <summary>
        /// Finds any scene in the build list, loaded or not; Unity's GetSceneByName and
        /// GetSceneByBuildIndex give an invalid scene for one that is not loaded.
        /// </summary>
        public static Scene GetSceneByName(string name) => BuildScenes.Contains(name) ? new Scene { name = name, buildIndex = BuildScenes.IndexOf(name) } : default;

        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName, mode);
        public static void LoadScene(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadSceneAsync(sceneBuildIndex, mode);

        /// <summary>Queues the load: it happens at the start of the next frame.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            var scene = GetSceneByName(sceneName);
            if (scene.name == null)
            {
                Host.Errors.Add("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            var op = new AsyncOperation();
            // The mode is ignored: an Additive load still unloads the old roots and reports
            // Single, unlike Unity, which adds the scene beside those already loaded.
            pending = (scene, op);
            return op;
        }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            var scene = GetSceneByBuildIndex(sceneBuildIndex);
            if (scene.name == null)
            {
                Host.Errors.Add("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            return LoadSceneAsync(scene.name, mode);
        }

        internal static void RunPendingLoad()
        {
            if (pending == null) return;
            var (scene, op) = pending.Value;
            pending = null;
            var old = active;
            foreach (var root in Engine.Live().Where(g => g.transform.parent == null && !g.keptOnLoad).ToList())
                if (!root.destroyed) Engine.DestroyNow(root);
            sceneUnloaded?.Invoke(old);
            active = scene;
            Engine.levelLoadTime = Time.time;
            Host.Build(Host.sceneBuilders.TryGetValue(scene.name, out var build) ? build : () => { });
            sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
            op.Complete();
        }
    }
}
