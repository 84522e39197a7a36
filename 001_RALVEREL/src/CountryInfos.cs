/*
 * Loads a CSV text asset from Resources once, in the constructor. It builds a code-to-info
 * dictionary from the Name and Order columns and keeps a list of the same entries, sorted by
 * ascending Order, for All.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RALVEREL
{
    public class CountryInfos
    {
        private const string Path_Internal = "Country/CountryInfo";
        private const string KeyName = "Name";
        private const string KeyOrder = "Order";

        private List<CountryInfo> _list;
        public List<CountryInfo> All
        {
            get
            {
                return _list;
            }
        }

        private Dictionary<string, CountryInfo> _dict = new Dictionary<string, CountryInfo>();

        public CountryInfos()
        {
            TextAsset textAsset = Resources.Load(Path_Internal, typeof(TextAsset)) as TextAsset;
            CSVTable table = new CSVTable(textAsset.text);
            Dictionary<string, string> names = table[KeyName];
            Dictionary<string, string> orders = table[KeyOrder];

            foreach (string code in names.Keys)
            {
                int order;
                // A code is kept only when it also has an Order value that parses as an integer.
                // For example, an Order of "x" or a missing Order drops that country from both All
                // and TryGetInfo.
                if (names.ContainsKey(code) && orders.ContainsKey(code) && int.TryParse(orders[code], out order))
                {
                    _dict.AddOrUpdate(code, new CountryInfo { Code = code, Name = names[code], Order = order });
                }
            }

            _list = _dict.Values.ToList();
            _list.Sort((a, b) => a.Order.CompareTo(b.Order));
        }

        public bool TryGetInfo(string code, out CountryInfo info)
        {
            return _dict.TryGetValue(code, out info);
        }
    }

    public class CountryInfo
    {
        public string Name;
        public string Code;
        public int Order;
    }
}
