/*
 * Holds the parsed manifest, the current sheet and the tab of the chosen language. Every text
 * lookup goes through the selected tab's dictionary.
 */
namespace Localization
{
    public class Model
    {
        private Sheet _sheet;
        private Manifest _manifest;
        private Tab _selectedTab;

        public Manifest Manifest => _manifest;
        public Sheet Sheet => _sheet;
        public Tab SelectedTab => _selectedTab;

        public bool TryGetText(string key, out string value) => _selectedTab.Dict.TryGetValue(key, out value);
        public bool ContainsKey(string key) => _selectedTab.Dict.ContainsKey(key);

        public Model(string rawManifest, string rawSheet)
        {
            _manifest = new Manifest(rawManifest);
            _sheet = new Sheet(_manifest, rawSheet);
            _selectedTab = _sheet.GetTab(_manifest.Default.SettingIndex);
        }

        public LanguageInfo[] GetValidLanguageInfos() => _sheet.LanguageInfos;

        /// <summary>
        /// Only the sheet is replaced. The selected tab still points into the old sheet until
        /// TrySelectTab is called.
        /// </summary>
        public void UpdateSheet(string rawSheet) => _sheet = new Sheet(_manifest, rawSheet);

        /// <summary>
        /// GetTab throws when no tab has this index. The catch then falls back to the default
        /// language's tab and returns false.
        /// </summary>
        public bool TrySelectTab(int settingIndex)
        {
            try
            {
                _selectedTab = _sheet.GetTab(settingIndex);
                return true;
            }
            catch
            {
                _selectedTab = _sheet.GetTab(_manifest.Default.SettingIndex);
                return false;
            }
        }
    }
}
