/*
 * Parses raw CSV text once into the nested dictionary built by CSVExtensions.ToDictionary and
 * exposes it by outer key and by enumeration.
 */
using System;
using System.Collections.Generic;

namespace RALVEREL
{
    public class CSVTable
    {
        private Dictionary<string, Dictionary<string, string>> _dict;

        public Dictionary<string, string> this[string key]
        {
            // An unknown key throws KeyNotFoundException.
            get { return this._dict[key]; }
        }

        public CSVTable(string rawString)
        {
            _dict = CSVExtensions.ToDictionary(CSVReader.SplitCsvGrid(rawString));
        }

        public void ForEach(Action<KeyValuePair<string, Dictionary<string, string>>> action)
        {
            foreach (var x in _dict)
            {
                action?.Invoke(x);
            }
        }
    }
}
