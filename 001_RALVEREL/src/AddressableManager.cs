/*
 * Queues sprite loaders and runs them one at a time, driven by a per-frame ManualUpdate.
 * AddLoaderSprite attaches or reuses a LoaderSprite component on an Image, sets its key and
 * appends it to a FIFO list. ManualUpdate waits while the current loader is Loading or Cancel.
 * Otherwise it takes the next loader whose PreLoad succeeds and calls Load on it. RemoveLoader and
 * ManualUpdate share _current, and removing the running loader only clears that field.
 */
using System.Collections.Generic;
using RALVEREL.UI;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    using Util;

    public class AddressableManager : LazySingleton<AddressableManager>, IManualUpdate, ILifeCycleUnit
    {
        /// <summary>
        /// Pending loaders in arrival order; GetNextLoader always takes index 0.
        /// </summary>
        private List<LoaderAddressable> _list = new List<LoaderAddressable>();
        /// <summary>
        /// Loader whose load was started last; null when idle or after RemoveLoader cleared it.
        /// </summary>
        private LoaderAddressable _current;

        /// <summary>
        /// Returns false when the Image already has a loader for the same key, in which case only
        /// PreLoad runs and nothing is queued; otherwise returns true after queuing.
        /// </summary>
        public bool AddLoaderSprite(string key, Image image, UnityEngine.Events.UnityAction onLoadComplete, bool isRelease = false)
        {
            var loader = image.GetComponent<LoaderSprite>();
            if (loader != null)
            {
                if (loader.IsEquals(key) == true)
                {
                    loader.PreLoad();
                    return false;
                }        

                // A different key: detach the component from the list or from _current first, so
                // it is never queued twice.
                RemoveLoader(loader);   
            }
            else
            {
                loader = image.gameObject.AddComponent<LoaderSprite>();
            }
            loader.SetAddressKey(key, onLoadComplete, isRelease);
            _list.Add(loader);
            return true;
        }

        /// <summary>
        /// If the loader is the running one, only _current is cleared, because GetNextLoader
        /// already took it out of the list.
        /// </summary>
        public void RemoveLoader(LoaderAddressable loader)
        {
            if (_current == loader) {
                _current = null;
                return;
            }

            if(_list.Contains(loader))
            {
                _list.Remove(loader);
            }
        }

        /// <summary>
        /// Loaders whose PreLoad returns false are dropped for good; returns null once the list is
        /// empty.
        /// </summary>
        private LoaderAddressable GetNextLoader()
        {
            while(_list.Count > 0)
            {
                var loader = _list[0];
                _list.RemoveAt(0);
                if (loader.PreLoad() == true) {
                    return loader;
                }
            }
            return null;
        }

        public void ManualUpdate(float deltaTime)
        {
            if (_current != null) {
                switch(_current.State)
                {
                    case LoaderAddressable.LoadState.Loading:
                    case LoaderAddressable.LoadState.Cancel:
                        return;
                    // A finished loader is released so the next one can start in the same call.
                    case LoaderAddressable.LoadState.Complete:
                        _current = null;
                        break;
                }
            }
            _current = GetNextLoader();
            if (_current == null) {
                return;
            }
            // Anything not in Init or not assigned is only logged, not loaded.
            if (_current.State == LoaderAddressable.LoadState.Init && _current.IsAssigned()) { 
                _current.Load();
            } else {
                HSDebug.ErrLog("Addressable", $"AddressKey : {_current.AddressKey} {_current.State}");
            }
        }
    }
} 
