/*
 * Builds a Sheet from the combined localization CSV. Each column becomes a Tab holding its
 * key-to-text dictionary, paired with the manifest entry whose TabName matches. Columns with no
 * manifest entry are dropped, so Tabs and LanguageInfos list only the languages present in both
 * files, in CSV order.
 */
using System.Collections.Generic;
using System.Linq;
using RALVEREL;

namespace Localization
{
    public class Sheet
    {
        public const string Path_Internal = "Localization/All";
        public const string FileName_External = "All.csv";

        private Tab[] _tabs;
        private LanguageInfo[] _languageInfos;
        public readonly string Raw;

        public Tab[] Tabs => _tabs;
        public LanguageInfo[] LanguageInfos => _languageInfos;

        public Sheet(Manifest manifest, string rawString)
        {
            Raw = rawString;
            var sheet = new CSVTable(rawString);
            var tabList = new List<Tab>();
            var infoList = new List<LanguageInfo>();
            sheet.ForEach(keyValue =>
            {
                if (!TryCreateTab(manifest, keyValue.Key, keyValue.Value, out var tab)) return;
                tabList.Add(tab);
                infoList.Add(tab.Info);
            });

            _tabs = tabList.ToArray();
            _languageInfos = infoList.ToArray();
        }

        private bool TryCreateTab(Manifest manifest, string tabName, Dictionary<string, string> dict, out Tab tab)
        {
            tab = null;
            try
            {
                // First throws when no manifest info has this tab name, and the catch turns that
                // into a skip.
                tab = new Tab(manifest.Infos.First(x => string.Equals(x.TabName, tabName)), dict);
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Throws InvalidOperationException when no tab has the setting index. Model.TrySelectTab
        /// catches it.
        /// </summary>
        public Tab GetTab(int settingIndex) => _tabs.First(x => Equals(x.Info.SettingIndex, settingIndex));
    }

    public class Tab
    {
        public readonly LanguageInfo Info;
        public Dictionary<string, string> Dict;

        public Tab(LanguageInfo info, Dictionary<string, string> dict)
        {
            Info = info;
            Dict = dict;
        }
    }
}
