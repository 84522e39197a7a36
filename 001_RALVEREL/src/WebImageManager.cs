/*
 * Downloads web images one at a time and hands them to IImageCacheReceiver views as cached
 * sprites. SetSprite answers from the cache at once, or queues a LoadData per URL and attaches
 * extra receivers to a download already running or queued for the same URL. Update cleans the
 * cache and starts the next queued download whenever none is running. DoDownload retries, caches
 * the result and calls every receiver. UnlinkReceiver lets views leave before their image arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using Firebase.Analytics;

namespace RALVEREL
{
    public class WebImageManager : FSMonoSingleton<WebImageManager>
    {
        [System.Serializable]
        public class LoadData
        {
            // 결과물을 받는 곳
            public List<IImageCacheReceiver> ImageCacheReceivers;
            // 캐쉬 이름
            public string FileName;
            // 다운로드 주소
            public string Url;

            public override string ToString()
            {
                return FileName + "_" + Url;
            }
        }

        /// <summary>
        /// Non-null while DoDownload runs; Update checks it to keep downloads strictly one at a
        /// time.
        /// </summary>
        private Coroutine _webRequest;

        private SpriteCacheContainer _spriteCacheContainer = new SpriteCacheContainer(600f);

        private List<LoadData> _loadDatas = new List<LoadData>();

        /// <summary>
        /// The entry being downloaded is no longer in _loadDatas, so lookups check it separately.
        /// </summary>
        private LoadData _currentData = null;

        public void UnlinkReceiver(IImageCacheReceiver receiver)
        {
            // 현재 받는 리시버라면 지우기
            if (null != _currentData && true == _currentData.ImageCacheReceivers.Contains(receiver))
                _currentData.ImageCacheReceivers.Remove(receiver);

            // An entry stays queued even with no receivers left, so it still downloads and fills
            // the cache.
            foreach (var loadData in _loadDatas)
            {
                // delete residual receiver
                if (null != loadData && true == loadData.ImageCacheReceivers.Contains(receiver))
                    loadData.ImageCacheReceivers.Remove(receiver);
            }
        }

        /// <summary>
        /// The cache is keyed by fileName, but downloads are shared by URL. A receiver that joins
        /// an existing entry is answered with that entry's FileName, which it may reject if it
        /// asked under a different name.
        /// </summary>
        public void SetSprite(string url, IImageCacheReceiver receiver, string fileName)
        {
            // 파일이름이 없으면 하지 않는다
            if (true == string.IsNullOrWhiteSpace(fileName))
                return;

            // 있으면 보내준다
            if (true == _spriteCacheContainer.TryGetCache(fileName, out SpriteCache cache))
            {
                // Called synchronously inside SetSprite, so receivers must be ready before they
                // call it.
                receiver.Receive(true, fileName, cache);
                return;
            }

            // 받고 있는 걸로 체크
            if (null != _currentData && _currentData.Url == url)
            {
                _currentData.ImageCacheReceivers.Add(receiver);
                return;
            }

            // 기다리고 있는 곳 체크
            foreach (var loadData in _loadDatas)
            {
                if (loadData.Url == url)
                {
                    loadData.ImageCacheReceivers.Add(receiver);
                    return;
                }
            }

            // 목록에 추가해준다.
            _loadDatas.Add(new LoadData() { ImageCacheReceivers = new List<IImageCacheReceiver>() { receiver }, Url = url, FileName = fileName });
        }

        private void Update()
        {
            // Clean runs every frame, before the queue check, even when nothing is waiting.
            _spriteCacheContainer.Clean();

            // 쌓인 것 없으면 패스
            if (0 >= _loadDatas.Count)
                return;

            if (null != _webRequest)
                return;

            // 0번 요소
            var loadData = _loadDatas[0];
            // First in, first out: the oldest request downloads first.
            _loadDatas.RemoveAt(0);

            _webRequest = StartCoroutine(DoDownload(loadData));
            _currentData = loadData;
        }

        private IEnumerator DoDownload(LoadData loadData)
        {
            // pass cache
            if (true == _spriteCacheContainer.TryGetCache(loadData.FileName, out SpriteCache cache))
            {
                // Another entry with the same file name may have filled the cache while this one
                // waited, in which case no download is needed.
                foreach (var receiver in loadData.ImageCacheReceivers)
                {
                    receiver.Receive(true, loadData.FileName, cache);
                }
                _webRequest = null;
                _currentData = null;
                yield break;
            }

            // Makes up to three attempts, each with a 10-second timeout and a one-second pause
            // after a failed attempt; a success breaks out before the pause.
            for (int i = 0; i < 3; i++)
            {
                using (UnityWebRequest unityWebRequest = UnityWebRequestTexture.GetTexture(loadData.Url))
                {
                    unityWebRequest.timeout = 10;

                    yield return unityWebRequest.SendWebRequest();

                    try
                    {
                        if (true == string.IsNullOrWhiteSpace(unityWebRequest.error))
                        {
                            var texture = (unityWebRequest.downloadHandler as DownloadHandlerTexture).texture;
                            texture.name = loadData.ToString();
                            foreach (var receiver in loadData.ImageCacheReceivers)
                            {
                                // name을 바꾸어서 넘겨 주자
                                receiver.Receive(true, loadData.FileName, _spriteCacheContainer.CreateCache(loadData.FileName, texture));
                            }
                            _currentData = null;
                            _webRequest = null;
                            break;
                        }
                    }
                    catch (System.Exception e)
                    {
                        // An exception while handling a response is logged, and the attempt counts
                        // as failed.
                        HSDebug.ErrLog("DownloadImage", $"download parse exception {loadData.FileName} {e.Message}");
                    }

                    yield return new WaitForSeconds(1.0f);
                }
            }

            // After a success both fields are null, so failure is reported with a null cache only
            // when all three attempts failed.
            if (null != _currentData || null != _webRequest)
            {
                foreach (var receiver in loadData.ImageCacheReceivers)
                {
                    receiver.Receive(false, loadData.FileName, null);
                }
                _currentData = null;
                _webRequest = null;
            }
        }
    }
}
