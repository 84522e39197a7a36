// Stand-in for Unity Addressables: LoadAssetAsync<T> loads through Resources.Load, Release drops the handle.
using System;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            string path = key?.ToString();
            // Loads at once from Resources with key.ToString() as the path; Addressables resolves
            // keys through its catalog and completes asynchronously.
            object asset = string.IsNullOrEmpty(path) ? null : Resources.Load(path, typeof(TObject));
            var op = new AsyncOperationHandle<TObject>.Operation
            {
                result = asset is TObject t ? t : default,
                status = asset is TObject ? AsyncOperationStatus.Succeeded : AsyncOperationStatus.Failed,
                debugName = "Resources.Load(" + path + ")",
            };
            return new AsyncOperationHandle<TObject>(op);
        }

        /// <summary>
        /// Only marks the handle released; Addressables also drops a reference count and unloads
        /// the asset when it reaches zero.
        /// </summary>
        public static void Release<TObject>(AsyncOperationHandle<TObject> handle) => handle.ReleaseOperation();
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus { None, Succeeded, Failed }

    public struct AsyncOperationHandle<TObject>
    {
        internal sealed class Operation
        {
            public TObject result;
            public AsyncOperationStatus status;
            public string debugName;
            public bool released;
        }

        readonly Operation _op;

        internal AsyncOperationHandle(Operation op) { _op = op; }

        public TObject Result => _op != null ? _op.result : default;
        public AsyncOperationStatus Status => _op != null ? _op.status : AsyncOperationStatus.None;
        public string DebugName => _op?.debugName ?? "";
        public bool IsDone => _op != null;
        public bool IsValid() => _op != null && !_op.released;

        // the load is done at once: a handler added is called right away
        public event Action<AsyncOperationHandle<TObject>> Completed
        {
            add { if (_op != null && value != null) value(this); }
            remove { }
        }

        internal void ReleaseOperation()
        {
            if (_op != null) _op.released = true;
        }
    }
}
