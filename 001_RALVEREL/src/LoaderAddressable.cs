/*
 * Base class for components that load one addressable asset by key. Subclasses override Load and
 * PreLoad, and State tracks where the load is in its lifecycle. SetAddressKey may be called while
 * a load is running; in that case the state becomes Cancel rather than Init. On destroy, Release
 * unregisters the loader from AddressableManager, but only if its load has completed.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
    public abstract class LoaderAddressable : MonoBehaviour
    {
        public enum LoadState
        {
            None,
            Init,
            Loading,
            Complete,
            Fail,
            Cancel
        }       

        public LoaderAddressable.LoadState State { get; protected set; }
        public string AddressKey { get; private set; }
        public bool IsRelease { get; private set; }

        protected readonly UnityEvent OnLoadComplete = new UnityEvent();

        public bool IsEquals(string key)
        {
            return AddressKey.Equals(key);
        }

        public void SetAddressKey(string key, UnityAction onLoadComplete, bool isRelease)
        {
            // Re-keying during a load flags the running load as Cancel instead of resetting the
            // state to Init.
            if (State == LoadState.Loading)
                State = LoadState.Cancel;
            else
                State = LoadState.Init;

            this.AddressKey = key;
            this.IsRelease = isRelease;
            this.OnLoadComplete.AddListener(onLoadComplete);
        }
        
        /// <summary>
        /// addressable 실제 로드
        /// </summary>
        public virtual void Load()
        {
            State = LoadState.Loading;
        }
        
        /// <summary>
        /// 미리 로드
        /// </summary>
        public virtual bool PreLoad()
        {
            return false;
        }

        protected virtual void OnDestroy()
        {
            Release();
        }

        protected virtual void Release()
        {
            // Only completed loaders are removed from the manager, but the state resets to None in
            // every case.
            if(State == LoadState.Complete)
                LazySingleton<AddressableManager>.Instance.RemoveLoader(this);

            State = LoadState.None;
        }
    }
}
