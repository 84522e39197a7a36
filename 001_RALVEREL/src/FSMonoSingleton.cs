using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// MonoBehaviour singleton. Instance returns the component already in the scene, or makes a
    /// GameObject named after T carrying it, kept across scene loads. A scene object whose Awake
    /// runs first becomes the instance itself.
    /// </summary>
    public class FSMonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                // Unity's null check: a destroyed instance counts as missing and is looked up again.
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();

                    if (_instance == null)
                    {
                        GameObject go = new GameObject(typeof(T).Name);
                        // AddComponent runs T's Awake; an Instance read inside it finds this
                        // component through FindObjectOfType, so only one is ever made.
                        T component = go.AddComponent<T>();
                        if (_instance == null)
                            _instance = component;
                        DontDestroyOnLoad(go);
                    }
                }

                return _instance;
            }
        }

        /// <summary>True when an instance exists (or is in the scene); never creates one.</summary>
        public static bool IsAssigned()
        {
            if (_instance == null)
                _instance = FindObjectOfType<T>();

            return _instance != null;
        }

        protected virtual void Awake()
        {
            if (_instance == null)
                _instance = this as T;
        }

        protected virtual void OnDestroy()
        {
            if (ReferenceEquals(_instance, this))
                _instance = null;
        }
    }
}
