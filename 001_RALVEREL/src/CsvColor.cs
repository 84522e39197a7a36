/*
 * Loads a key-to-hex-color dictionary from CSV and serves lookups to per-brand color tables.
 * LoadCsvInitialize resets the file name, clears the four cached tables, and then reads an
 * external file from AssetBundleManager if one exists on disk, or a Resources text asset if not.
 * It raises OnChangeCsvColor afterward. TryGet answers key lookups against the loaded dictionary.
 * The cached tables build their colors when first requested, so they must be cleared on reload to
 * pick up the new values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    public class CsvColor
    {
        private const string DefaultCsvColorName = "Color";

        /// <summary>
        /// Combined with the default name this gives the Resources path Color/Color.
        /// </summary>
        public static string CsvColorPath = "Color/";
        private static string _csv_color = DefaultCsvColorName;
        public Action OnChangeCsvColor;

        private Dictionary<string, string> csvColorLibrary = new Dictionary<string, string>();

        /// <summary>
        /// Per-brand caches whose entries read colors from this library when they are created.
        /// </summary>
        public CsvColorsTable<SateItemColors> SateItems = new CsvColorsTable<SateItemColors>();
        public CsvColorsTable<PassportPanelColors> PassportPanels = new CsvColorsTable<PassportPanelColors>();
        public CsvColorsTable<TicketColors> Ticket = new CsvColorsTable<TicketColors>();
        public CsvColorsTable<LiveEventColors> LiveEvent = new CsvColorsTable<LiveEventColors>();

        public static string CsvColorFilePath => CsvColorPath + _csv_color;

        public string CsvColorData
        {
            get => _csv_color;
            private set => _csv_color = value;
        }

        private void ClearAll()
        {
            SateItems.Clear();
            PassportPanels.Clear();
            Ticket.Clear();
            LiveEvent.Clear();
        }

        /// <summary>
        /// Clearing the tables first means the next Get for any brand rebuilds its entry from the
        /// library loaded below, instead of keeping colors read earlier.
        /// </summary>
        public void LoadCsvInitialize()
        {
            CsvColorData = DefaultCsvColorName;
            ClearAll();

            try
            {
                // An external file takes priority over the built-in Resources asset whenever it
                // exists at AssetBundleManager's path.
                if (System.IO.File.Exists(FSMonoSingleton<AssetBundleManager>.Instance.GetCsvColorFileFullPath()))
                {
                    csvColorLibrary = LoadExternal();
                }
                else
                {
                    csvColorLibrary = LoadInternal();
                }   
            }
            catch (Exception ex)
            {
                // Any failure while loading leaves an empty library rather than the previous one,
                // so every later lookup misses.
                csvColorLibrary = new Dictionary<string, string>();
                HSDebug.ErrLog("load_csvcolor", ex.Message ?? "");
            }

            // Listeners are notified even after a failed or empty load.
            SafetyAction.SafeInvoke(OnChangeCsvColor);
        }

        /// <summary>
        /// csv_color Key가 매칭되는 value를 반환합니다.
        /// </summary>
        public bool TryGet(string key, out string colorString)
        {
            // The library can be null when the Resources asset is missing, so it is checked before
            // lookup. When the key is absent, Dictionary.TryGetValue overwrites colorString with
            // null.
            colorString = string.Empty;
            return !string.IsNullOrEmpty(key) && csvColorLibrary != null && csvColorLibrary.TryGetValue(key, out colorString);
        }

        /// <summary>
        /// Reads keys from first index 0 and values from first index 1 along the second dimension.
        /// Pairs with an empty key or value are skipped, and for a repeated key the first value
        /// wins.
        /// </summary>
        public static Dictionary<string, string> ParseCsvColorFile(string[,] grid)
        {
            Dictionary<string, string> temp = new Dictionary<string, string>(grid.GetUpperBound(0) + 1);
            for (int i = 0; i <= grid.GetUpperBound(1); i++)
            {
                if (!string.IsNullOrEmpty(grid[0, i]) && !string.IsNullOrEmpty(grid[1, i]) && !temp.ContainsKey(grid[0, i]))
                {
                    temp.Add(grid[0, i], grid[1, i]);
                }
            }
            return temp;
        }

        private Dictionary<string, string> LoadInternal()
        {
            // Resources.Load takes a path without the file extension, here Color/Color.
            TextAsset asset = Resources.Load(CsvColorFilePath, typeof(TextAsset)) as TextAsset;
            if (asset == null)
            {
                if (CsvColorData != DefaultCsvColorName)
                {
                    LoadDefault();
                }
                // Returns null rather than an empty dictionary, which TryGet allows for.
                return null;
            }

            return ParseCsvColorFile(CSVReader.SplitCsvGrid(asset.text));
        }

        private Dictionary<string, string> LoadExternal()
        {
            return FSMonoSingleton<AssetBundleManager>.Instance.CsvColorFileLoad();
        }

        private void LoadDefault()
        {
            CsvColorData = DefaultCsvColorName;
        }
    }
}
