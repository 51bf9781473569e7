// Stand-in for Unity's UnityEngine.SceneManagement: LoadScene asks for the scene, and at the end of
// the frame Engine.cs destroys the current one and calls the builder that the host registered.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        // Host side: the builder makes the scene's objects, as Unity loads them from the scene file.
        public static void AddScene(string sceneName, Action builder)
        {
            builders[sceneName] = builder;
        }

        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            // The mode is ignored; Unity also offers Additive, which this enum lacks.
            Engine.pendingScene = sceneName;
        }
    }
}
