// Stand-in for the game engine's scene loading (UnityEngine.SceneManagement), which can't be had
// here: the host registers a builder for each scene by name; Motor loads it at the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> cenas = new Dictionary<string, Action>();

        public static void LoadScene(string sceneName) => Motor.cenaPendente = sceneName;

        /// <summary>progress rises over a few frames; at 1 the scene loads at the next frame.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            Motor.carregando = (sceneName, op);
            return op;
        }
    }
}
