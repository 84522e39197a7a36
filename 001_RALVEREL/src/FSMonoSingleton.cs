using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// MonoBehaviour singleton. Instance returns the component already in the scene, or makes a
    /// GameObject named after T carrying it, kept across scene loads. A T that a scene (or prefab)
    /// brings in later takes over from one made that way, which is then destroyed, so a manager
    /// asked for before its scene object was built still ends up as the scene's own.
    /// </summary>
    public class FSMonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance;

        // True while _instance is the blank one Instance made itself.
        private static bool _autoMade;
        private static bool _creating;

        public static T Instance
        {
            get
            {
                // Unity's null check: a destroyed instance counts as missing and is looked up again.
                if (_instance == null)
                {
                    _autoMade = false;
                    _instance = FindObjectOfType<T>();

                    if (_instance == null)
                    {
                        GameObject go = new GameObject(typeof(T).Name);
                        _creating = true;
                        T component;
                        try
                        {
                            // The constructor claims the instance, so an Instance read inside T's
                            // Awake (run by AddComponent) already gets this component.
                            component = go.AddComponent<T>();
                        }
                        finally
                        {
                            _creating = false;
                        }

                        if (_instance == null)
                            _instance = component;
                        _autoMade = ReferenceEquals(_instance, component);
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
            {
                _autoMade = false;
                _instance = FindObjectOfType<T>();
            }

            return _instance != null;
        }

        protected FSMonoSingleton()
        {
            T self = this as T;
            if (self == null)
                return;

            if (_instance == null)
            {
                _instance = self;
                _autoMade = false;
            }
            else if (_autoMade && !_creating)
            {
                T made = _instance;
                _instance = self;
                _autoMade = false;
                Destroy(made.gameObject);
            }
        }

        protected virtual void OnDestroy()
        {
            if (ReferenceEquals(_instance, this))
                _instance = null;
        }
    }
}
