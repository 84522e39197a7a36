// Stand-in for UnityEngine.SceneManagement: the host's scene table, loads at the end of the frame, LoadSceneAsync.
using System;
using System.Collections.Generic;
using UnityEngine.Hosting;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        private readonly int m_BuildIndex;
        private readonly string m_Name;

        internal Scene(int buildIndex, string name) { m_BuildIndex = buildIndex; m_Name = name; }

        public string name => m_Name;
        public int buildIndex => m_Name == null ? -1 : m_BuildIndex;
        public bool isLoaded => m_Name != null;
        public bool IsValid() => m_Name != null;

    }

    public static class SceneManager
    {
        private static Scene s_Active;
        private static int s_PendingIndex = -1;
        private static AsyncOperation s_PendingOp;

        /// <summary>
        /// Before any load this returns a default scene with no name, which is not valid, whereas a
        /// Unity player always has an active scene.
        /// </summary>
        public static Scene GetActiveScene() => s_Active;

        public static void LoadScene(string sceneName) => LoadScene(IndexOf(sceneName));
        public static void LoadScene(int sceneBuildIndex)
        {
            if (!Valid(sceneBuildIndex)) return;
            s_PendingIndex = sceneBuildIndex;
            s_PendingOp = null;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(IndexOf(sceneName));
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            if (!Valid(sceneBuildIndex)) return null;
            // Progress is 0.9 from the start, with no loading phase, whereas in Unity it rises
            // toward 0.9 while the scene loads.
            var op = new AsyncOperation { m_Progress = 0.9f };
            s_PendingIndex = sceneBuildIndex;
            s_PendingOp = op;
            return op;
        }

        private static int IndexOf(string name)
        {
            for (int i = 0; i < Player.s_Scenes.Count; i++)
                if (Player.s_Scenes[i].Name == name) return i;
            Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            return -1;
        }

        private static bool Valid(int index)
        {
            if (index >= 0 && index < Player.s_Scenes.Count) return true;
            if (index != -1) Debug.LogError("Cannot load scene: Invalid scene with build index: " + index);
            return false;
        }

        // End of frame: a pending load replaces the scene (an async one waits for allowSceneActivation).
        internal static void RunPendingLoad()
        {
            if (s_PendingIndex < 0) return;
            if (s_PendingOp != null && !s_PendingOp.allowSceneActivation) return;
            int index = s_PendingIndex;
            AsyncOperation op = s_PendingOp;
            s_PendingIndex = -1;
            s_PendingOp = null;
            LoadNow(index, op);
        }

        internal static void LoadNow(int index, AsyncOperation op)
        {
            if (!Valid(index)) throw new ArgumentOutOfRangeException(nameof(index), "no scene with build index " + index + " in the host's scene table");
            foreach (GameObject root in Player.Roots)
                if (!root.m_DontDestroyOnLoad) Runtime.DestroyNow(root);
            Player.SceneEntry entry = Player.s_Scenes[index];
            s_Active = new Scene(index, entry.Name);
            Runtime.BeginBatch();
            try
            {
                var roots = new List<GameObject>();
                foreach (Type[] types in entry.Roots)
                {
                    var go = new GameObject(types[0].Name);
                    foreach (Type t in types)
                        Runtime.AddComponent(go, t, false, 0);
                    roots.Add(go);
                }
                Resources.WireScene(entry.Name, roots);
            }
            finally
            {
                Runtime.EndBatch();
            }
            op?.Complete();
        }
    }
}
