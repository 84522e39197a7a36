/*
 * Serves localized text by key and tracks the chosen language, saving its setting index in
 * PlayerPrefs. The model holding the language tabs and text sheet is built lazily from the
 * downloaded manifest and file on first access through the Model property. SetLanguageId reloads
 * the sheet, switches to the matching language and raises OnLanguageChanged.
 * CheckAndDownloadCsvAsync downloads a newer CSV only when neither stored copy is current, then
 * reapplies the language.
 */
using RALVEREL;
using System;
using System.Linq;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Localization
{
    public class LocalizationService : LazySingleton<LocalizationService>
    {
        private const string PlayerPerfsKeySettingIndex = "Setting_Language";

        public const int DownloadLanguageId = 0;
        public long CsvVersion { get; set; }
        public string DownloadFileName { get; set; }

        public System.Action OnLanguageChanged;

        private Model _model = null;
        
        private Model Model
        {
            get
            {
                // On first build, if the saved index names no valid tab, SetSettingIndex
                // overwrites it with the index of the tab the model selected instead. Reading
                // Model inside this getter does not rebuild, because _model is already assigned by
                // then.
                if (_model == null)
                {
                    _model = new Model(LocalizationDownloadHelper.LoadManifest(), LocalizationDownloadHelper.LoadFile());
                    if (!Model.TrySelectTab(GetSettingIndex()))
                    {
                        SetSettingIndex(GetSettingIndex());
                    }
                }
                return _model;
            }
        }

        public LanguageInfo[] GetValidLanguageInfos()
        {
            // Reads through the property, so the model is built on first use.
            return Model.GetValidLanguageInfos();
        }

        /// <summary>
        /// A valid index is saved as given; otherwise the saved value becomes the index of the
        /// currently selected tab, so PlayerPrefs always holds an index that maps to a tab.
        /// </summary>
        public void SetSettingIndex(int settingIndex)
        {
            if(Model.TrySelectTab(settingIndex))
            {
                PlayerPrefs.SetInt(PlayerPerfsKeySettingIndex, settingIndex);
            }
            else
            {
                PlayerPrefs.SetInt(PlayerPerfsKeySettingIndex, Model.SelectedTab.Info.SettingIndex);
            }
        }

        public int GetSettingIndex()
        {
            // Defaults to 0 when nothing has been saved.
            return PlayerPrefs.GetInt(PlayerPerfsKeySettingIndex, 0);
        }

        public void SetLanguageId(_e_language languageId)
        {
            // Reloads the sheet before switching, so text from a fresh download is used.
            Model.UpdateSheet(LocalizationDownloadHelper.LoadFile());
            
            try
            {
                // First throws when no valid language has this id, and the empty catch then leaves
                // the language unchanged and skips the event.
                LanguageInfo info = GetValidLanguageInfos().First(x => x.Id == languageId);
                
                SetSettingIndex(info.SettingIndex);

                SafetyAction.SafeInvoke(OnLanguageChanged);
                return;
            }
            catch
            {
            }
        }

        public _e_language GetLanguageId()
        {
            return Model.SelectedTab.Info.Id;
        }

        public string GetLanguageName()
        {
            return Model.SelectedTab.Info.TabName;
        }

        public async UniTask CheckAndDownloadCsvAsync()
        {
            // Skips the download when either the internal or the external copy already has at
            // least the wanted version; for example, internal 5, external 3 and CsvVersion 5
            // returns here.
            if (LocalizationDownloadHelper.GetVersion_Internal() >= CsvVersion || LocalizationDownloadHelper.GetVersion_External() >= CsvVersion)
            {
                return;
            }

            _e_language befLang   = GetLanguageId();
            await LocalizationDownloadHelper.Download(CsvVersion, Api.ToUri(Api.DomainType.Akamai).Append(Api.ToPath(Api.PathType.AkamaiCsv), DownloadFileName));
            // If the selected language changed during the await, it is left alone; otherwise
            // SetLanguageId reloads the sheet and raises OnLanguageChanged for the same language.
            if (GetLanguageId() != befLang)
            {
                return;
            }
            
            SetLanguageId(befLang);
        }
        
        public string GetTextByKey(string key)
        {
            // A null or empty key yields [EMPTY] and an unknown key yields [ERROR KEY key], so
            // missing text shows on screen instead of throwing.
            if (string.IsNullOrEmpty(key) == true)
            {
                return "[EMPTY]";
            }

            string value;
            if(Model.TryGetText(key, out value))
            {
                return value;
            }

            return $"[ERROR KEY {key}]";
        }

        public bool ContainsKey(string key)
        {
            if (string.IsNullOrEmpty(key) == true)
            {
                return false;
            }

            return Model.ContainsKey(key);
        }
    }
}
