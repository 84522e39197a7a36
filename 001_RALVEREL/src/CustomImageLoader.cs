/*
 * AddReceiver answers from the sprite cache when it can; otherwise it records the receiver under
 * the image name and starts LoadNextAsync if no loop is running. The loop takes names off _queue
 * one at a time, gets a texture from the saved file or the CDN, builds a cache entry and passes it
 * to Deliver, which empties that name's waiting list. _waiting, _queue and _loading are shared by
 * these methods, with _loading keeping only one loop alive.
 */
using System.Collections.Generic;
using System.IO;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// Loads the custom images of one category (club logos, banners, custom avatars, brands) for
    /// the receivers that ask for them. A cached sprite is handed over at once; otherwise the image
    /// is read from the device's download folder or, failing that, downloaded from the CDN folder
    /// of the category and saved there. One image is loaded at a time; every receiver waiting for
    /// it is answered, unless it was removed or is no longer assigned.
    /// </summary>
    public class CustomImageLoader
    {
        /// <summary>
        /// Applied only when a saved file is read; a texture from the CDN is used at the size it
        /// arrives.
        /// </summary>
        private const int MaxTextureSize = 1024;

        private readonly CustomImageCategory _category;
        private readonly SpriteCacheContainer _cache;
        private readonly string _suffix;

        /// <summary>
        /// A name stays here from its first request until Deliver runs for it, so being present
        /// means it is queued or loading.
        /// </summary>
        private readonly Dictionary<string, List<IImageCacheReceiver>> _waiting = new Dictionary<string, List<IImageCacheReceiver>>();
        private readonly Queue<string> _queue = new Queue<string>();
        private bool _loading;

        public CustomImageLoader(CustomImageCategory category, SpriteCacheContainer cache, string suffix)
        {
            _category = category;
            _cache = cache;
            // A null suffix becomes empty, so FileName then returns the image name unchanged.
            _suffix = suffix ?? string.Empty;
        }

        /// <summary>True when no image of this category is being loaded.</summary>
        public bool CanDownload()
        {
            return !_loading;
        }

        public void AddReceiver(IImageCacheReceiver receiver, string imageName)
        {
            if (receiver == null || string.IsNullOrEmpty(imageName))
                return;

            _cache.Clean();

            if (_cache.TryGetCache(CacheKey(imageName), out SpriteCache cache))
            {
                receiver.Receive(true, imageName, cache);
                return;
            }

            // Only the first request for a name queues it; later requests join its list, so one
            // image is loaded once for all receivers.
            if (!_waiting.TryGetValue(imageName, out List<IImageCacheReceiver> receivers))
            {
                receivers = new List<IImageCacheReceiver>();
                _waiting.Add(imageName, receivers);
                _queue.Enqueue(imageName);
            }

            if (!receivers.Contains(receiver))
                receivers.Add(receiver);

            // A running loop also picks up this name, because it keeps going until the queue is
            // empty.
            if (!_loading)
                LoadNextAsync().Forget();
        }

        /// <summary>
        /// The name stays queued and is still loaded and cached; only this receiver is left out.
        /// </summary>
        public void RemoveReceiver(IImageCacheReceiver receiver)
        {
            foreach (List<IImageCacheReceiver> receivers in _waiting.Values)
                receivers.Remove(receiver);
        }

        /// <summary>
        /// The category is part of the key, so the same name in two categories gets separate
        /// entries, e.g. Club and "a1" give "Club/a1".
        /// </summary>
        private string CacheKey(string imageName) => _category + "/" + imageName;

        private string FileName(string imageName) => imageName + _suffix;

        private string CdnFolder()
        {
            switch (_category)
            {
                case CustomImageCategory.Banner: return "banner";
                case CustomImageCategory.Brand: return "brand";
                case CustomImageCategory.Club: return "club";
                case CustomImageCategory.AvatarCustom: return "avatar";
                default: return "common";
            }
        }

        private string LocalPath(string fileName)
        {
            switch (_category)
            {
                case CustomImageCategory.Banner: return FileManager.GetBannerImagePath(fileName);
                case CustomImageCategory.Brand: return FileManager.GetBrandImagePath(fileName);
                case CustomImageCategory.Club: return FileManager.GetClubImagePath(fileName);
                case CustomImageCategory.AvatarCustom: return FileManager.GetCustomAvatarPath(fileName, false);
                default: return FileManager.GetCommonImagePath(fileName);
            }
        }

        private async UniTaskVoid LoadNextAsync()
        {
            // Set before the first await, so requests arriving during a load never start a second
            // loop; finally clears it even if a load throws.
            _loading = true;
            try
            {
                while (_queue.Count > 0)
                {
                    string imageName = _queue.Dequeue();
                    Texture2D texture = await LoadTextureAsync(imageName);

                    // A failed load gives a null cache, and Deliver then reports failure.
                    SpriteCache cache = texture != null ? _cache.CreateCache(CacheKey(imageName), texture) : null;
                    Deliver(imageName, cache);
                }
            }
            finally
            {
                _loading = false;
            }
        }

        private async UniTask<Texture2D> LoadTextureAsync(string imageName)
        {
            string fileName = FileName(imageName);
            string path = LocalPath(fileName);

            // A saved file that exists but cannot be decoded falls through to the download, whose
            // data is written to the same path.
            if (File.Exists(path))
            {
                Texture2D local = NativeGallery.LoadImageAtPath(path, MaxTextureSize, false, true, false);
                if (local != null)
                {
                    local.name = fileName;
                    return local;
                }
            }

            Api.ApiResultTexture response = await Api.Akamai.Image.PostAsync(CdnFolder(), fileName);
            // On failure nothing is saved and null is returned.
            if (!response.IsDone || response.Tex == null)
                return null;

            if (response.Data != null)
                FileManager.WriteFile(path, response.Data, (int)response.DownloadBytes);

            Texture2D texture = response.Tex;
            texture.name = fileName;
            return texture;
        }

        private void Deliver(string imageName, SpriteCache cache)
        {
            if (!_waiting.TryGetValue(imageName, out List<IImageCacheReceiver> receivers))
                return;

            // Removed before the callbacks; a receiver asking again from Receive hits the new
            // cache entry, or after a failure queues a fresh load.
            _waiting.Remove(imageName);

            foreach (IImageCacheReceiver receiver in receivers.ToArray())
            {
                if (receiver == null || !receiver.IsAssigned())
                    continue;

                receiver.Receive(cache != null, imageName, cache);
            }
        }
    }
}
