/*
 * Wraps API base URLs so each can be resolved before use and its lookup outcome kept for later
 * diagnostics. ApiDomainGroup builds two ApiDomainArray lists and one single ApiDomain from raw
 * strings. Its LookUpAllAsync resolves them strictly one after another: the V1 list, then the V2
 * list, then the Akamai domain. Each ApiDomain keeps the LookUpResult from its latest lookup,
 * which replaces the initial "none" result once that lookup finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace RALVEREL
{
    public class ApiDomain
    {
        private string _url;
        public LookUpResult LookUpResult { get; private set; } = LookUpResult.CreateNone();
        /// <summary>
        /// Lets a domain be passed wherever a string URL is expected; a null domain converts to an
        /// empty string instead of throwing.
        /// </summary>
        public static implicit operator string(ApiDomain domain) => domain != null ? domain._url : string.Empty; 
        public ApiDomain(string url)
        {
            _url = url;
        }

        public Uri ToUri() => new Uri(_url);

        public void ChangeToHttp()
        {
            _url = _url.Replace("https://", "http://");
        }

        /// <summary>
        /// The result is stored before it is checked. Only a Failed status returns false; every
        /// other status counts as success.
        /// </summary>
        public async UniTask<bool> LookUpAsync()
        {
            var lookUpResult = await NetworkHelper.LookUpAsync(_url);
            LookUpResult = lookUpResult;

            if (LookUpResult.Status == LookUpStatus.Failed)
            {
                HSDebug.ErrLog("LookUp API", $"failed in {LookUpResult.Duration}, url : {_url}\n{LookUpResult.Exception}");
                return false;
            }

            HSDebug.Log("LookUp API", $"lookup is Done in {LookUpResult.Duration}, url : {_url}");
            return true;
        }

        public override string ToString() => _url;
    }

    /// <summary>
    /// Holds only the non-blank URLs it was given, in their original order, so indexes refer to the
    /// filtered list rather than the input array.
    /// </summary>
    public class ApiDomainArray
    {
        private ApiDomain[] _domains;
        private int _length;

        public ApiDomain this[int index]
        {
            set
            {
                // A write at or past the stored count is ignored; the array never grows.
                if (_length <= index)
                    return;
                _domains[index] = new ApiDomain(value);
            }
            get
            {
                // Reads clamp to the last entry: with 2 domains, index 5 returns the second one.
                // An empty array returns null.
                if (_length > 0)
                    return _domains[Math.Min(_length - 1, index)];
                return null;
            }
        }

        public ApiDomainArray(params string[] urls)
        {
            var domainList = new List<ApiDomain>();
            foreach (var u in urls)
                if (!string.IsNullOrWhiteSpace(u))
                    domainList.Add(new ApiDomain(u));
            _domains = domainList.ToArray();
            _length = domainList.Count;
        }

        public async UniTask LookUpAllAsync()
        {
            // Lookups run sequentially, and a failure is only logged inside LookUpAsync, so it
            // does not stop the remaining domains.
            foreach (var domain in _domains)
                await domain.LookUpAsync();
        }
    }

    public class ApiDomainGroup
    {
        public ApiDomainArray WebApiV1s;
        public ApiDomainArray WebApiV2s;
        public ApiDomain Akamai;

        public ApiDomainGroup(string[] webApiArr, string[] webApiV2Arr, string akamai)
        {
            WebApiV1s = new ApiDomainArray(webApiArr);
            WebApiV2s = new ApiDomainArray(webApiV2Arr);
            Akamai = new ApiDomain(akamai);
        }

        public async UniTask LookUpAllAsync()
        {
            await WebApiV1s.LookUpAllAsync();
            await WebApiV2s.LookUpAllAsync();
            await Akamai.LookUpAsync();
        }
    }
}
