/*
 * Drives the lobby canvas. On wake it applies the display table's reference resolution and match
 * factor to the CanvasScaler, registers itself with GameUIManager and caches the game-count image
 * under ButtonMyGame/GameCount. While enabled it listens for the per-second time signal and raises
 * the maintenance notice once, when the local time falls inside the server's maintenance window
 * and no table is counted. FixedUpdate runs three checks, each on its own clock: an avatar check
 * gated by a DateTimer, a multi-game table add that runs once, and a server-time request every ten
 * minutes. OnReconnect passes a reconnect on to table sessions, tournament and satellite popups,
 * and the main lobby panel.
 */
using System;
using Localization;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class LobbyController  : MonoBehaviour
    {
        /// <summary>
        /// Page root whose top offset is pulled down by the extra height in multi-process mode; it
        /// is left alone when unassigned.
        /// </summary>
        [SerializeField] GameObject _page_ui_obj = null;

        /// <summary>
        /// Set on the first FixedUpdate, so the multi-game table add runs only once for each
        /// component instance.
        /// </summary>
        bool _check_pc_version = false;
        /// <summary>
        /// Stays null if either ButtonMyGame or its GameCount child is missing.
        /// </summary>
        private AtlasImage _imageGameCount = null;

        /// <summary>
        /// Time when the next server-time request is due; OnEnable sets it ten minutes ahead, and
        /// FixedUpdate moves it again each time it fires.
        /// </summary>
        private DateTime _sv_update_time;
        /// <summary>
        /// Gates the avatar check in FixedUpdate; SetNow restarts it after each check.
        /// </summary>
        private DateTimer _checkMyAvatarTimer = new DateTimer(1.0f, false, true);

        void Awake()
        {
            // The as-cast gives null when the table is absent or of another type, and the scaler
            // then keeps its authored settings.
            var tableDisplayInfo = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo")
                as DataManager.DisplayInfo;
            if (null != tableDisplayInfo)
            {
                var scaler = transform.GetComponent<CanvasScaler>();

                if (null != scaler)
                {
                    scaler.referenceResolution = new Vector2(
                        tableDisplayInfo._adjustedWidth, 
                        tableDisplayInfo._adjustedHeight);

                     scaler.matchWidthOrHeight = tableDisplayInfo._matchWidthOrHeight;
                }
            }

            FSMonoSingleton<GameUIManager>.Instance.SetLobbyUI(this);

            Transform tr = null;

            // Each assignment inside a condition walks one level down the path, so a missing node
            // ends the search without throwing.
            if (null != (tr = gameObject.transform.Find("ButtonMyGame")))
            {
                if (null != (tr = tr.Find("GameCount")))
                {
                    _imageGameCount = tr.GetComponent<AtlasImage>();
                }
            }
            
        }

        private void Start()
        {
            // Lays the page out once for the current screen area; OnSizeChanged is public and can
            // be called again when the size changes.
            OnSizeChanged(ScreenSystem.Area);
        }
        
        public void OnSizeChanged(Rect rect)
        {
            // Outside multi-process mode the page keeps its authored offsets.
            if (!App.IsMultiProcess())
            {
                return;
            }

            // The added height becomes a negative top offset: a value of 40 gives offsetMax (0,
            // -40), which lowers the page top by 40 units while the bottom stays at 0.
            float _height = ScreenSystem.CalcAddedHeight(rect.width, rect.height);

            if (_page_ui_obj.IsAssigned())
            {
                _page_ui_obj.transform.GetComponent<RectTransform>().offsetMax = new Vector2(0, -_height);
                _page_ui_obj.transform.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
            }

        }

        void OnEnable()
        {
            // The first server-time request is put off for ten minutes after each enable instead
            // of being sent at once.
            _sv_update_time = DateTime.Now.AddMinutes(10);
            Set_Signal_Manager(true);
        }



        void OnDisable()
        {
            Set_Signal_Manager(false);
        }

        /// <summary>
        /// The same call connects the listener when given true and disconnects it when given false,
        /// which keeps OnEnable and OnDisable paired.
        /// </summary>
        void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.TimeSecondChanged, new FSSignal.Listen(OnSignalNoticeTimeChange));
        }

        public void OnSignalNoticeTimeChange(HSVariant vParam)
         {
            // Without both ends of the window there is nothing to compare the clock against.
            if (string.IsNullOrEmpty(ApiManager.Instance.MaintenanceStart) ||
                string.IsNullOrEmpty(ApiManager.Instance.MaintenanceEnd))
            {
                return;
            }

            // A MaintenanceYn of 1 means the notice has already been raised, so the popup does not
            // reopen every second.
            if (1 == ApiManager.Instance.MaintenanceYn)
            {
                return;
            }

            // Skipped while any table is counted, so a player who is in a game is not interrupted.
            if (0 < TableInfoManager.Instance.GetTableCount())
            {
                return;
            }

            DateTime s = GlobalTimeManager.ToLocalTime( ApiManager.Instance.MaintenanceStart, true);
            DateTime e = GlobalTimeManager.ToLocalTime( ApiManager.Instance.MaintenanceEnd, true);

            // Both ends are inclusive: for a window from 02:00 to 04:00 the notice fires at
            // exactly 02:00:00 and also at 04:00:00.
            if (DateTime.Now >= s
                && DateTime.Now <= e)
            {
                // Set before the box is shown, so the next tick returns early even while the box
                // is still open.
                ApiManager.Instance.MaintenanceYn = 1;
                FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                    E_MESSAGEBOX_TYPE.OK,
                    LocalizationService.Instance.GetTextByKey("title_notice_popup"),
                    LocalizationService.Instance.GetTextByKey("msg_maintenance_alert").ParceNewLine(),
                    LocalizationService.Instance.GetTextByKey("btn_confirm"),
                    String.Empty,
                    LazySingleton<SceneSystem>.Instance.OnCloseQuitMessageBox);
            }

         }

        public void OnReconnect()
        {
            // Covers indices 0 through 4, five slots; a null slot is skipped, and the
            // null-conditional skips a table that has no session.
            for (int i = 0; i <= 4; i++)
            {
                TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(i);

                if (tableInfo != null)
                {
                    tableInfo.GetSession()?.TryConnect(true);
                }
            }

            // System popups of each kind are renewed in place, while the ordinary popups of the
            // same kind are closed.
            if (Tournament_InformationPopup.GetSystemPopups(out var spop))
            {
                for (var index = 0; index < spop.Count; index++)
                {
                    spop[index]?.renewal();
                }
            }

            if (Tournament_InformationPopup.GetPopups(out var pop))
            {
                for (var index = 0; index < pop.Count; index++)
                {
                    pop[index].ClosePopup();
                }
            }
            
            if (SatelliteInformationPopup.GetSystemPopups(out var satellite_view))
            {
                for (var index = 0; index < satellite_view.Count; index++)
                {
                    satellite_view[index]?.renewal();
                }
            }
            
            if (SatelliteInformationPopup.GetPopups(out var satellite_popups))
            {
                for (var index = 0; index < satellite_popups.Count; index++)
                {
                    satellite_popups[index].ClosePopup();
                }
            }
            
            var pageUI = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();
            
            // Forwards the reconnect only while the lobby layout is active and the main lobby can
            // be found.
            if (null != pageUI && pageUI.ISLobbyLayoutActive())
            {
                if (true == pageUI.TryGetMainLobby(out var lobbyUI))
                    lobbyUI.OnReconnect();
            }
        }

        public void Update()
        {
            // Escape is handled as a back action by the scene system.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                LazySingleton<SceneSystem>.Instance.ProcessBackSpace();
            }
        }

        private bool IsValidMyAvatar()
        {
            // Counts as valid while an image request is running or the nickname or image name is
            // blank, so no profile update is emitted in those states.
            if (CustomImageManager.Instance.AnyRequestRunning() ||
               string.IsNullOrWhiteSpace(AccountManager.Instance.GetNickName()) ||
               string.IsNullOrWhiteSpace(AccountManager.Instance.GetImageName()))
            {
                return true;
            }
            
            string image = AccountManager.Instance.GetImageName();
            // Only NFT or custom avatar images need a cached image; any other image name counts as
            // valid.
            if (!GlobalFunction.IsNftAvatarImage(image) && 
                !GlobalFunction.IsCustomAvatarImage(image))
            {
                return true;
            }

            // False here means the image is not cached yet, and FixedUpdate then emits a profile
            // update.
            return CustomImageManager.Instance.ContainsCache(image);
        }

        private void FixedUpdate()
        {
            if (_checkMyAvatarTimer.IsReady())
            {
                _checkMyAvatarTimer.SetNow();

                if (!IsValidMyAvatar())
                {
                    AccountManager.Instance.EmitMyProfileUpdate();
                }
            }

            // Runs on the first FixedUpdate rather than in Awake or Start.
            if (!_check_pc_version)
            {
                if (App.IsMultiGame())
                {
                    MultiProcessHelper.AddTable();
                }

                _check_pc_version = true;
            } 

            if (DateTime.Now >= _sv_update_time)
            {
                _sv_update_time = DateTime.Now.AddMinutes(10);
                // Only a single-process build or the multi-process main instance sends the
                // request; other processes only move the deadline forward.
                if (App.IsSingleProcess() || App.IsMultiMain())
                {
                    LazySingleton<SocketManager>.Instance.Sender.lcs_P_Server_Time_REQ();
                }
            }
        }

        public void OnClickShop()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            FSMonoSingleton<PopupManager>.Instance.ShowLobbyShopPopup();
        }

        public void OnClickGoldShop()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            FSMonoSingleton<PopupManager>.Instance.ShowLobbyShopPopup();
        }

        public void OnClickShowMenu()
        {

        }

        public void OnClick_Setting()
        {

        }

        public void OnClick_ChangeScreenSize()
        {
            
        }
    }
}
