/*
 * Holds parsed relay payloads under ushort tokens so a later packet step can collect them by key.
 * Set stores the data under a newly issued token and returns that token. TryGet hands an entry
 * back once and removes it, but only when it has the requested type.
 */
using System.Collections.Generic;
using RALVEREL;

namespace RALVEREL
{
    public class PkRelayService
    {
        public ushort Set(IPkRelayData data)
        {
            var key = (ushort)_tokenIncrement.Issue();
            _dict.AddOrUpdate(key, data);
            return key;
        }

        public bool TryGet<T>(ushort key, out T data) where T : IPkRelayData
        {
            data = default;

            // When the stored entry has another type it stays in the dictionary, so a later TryGet
            // that asks for the right type can still take it.
            if (!_dict.TryGetValue(key, out var value) || value is not T typedData)
                return false;

            data = typedData;
            Clear(key);
            return true;
        }

        private bool Clear(ushort key)
        {
            return _dict.ContainsKey(key) &&
                   _dict.Remove(key);
        }

        public void ClearAll()
        {
            _dict.Clear();
        }

        // ============

        private System.Collections.Generic.Dictionary<ushort, IPkRelayData> _dict = new Dictionary<ushort, IPkRelayData>();
        private TokenIncrement _tokenIncrement = new TokenIncrement(0, ushort.MaxValue);
    }
}
