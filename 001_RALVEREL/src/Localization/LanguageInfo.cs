/*
 * Parses the localization manifest CSV into one LanguageInfo per valid row and picks the row with
 * the lowest language id as the default. Sheet and Model later match sheet tabs against these
 * infos by tab name and setting index.
 */
using System.Linq;
using System.Collections.Generic;
using RALVEREL;

namespace Localization
{
    public class LanguageInfo
    {
        public readonly _e_language Id;
        public readonly int SettingIndex;
        public readonly string TabName;
        public readonly string StringId;

        public LanguageInfo(int id, int settingIndex, string tabName, string stringId)
        {
            // The byte cast keeps only the low 8 bits, so an id of 257 becomes language 1.
            Id = (_e_language)(byte)id;
            SettingIndex = settingIndex;
            TabName = tabName;
            StringId = stringId;
        }
    }

    public class Manifest
    {
        public const string Path_Internal = "Localization/Manifest";
        private const string KeyTabName = "tab";
        private const string KeyStringId = "string_id";
        private const string KeySettingIndex = "setting_index";

        private static Manifest _instance;
        public readonly LanguageInfo[] Infos;
        public readonly LanguageInfo Default;
        public readonly string Raw;

        public Manifest(string rawString)
        {
            Raw = rawString;
            var manifest = new CSVTable(rawString);
            var infoList = new List<LanguageInfo>();
            var tabs = manifest[KeyTabName];
            var keys = manifest[KeyStringId];
            var settingIndices = manifest[KeySettingIndex];
            foreach (var sheetKey in tabs.Keys)
            {
                // A row is skipped when its key or setting index is not an integer, or when it has
                // no string_id.
                if (!int.TryParse(sheetKey, out var id)
                    || !int.TryParse(settingIndices[sheetKey], out var settingIndex)
                    || !keys.ContainsKey(sheetKey)) continue;

                var info = new LanguageInfo(id, settingIndex, tabs[sheetKey], keys[sheetKey]);
                infoList.Add(info);
            }

            Infos = infoList.ToArray();
            // Min throws when no row was valid, so the manifest must have at least one. If several
            // rows share the lowest id, First keeps the earliest.
            var minId = Infos.Min(x => x.Id);
            Default = Infos.First(x => x.Id == minId);
        }
    }
}
