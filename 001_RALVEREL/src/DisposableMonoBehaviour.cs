using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// MonoBehaviour that knows when it is being torn down: _disposing turns true when the object
    /// is destroyed or the application quits, so subclasses can stop changing state then.
    /// </summary>
    public class DisposableMonoBehaviour : MonoBehaviour
    {
        protected bool _disposing;

        protected virtual void OnApplicationQuit()
        {
            _disposing = true;
        }

        protected virtual void OnDestroy()
        {
            _disposing = true;
        }
    }
}
