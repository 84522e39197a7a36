/*
 * Builds the lobby's snapping page set and tracks which page is current. At Start it appends the
 * six panel objects to the SimpleScrollSnap and gives each its index. It then restores the last
 * page from PlayerPrefs, clamped to a valid index, unless a satellite or tour-result deep link
 * forces the first satellite page. OnSelectedPanel handles page changes: it moves the active
 * notice from the old panel to the new one and saves club or satellite pages as the next starting
 * page, while OnScrollEnd keeps the bottom button bar in step. Enabling sends a lobby start
 * request in multi-game mode, and disabling always sends a lobby end request.
 */
using DanielLochner.Assets.SimpleScrollSnap;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyUISlideController : MonoBehaviour
    {
        [SerializeField] SimpleScrollSnap _scroll = null;
        [SerializeField] LobbyUIBottomController _bottomUIController = null;

        /// <summary>
        /// The values double as child indices in the scroll content, from club at 0 to me at 5; Max
        /// (6) is the panel count and also the value used before Start.
        /// </summary>
        public enum _e_panel_type
        {
            club = 0,
            passport,
            satellite_stage1,
            satellite_stage2,
            satellite_stage3,
            me,
            Max
        }

        /// <summary>
        /// Must hold at least Max (six) entries in enum order, because Start indexes it from 0 to
        /// 5.
        /// </summary>
        [SerializeField] GameObject[] _objs = null;
        /// <summary>
        /// Holds Max until Start restores a page, and every is_ helper returns false in that state.
        /// </summary>
        _e_panel_type _cur_panel = _e_panel_type.Max;
        public bool is_club() { return _cur_panel == _e_panel_type.club; }
        public bool is_satellite() { return _cur_panel == _e_panel_type.satellite_stage1 || _cur_panel == _e_panel_type.satellite_stage2 || _cur_panel == _e_panel_type.satellite_stage3; }
        public bool is_passport() { return _cur_panel == _e_panel_type.passport; }
        public bool is_me() { return _cur_panel == _e_panel_type.me; }
        void Awake()
        {
        }

        void Start()
        {
            // Replaces the serialized reference with the instance found in the scene.
            _bottomUIController = FindObjectOfType<LobbyUIBottomController>();
            int panel_cnt = (int)_e_panel_type.Max;

            for (int i = 0; i < panel_cnt; ++i)
            {
                _scroll.AddToBack(_objs[i]);
                // The panel just appended sits at Panels[i] because panels are added to the back
                // in order; each must carry an ILobbyPanel component.
                _scroll.Panels[i].GetComponent<ILobbyPanel>().InitPanel(i);
            }

            // The stored index is clamped to 0..5: a saved 9 becomes 5 (me) and a negative value
            // becomes 0, and with no saved key it falls back to club.
            _cur_panel = (_e_panel_type)Mathf.Clamp(PlayerPrefs.GetInt("MainPanel_idx", (int)_e_panel_type.club), 0, (int)_e_panel_type.Max-1);

            // A satellite deep link overrides the stored page, saves the choice and queues the
            // satellite opening popup; tour_result picks the same page without the popup.
            if (DLinkFunction.IsOpenFrom("satellite"))
            {
                _cur_panel = _e_panel_type.satellite_stage1;
                PlayerPrefs.SetInt("MainPanel_idx", (int)_cur_panel);
                FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddDlinkSatellite();
            }
            else if (DLinkFunction.IsOpenFrom("tour_result"))
            {
                _cur_panel = _e_panel_type.satellite_stage1;
                PlayerPrefs.SetInt("MainPanel_idx", (int)_cur_panel);
            }
            
            _scroll.startingPanel = (int)_cur_panel;
            NoticePanelActive(_cur_panel, true);
            _bottomUIController.SetEnableBtn((int)_cur_panel);
        }

        public void Refresh()
        {
        }

        private void OnEnable()
        {
            if (App.IsMultiGame())
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Main_Lobby_Start_REQ(0, 0, true);
            }

            NoticePanelActive(_cur_panel, true);
        }

        private void OnDisable()
        {
            // The deactivate call is skipped in every multi-process instance, including the main
            // one, while NoticePanelActive itself exempts the main instance.
            if (!App.IsMultiProcess())
            {
                NoticePanelActive(_cur_panel, false);
            }

            // The end request goes out on every disable, while OnEnable sends the start request
            // only in multi-game mode.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Main_Lobby_End_REQ();
        }

        public void SetPage(int idx_, bool direct_ = false)
        {
            _scroll.GoToPanel(idx_, direct_);
        }

        public void OnScrollEnd()
        {
            // Passes the raw panel index to the bottom bar, so its highlighted button follows
            // swipes.
            _bottomUIController.LobbyUISlideScrollSync(_scroll.CurrentPanel);
        }

        /// <summary>
        /// 재접속.
        /// </summary>
        public void OnReconnect()
        {
            // Club reconnects its own data and satellite pages refresh with a reload; passport, me
            // and the Max state do nothing.
            switch (_cur_panel)
            {
                default:
                    return;
                case _e_panel_type.club:
                    GetPanel(_cur_panel)?.GetComponent<Home_Club_Panel>()?.OnReconnect();
                    break;
                case _e_panel_type.satellite_stage1:
                case _e_panel_type.satellite_stage2:
                case _e_panel_type.satellite_stage3:
                    GetPanel(_cur_panel)?.GetComponent<SatellitePanel>()?.Refresh(true);
                    break;
            }   
        }
        public void renewal(bool isReloadScroll = true)
        {
            // Only satellite pages react; the flag decides whether SatellitePanel reloads its
            // scroll.
            switch (_cur_panel)
            {
                case _e_panel_type.satellite_stage1:
                case _e_panel_type.satellite_stage2:
                case _e_panel_type.satellite_stage3:
                    GetPanel(_cur_panel)?.GetComponent<SatellitePanel>()?.Refresh(isReloadScroll);
                    break;
            }   
        }

        private void NoticePanelActive(_e_panel_type panel_, bool active_yn_)
        {
            // "Lobby1",  "Lobby2",  "Lobby3", "Lobby4" 에서는 호출 안되도록 한다.
            // 40x40 에서는 SetActivePanel 을 호출 하지 않도록 처리.
            if (App.IsMultiProcess() && !App.IsMultiMain())
            {
                return;
            }

            GameObject obj = GetPanel(panel_);

            if (null != obj)
            {
                switch (panel_)
                {
                    default:
                        return;
                    case _e_panel_type.club:
                        obj.GetComponent<Home_Club_Panel>()?.SetActivePanel(active_yn_);
                        break;
                    case _e_panel_type.passport:
                        obj.GetComponent<PassportPanel>()?.SetActivePanel(active_yn_);
                        break;
                    case _e_panel_type.satellite_stage1:
                    case _e_panel_type.satellite_stage2:
                    case _e_panel_type.satellite_stage3:
                        obj.GetComponent<SatellitePanel>()?.SetActivePanel(active_yn_);
                        break;
                    case _e_panel_type.me:
                        obj.GetComponent<MePanel>().SetActivePanel(active_yn_);
                        break;
                }
            }
        }

        public void OnSelectedPanel()
        {
            // The scroll index is cast straight to the enum, so the content order must match the
            // enum order.
            _e_panel_type idx = (_e_panel_type)_scroll.CurrentPanel;
            // Selecting the current page again does nothing, so that page is not deactivated and
            // then reactivated.
            if (_cur_panel == idx)
            {
                return;
            }

            // The old panel is deactivated before _cur_panel changes, because NoticePanelActive is
            // given the old value.
            NoticePanelActive(_cur_panel, false);
            NoticePanelActive(idx, true);
            _cur_panel = idx;

            // is_satellite reads _cur_panel, which already equals idx here, so passport and me are
            // never saved and a restart returns to the last club or satellite page.
            if (_e_panel_type.club == idx || is_satellite())
            {
                PlayerPrefs.SetInt("MainPanel_idx", (int)idx);
            }
        }

        public GameObject GetPanel(_e_panel_type type_)
        {
            // Rejects negative values and Max; valid types map directly to child indices.
            if ((int)type_ < 0 || (int)type_ >= (int)_e_panel_type.Max)
            {
                return null;
            }

            Transform trans = _scroll.Content.GetChild((int)type_);

            if (trans == null)
            {
                return null;
            }

            return trans.gameObject;
        }

        public GameObject GetCurPanel()
        {
            Transform trans = _scroll.Content.GetChild((int)_cur_panel);

            if (trans == null)
            {
                return null;
            }

            return trans.gameObject;
        }

        #region club

        /// <summary>
        /// 클럽 리스트가 변경되었을때.
        /// </summary>
        public void UpdateClubList()
        {
            GameObject go = GetPanel(_e_panel_type.club);

            if (null != go)
            {
                Home_Club_Panel club_panel = go.GetComponent<Home_Club_Panel>();

                if (null != club_panel)
                {
                    // Does nothing if the club child has no Home_Club_Panel component.
                    club_panel.UpdateData();
                }
            }
        }

        /// <summary>
        /// 강제 갱신.
        /// </summary>
        public void RefreshClubList(bool init_yn_)
        {
            GameObject go = GetPanel(_e_panel_type.club);

            if (null != go)
            {
                Home_Club_Panel club_panel = go.GetComponent<Home_Club_Panel>();

                if (null != club_panel)
                {
                    club_panel.Refresh(init_yn_);
                }
            }
        }

        #endregion
        
        public void InBoxSystemInfoLockLobby(bool lock_)
        {
            // The same flag sets the scroll rect's enabled state and the bottom bar's click lock.
            _scroll.GetComponent<ScrollRect>().enabled = lock_;
            _bottomUIController.BottomButtomClickLock(lock_);
        }

        public void SetReferAFriendMark()
        {
            // The mark flag is saved to PlayerPrefs first, and the bottom bar is refreshed
            // afterwards.
            PlayerPrefs.SetInt("Popup_Refer_A_Friend_Mark", 1);
            _bottomUIController.RefreshReferAFriendMark();
        }

        public void LobbyCareerPanelSetting()
            {
            }
    }
}
