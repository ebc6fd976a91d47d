// Stand-in for the Unity engine: scene management (the active scene, single loads at the end of the frame, sceneLoaded).
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name) => this.name = name;
        public string name { get; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => Engine.activeScene;
        /// <summary>
        /// The mode is ignored: every load is raised as Single, whereas Unity's Additive keeps the
        /// loaded scenes.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Engine.RequestScene(sceneName);

        internal static void RaiseLoaded(Scene scene)
        {
            if (sceneLoaded is null) return;
            foreach (UnityAction<Scene, LoadSceneMode> handler in sceneLoaded.GetInvocationList())
            {
                try { handler(scene, LoadSceneMode.Single); }
                catch (Exception e) { Engine.LogException(e); }
            }
        }
        internal static void Clear() => sceneLoaded = null;
    }
}
