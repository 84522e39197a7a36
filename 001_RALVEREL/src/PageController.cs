/*
 * Root page of the UI, switching between the lobby layout and the in-game multi-table view,
 * creating and removing game tables, and showing queued system notices. On Awake it registers
 * itself with GameUIManager and adds its canvas to ScreenSystem. Start sets up the layout for the
 * screen orientation and handles a pending QR quick action. CreateTable reserves a slot in
 * TableInfoManager and takes a gc key. Then either this process builds the table UI and focuses
 * it, or, in the multi-main process, AddTable and AddTables launch a separate process through
 * MultiProcessHelper. ActivatedGCIndex and _recentGcKey track the focused tab so focus can be
 * restored after a removal, while notice IDs queued by AddSystemNoticeNo are shown one per
 * SystemNoticeDetailAsync call.
 */
using Cysharp.Threading.Tasks;
using static RALVEREL.Api.Conf;
using Crystal;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    [DisallowMultipleComponent]
    public sealed class PageController : MonoBehaviour
    {
        [SerializeField] private GameTableMonoFactory _gameTableMonoFactory = null;
        [SerializeField] private GameObject _goMultiTables = null;
        /// <summary>
        /// -1 means no table is focused. UpdateMultiTables(false) resets it to -1.
        /// </summary>
        public int ActivatedGCIndex { get; set; } = -1;
        [SerializeField] LobbyUISlideController _main_lobby = null;
        [SerializeField] private GameObject _club_lobby_View_obj = null;
        [SerializeField] private GameObject _safeAreaGo;
        [SerializeField] private LayoutElement _tableLayout;
        [SerializeField] private InGameTableSnap _gameTableSnap;
        [SerializeField] private VerticalLayoutGroup _layoutGroup;
        [SerializeField] private ContentSizeFitter _contentSizeFitter;
        private GameObject _club_lobby_view_instanciate = null;
        /// <summary>
        /// FIFO queue of notice IDs. AddSystemNoticeNo keeps out 0 and IDs already queued, and
        /// SystemNoticeDetailAsync removes from the front.
        /// </summary>
        private readonly List<int> _noticeNoArr = new List<int>();
        /// <summary>
        /// Gc key of the table that was focused before the latest SetGCPanel switch.
        /// MoveLastActivedGame tries this key first.
        /// </summary>
        private long _recentGcKey = -1;

        private void Awake()
        {
            FSMonoSingleton<GameUIManager>.Instance.SetPageUI(this);
            ScreenSystem.AddMainCanvas(transform.GetComponent<RectTransform>(), true);
        }

        private void OnDestroy()
        {
            ScreenSystem.DelMainCanvas(transform.GetComponent<RectTransform>());
        }

        void Start()
        {
            // The page starts with no table: the multi-table strip is hidden, the lobby is shown
            // and ActivatedGCIndex is set to -1.
            UpdateMultiTables(false);
            
            /// DeepLink Quick Action Check
            if (FSMonoSingleton<iOSNativePlugin>.Instance.QRCodeQuickAction().Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                var popup = (MePanel_QRCode_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.QR_Code_Popup);
                // If the QR popup is already open, Start returns here, which also skips the
                // orientation setup below.
                if (null != popup)
                {
                    return;
                }

                FSMonoSingleton<PopupManager>.Instance.ShowQRCodePopup();
                StartCoroutine(MoveLobbyPanel());
            }

            // The horizontal branch turns off the safe area, the snap and the layout element, but
            // leaves _layoutGroup and _contentSizeFitter as they are. The vertical branch enables
            // all of them and sets the table's minimum height to the snap rect's current height.
            if (App.IsHorizontal())
            {
                _safeAreaGo.SetActive(false);
                transform.GetComponent<SafeArea>().enabled = false;
                _gameTableSnap.enabled = false;
                _tableLayout.enabled = false;
            }
            else
            {
                _safeAreaGo.SetActive(true);
                transform.GetComponent<SafeArea>().enabled = true;
                _gameTableSnap.enabled = true;
                _layoutGroup.enabled = true;
                _contentSizeFitter.enabled = true;
                _tableLayout.enabled = true;
                var rect = _gameTableSnap.transform as RectTransform;
                _tableLayout.minHeight = rect.rect.height;
            }
        }
        
        private IEnumerator MoveLobbyPanel()
        {
            //딥링크 동작 처리가 늦어 잠시 Delay 
            yield return new WaitForSeconds(0.1f);
            _main_lobby.SetPage((int)LobbyUISlideController._e_panel_type.club);
        }
        
        /// <summary>
        /// Runs the QR check again on resume only. Unlike Start, it switches to the club page
        /// immediately and only while the lobby layout is visible.
        /// </summary>
        public void OnApplicationPause(bool pause)
        {
            if (!pause)
            {
                /// DeepLink Quick Action Check
                if (FSMonoSingleton<iOSNativePlugin>.Instance.QRCodeQuickAction().Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    var popup = (MePanel_QRCode_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.QR_Code_Popup);
                    if (null != popup)
                    {
                        return;
                    }

                    FSMonoSingleton<PopupManager>.Instance.ShowQRCodePopup();

                    if (ISLobbyLayoutActive())
                        _main_lobby.SetPage((int)LobbyUISlideController._e_panel_type.club);
                }
            }
        }

        /// <summary>
        /// Returns the new slot index, or -1 when TableInfoManager has no empty slot; in that case
        /// it shows the max-tables message and leaves gc_key_ unchanged. In a multi-game process it
        /// reuses App.GcKey instead of asking SocketManager for a new key. In the multi-main
        /// process no table UI is built here.
        /// </summary>
        private int CreateTable(int club_no_, _e_si_no si_no_, int gs_no_, int tour_no_, int table_no_, int max_seat_, bool final_table_yn_, tour._e_bounty bounty, ref long gc_key_)
        {
            var gc_index = LazySingleton<TableInfoManager>.Instance.GetEmptyTableIndex();
            if (-1 == gc_index)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                    E_MESSAGEBOX_TYPE.OK,
                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_info"),
                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_max_tables"),
                    "", "",
                    null, null,
                    E_MESSAGEBOX_Size.Small);

                return gc_index;
            }

            gc_key_ = App.IsMultiGame() ? App.GcKey : LazySingleton<SocketManager>.Instance.IssueGcKey();

            LazySingleton<TableInfoManager>.Instance.AddTableInfo(gc_index, gc_key_, club_no_, si_no_, gs_no_, tour_no_, table_no_, max_seat_, final_table_yn_, bounty);

            if (!App.IsMultiMain())
            {
                _gameTableMonoFactory.TryCreate();
                UpdateMultiTables(true);
                SetGCPanel(gc_index);
            }

            // Announces the lounge join for the club. RemoveTableByGCKey sends the same call with
            // false.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Lounge_Join_INFO(true, club_no_);

            return gc_index;
        }

        /// <summary>
        /// indexList and gcKeyList are filled in the same order as lists_, so entry i of each
        /// matches lists_[i], and slots that failed with -1 are skipped. For example, with two
        /// entries where the second gets no slot, indexList is [k, -1] and only the first is
        /// started or requested.
        /// </summary>
        public void AddTables(List<lcs.P_CONN_LockList> lists_)
        {
            var indexList = new List<int>();
            var gcKeyList = new List<long>();
            if (lists_.Count == 0)
                return;

            foreach (var info in lists_)
            {
                long gcKey = 0;
                var gcs_gindex = CreateTable(info.club_no, info.si_no, info.gs_no, info.tour_no, info.table_no, info.max_seat, info.is_final_table, info.bounty_ty, ref gcKey);
                indexList.Add(gcs_gindex);
                gcKeyList.Add(gcKey);
            }
            if (App.IsMultiMain())
            {
                for (int i = 0, count = gcKeyList.Count; i < count; i++)
                {
                    if (-1 != indexList[i])
                    {
                        MultiProcessHelper.StartProcess(gcKeyList[i], indexList[i],
                            lists_[i].club_no, lists_[i].si_no, lists_[i].gs_no, lists_[i].tour_no, lists_[i].table_no, lists_[i].max_seat, lists_[i].is_final_table);
                    }
                }
            }
            else
            {
                // In the single-process case, focus moves once to the slot at table count minus
                // one, before the GS info requests go out.
                MultiTableButtonClickChangeRoom(LazySingleton<TableInfoManager>.Instance.GetTableCount() - 1);
                for (int i = 0, count = gcKeyList.Count; i < count; i++)
                {
                    if (-1 != indexList[i])
                    {
                        LazySingleton<SocketManager>.Instance.Sender.lcs_P_GS_Info_REQ(lists_[i].gs_no, indexList[i], gcKeyList[i], lists_[i].club_no, lists_[i].tour_no, lists_[i].table_no);
                    }
                }
            }
        }

        public bool AddTable(int club_no_, _e_si_no si_no_, int gs_no_, int tour_no_, int table_no_, int max_seat_, bool final_table_yn_, tour._e_bounty bounty)
        {
            LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsGame("AddTable"));

            long gs_gkey = 0;
            var gcs_gindex = CreateTable(club_no_, si_no_, gs_no_, tour_no_, table_no_, max_seat_, final_table_yn_, bounty, ref gs_gkey);
            if (-1 == gcs_gindex)
            {
                HSDebug.ErrLog(nameof(PageController), $"Error On AddTable : gc_index is -1");
                return false;
            }
            var tournamentNo = tour_no_;
            var regInfo = LazySingleton<TournamentManager>.Instance.GetRegistInfo(tournamentNo);
            // Marks the tournament registration as entered, if one is known for tour_no_.
            if (regInfo != null)
                regInfo.enter_yn = true;

            if (App.IsMultiMain())
            {
                MultiProcessHelper.StartProcess(gs_gkey, gcs_gindex, club_no_, si_no_, gs_no_, tour_no_, table_no_, max_seat_, final_table_yn_);
            }
            else
            {
                MultiTableButtonClickChangeRoom(LazySingleton<TableInfoManager>.Instance.GetTableCount() - 1);
                LazySingleton<SocketManager>.Instance.Sender.lcs_P_GS_Info_REQ(gs_no_, gcs_gindex, gs_gkey, club_no_, tour_no_, table_no_);
            }

            return true;
        }

        /// <summary>
        /// Stores the key of the previously focused table in _recentGcKey before switching. Then it
        /// refreshes the old table with false and the new one with true, and points the sound focus
        /// and the tab buttons at the new index.
        /// </summary>
        public void SetGCPanel(int gcIndex)
        {
            var oldGcIndex = ActivatedGCIndex;
            SetLastActiveGcKey(ActivatedGCIndex);
            ActivatedGCIndex = gcIndex;

            var oldRoom = GetGameTable(oldGcIndex);
            if (oldRoom.IsAssigned())
            {
                oldRoom.RefreshByTabChange(false);
            }

            var newRoom = GetGameTable(gcIndex);
            if (newRoom.IsAssigned())
            {
                newRoom.RefreshByTabChange(true);
                newRoom.ShowTounamentButton();
            }

            LazySingleton<SystemManager>.Instance.Sound.FocusGroup(ActivatedGCIndex); // GCGroupSound 의 Active를 index에 맞게 변경
            FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().OnChangeTab(oldGcIndex, ActivatedGCIndex);
        }

        /// <summary>
        /// If there is no table info at the index, for example -1, _recentGcKey keeps its earlier
        /// value.
        /// </summary>
        private void SetLastActiveGcKey(int gc_idx_)
        {
            var tbInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(gc_idx_);
            if (tbInfo != null)
            {
                _recentGcKey = tbInfo.GetGCKey();
            }
        }

        public void MultiTableButtonClickChangeRoom(int gc_index_)
        {
            // Indices at or above the table count are ignored. Negative values are not checked
            // here.
            if (gc_index_ >= LazySingleton<TableInfoManager>.Instance.GetTableCount())
            {
                return;
            }

            _gameTableMonoFactory.GoTo(gc_index_);
            SetGCPanel(gc_index_);
        }

        /// <summary>
        /// Acts only when the visibility actually changes. Showing the lobby also refreshes the
        /// club view and closes the table snap menu.
        /// </summary>
        void LobbyLayoutActivateStatus(bool show_lobby_ = false)
        {
            if (show_lobby_ != _main_lobby.gameObject.activeSelf)
            {
                _main_lobby.gameObject.SetActive(show_lobby_);
                if (show_lobby_)
                {
                    RefreshClubLobbyView();
                    _gameTableSnap.CloseMenu(false);
                }
            }
        }

        public bool ISLobbyLayoutActive()
        {
            return _main_lobby.gameObject.activeSelf;
        }

        public void application_pause()
        {
            FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().SetAppPause(true);
            // Goes through indices 0 to 4 inclusive, skipping slots that have no table.
            for (int loop = 0; loop <= 4; loop++)
            {
                GameTable tbl = GetGameTable(loop);
                if (null != tbl)
                {
                    tbl.SetAppPause(true);
                }
            }
        }

        /// <summary>
        /// In horizontal mode the strip is never shown, but the lobby still follows isShow_. For
        /// example, horizontal with isShow_ true hides both the strip and the lobby.
        /// </summary>
        void UpdateMultiTables(bool isShow_)
        {
            if (!isShow_)
                ActivatedGCIndex = -1;

            var isShow = App.IsHorizontal() ? false : isShow_;
            if (isShow != _goMultiTables.gameObject.activeSelf)
            {
                _goMultiTables.gameObject.SetActive(isShow);
            }
            if (isShow)
                _goMultiTables.GetComponent<MultiTableButtons2>().Refresh();

            LobbyLayoutActivateStatus(!isShow_);
        }

        /// <summary>
        /// Returns null when the slot has no info or no table object.
        /// </summary>
        public GameTable GetGameTable(int gc_idx_)
        {
            var tbInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(gc_idx_);
            if (tbInfo == null)
                return null;

            if (null == tbInfo.GetGameTable()) 
                return null;

            return tbInfo.GetGameTable().GetComponent<GameTable>();
        }

        void DestroyPrefab(GameObject goPrefab_)
        {
            if (null == goPrefab_)
            {
                return;
            }

            if (Application.isPlaying)
            {
                goPrefab_.transform.SetParent(null);
                Destroy(goPrefab_);
            }
            else
            {
                DestroyImmediate(goPrefab_);
            }
        }

        /// <summary>
        /// In a multi-game process, removing the table quits the app. An unknown key only asks for
        /// a relay disconnect. Otherwise the table info is removed, with a check that the removed
        /// key equals gc_key_, then the table UI is destroyed and focus moves.
        /// </summary>
        public void RemoveTableByGCKey(long gc_key_)
        {
            if (App.IsMultiGame())
            {
                App.ApplicationQuit();
                return;
            }

            var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gc_key_);
            if (null == tableInfo)
            {
                LazySingleton<SocketManager>.Instance.req_relay_disconnect(gc_key_);
                return;
            }

            var gc_index = tableInfo.GetGCIndex();
            HSDebug.IsTrue(LazySingleton<TableInfoManager>.Instance.RemoveTableInfo(gc_index) == gc_key_, nameof(PageController), "gcKey != gc_key_");

            _gameTableMonoFactory.Destroy(gc_index);
            MoveLastActivedGame();

            FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().OnTableRemove();
            var gametable = GetGameTable(gc_index);
            if (gametable.IsAssigned() == true)
            {
                gametable.ShowTounamentButton();
            }

            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Lounge_Join_INFO(false, tableInfo.GetClubNo());
        }

        /// <summary>
        /// With no tables left, it goes back to the lobby. Otherwise it focuses the table holding
        /// _recentGcKey, or, if that key is no longer present, the slot at table count minus one.
        /// </summary>
        public void MoveLastActivedGame()
        {
            if (LazySingleton<TableInfoManager>.Instance.GetTableCount() == 0)
            {
                UpdateMultiTables(false);
            }
            else
            {
                var gcIndex = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_recentGcKey);
                if (gcIndex != null)
                {
                    MultiTableButtonClickChangeRoom(gcIndex.GetGCIndex());
                }
                else
                {
                    MultiTableButtonClickChangeRoom(LazySingleton<TableInfoManager>.Instance.GetTableCount() - 1);
                }
            }
        }

        /// <summary>
        /// The view is instantiated once and reused. Each call reparents it under
        /// LobbyLayout/ClubView with unit scale and zero position before showing the club.
        /// </summary>
        public void ShowClubLobbyView(int club_no_, int union_no_)
        {
            if (null == _club_lobby_view_instanciate)
                _club_lobby_view_instanciate = Instantiate(_club_lobby_View_obj);
            
            _club_lobby_view_instanciate.transform.SetParent(transform.Find("LobbyLayout/ClubView"));
            _club_lobby_view_instanciate.GetComponent<RectTransform>().localScale = Vector3.one;
            _club_lobby_view_instanciate.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            _club_lobby_view_instanciate.GetComponent<Lobby_Club_View>().ShowPopup(club_no_, union_no_);
        }

        public Lobby_Club_View GetClubLobbyView()
        {
            if (null == _club_lobby_view_instanciate) return null;
            return _club_lobby_view_instanciate.GetComponent<Lobby_Club_View>();
        }

        /// <summary>
        /// Clearing the reference makes the next ShowClubLobbyView create a new instance.
        /// </summary>
        public void CloseClubLobbyView()
        {
            if (null == _club_lobby_view_instanciate)
                return;

            _club_lobby_view_instanciate.gameObject.SetActive(false);
            Destroy(_club_lobby_view_instanciate.gameObject);
            _club_lobby_view_instanciate = null;
        }
        public void AddSystemNoticeNo(int popupId)
        {
            // An ID is refused only while it is still queued. Once it has been removed, the same
            // ID can be added again.
            if (popupId == 0 || _noticeNoArr.Contains(popupId)) return;
            _noticeNoArr.Add(popupId);
        }
        
        /// <summary>
        /// Handles one notice per call and does nothing in a multi-game process. The ID is dequeued
        /// before the request, so a failed request or a non-success result drops that notice.
        /// </summary>
        public async UniTaskVoid SystemNoticeDetailAsync(float popup_open_delay_time = 0.0f)
        {
            if (App.IsMultiGame()) return;
            if (_noticeNoArr.Count <= 0) return;
            
            var messageNo = _noticeNoArr[0];
            _noticeNoArr.RemoveAt(0);

            var responseData = await SystemNoticeDetail.PostAsync(messageNo, (byte)LazySingleton<Localization.LocalizationService>.Instance.GetLanguageId());
            if (responseData.IsDone == false || responseData.Resp.result != (int)WebApiError.Success) return;
            
            var resp_notice = responseData.Resp;
            var title = resp_notice.title;
            var notice = resp_notice.notice;
            var imgHeight = resp_notice.img_h;
            var imgname = !string.IsNullOrEmpty(resp_notice.img) ? resp_notice.img : "";

            // Without an image name, the popup opens with an empty image path.
            if (string.IsNullOrEmpty(imgname))
            {
                FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddNotice(
                    messageNo, title, notice, imgHeight, "");
                return;
            }
       
            await OpeningPopupAddNoticeAsync(imgname, messageNo, title, notice, imgHeight);
        }
        
        /// <summary>
        /// Uses the cached file under the persistent "notice" folder if it exists. Otherwise it
        /// downloads the image from "banner" and writes it to that path, so later calls find the
        /// cached copy. If the download fails, the popup opens without an image.
        /// </summary>
        private async UniTask OpeningPopupAddNoticeAsync(string imageName, int messageNo, string title, string content, int imageHeight)
        {
            string imageFullUrl = GlobalFunction.GetPersistentDataPath("notice") + "/" + imageName;
            if (System.IO.File.Exists(@imageFullUrl) == true)
            {
                FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddNotice(messageNo, title, content, imageHeight, imageFullUrl);
                return;
            }

            var responseData = await Api.Akamai.Image.PostAsync("banner", imageName);
            if (!responseData.IsDone)
            {
                FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddNotice(
                    messageNo, title, content, imageHeight, "");
                return;
            }
            //파일 저장
            //받아온 이미지
            imageFullUrl = GlobalFunction.GetPersistentDataPath("notice") + "/" + imageName;
            
            FileManager.WriteFile(imageFullUrl, responseData.Data, (int)responseData.DownloadBytes);
            FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddNotice(
                messageNo, title, content, imageHeight, imageFullUrl);
        }

        /// <summary>
        /// Returns null while the lobby layout is hidden.
        /// </summary>
        public GameObject GetMainLobbyPanel(LobbyUISlideController._e_panel_type type_)
        {
            if (ISLobbyLayoutActive() == false)
                return null;

            return _main_lobby.GetPanel(type_);
        }

        public GameObject GetCurrentSatellitePanel()
        {
            if (ISLobbyLayoutActive() == false)
                return null;
            
            // Returns null unless the lobby's current page is a satellite page.
            if (_main_lobby.is_satellite() == false)
                return null;

            return _main_lobby.GetCurPanel();
        }
        /// <summary>
        /// This method and the two below forward to the lobby only while it is visible, and do
        /// nothing otherwise.
        /// </summary>
        public void UpdateMainLobby()
        {
            if (_main_lobby.gameObject.activeSelf == false)
                return;

            _main_lobby.UpdateClubList();
        }

        public void RefreshMainLobby(bool init_yn_ = false)
        {
            if (_main_lobby.gameObject.activeSelf == false)
                return;

            _main_lobby.RefreshClubList(init_yn_);
        }

        public void LobbyCareerPanelSetting()
        {
            if (_main_lobby.gameObject.activeSelf == false)
                return;

            _main_lobby.LobbyCareerPanelSetting();
        }

        public void RefreshClubLobbyView()
        {
            if (null != _club_lobby_view_instanciate)
            {
                _club_lobby_view_instanciate.GetComponent<Lobby_Club_View>().Refresh();
            }
        }

        public LobbyUISlideController GetMainLobby()
        {
            return _main_lobby;
        }

        /// <summary>
        /// Always sets the out value. The result reports whether _main_lobby is assigned.
        /// </summary>
        public bool TryGetMainLobby(out LobbyUISlideController mainLobby)
        {
            mainLobby = _main_lobby;
            return mainLobby.IsAssigned();
        }

        public void ReconnectClubLobby(int club_no_)
        {
        }

        /// <summary>
        /// Runs only while the lobby layout is visible. A clubNo of 0 matches any open club view. A
        /// view for a different club makes it return without starting the main lobby, while having
        /// no club view at all still sends the main lobby start request.
        /// </summary>
        public void QuitClubLobby(int clubNo = 0)
        {
            if (ISLobbyLayoutActive())
            {
                Lobby_Club_View club_view = FindObjectOfType<Lobby_Club_View>();
                if (null != club_view)
                {
                    if (clubNo == 0 || clubNo == club_view.GetClubNo())
                    {
                        LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Lobby_View_End_REQ();
                        club_view.OnClickClose();

                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopups(0, 0, true);
                    }
                    else
                    {
                        return; // 최초 로비 확인 라인 from push
                    }
                }

                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Main_Lobby_Start_REQ(0, 0, true);
            }
            
        }
    }
}
