/*
 * Table settings popup. ShowPopup loads the current sound, vibration, chips-in-BB, smart focus and
 * card style settings into toggles and the card-style panel, and OnClickConfirm writes back only
 * the settings the user changed. Any change triggers a settings reload, and its route depends on
 * whether the app runs as multiple processes. Two extra buttons open the auto top-up and custom
 * betting popups for the same table key.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Localization;

namespace RALVEREL
{
    public class TableSetting2Popup : CenterHorizonPopupMonoBehaviour
    {
        public TableSetting2Popup() : base(PopupController.PopupType.InGameTableSetting){}
        
        [SerializeField] private TableSettingPanel _panel;
        
        [Space(10)]
        [SerializeField] private ToggleEffect2 _soundToggle;
        [SerializeField] private ToggleEffect2 _vibrationToggle;
        [SerializeField] private ToggleEffect2 _chipInBbToggle;
        [SerializeField] private ToggleEffect2 _smartFocusToggle;

        [Space(10)]
        [SerializeField] private Button _autoTopUpButton;
        [SerializeField] private Button _customizeBettingButton;

        private long _gc_key = 0;

        /// <summary>
        /// Button listeners are added once here, not on each ShowPopup.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            _autoTopUpButton.onClick.AddListener(OnClickAutoTopUp);
            _customizeBettingButton.onClick.AddListener(OnClickCustomBetting);
        }

        public override long onGetGCKey() { return _gc_key; }

        /// <summary>
        /// Reads "club_no" and "gc_key" from the parameters, then seeds the panel with the stored
        /// card style index so the picker starts at the current style.
        /// </summary>
        public override bool ShowPopup()
        {
            base.ShowPopup();

            int club_no = _vParam.GetInt("club_no");
            _gc_key = _vParam.GetLong("gc_key");

            _panel.Init(club_no);
            _panel.Show(LazySingleton<SystemManager>.Instance.Setting.GetCardStyleIdx());
            
            _soundToggle.SetSelect(LazySingleton<SystemManager>.Instance.Setting.SoundEffect);
            _chipInBbToggle.SetSelect(LazySingleton<SystemManager>.Instance.Setting.IsChipsInBB());
            _smartFocusToggle.SetSelect(LazySingleton<SystemManager>.Instance.Setting.IsSmartFocus());

            if (!App.IsMultiProcess())
            {
                _vibrationToggle.SetSelect(LazySingleton<SystemManager>.Instance.Setting.Vibration);
            }
            else
            {
                // In multi-process mode the whole vibration row is hidden, and OnClickConfirm also
                // skips vibration in that mode.
                _vibrationToggle.transform.parent.gameObject.SetActive(false);
            }
            
            return true;
        }

        /// <summary>
        /// Incoming packets are also handed to the panel.
        /// </summary>
        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);

            _panel.ResDataInfo(pk);
        }

        protected override void OnClickConfirm()
        {
            base.OnClickConfirm();
            
            bool needHandReload = false;

            // Each Change* call takes no value and runs only when the toggle and the stored
            // setting differ; any such difference marks a reload as needed.
            if (!App.IsMultiProcess()
                && _vibrationToggle.IsSelected() != LazySingleton<SystemManager>.Instance.Setting.Vibration)
            {
                needHandReload = true;
                
                LazySingleton<SystemManager>.Instance.Setting.ChangeVibration();
            }
            
            if (_soundToggle.IsSelected() != LazySingleton<SystemManager>.Instance.Setting.SoundEffect)
            {
                needHandReload = true;

                LazySingleton<SystemManager>.Instance.Setting.ChangeSound();
            }

            if (_chipInBbToggle.IsSelected() != LazySingleton<SystemManager>.Instance.Setting.IsChipsInBB())
            {
                needHandReload = true;

                LazySingleton<SystemManager>.Instance.Setting.ChangeChipsInBB();
            }
            
            if (_smartFocusToggle.IsSelected() != LazySingleton<SystemManager>.Instance.Setting.IsSmartFocus())
            {
                needHandReload = true;

                LazySingleton<SystemManager>.Instance.Setting.ChangeSmartFocus();
            }

            // The card style is compared by index and passed on as the panel's selected index.
            if (_panel.SelectCardIdx != LazySingleton<SystemManager>.Instance.Setting.GetCardStyleIdx())
            {
                needHandReload = true;
                
                LazySingleton<SystemManager>.Instance.Setting.ChangeCardStyle(_panel.SelectCardIdx);
            }

            // Reload routes: multi-process and multi-game sends a reload request through
            // App.GcKey; multi-process otherwise reloads locally with -1 and broadcasts a reload
            // notice to all processes; a single process reloads for this popup's _gc_key only.
            if (needHandReload)
            {
                if (App.IsMultiProcess())
                {
                    if (App.IsMultiGame())
                    {
                        var p = new local_sys.P_Reload_GameSetting_Req();
                        MultiProcessHelper.WriteAndSend(App.GcKey, p, false);
                    }
                    else
                    {
                        LazySingleton<SystemManager>.Instance.Setting.ReloadGameSetting(-1);

                        var p = new local_sys.P_Reload_GameSetting_Info();
                        MultiProcessHelper.SendAll(p, false);
                    }
                }
                else
                {
                    LazySingleton<SystemManager>.Instance.Setting.ReloadGameSetting(_gc_key);
                }
            }
        }

        /// <summary>
        /// Over a table the settings popup closes first; in the lobby layout it stays open
        /// underneath. The auto top-up popup opens either way.
        /// </summary>
        private void OnClickAutoTopUp()
        {
            bool isLobby = false;
            
            PageController pageCon = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();
            if (pageCon != null)
            {
                isLobby = pageCon.ISLobbyLayoutActive();
            }

            if (!isLobby)
            {
                ClosePopup();
            }
            
            FSMonoSingleton<PopupManager>.Instance.ShowAutoTopUPPopup(_gc_key);
        }
        
        /// <summary>
        /// Same lobby rule as OnClickAutoTopUp, but it opens the custom betting popup.
        /// </summary>
        private void OnClickCustomBetting()
        {
            bool isLobby = false;
            
            PageController pageCon = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();
            if (pageCon != null)
            {
                isLobby = pageCon.ISLobbyLayoutActive();
            }

            if (!isLobby)
            {
                ClosePopup();
            }

            FSMonoSingleton<PopupManager>.Instance.ShowCustomizeBettingPopup(_gc_key);
        }
    }
}
