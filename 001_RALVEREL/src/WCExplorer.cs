/*
 * Downloads the wallet list from the wallet explorer API and keeps the wallets that have both
 * mobile deep links; once a load succeeds, later waits return at once. WaitForLoad is the entry
 * point: it starts LoadAsync when no load is running and waits until the list is loaded or loading
 * stops. LoadAsync fetches the text through GetAsync, parses it with Deserialize and converts the
 * entries to NFTWallet. The _onLoading and _isLoaded flags are shared between these methods.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVEREL
{
    /// <summary>
    /// Marks failures raised by this loader itself, such as a non-success HTTP result or a missing
    /// listings object.
    /// </summary>
    public class WCException : System.Exception
    {
        public WCException(string message) : base(message)
        {
        }
    }

    public class WCExplorer : LazySingleton<WCExplorer>
    {
        /// <summary>
        /// Null until the first successful load, then replaced as a whole.
        /// </summary>
        private NFTWallet[] _wallets; 
        private bool _onLoading;
        private bool _isLoaded;

        public NFTWallet[] Wallets
        {
            get => _wallets;
        }

        private Dictionary<string, T> Deserialize<T>(string rawWallets)
        {
            // Expects a JSON object whose listings property maps each key to one entry. Malformed
            // text throws from JObject.Parse, and a missing or non-object listings value throws
            // WCException.
            var wallets = JObject.Parse(rawWallets);
            var dataObject = wallets["listings"] as JObject;
            if (null == dataObject)
            {
                throw new WCException("Invalid Formatted RawText");
            }

            Dictionary<string, T> dataDictionary = new Dictionary<string, T>();

            foreach (var record in dataObject)
            {
                // Null entries, and entries that deserialize to null, are skipped instead of
                // failing the whole list.
                if (null != record.Value)
                {
                    var data = JsonConvert.DeserializeObject<T>(record.Value.ToString());

                    if (null != data)
                    {
                        dataDictionary.Add(record.Key, data);
                    }
                }
            }

            return dataDictionary;
        }

        private bool IsLoaded()
        {
            return _isLoaded;
        }

        /// <summary>
        /// Coroutine that waits for the list, starting a load if none is running; if a load fails
        /// it ends once loading stops, with the loaded flag still false.
        /// </summary>
        public System.Collections.IEnumerator WaitForLoad()
        {
            if (true == _isLoaded)
                yield break;

            if (false == _onLoading)
            {
                LoadAsync();
            }

            // WaitUntil rechecks every frame. After a failed load _onLoading is false, so the wait
            // ends with the list still unloaded, and a later call tries again.
            yield return new WaitUntil(() => IsLoaded() || false == _onLoading);
        }

        private async void LoadAsync()
        {
            // Guards against overlapping loads, since callers of an async void method cannot await
            // it.
            if (_onLoading == true)
                return;

            _onLoading = true;
            try
            {
               var rawWallets = await LoadWallets();

                var dataDictionary = Deserialize<WCWallet>(rawWallets);
                List<NFTWallet> nftwallets = new List<NFTWallet>();

                foreach (var record in dataDictionary)
                {
                    if (true == dataDictionary.ContainsKey(record.Key))
                    {
                        // applink, univlink 존재 유무 체크
                        if (true == string.IsNullOrWhiteSpace(record.Value.mobile.native) == false
                            && true == string.IsNullOrWhiteSpace(record.Value.mobile.universal) == false)
                        {
                            // An entry is kept only when both its native and universal mobile
                            // links are non-blank; (true == IsNullOrWhiteSpace(x)) == false is
                            // true for a non-blank link. The listing key becomes the wallet id and
                            // the medium image URL becomes its icon.
                            var wallet = dataDictionary[record.Key];

                            nftwallets.Add(
                              new NFTWallet
                              {
                                  id = record.Key,
                                  name = wallet.name,
                                  imageUrl = wallet.image_url.md,
                                  applink = record.Value.mobile.native,
                                  universalLink = record.Value.mobile.universal,
                              });
                        }
                    }
                }

                // The flag is set only after the whole list is built, so waiters never see a
                // partial array.
                _wallets = nftwallets.ToArray();
                _isLoaded = true;
            }
            catch (WCException e)
            {
                Debug.LogException(e);
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
            }
            // Reached after success or any caught failure, so WaitForLoad's wait ends either way.
            _onLoading = false;
        }

        private async Task<string> GetAsync(string url)
        {
            using (UnityWebRequest unityWebRequest = UnityWebRequest.Get(url))
            {
                await unityWebRequest.SendWebRequest();
                // Any non-success result, such as a connection or protocol error, becomes a
                // WCException that carries the result name.
                if(unityWebRequest.result == UnityWebRequest.Result.Success)
                {
                    return unityWebRequest.downloadHandler.text;
                }
                else
                {
                    throw new WCException(unityWebRequest.result.ToString());
                }
            }
        }

        private Task<string> LoadWallets()
        {
            const string projectId = "YOUR_WALLETCONNECT_PROJECT_ID";
            // Uses the builder's default SDK, chain and platform filters.
            return GetAsync(WCUriBuilder.Create(projectId).Build());
        }
    }
}
