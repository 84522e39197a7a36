/*
 * Central singleton for opening, finding and closing popups. System popups go through the private
 * PopupController and are parented under one of three depth objects. Popups bound to a table go
 * through the TablePopupController found by game key or table index, and most lookups fall back to
 * the system controller when no table controller is found. Almost every Show method builds an
 * HSVariant with a "path_prefab" entry plus named parameters, then hands it to OpenSystemPopup, to
 * a table controller, or to the Seq queue. Startup popups wait in _opening_popups and are drained
 * one at a time from LateUpdate once _opening_popup_start_yn is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Localization;
using Util;

namespace RALVEREL
{
    //-------------------------------------------------------------------------------
	public partial class PopupManager : FSMonoSingleton<PopupManager>
    {
        /// <summary>
        /// Loading overlay driven by ShowLoading. IsEnableTopMostLoading reports whether its object
        /// is active.
        /// </summary>
        [SerializeField]
		private LoadingController _goLoadingPopup;

        /// <summary>
        /// Receives system-wide messages and their cancellations. Both calls are skipped while this
        /// is not assigned.
        /// </summary>
        [SerializeField]
        private Wide_Message_Popup _wide_notice_popup;

        /// <summary>
        /// Network wait overlay. Every NetworkWait method below returns early when this is null.
        /// </summary>
        [SerializeField]
        private NetworkWaitPopup _network_wait;

        /// <summary>
        /// Parent objects for system popups at Bottom, Normal and TopMost depth. GetParentObj picks
        /// one of them, and OpenSystemPopup passes it to the creation call.
        /// </summary>
        [SerializeField]
        private GameObject _system_bottom_obj;

        [SerializeField]
        private GameObject _system_normal_obj;

        [SerializeField]
        private GameObject _system_top_obj;

        /// <summary>
        /// Page UI root whose top offset OnSizeChanged adjusts in multi-process runs.
        /// </summary>
        [SerializeField]
        private GameObject _page_ui_obj;

        /// <summary>
        /// Screen safe-area object. Awake switches it off for multi-process runs.
        /// </summary>
        [SerializeField]
        private GameObject _safeAreaGo;
		/// <summary>
		/// LateUpdate drains _opening_popups only while this is true, so queued startup popups wait
		/// until something sets it.
		/// </summary>
		public bool _opening_popup_start_yn;   //팝업 순차열기 사용여부

        /// <summary>
        /// Controller for every popup not bound to a table. OpenSystemPopup creates popups through
        /// it, and the Get, Close and count methods query it.
        /// </summary>
        private PopupController _system = new PopupController();
        /// <summary>
        /// Startup popup queue. Each entry holds an int "type" from _e_opening_popup plus its own
        /// parameters. OpeningPopupGet picks entries by type order, not by the order in which they
        /// were added.
        /// </summary>
        public List<HSVariant> _opening_popups = new List<HSVariant>();
        /// <summary>
        /// Club startup popups keyed by club number, each entry typed by _e_opening_club_popup.
        /// OpeningClubPopupOpen takes from one club's list at a time.
        /// </summary>
        public Dictionary<int, List<HSVariant>> _club_opening_popups = new Dictionary<int, List<HSVariant>>();
        /// <summary>
        /// Per-key, one-at-a-time queue. The _Seq result popups, the raise popup and the tournament
        /// prize popup are reserved through it instead of being opened directly.
        /// </summary>
        public SequenceReservation Seq = new SequenceReservation();

        /// <summary>
        /// The numeric values act as priority: OpeningClubPopupGet scans types from 1 upward, so a
        /// club's popup notice is shown before its leaderboard result.
        /// </summary>
        public enum _e_opening_club_popup
        {
            none = 0,
            club_popupnotice = 1,
            club_leaderboard_result = 2,
        }

        /// <summary>
        /// The values double as priority for OpeningPopupGet, which scans from 1 upward. A profile
        /// edit entry is therefore taken before a notice, and an email bind prompt is taken last.
        /// max only bounds that scan.
        /// </summary>
        public enum _e_opening_popup
        {
            none = 0,
            profile_edit = 1,
            set_password = 2,
            notice = 3,
            braintree_notice = 4,
            refer_a_friend_opening = 5,
            refer_a_friend_reward = 6,
            membership_trial = 7,
            Membership_loyalty_bonus = 8,
            lock_list = 9,
            dlink_satellite = 10,
            KYCVerifyYourIdentity = 11,
            MembershipComplete = 12,
            diamond_purchase_complete = 13,
            email_bind_recommend_popup = 14,
            max = 15,
        }

        /// <summary>
        /// True while the loading overlay object is active.
        /// </summary>
        public bool IsEnableTopMostLoading()
        {
            return _goLoadingPopup.gameObject.activeSelf;
        }

        //-------------------------------------------------------------------------------
        private void	Awake()
		{
            // 멀티일 경우 스크린세이프영역이 꺼져있어야 한다.
            if(_safeAreaGo.IsAssigned())
            {
                // IsAssigned guards scenes without a safe-area object. When the object exists, it
                // is active exactly when the app is not multi-process.
                _safeAreaGo.SetActive(!App.IsMultiProcess());
            }
        }

		//-------------------------------------------------------------------------------
		private void	Start()
		{
            // Applies the initial screen area once, through the same method that handles later
            // size changes.
            OnSizeChanged(ScreenSystem.Area);
        }

		//-------------------------------------------------------------------------------
		public void OnSizeChanged(Rect rect)
		{

            // Only multi-process runs outside the editor adjust the page; every other run leaves
            // the layout as authored.
            if (!App.IsMultiProcess() || App.IsEditor())
            {
                return;
            }

            // Example: if CalcAddedHeight returns 40 for the current size, offsetMax becomes (0,
            // -40) and pulls the page's top edge down 40 units, while offsetMin (0, 0) keeps the
            // other edges flush with the parent.
            float added_height = ScreenSystem.CalcAddedHeight(rect.width, rect.height);

            if (_page_ui_obj.IsAssigned())
            {
                _page_ui_obj.transform.GetComponent<RectTransform>().offsetMax = new Vector2(0, -added_height);
                _page_ui_obj.transform.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
            }
        }

        GameObject GetParentObj(EPopupDepth depth)
        {
            // Unknown depths share the default label with Normal and therefore get the Normal
            // parent.
            switch (depth)
            {
            default:
            case EPopupDepth.Normal: return _system_normal_obj;
            case EPopupDepth.Bottom: return _system_bottom_obj;
            case EPopupDepth.TopMost: return _system_top_obj;
            }
        }

        //-------------------------------------------------------------------------------
        //시스템팝업 생성
        public BasePopupMonoBehaviour OpenSystemPopup(HSVariant vParam_, EPopupDepth depth = EPopupDepth.Normal, Action close_callback_ = null)
        {
            // The depth is written into the variant before creation so that it travels with the
            // popup's parameters under "popup_depth".
            vParam_.AppendInt("popup_depth", (int)depth);

            BasePopupMonoBehaviour popup;
            // The variant and the parent for the depth go to TryCreatePopupByUnity. Duplicated and
            // the grouped failure results return null and create no popup.
            switch (_system.TryCreatePopupByUnity(vParam_, GetParentObj(depth), out popup))
            {
            case PopupController.CreatePopupResult.Duplicated:          return null;
            case PopupController.CreatePopupResult.Succeeded:           break;
            // An empty parent is logged but not returned; control continues to the callback step
            // and returns the out value as creation left it.
            case PopupController.CreatePopupResult.EmptyParent:         HSDebug.ErrLog("PopupManager", "popup parent is null"); break;
            case PopupController.CreatePopupResult.NotExistPrefabInResources:
            case PopupController.CreatePopupResult.EmptyPath:
            case PopupController.CreatePopupResult.EmptyParameter:
            case PopupController.CreatePopupResult.FailToShow:
            case PopupController.CreatePopupResult.None:                return null;
            // Unknown results are also logged and fall through to the return below.
            default:                                                    HSDebug.ErrLog("PopupManager", "Unknown error"); break;
            }

            // A null callback leaves whatever close callback the popup already has.
            if (close_callback_ != null)
                popup.close_callback = close_callback_;
            return popup;
        }

        //-------------------------------------------------------------------------------
        public bool TryGetPopupByGCKey<T>(PopupController.PopupType type_, out T popup, long gc_key_ = -1) where T : BasePopupMonoBehaviour
        {
            // Routes to the table controller when one is found for the key; otherwise it asks the
            // system controller. The default key -1 is passed through unchanged.
            TablePopupController controller = TableCommonFuction.GetTablePopupControllerByGCKey(gc_key_);
            if (controller.IsAssigned())
                return controller.TryGetPopup(type_, out popup);
            return _system.TryGetInstantiatePopup(type_, out popup);
        }

        //-------------------------------------------------------------------------------
        //주어진 타입의 팝업을 반환한다.
        public BasePopupMonoBehaviour GetPopupByGCKey(
            PopupController.PopupType type_
            , long gc_key_ = -1)
        {
            // Same routing as TryGetPopupByGCKey, but it returns the popup itself. Callers in this
            // file treat a null result as "not open" and use it to avoid opening the same popup
            // twice.
            TablePopupController controller = TableCommonFuction.GetTablePopupControllerByGCKey(gc_key_);
            if(null == controller)
                return _system.GetInstantiatePopup(type_);

            return controller.GetPopup(type_);
        }

        //-------------------------------------------------------------------------------
        //주어진 타입의 팝업을 반환한다.
        public BasePopupMonoBehaviour GetPopup(
            PopupController.PopupType type_
            , int gc_index_ = -1)
        {
            // Same lookup, keyed by table index instead of game key.
            TablePopupController controller = TableCommonFuction.GetTablePopupController(gc_index_);
            if(null == controller)
                return _system.GetInstantiatePopup(type_);

            return controller.GetPopup(type_);
        }

        //-------------------------------------------------------------------------------
        //주어진 타입의 팝업 리스트를 반환한다.
        public List<BasePopupMonoBehaviour> GetPopupsByGCKey(
            PopupController.PopupType type_
            , long gc_key_ = -1)
        {
            // Returns every open popup of the type from the chosen controller.
            // EnumeratePopupsByGCKey builds on this.
            TablePopupController controller = TableCommonFuction.GetTablePopupControllerByGCKey(gc_key_);
            if(null == controller)
                return _system.GetInstantiatePopups(type_);

            return controller.GetPopups(type_);
        }

        //-------------------------------------------------------------------------------
        public void Publish<T1, T2>(System.Action<BasePopupMonoBehaviour, T1, T2> action, T1 param1, T2 param2, params PopupController.PopupType[] types)
        {
            // Looks up each listed type with the default key and calls action on those that are
            // assigned. Types with no open popup are skipped, and a null action makes the whole
            // call do nothing.
            int type_length = types.Length;
            for (int i = 0; i < type_length; i++)
            {
                BasePopupMonoBehaviour item = GetPopupByGCKey(types[i]);
                if (item.IsAssigned() && null != action)
                    action(item, param1, param2);
            }

        }

        //-------------------------------------------------------------------------------
        public void Publish<T>(System.Action<BasePopupMonoBehaviour, T> action, T param, params PopupController.PopupType[] types)
        {
            // One-parameter form of the same fan-out, also using the default key.
            int type_length = types.Length;
            for(int i = 0 ; i < type_length; i++)
            {
                BasePopupMonoBehaviour item = GetPopupByGCKey(types[i]);
                if(item.IsAssigned() && null != action)
                    action(item, param);
            }
        }

        //-------------------------------------------------------------------------------
        public void Publish<T>(System.Action<BasePopupMonoBehaviour, T> action, T param, long gcKey, params PopupController.PopupType[] types)
        {
            // Same as above, but each type is resolved under gcKey, so the popups of one specific
            // table are reached.
            int type_length = types.Length;
            for(int i = 0 ; i < type_length; i++)
            {
                BasePopupMonoBehaviour item = GetPopupByGCKey(types[i], gcKey);
                if(item.IsAssigned() && null != action)
                    action(item, param);
            }
        }

        //-------------------------------------------------------------------------------
        public void Publish(System.Action<BasePopupMonoBehaviour> action, params PopupController.PopupType[] types)
        {
            // Parameterless form: calls action on every listed popup type that is open.
            int type_length = types.Length;
            for(int i = 0 ; i < type_length; i++)
            {
                BasePopupMonoBehaviour item = GetPopupByGCKey(types[i]);
                if(item.IsAssigned() && null != action)
                    action(item);
            }
        }

        //-------------------------------------------------------------------------------
        //주어진 타입의 팝업들을 순회 시킨다.
        public void EnumeratePopupsByGCKey<T>(
            PopupController.PopupType type_
            , System.Action<T> action, long gc_key_ = -1) where T : BasePopupMonoBehaviour
        {
            // A null or empty list returns before any cast.
            List<BasePopupMonoBehaviour> list = GetPopupsByGCKey(type_, gc_key_);
            if (null == list || list.Count == 0)
                return;

            foreach (BasePopupMonoBehaviour item in list)
            {
                if (false == item.IsAssigned())
                    continue;

                // The as-cast skips items of another type. Comparing through object makes this a
                // plain reference test rather than Unity's overloaded null check.
                T cast_item = item as T;
                if (null != (object)cast_item && null != action)
                    action(cast_item);
            }
        }

		//-------------------------------------------------------------------------------
		public int		GetTopMostSystemPopupIndex()
		{
			// The next three methods are thin wrappers over the system controller.
			// CloseTopMostSystemPopup expects the index returned by GetTopMostSystemPopupIndex.
			return _system.GetTopMostPopupIndex();
		}

		//-------------------------------------------------------------------------------
		public bool		CloseTopMostSystemPopup(int popup_idx_, bool from_esc_)
		{
			// from_esc_ is passed unchanged to the system controller's close by index.
			return _system.ClosePopupByIndex(popup_idx_, from_esc_);
		}

		//-------------------------------------------------------------------------------
		//최상위에 열려져 있는 시스템 팝업을 반환한다.
		public BasePopupMonoBehaviour	GetTopMostSystemPopup()
		{
			// Returns whatever popup the system controller reports as topmost.
			return _system.GetTopMostPopup();
		}

		//-------------------------------------------------------------------------------
		public bool DestroySystemPopup(long gc_key_, BasePopupMonoBehaviour item_, bool auto_close_ = false)
		{
			// 해당팝업의 서브팝업들을 닫는다. ex) HandHistory => HandHistoryReport
			List<int> sub_popup_idx = item_.GetSubPopups();
			// Each sub-popup index is closed with the escape flag false before the parent is
			// destroyed.
			for (int i = 0; i < sub_popup_idx.Count; i++)
			{
				_system.ClosePopupByIndex(sub_popup_idx[i], false);
			}

			// The result reflects only the destruction of the parent popup.
			return _system.DestroyPopup(gc_key_, item_, auto_close_);
		}

		//-------------------------------------------------------------------------------
		//시스템 팝업을 닫는다.
		public void		CloseSystemPopup(BasePopupMonoBehaviour item_, bool auto_close_ = false)
		{
			// Reference check through object. The popup closes itself through ClosePopup and
			// receives auto_close_.
			if (null != (object)item_)
				item_.ClosePopup(auto_close_);
		}

		//-------------------------------------------------------------------------------
		//시스템 팝업을 닫는다.
		public void		CloseSystemPopup(PopupController.PopupType type_, bool auto_close_ = false)
		{
			// Looks up the type with the default key and closes the popup only if one is found.
			BasePopupMonoBehaviour popup = GetPopupByGCKey(type_);
			if (null != popup)
				CloseSystemPopup(popup, auto_close_);
		}

		//-------------------------------------------------------------------------------
		//시스템 팝업들을 닫는다.
		public void		CloseSystemPopupAll()
		{
			// Bulk closes from here on delegate to the system controller with their arguments
			// unchanged.
			_system.CloseAllPopup();
		}
		//-------------------------------------------------------------------------------
		//시스템 팝업들을 닫는다.
		public void		CloseSystemPopups(int tour_no_ = 0, int table_no_ = 0, bool auto_close_ = true)
		{
			// The tour and table numbers default to 0 and auto close defaults to true here, unlike
			// the single-popup overloads.
			_system.ClosePopups(tour_no_, table_no_, auto_close_);
		}

		public void CloseMessageBoxPopups(PopupController.PopupType sub_type_, bool auto_close_ = true)
		{
			// Closes the system message boxes tagged with the given sub type, the same sub type
			// that ShowMessageBox writes as "PopupType_Sub".
			_system.CloseMessageBoxPopups(sub_type_, auto_close_);
		}
        //-------------------------------------------------------------------------------
        //시스템 팝업들을 닫는다.
        public void CloseSystemPopups(PopupController.PopupType type_, BasePopupMonoBehaviour except_popup_, bool auto_close_ = false)
        {
            // Closes popups of the type while keeping except_popup_.
            _system.ClosePopups(type_, except_popup_, auto_close_);
        }

        //-------------------------------------------------------------------------------
        /// <summary>
        /// Lobby, Table에서 쓰임.
        /// </summary>
        /// <returns></returns>
        public int GetTotalPopupCount(int gc_index_)
        {
            // Counts are summed in a long and narrowed to int on return. The table controller adds
            // its count only when one exists for the index; system popups are always counted.
            long total_count = 0;

            TablePopupController controller = TableCommonFuction.GetTablePopupController(gc_index_);
            if (null != controller)
            {
                total_count += controller.GetPopupCount();
            }

            total_count += _system.GetPopupCnt();

            return (int)total_count;
        }

        //-------------------------------------------------------------------------------
        public void ShowLoading(bool show_yn_ = false, bool manual_yn_ = true, string msg_ = "", bool check_timeout_yn_ = true, float delayTime = 11.0f)
        {
            // Four cases. Show with manual calls show_manual(true) with the message, the timeout
            // flag and the delay (11 seconds by default). Show without manual calls show(). Hide
            // with manual calls show_manual(false). Hide without manual does nothing. The defaults
            // (false, true) hide the overlay, which ShowConnectFailedPopup relies on.
            if (null != _goLoadingPopup)
            {
                if (show_yn_)
                {
                    if (manual_yn_)
                        _goLoadingPopup.show_manual(true, msg_, check_timeout_yn_, delayTime);
                    else
                        _goLoadingPopup.show();
                }
                else
                {
                    if (manual_yn_)
                        _goLoadingPopup.show_manual(false, msg_, check_timeout_yn_, delayTime);
                }
            }
        }

        //-------------------------------------------------------------------------------
        public void ShowSystemWideMessagePopup(lcs_msg.P_SYS_WIDE_MSG_INFO pk)
        {
            // Skipped while the wide notice popup is not assigned.
            if(_wide_notice_popup.IsAssigned())
                _wide_notice_popup.PlayMessage(pk);
        }

        // 전체메세지 취소가 들어오면 리스트에서 제거
        public void RemoveDataWideNoticePopup(lcs_msg.P_SYS_WIDE_MSG_CANCEL_INFO pk)
        {
            // A cancellation removes the matching message from the wide notice popup's list.
            if (_wide_notice_popup.IsAssigned())
                _wide_notice_popup.RemoveMessage(pk);
        }

        //-------------------------------------------------------------------------------
        public void ShowLoadingUI_NetworkWait(string msg_ = "", NetworkWaitPopup.EType popupType = NetworkWaitPopup.EType.None)
        {
            // Every network-wait call is skipped when the overlay is missing.
            if (null == _network_wait)
            {
                return;
            }

            _network_wait.ShowPopup(msg_, popupType);
        }

        /// <summary>
        /// Passes the application pause state to the overlay.
        /// </summary>
        public void ApplicationPause_NetworkWait(bool pauseYn)
        {
            if(null == _network_wait)
            {
                return;
            }

            _network_wait.ApplicationPause(pauseYn);
        }

        //-------------------------------------------------------------------------------
        public void HideLoadingUI_NetworkWait(bool init_yn = false)
        {
            if (null == _network_wait)
            {
                return;
            }

            // init_yn clears the overlay; otherwise the overlay is only hidden.
            if (init_yn)
                _network_wait.Clear();
            else
                _network_wait.HidePopup();
        }

        public void ShowMemberShipExpiration(int club_no_)
        {
            // Yes/no box that hands club_no_ to its callback as boxed callback data.
            // callback_MemberShipExpiration casts it back to int, so this data has to stay an int.
            ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO
                , LazySingleton<LocalizationService>.Instance.GetTextByKey("title_membership_expiration")
                , LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_expiration").ParceNewLine()
                , LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_purchase")
                , LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"), callback_MemberShipExpiration, club_no_, E_MESSAGEBOX_Size.Small);

        }

        public void ShowEmulatorAttentionPopup()
		{
			// Opened at TopMost with App.ApplicationQuit as its close callback, so closing this
			// popup exits the app.
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "System/popup_instantiate_layer_nProtect_Attention");
			OpenSystemPopup(panel, EPopupDepth.TopMost, App.ApplicationQuit);
        }

        public void callback_MemberShipExpiration(E_BUTTON_TYPE returnCode_, object callback_data_)
        {
            // Only Yes opens the membership popup. The club number comes from the callback data
            // set by ShowMemberShipExpiration.
            if (returnCode_ == E_BUTTON_TYPE.Yes)
            {
                // 멤버쉽 구매
                ShowMemberShipPopup((int)callback_data_);
            }
        }

        public void callback_MembershipUpgrade(E_BUTTON_TYPE returnCode_, object callback_data_)
        {
            // Yes sends the membership shop request; any other button does nothing.
            if (returnCode_ == E_BUTTON_TYPE.Yes)
            {
                // 멤버쉽 구매
                ShowMembershipShopPopup();
            }
        }

        public void callback_MemberShipExpiration_YesOrNo(E_BUTTON_TYPE returnCode_, object callback_data_)
        {
            // Yes opens the membership popup for the club in the callback data.
            if (returnCode_ == E_BUTTON_TYPE.Yes)
            {
                // 멤버쉽 구매
                ShowMemberShipPopup((int)callback_data_);
            }

            // This step runs for every button: an open club member list popup has its auto
            // approval cancelled.
            LobbyClubMemberListPopup lobbyClubMemberListPopup = (LobbyClubMemberListPopup)GetPopupByGCKey(PopupController.PopupType.ClubMember);
            if (lobbyClubMemberListPopup != null)
            {
                lobbyClubMemberListPopup.CancelAutoApprove();
            }
        }
		public void	callback_DiamondShop(E_BUTTON_TYPE returnCode_, object callback_data_)
        {
			// Yes sends the purchase pre-check request to the server instead of opening a popup
			// here.
			if (returnCode_ == E_BUTTON_TYPE.Yes)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Purchase_Before_REQ();
            }
        }

        public void callback_GameCreateMaintence(E_BUTTON_TYPE returnCode_, object callback_data_)
        {
            // Yes closes an open create-game popup with auto close false; other buttons leave it
            // open.
            if (returnCode_ == E_BUTTON_TYPE.Yes)
            {
                Lobby_Create_Game_Popup lobby_Create_Game_Popup = (Lobby_Create_Game_Popup)GetPopupByGCKey(PopupController.PopupType.ClubCreateGame);
                if (null != lobby_Create_Game_Popup)
                {
                    lobby_Create_Game_Popup.ClosePopup(false);
                }
            }
        }

		public BasePopupMonoBehaviour ShowMessageBox(E_MESSAGEBOX_TYPE type, string title_, string strMessage, string btn_ok_ = "", string btn_cancel_ = ""
			, OnCloseMessageBox callback_ = null, object callback_data_ = null, E_MESSAGEBOX_Size size_ = E_MESSAGEBOX_Size.Small, bool top_most_yn_ = false
            , bool templete_del_ = false, bool is_pk_receive_close_=false
            , PopupController.PopupType popuptype_sub_ = PopupController.PopupType.None)
        {
            HSVariant panel = new HSVariant();
            // The prefab depends on the black image setting, and both prefabs receive the same
            // keys.
            string path = GlobalFunction.IsUsingBlackImage() ? "popup_instantiate_topmost_MessageBoxPopup" : "System/popup_instantiate_layer_W_Message_Box";
            panel.AppendString("path_prefab", path);
			panel.AppendObject("Type", type);
            // The sub type is written only when set, so boxes opened with PopupType.None carry no
            // such entry.
            if (popuptype_sub_ != PopupController.PopupType.None)
            {
                panel.AppendInt("PopupType_Sub", (int)popuptype_sub_);
            }
            
            panel.AppendString("title", title_);
            panel.AppendString("message", strMessage);
            // Empty or null button labels are left out of the variant instead of being stored as
            // empty strings.
            if (false == string.IsNullOrEmpty(btn_ok_))
            {
                panel.AppendString("btn_ok", btn_ok_);
            }
            if (false == string.IsNullOrEmpty(btn_cancel_))
            {
                panel.AppendString("btn_cancel", btn_cancel_);
            }
            // The callback and its data are stored as objects even when null, so the popup always
            // finds both keys.
            panel.AppendObject("callback", callback_);
            panel.AppendObject("callback_data", callback_data_);
            panel.AppendInt("size", (int)size_);
            panel.AppendBool("templete_del", templete_del_);

            panel.AppendBool("is_pk_receive_close", is_pk_receive_close_);

            // Message boxes always open at TopMost. The created popup, or null on a duplicate or
            // failure, is returned to the caller.
            return OpenSystemPopup(panel, EPopupDepth.TopMost);
		}

		//-------------------------------------------------------------------------------
		public void ShowTopMessageBox(E_MESSAGEBOX_TYPE type, int tour_no_, string title_, string strMessage, string btn_ok_ = "", string btn_cancel_ = ""
			, OnCloseMessageBox callback_ = null)
		{
			HSVariant panel = new HSVariant();
            // Opens at Normal depth and carries the tour number. Unlike ShowMessageBox it has no
            // size or sub type and returns nothing.
            string path = GlobalFunction.IsUsingBlackImage() ? "popup_instantiate_layer_Top_Message_Box" : "popup_instantiate_layer_Top_Message_Box_W";
            panel.AppendString("path_prefab", path);
			panel.AppendObject("Type", type);
			panel.AppendInt("tour_no", tour_no_);
			panel.AppendString("title", title_);
			panel.AppendString("message", strMessage);
			if (false == string.IsNullOrEmpty(btn_ok_))
			{
				panel.AppendString("btn_ok", btn_ok_);
			}
			if (false == string.IsNullOrEmpty(btn_cancel_))
			{
				panel.AppendString("btn_cancel", btn_cancel_);
			}
			panel.AppendObject("callback", callback_);
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

        //-------------------------------------------------------------------------------
        public void ShowBuyInAuthorizationAcceptMessageBox(int tour_no_, string title_, string strMessage, string btn_ok_ = "", string btn_cancel_ = ""
            , OnCloseMessageBox callback_ = null)
        {
            HSVariant panel = new HSVariant();
            // Fixed prefab with the tour number and the same optional button labels as the message
            // boxes.
            string path = "popup_instantiate_layer_BuyInAuthorizationAcceptPopup";
            panel.AppendString("path_prefab", path);
            panel.AppendInt("tour_no", tour_no_);
            panel.AppendString("title", title_);
            panel.AppendString("message", strMessage);
            if (false == string.IsNullOrEmpty(btn_ok_))
            {
                panel.AppendString("btn_ok", btn_ok_);
            }
            if (false == string.IsNullOrEmpty(btn_cancel_))
            {
                panel.AppendString("btn_cancel", btn_cancel_);
            }
            panel.AppendObject("callback", callback_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowForgotPasswordPopup()
        {
            // The account and profile popups from here on carry only a prefab path, or one or two
            // extra values, and open at Normal depth.
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Account/popup_instantiate_fullscreen_W_Forgot_Password");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowBindEmailNotiPopup()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Account/popup_instantiate_layer_W_BindEmail_Noti");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowBindEmailPopup()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Account/popup_instantiate_fullscreen_W_BindEmail");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowSignUpPopup()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Account/popup_instantiate_fullscreen_W_SignUp");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowStateSelectPopup()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_State_Select_Popup");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
		public void ShowChangePassword()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_W_Change_Password");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowChangeNickname()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_Change_Nickname");
            OpenSystemPopup(panel, EPopupDepth.Normal);
            
        }

        public void ShowKYCReviewingDocuments()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_KYCReviewingDocuments");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowKYCReasonForRejection()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_KYCReasonForRejection");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowKYCVerifyYourIdentity(bool auto_popup_yn_ = false)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_KYCVerifyYourIdentity");
            // OpeningPopupOpen passes true here; direct callers get false by default.
            panel.AppendBool("auto_yn", auto_popup_yn_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowSetPassword(string email_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_layer_W_Set_Password");
            // The email is passed through as given; OpeningPopupOpen supplies the one stored by
            // OpeningPopupAddSetPassword.
            panel.AppendString("email", email_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowChangePasswordComplete()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_layer_W_Change_Password_Complete");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowReferAFriendOpening()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_layer_W_Refer_A_Friend_Opening");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }
        
        //-------------------------------------------------------------------------------
        public void ShowReferAFriendReward(bool referer_yn, int friend_cnt=-1, int ticket_cnt=0)
        {
            // On the referee path, the shared refer gift flag is cleared before the popup opens.
            if (!referer_yn)
            {
                DataManager data = DataManager.Instance;
                data.refer_gift_info.show_referee_yn = false;
            }

            HSVariant panel = new HSVariant();
            // A positive ticket count selects the ticket prefab. For example, ticket_cnt 2 picks
            // the Ticket prefab and 0 picks the plain one; the count is stored in both cases.
            string path_prefab_ = ticket_cnt > 0 ?
                "Lobby/popup_instantiate_layer_W_Refer_A_Friend_Reward_Ticket" :
                "Lobby/popup_instantiate_layer_W_Refer_A_Friend_Reward";

            panel.AppendString("path_prefab", path_prefab_);
            panel.AppendBool("referer_yn", referer_yn);
            panel.AppendInt("friend_cnt", friend_cnt);
            panel.AppendInt("ticket_cnt", ticket_cnt);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowMembershipTrial(int popup_id)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_layer_W_Membership_Trial");
            // The image comes from the shared trial info in DataManager, not from the caller.
            panel.AppendString("img", DataManager.Instance._membership_trial_info.img);
            panel.AppendInt("popup_id", popup_id);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowMembershipLoyaltyBonus(int cnt_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_layer_W_Membership_LoyaltyBonus");
            // cnt_ is the ticket count queued by OpeningPopupAddMembershipLoyaltyBonus.
            panel.AppendInt("cnt", cnt_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowBraintreeNotice()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_layer_Braintree_Notice_W");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowReferAFriendEvent()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_W_Refer_A_Friend_Event");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowDeleteAccount()
        {
            HSVariant panel = new HSVariant();
            // UserID accounts get the email deletion flow; every other account type gets the
            // social one.
            if (AccountManager.AccountType.UserID == FSMonoSingleton<AccountManager>.Instance.GetAccountType())
            {
                panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_W_Delete_Account_Email");
            }
            else
            {
                panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_W_Delete_Account_Social");
            }
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowPrivateGamePassword(int club_no_, int tour_no_, int table_no_ = 0)
        {
            HSVariant panel = new HSVariant();
            // Black theme selects the plain prefab and any other theme selects the _W one.
            // table_no_ defaults to 0.
            string path = GlobalFunction.IsUsingBlackImage() ? "Lobby/popup_instantiate_layer_PrivateGame_Password" : "Lobby/popup_instantiate_layer_PrivateGame_Password_W";
            panel.AppendString("path_prefab", path);
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("tour_no", tour_no_);
            panel.AppendInt("table_no", table_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowSetPasswordComplete(string id_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_layer_W_Set_Password_Complete");
            panel.AppendString("id", id_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowTimeSelectPopup(TimeSelectPopup._e_type type_, int tour_no_ = 0, int gc_key_ = 0
            , int club_no_ = 0, long start_time_ = 0, long reg_time_ = 0, int time_type_ = 0)
        {
            HSVariant panel = new HSVariant();

            // The two leaderboard types share one prefab; every other type uses the tournament
            // prefab.
            if(TimeSelectPopup._e_type.club_leaderboard_create == type_ 
                || TimeSelectPopup._e_type.club_leaderboard_templete == type_)
            {
                panel.AppendString("path_prefab", "System/club_leaderboard/popup_instantiate_layer_Leaderboard_TimeSetting");
            }
            else
            {
                panel.AppendString("path_prefab", "popup_instantiate_layer_Tournament_TimeSetting");
            }

            panel.AppendInt("type", (int)type_);
            panel.AppendInt("tour_no", tour_no_);
            // gc_key_ arrives as an int and is widened to long when stored.
            panel.AppendLong("gc_key", gc_key_);
            panel.AppendInt("club_no", club_no_);
            panel.AppendLong("time", start_time_);
            panel.AppendLong("reg_time", reg_time_);
            panel.AppendInt("time_type", time_type_);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //날짜 시간 선택
        public void ShowDateTimeSelectPopup(DateTimeSelectPopup.ePopupType type_, DateTimeSelectPopup.eTimeType time_type
            , long start_time, long reg_time, System.Action<long[]> onComplete)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "popup_instantiate_layer_DateTimeSelect");

            panel.AppendInt("type", (int)type_);
            panel.AppendInt("time_type", (int)time_type);
            
            panel.AppendLong("start_time", start_time);
            panel.AppendLong("reg_time", reg_time);

            // The completion callback travels inside the variant as an object.
            panel.AppendObject("onComplete", onComplete);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowLanguage()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_W_Change_Language");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowConnectFailedPopup()
        {
            // Any manual loading overlay is hidden before the failure popup is shown.
            ShowLoading(false, true);

            HSVariant panel = new HSVariant();

            bool use_black = GlobalFunction.IsUsingBlackImage();
            string popup_prefab_path = "";

            // Three outcomes: a non-black theme uses the _W prefab; a black theme uses the PC
            // prefab in a multi-game run and the plain prefab otherwise.
            if(!use_black)
                popup_prefab_path = "System/popup_instantiate_layer_Connected_Failed_W";
            else
            {
                if (App.IsMultiGame())
                    popup_prefab_path = "System/popup_instantiate_layer_Connected_Failed_PC";
                else
                    popup_prefab_path = "System/popup_instantiate_layer_Connected_Failed";
            }

            panel.AppendString("path_prefab", popup_prefab_path);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowMTTInformationPopup_Public(System.Int64 gc_key_, int tour_no_, string name_, long start_time_
			, _e_si_no si_no_, string name_color_, string buyin_txt_, tour._e_satellite_group satellite_group_, tour._e_satellite_stage satellite_stage_
            , bool from_passport_ = false)
		{
			string path = "OnlineSatellite/popup_instantiate_fullscreen_W_OnlineSatellite_Information";

			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", path);
			panel.AppendLong("gc_key", gc_key_);
			panel.AppendInt("tour_no", tour_no_);
			// Public tournaments always use club number 0.
			panel.AppendInt("club_no", 0); // club_no
			panel.AppendString("name", name_);
			panel.AppendLong("start_time", start_time_);
			// reg_time repeats start_time, since no separate registration time is taken.
			panel.AppendLong("reg_time", start_time_);
			panel.AppendInt("si_no", (int)si_no_);
			panel.AppendString("name_color", name_color_);
			panel.AppendString("buyin_txt", buyin_txt_);
            panel.AppendInt("satellite_group", (int)satellite_group_);
            panel.AppendInt("satellite_stage", (int)satellite_stage_);
            // The passport flag is stored as 1 or 0.
            panel.AppendInt("from_passport", from_passport_ ? 1 : 0);

            // Multi-process runs always open the popup at system level. Otherwise a table
            // controller for the key, when found, shows it inside the table at TopMost; without
            // one it opens at system Normal.
            if (App.IsMultiProcess())
            {
                OpenSystemPopup(panel, EPopupDepth.Normal);
            }
            else
            {
                TablePopupController controller = TableCommonFuction.GetTablePopupControllerByGCKey(gc_key_);
                if (null == controller)
                {
                    OpenSystemPopup(panel, EPopupDepth.Normal);
                }
                else
                {
                    controller.OpenPopup(panel, EPopupDepth.TopMost);
                }
            }
		}

		//-------------------------------------------------------------------------------
		public void ShowMTTInformationPopup_Club(System.Int64 gc_key_, int club_no_, int tour_no_, string name_, long start_time_
			, _e_si_no si_no_ = _e_si_no.none, int view_uid_ = 0, System.Nullable<bool> _is_in_lobby = null)
		{
			string path = "Tournament/popup_instantiate_fullscreen_Tournament_MTT_Information";

			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", path);
			panel.AppendLong("gc_key", gc_key_);
			panel.AppendInt("tour_no", tour_no_);
			panel.AppendInt("club_no", club_no_);
			panel.AppendString("name", name_);
			panel.AppendLong("start_time", start_time_);
			panel.AppendLong("reg_time", start_time_);
			panel.AppendInt("si_no", (int)si_no_);
			panel.AppendInt("view_uid", view_uid_);
            // An explicit value is written up front. Each branch below only adds a default when
            // the caller passed null.
            if (_is_in_lobby != null)
                panel.AppendBool("is_in_lobby", (bool)_is_in_lobby);

            // The default is true when shown as a system popup and false when shown through a
            // table controller. Example: called with null for a key that has a controller, the
            // variant gets is_in_lobby false.
            if (App.IsMultiProcess())
			{
                if (_is_in_lobby == null)
                    panel.AppendBool("is_in_lobby", true);
                OpenSystemPopup(panel, EPopupDepth.Normal);
			}
			else
			{
				TablePopupController controller = TableCommonFuction.GetTablePopupControllerByGCKey(gc_key_);
				if (null == controller)
				{
                    if(_is_in_lobby == null)
                        panel.AppendBool("is_in_lobby", true);
                    OpenSystemPopup(panel, EPopupDepth.Normal);
				}
				else
				{
                    if (_is_in_lobby == null)
                        panel.AppendBool("is_in_lobby", false);
                    controller.OpenPopup(panel, EPopupDepth.TopMost);
				}
			}

		}

        public bool IsClientPopup()
        {
            bool bResult = false;

            // True when the lobby layout is not active or the app is a multi-game process; false
            // only for the lobby layout in a run that is not multi-game.
            if (!GameUIManager.Instance.GetPageUI().ISLobbyLayoutActive() || App.IsMultiGame())
                bResult = true;

            return bResult;
        }

        //-------------------------------------------------------------------------------
        public void ShowTournamentReentry(int club_no_, int tour_no_, long gc_index_ = -1, string tournamentName = "")
        {
            HSVariant panel = new HSVariant();
            string prefab_path_ = "";
            // Horizontal layouts use the PC prefab.
            if(App.IsHorizontal())
            {
                prefab_path_ = "Tournament/popup_instantiate_layer_ReEntry_PC";
            }
            else
            {
                prefab_path_ = "Tournament/popup_instantiate_layer_ReEntry";
            }
            panel.AppendString("path_prefab", prefab_path_);
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("tour_no", tour_no_);
            panel.AppendLong("gc_index", gc_index_);
            panel.AppendString("tour_name", tournamentName);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowTournamentRegistration(int club_no_, int tour_no_, bool re_entry_yn_, long gc_index_ = -1, string tournamentName = "")
        {
            HSVariant panel = new HSVariant();
            string prefab_path_ = "";

            // Public games reuse the re-entry prefab, chosen by orientation; club games use the
            // registration prefab. re_entry, gc_index and the name are stored in both cases.
            if (GlobalFunction.IsPublicGame(club_no_))
            {
                if (App.IsHorizontal())
                {
                    prefab_path_ = "Tournament/popup_instantiate_layer_ReEntry_PC";
                }
                else
                {
                    prefab_path_ = "Tournament/popup_instantiate_layer_ReEntry";
                }
            }
            else
            {
                prefab_path_ = "Tournament/popup_instantiate_layer_TournamentRegistration";
            }

            panel.AppendString("path_prefab", prefab_path_);
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("tour_no", tour_no_);
            panel.AppendBool("re_entry", re_entry_yn_);
            panel.AppendLong("gc_index", gc_index_);
            panel.AppendString("tour_name", tournamentName);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowTournamentPayOutMTTPopup(GameObject parent_, TournamentPayOutMTTPopup._e_type type_, tour._e_auto_payout_type payout_type_, bool is_rev_pos = false)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Tournament/popup_instantiate_layout_MTT_PayOuts");
            panel.AppendInt("type", (int)type_);
            panel.AppendObject("parent", parent_);
            panel.AppendInt("payout_type", (int)payout_type_);
            // The flag is stored through AppendObject, unlike the typed entries above.
            panel.AppendObject("Is_Revision_Pos", is_rev_pos);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowTournamentPayOutSATPopup(TournamentPayOutMTTPopup._e_type type_, string tournament_name, string total_buyin)
        {
            // Uses the MTT payout prefab with a name and buy-in text instead of a parent and
            // payout type.
            HSVariant panel = new HSVariant();       
            panel.AppendString("path_prefab", "Tournament/popup_instantiate_layout_MTT_PayOuts");
            panel.AppendInt("type", (int)type_);
            panel.AppendString("tournament_name", tournament_name);
            panel.AppendString("total_buyin", total_buyin);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowTournamentPayOutSNGPopup(GameObject parent_, TournamentPayOutMTTPopup._e_type type_, tour._e_auto_payout_type payout_type_, bool is_rev_pos = false)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Tournament/popup_instantiate_layout_SNG_PayOuts");
            panel.AppendInt("type", (int)type_);
            panel.AppendObject("parent", parent_);
            panel.AppendInt("payout_type", (int)payout_type_);
            panel.AppendObject("Is_Revision_Pos", is_rev_pos);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }
        
        //-------------------------------------------------------------------------------
        public void ShowTournamentBlindsPopup(GameObject parent_, int club_no_, _e_bliend_up_speed blind_speed_, bool is_rev_pos = false, _e_si_no si_no_ = _e_si_no.none)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Tournament/popup_instantiate_layout_MTT_Blinds");
            panel.AppendObject("parent", parent_);
            panel.AppendInt("club_no", club_no_);
            panel.AppendObject("Blind_Set_Speed", blind_speed_);
            panel.AppendObject("Is_Revision_Pos", is_rev_pos);
            panel.AppendObject("si_no", si_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowInboxPopup(int club_no_ = 0)
        {
            HSVariant panel = new HSVariant();

            // Club number 0 or below opens the general inbox prefab and anything higher opens the
            // club one; club_no is stored either way.
            if (club_no_ <= 0)
            {
                panel.AppendString("path_prefab", "System/popup_instantiate_fullscreen_InBox_W");
            }
            else
            {
                panel.AppendString("path_prefab", "popup_instantiate_fullscreen_InBox");
            }
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowLiveEventDetailPopup(string brand_2_, lcs_mtt.P_Live_Tour_List_Detail_RES normal_info_ = null, lcs_mtt.P_Live_Tour_Redeem_Before_RES ralverel_info_ = null, long ralverel_select_amount_ = 0, string ralverel_nickname_ = "")
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Passport/popup_instantiate_fullscreen_LiveEvent_detail_W");
            panel.AppendString("brand_2", brand_2_);
            panel.AppendObject("normal_info", normal_info_);
            panel.AppendObject("ralverel_info", ralverel_info_);
            panel.AppendLong("ralverel_select_amount", ralverel_select_amount_);
            panel.AppendString("ralverel_nickname", ralverel_nickname_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowLiveEventRedeemPopup(eRedeem brand, long amount, string nickName, string email)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Passport/popup_instantiate_fullscreen_LiveEvent_Redeem_W");
            panel.AppendObject("brand", brand);
            panel.AppendLong("amount", amount);
            panel.AppendString("email", email);
            panel.AppendString("nickName", nickName);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowLuxonLoginPopup()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Passport/popup_instantiate_fullscreen_Luxon_WebView");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

		//-------------------------------------------------------------------------------
		public void ShowAdminLeaderBoard(int club_no_)
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "System/club_leaderboard/popup_instantiate_fullscreen_Admin_Leaderboard");
			panel.AppendInt("club_no", club_no_);
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

		//-------------------------------------------------------------------------------
		public void ShowAdminLeaderBoardCreateNew_Create(int club_no_, lcs.P_Club_TLB_Template templ_ = null)
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "System/club_leaderboard/popup_instantiate_fullscreen_Admin_Leaderboard_Create_New");
			panel.AppendInt("club_no", club_no_);
			panel.AppendObject("template", templ_);
			// Create mode: the template may be null, the edit data is null, edit_yn is false and
			// announce_yn is true.
			panel.AppendObject("edit", null);
            panel.AppendBool("edit_yn", false);
            panel.AppendBool("announce_yn", true);
            
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

		//-------------------------------------------------------------------------------
		public void ShowAdminLeaderBoardCreateNew_Edit(int club_no_, lcs_club.P_Club_TLB_Manage_View_RES edit_, bool announce_yn_)
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "System/club_leaderboard/popup_instantiate_fullscreen_Admin_Leaderboard_Create_New");
			panel.AppendInt("club_no", club_no_);
			// Edit mode mirrors the create call, with the template empty and the edit payload and
			// announce flag set by the caller.
			panel.AppendObject("template", null);
			panel.AppendObject("edit", edit_);
            panel.AppendBool("edit_yn", true);
			panel.AppendBool("announce_yn", announce_yn_);

			OpenSystemPopup(panel, EPopupDepth.Normal);
        }

		//-------------------------------------------------------------------------------
		public void ShowAdminLeaderBoardGuide(bool player_yn_)
		{
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/club_leaderboard/popup_instantiate_layer_Leaderboard_Guide");
            panel.AppendBool("player_yn", player_yn_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

		//-------------------------------------------------------------------------------
		public void ShowAdminLeaderBoardChooseTheClubs(int club_no_, bool selected_all_clubs_, ref List<int> prev_info_)
		{
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/club_leaderboard/popup_instantiate_fullscreen_ChooseTheClubs");
            panel.AppendInt("club_no", club_no_);
            panel.AppendBool("selected_all_clubs", selected_all_clubs_);
            panel.AppendObject("prev_info", prev_info_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

		//-------------------------------------------------------------------------------
		public void ShowAdminLeaderBoardTempleteList(int club_no_)
		{
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/club_leaderboard/popup_instantiate_fullscreen_Admin_Leaderboard_Template");
			panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

		//-------------------------------------------------------------------------------
		public void ShowAdminLeaderBoardResult(int club_no_, ref lcs.P_Club_TLB_End_Notify data_)
		{
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/club_leaderboard/popup_instantiate_layer_Leaderboard_Result");
			panel.AppendInt("club_no", club_no_);
			// The leaderboard end data is stored as an object; OpeningClubPopupOpen passes the one
			// queued for the club.
			panel.AppendObject("info", data_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowAdminLeaderBoardPlayerMain(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/club_leaderboard/popup_instantiate_fullscreen_Leaderboard_Main");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowAdminLeaderBoardPlayerMainDetail(int club_no_, int lb_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/club_leaderboard/popup_instantiate_fullscreen_Leaderboard_Main_detail");
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("lb_no", lb_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowAdminLeaderBoardDetail(int club_no_, int lb_no_, bool record_panel_yn_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/club_leaderboard/popup_instantiate_fullscreen_Admin_Leaderboard_detail");
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("lb_no", lb_no_);
            panel.AppendBool("record_panel_yn", record_panel_yn_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowChooseAvatarPopup()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_layer_Choose_Avatar_W");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }
        //-------------------------------------------------------------------------------
        public void ShowNftWebViewPopup(Action callback, string name_, bool coinbaseYn_)
        {
            // Builds a JSON object holding the user id, encodes it with GetUrlValue, and opens the
            // external site's nft page with it and the platform number. No popup is created.
            CBConnectorPopup.UserData user = new CBConnectorPopup.UserData();
            user.uid = AccountManager.Instance.GetUserID();
            string baseHostUrl = Api.Domains.ExternalWebUrl;
            string param = GlobalFunction.GetUrlValue(Newtonsoft.Json.JsonConvert.SerializeObject(user, Newtonsoft.Json.Formatting.None));

            Api.OpenBrowser(string.Format("{0}/nft?value={1}&platform={2}", baseHostUrl, param, (int)GlobalFunction.GetPlatform()));
        }

        public void ShowLockListPopup(List<lcs.P_CONN_LockList> locklists_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_Recovery_Multi_Table_List");
            panel.AppendObject("locklist", locklists_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowLobbyShopPopup()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "popup_instantiate_fullscreen_Shop");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowMaintenancePopup(string maintenanceStart_, string maintenanceEnd_, string message_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_Maintenance");
            // Both times are converted to local time and formatted before storing, so the popup
            // receives display strings, not the raw inputs.
            panel.AppendString("start", GlobalTimeManager.GetTimeString(GlobalTimeManager.ToLocalTime(maintenanceStart_, false), false));
            panel.AppendString("end", GlobalTimeManager.GetTimeString(GlobalTimeManager.ToLocalTime(maintenanceEnd_, false), false));
            panel.AppendString("msg", message_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowToastMessage(string message, bool isWarning = false)
        {
            // Uses the prefab that matches the current theme.
            _ShowToastMessage(message, isWarning, false);
        }

        public void ShowToastMessage_W(string message, bool isWarning = false)
        {
            // Always uses the white prefab, whatever the theme.
            _ShowToastMessage(message, isWarning, true);
        }

        //-------------------------------------------------------------------------------
        private void _ShowToastMessage(string message, bool isWarning, bool whitePopupYn)
        {
            // An open toast popup only gets the message appended; a new popup is created only when
            // none is open.
            ToastPopup toastPopup = GetPopupByGCKey(PopupController.PopupType.ToastPopup) as ToastPopup;
            if (null != (object)toastPopup)
            {
                toastPopup.AddMessage(message, isWarning);
            }
            else
            {
                HSVariant panel = new HSVariant();
                string path_prefab = "System/popup_instantiate_layer_Toast_message";
                // Example: whitePopupYn false under the black theme keeps the dark prefab; setting
                // either condition picks the _W prefab.
                if( whitePopupYn || !GlobalFunction.IsUsingBlackImage()) path_prefab = "System/popup_instantiate_layer_Toast_message_W";

                panel.AppendString("path_prefab", path_prefab);
                panel.AppendBool("is_warning", isWarning);
                panel.AppendString("message", message);
                // New toasts open at TopMost so that they stay above other system popups.
                OpenSystemPopup(panel, EPopupDepth.TopMost);
            }
        }

        //-------------------------------------------------------------------------------
        public void ShowLogoutPopup()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_layer_W_Log_Out");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowPrivacyPolicyPopup()
        {
            // Opens the localized link in the browser; no popup is created.
            Api.OpenUrl(LocalizationService.Instance.GetTextByKey("link_privacy"));
        }

        public void ShowPCVersionSocialLogin(_e_account account_ = _e_account.none)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_W_standalone_social_login");
            panel.AppendInt("type", (int)account_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowWaitingSNSLogin(_e_account account_ = _e_account.none)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_W_LoginBrowser_PC");
            panel.AppendInt("type", (int)account_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowLiveChatPopup(bool sendLogfileYn, [System.Runtime.CompilerServices.CallerMemberName] string caller = null)
        {
            // deviceId와 md5인코딩한 값을 로그파일 이름에 적용한다.
            string deviceId = GlobalFunction.GetDeviceSCID();
            // The same hash goes to the log upload and to the chat target below.
            string md5_guid = GlobalFunction.MD5Hash(deviceId);

            if (sendLogfileYn)
            {
                // caller is filled in automatically through CallerMemberName, so the log text
                // names the method that asked for the chat.
                string txt_to_send = "Auto Send by " + caller;
                GlobalFunction.SendClientLog(deviceId, md5_guid, txt_to_send);
            }

            // Multi-process runs open the support page in the browser, tagged with the hash only
            // when logs were sent. Other runs open the in-app chat popup with the flag and the
            // hash.
            if (App.IsMultiProcess())
            {
                if (sendLogfileYn)
                {
                    Api.OpenUrl("https://www.support.example/beacon?tag=" + md5_guid);
                }
                else
                {
                    Api.OpenUrl("https://www.support.example/beacon/");
                }
            }
            else
            {
                HSVariant panel = new HSVariant();

                panel.AppendString("path_prefab", "System/popup_instantiate_fullscreen_W_Live_Chat");
                panel.AppendBool("send_logfile_yn", sendLogfileYn);
                panel.AppendString("md5_guid", md5_guid);
                OpenSystemPopup(panel, EPopupDepth.Normal);
            }
        }

        //-------------------------------------------------------------------------------
        public void ShowWebViewPopup(string title_, string url_)
        {
            // Opens url_ in the browser directly; no popup is created.
            Api.OpenUrl(url_);
        }

		//-------------------------------------------------------------------------------
		public void ShowWebAPKDownloadingPopup()
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "System/popup_instantiate_fullscreen_W_WebApkDownload");
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

		//-------------------------------------------------------------------------------
		public void ShowAssetBundleDownloadPopup()
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "System/popup_instantiate_fullscreen_W_BundleDownload");
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

        //-------------------------------------------------------------------------------
        public void ShowTermsService()
        {
            Api.OpenUrl(LocalizationService.Instance.GetTextByKey("link_terms"));
        }

        //-------------------------------------------------------------------------------
        public void ShowUserEditUserInfo(bool is_first_sns_link_, string refer_friend_referer_uid_ = "")
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_W_Profile_Setting");
            // The first-link flag is stored as 1 or 0, and the referrer uid only when non-empty.
            panel.AppendInt("is_first_sns_link", is_first_sns_link_ ? 1 : 0);
            if (!string.IsNullOrEmpty(refer_friend_referer_uid_))
            {
                panel.AppendString("refer_friend_referer_uid", refer_friend_referer_uid_);
            }
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowSelectCountry(string contry_)
        {
            HSVariant panel = new HSVariant();
            // The current country is passed under the key "cur_contry", spelled as the popup reads
            // it.
            string path = GlobalFunction.IsUsingBlackImage() ? "Lobby/popup_instantiate_layer_SelectCountry" : "Lobby/popup_instantiate_layer_SelectCountry_W";
            panel.AppendString("path_prefab", path);
            panel.AppendString("cur_contry", contry_);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowProfileHandHistoy(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Admin/popup_instantiate_fullscreen_Admin_Hand_History");
            panel.AppendInt("club_no_", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowProfileCareer(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Admin/popup_instantiate_fullscreen_Admin_Career");
            panel.AppendInt("club_no_", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowHelp()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_W_Help");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowNoMembershipPopup(string titleTxt)
        {
            // Only the get-membership label is given. The null cancel label passes the empty check
            // in ShowMessageBox and is left out.
            ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO
                , titleTxt
                , LocalizationService.Instance.GetTextByKey("msg_no_memebership").ParceNewLine()
                , LocalizationService.Instance.GetTextByKey("btn_get_memberships")
                , null, CallbackMembership, null, E_MESSAGEBOX_Size.Small);
        }

        void CallbackMembership(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            // Yes leads to the membership shop request; other buttons close without action.
            if (returnCode == E_BUTTON_TYPE.Yes)
            {
                // 멤버쉽 구매 팝업 띄우기
                ShowMembershipShopPopup();
            }
        }

        //-------------------------------------------------------------------------------
        public void ShowQRCodePopup()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_W_QRCode");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowQRCodeSendEmailPopup()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_layer_W_QRCode_SendEmail");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }


        //-------------------------------------------------------------------------------
        public void ShowFilterPopup(FilterInfo filterInfo, int selectIdx, UnityEngine.Events.UnityAction<int> onComplete, ETheme theme = ETheme.Auto)
        {
            HSVariant panel = new HSVariant();

            string path = string.Empty;
            // Dark and Light pick their own prefab; Auto and any unknown value follow the black
            // image setting.
            switch (theme)
            {
                case ETheme.Dark:
                    path = "System/popup_instantiate_layer_Filter";
                    break;
                case ETheme.Light:
                    path = "System/popup_instantiate_layer_Filter_W";
                    break;
                case ETheme.Auto:
                default:
                    path = GlobalFunction.IsUsingBlackImage() ? "System/popup_instantiate_layer_Filter" : "System/popup_instantiate_layer_Filter_W";
                    break;
            }

            panel.AppendString("path_prefab", path);
            panel.AppendInt("selectIdx", selectIdx);
            panel.AppendObject("filterInfo", filterInfo);
            panel.AppendObject("onComplete", onComplete);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowKeyPadNumberPopup(UISimpleKeyPad_Number.Info info, UnityEngine.Events.UnityAction<string, long> onComplete, UnityEngine.Events.UnityAction<string, long> onChange = null, UnityEngine.Events.UnityAction onClose = null, ETheme theme = ETheme.Auto)
        {
            HSVariant panel = new HSVariant();

            string path = string.Empty;
            // Only Dark and Auto have a keypad prefab. Any other theme returns without opening
            // anything.
            switch (theme)
            {
                case ETheme.Dark:
                case ETheme.Auto:
                    path = "System/popup_instantiate_layer_Keypad_Number";
                    break;
                default:
                    return;
            }
            panel.AppendString("path_prefab", path);
            panel.AppendObject("info", info);
            panel.AppendObject("onComplete", onComplete);
            panel.AppendObject("onChange", onChange);
            panel.AppendObject("onClose", onClose);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowFilterCreditPopup(int typeIdx, int orderIdx, int periodIdx, UnityEngine.Events.UnityAction<int, int, int> onComplete)
        {
            HSVariant panel = new HSVariant();

            string path = "System/popup_instantiate_layer_Filter_TradeCredit";

            panel.AppendString("path_prefab", path);
            panel.AppendInt("type", typeIdx);
            panel.AppendInt("order", orderIdx);
            panel.AppendInt("period", periodIdx);

            // The three selected indices are stored as "type", "order" and "period", next to the
            // completion callback.
            panel.AppendObject("onComplete", onComplete);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowCreateClubPopup(bool isMustStep2, long createCost)
        {
            HSVariant panel = new HSVariant();
            // The variant is filled before "path_prefab" here; the order of keys does not matter
            // to OpenSystemPopup.
            panel.AppendBool("is_must_step2", isMustStep2);
            panel.AppendLong("create_cost", createCost);
            panel.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_W_Create_Club_New");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowSearchClubPopup()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_W_Search_Club_New");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowJoinClubPopup(lcs_club.P_Club_Join_Search_RES pk_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_W_Join_Club_New");
            panel.AppendObject("data", pk_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubNameLogoChangePopup(
            int club_no_, string club_img_, string club_img_prev_, string club_name_, string club_id_
            , string club_cover_img_, string club_cover_img_prev_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_layer_Change_Name_Logo_Cover");
            // The club change popup keys its values with a trailing underscore ("club_no_" and so
            // on), unlike most popups here.
            panel.AppendInt("club_no_", club_no_);
            panel.AppendString("club_img_", club_img_);
            panel.AppendString("club_img_prev_", club_img_prev_);
            panel.AppendString("club_name_", club_name_);
            panel.AppendString("club_id_", club_id_);
            panel.AppendString("club_cover_img_", club_cover_img_);
            panel.AppendString("club_cover_img_prev_", club_cover_img_prev_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowDisbandClubPopup(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Admin/popup_instantiate_fullscreen_Admin_Disband");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowLeaveClubPopup(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Admin/popup_instantiate_fullscreen_Admin_Leave");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowMembershipSendHistorybPopup(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Admin/popup_instantiate_fullscreen_Admin_Membership_send_history");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowMemberShipPopup(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_fullscreen_Membership");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowTimeZoneSettingPopup(int club_no_, int time_zone_minute_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Admin/popup_instantiate_fullscreen_Admin_TimeZone");
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("time_zone_minute", time_zone_minute_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowTimeZoneInfoPopup()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Admin/popup_instantiate_fullscreen_Admin_TimeZone_Info");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowAccountLinkagePopup(_e_account account_type_, string id_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_AccountLinkage");
            panel.AppendInt("account", (int)account_type_);
            panel.AppendString("id", id_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowEditPopupNotice(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Admin/popup_instantiate_fullscreen_Admin_Edit_PopupNotice");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubPopupNotice(int club_no_, string title_, string body_, int notice_ver_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_layer_PopupNotice");
            panel.AppendInt("club_no", club_no_);
            panel.AppendString("title", title_);
            panel.AppendString("body", body_);
            panel.AppendInt("notice_ver", notice_ver_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowCreateCompleteClubPopup(int clubNo)
        {
            HSVariant _hsVariant = new HSVariant();
            _hsVariant.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_W_Complete_Create_Club_New");
            _hsVariant.AppendInt("club_no", clubNo);
            // The club number is stored as "club_no" for the completion popup.
            OpenSystemPopup(_hsVariant, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubMemberList(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_Club_Member");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubMemberDetailPopup(int club_no_, int member_club_no_, long user_no_, string user_id_, string role_, bool is_union_, UIAvatar.UIData uiData)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_Club_Member_Detail");
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("member_club_no", member_club_no_);
            panel.AppendLong("user_no", user_no_);
            panel.AppendString("user_id", user_id_);
            panel.AppendString("role", role_);
            panel.AppendBool("union_yn", is_union_);
            panel.AppendObject("avatar_data", uiData);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubGrantSendOut(int clubNo, long money, long clubBalance, lcs._s_club_profile profile)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_Club_Grant_SendOut");
            panel.AppendInt("clubNo", clubNo);
            panel.AppendLong("money", money);
            panel.AppendLong("club_balance", clubBalance);
            panel.AppendObject("profile", profile);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubGrantClaimBack(int clubNo, long money, lcs._s_club_profile profile)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_Club_Grant_ClaimBack");
            panel.AppendInt("clubNo", clubNo);
            panel.AppendLong("money", money);
            panel.AppendObject("profile", profile);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowClubMemberPermissionPopup(int clubNo, long memberUserNo, string memberRole)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_Permission");
            panel.AppendInt("club_no", clubNo);
            panel.AppendLong("member_user_no", memberUserNo);
            panel.AppendString("member_role", memberRole);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowClubMemberBanChatPopup(int clubNo, int memberClubNo, long memberUserNo)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_BanChat");
            panel.AppendInt("club_no", clubNo);
            panel.AppendInt("member_club_no", memberClubNo);
            panel.AppendLong("member_user_no", memberUserNo);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowClubMemberBanChatUnblockPopup(int clubNo, int memberClubNo, long memberUserNo, long expireTime, short time_zone_minute)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_layer_UnblockChat");
            panel.AppendInt("club_no", clubNo);
            panel.AppendInt("member_club_no", memberClubNo);
            panel.AppendLong("member_user_no", memberUserNo);
            panel.AppendLong("expire_time", expireTime);
            panel.AppendInt("time_zone_minute", time_zone_minute);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowClubRestrictAccessPopup(int clubNo, long targetUserNo, int targetClubNo, bool isClub, string targetUserRole = "")
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_RestrictAccess");
            panel.AppendInt("club_no", clubNo);
            panel.AppendInt("target_club_no", targetClubNo);
            panel.AppendLong("target_user_no", targetUserNo);
            panel.AppendString("target_user_role", targetUserRole);
            panel.AppendBool("is_club", isClub);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowClubRestrictAccessGuidePopup(bool isClub, string role)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_layer_RestrictAccess_Guide");
            panel.AppendBool("is_club", isClub);
            panel.AppendString("role", role);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubMemberRemoval(int club_no_, string player_nickname_, long player_no_, string player_id_, string avatar_img_, string avatar_img_prev_, _e_user_membership avatar_membership, string flag_img_, string role_img_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_layer_Member_Removal");
            panel.AppendInt("club_no", club_no_);
            panel.AppendString("player_nickname", player_nickname_);
            panel.AppendString("player_id", player_id_);
            panel.AppendLong("player_no", player_no_);
            panel.AppendString("avatar_img", avatar_img_);
            panel.AppendString("avatar_img_prev", avatar_img_prev_);
            panel.AppendInt("avatar_membership", (int)avatar_membership);
            panel.AppendString("flag_img", flag_img_);
            panel.AppendString("role_img", role_img_);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubMemberRoleChange(int club_no_, string player_nickname_, long player_no_, string player_id_, string avatar_img_, string avatar_img_prev_, _e_user_membership avatar_membership, string flag_img_, string role_img_, string change_role_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_layer_Member_Role_Change");
            panel.AppendInt("club_no", club_no_);
            panel.AppendString("player_nickname", player_nickname_);
            panel.AppendString("player_id", player_id_);
            panel.AppendLong("player_no", player_no_);
            panel.AppendString("avatar_img", avatar_img_);
            panel.AppendString("avatar_img_prev", avatar_img_prev_);
            panel.AppendInt("avatar_membership", (int)avatar_membership);
            panel.AppendString("flag_img", flag_img_);
            panel.AppendString("role_img", role_img_);
            panel.AppendString("change_role", change_role_);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubMemberTracePlayer(int club_no_, long player_no_, int member_club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_layer_Trace_Player");
            panel.AppendInt("club_no", club_no_);
            panel.AppendLong("player_no", player_no_);
            panel.AppendInt("member_club_no", member_club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubMemberSatelliteTarget(int club_no_, int union_no, int tour_no, System.Action<lcs._s_club_game_data> onSelectTarget)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_layer_SatelliteTarget");
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("union_no", union_no);
            panel.AppendInt("tour_no", tour_no);
            panel.AppendObject("onSelectTarget", onSelectTarget);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubMemberAgentLink(int clubNo, long playerNo)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_layer_Agent_Link");
            panel.AppendInt("clubNo", clubNo);
            panel.AppendLong("playerNo", playerNo);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }


        //-------------------------------------------------------------------------------
        public void ShowClubMemberAgentUnLink(int club_no_, PopupData.UnlinkPlayer from_, PopupData.UnlinkPlayer to_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_layer_Agent_UnLink");
            panel.AppendInt("club_no", club_no_);
            panel.AppendObject("from", from_);
            panel.AppendObject("to", to_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowClubMemberDownline(int club_no_, long agent_no, string agent_id, string agent_name, string alias_text)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_Club_Downline_Player");
            panel.AppendInt("club_no", club_no_);
            panel.AppendLong("agent_no", agent_no);
            panel.AppendString("agent_id", agent_id);
            panel.AppendString("agent_name", agent_name);
            panel.AppendString("alias_text", alias_text);
            
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubMemberAgentStatistics(int club_no_, int agent_club_no_, long agent_no, string role, lcs._s_club_profile profile)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_Club_Agent_Statistics");
            panel.AppendLong("agent_no", agent_no);
            panel.AppendLong("agent_club_no", agent_club_no_);
            panel.AppendInt("club_no", club_no_);
            panel.AppendObject("profile", profile);
            panel.AppendString("role", role);
            
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubMemberGrantCredit(int club_no_, long agent_no_, string role, lcs._s_club_profile profile)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_Club_Grant_Credit");
            panel.AppendInt("club_no", club_no_);
            panel.AppendLong("agent_no", agent_no_);
            panel.AppendString("role", role);
            panel.AppendObject("profile", profile);
            
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubCounter(int club_no_)
        {
            // Multi-game processes ask the other process to show the counter and return; the local
            // popup is built only otherwise.
            if (App.IsMultiGame())
            {
                MultiProcessHelper.SendShowCounter();
                return;
            }

            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Counter/popup_instantiate_fullscreen_Counter_Trade");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubCounterSendOut(int clubNo, long clubBlance, hs_network.pk_encoder prePk)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Counter/popup_instantiate_fullscreen_Counter_SendOut");
            // Counter transfer popups key the club as "clubNo" and carry the prior packet as
            // "pre_pk".
            panel.AppendInt("clubNo", clubNo);
            panel.AppendLong("club_balance", clubBlance);
            panel.AppendObject("pre_pk", prePk);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubCounterClaimBack(int clubNo, long clubBalance, hs_network.pk_encoder prePk)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Counter/popup_instantiate_fullscreen_Counter_ClaimBack");
            panel.AppendInt("clubNo", clubNo);
            panel.AppendLong("club_balance", clubBalance);
            panel.AppendObject("pre_pk", prePk);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubCounterChipApplication(int club_no_, bool club_balance_yn_ = false)
        {
            HSVariant panel = new HSVariant();
            // Multi-game runs use the GC prefab.
            string prefab_path = App.IsMultiGame()? "Counter/popup_instantiate_layer_Chip_Application_GC": "Counter/popup_instantiate_layer_Chip_Application";
            panel.AppendString("path_prefab", prefab_path);
            // The balance flag is stored as an object, not through AppendBool.
            panel.AppendObject("club_balance_yn", club_balance_yn_);
            panel.AppendInt("club_no", club_no_);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubCreateGame(int club_no_, bool can_create_union_game_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "CreateGame/popup_instantiate_fullscreen_CreateGame");
            panel.AppendInt("club_no", club_no_);
            panel.AppendBool("can_create_union_game", can_create_union_game_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubCreateGameNewTable(int club_no_, bool can_create_union_game_, Lobby_Create_Game_New_Table_Popup._e_new_table_open_type open_type_
            , _e_game game_type_, lcs_club.P_Club_Ring_Templ_Detail_RES ring_, lcs_club.P_Club_Mtt_Templ_Detail_RES mtt_ = null, lcs_club.P_Club_Sng_Templ_Detail_RES sng_ = null, _e_si_no si_no = _e_si_no.none)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "CreateGame/popup_instantiate_fullscreen_CreateGame_NewTable");
            panel.AppendInt("club_no", club_no_);
            panel.AppendBool("can_create_union_game", can_create_union_game_);
            panel.AppendInt("open_type", (int)open_type_);
            panel.AppendInt("game_type", (int)game_type_);
            panel.AppendObject("ring", ring_);
            panel.AppendObject("mtt", mtt_);
            panel.AppendObject("sng", sng_);
            // The optional templates and si_no are stored as objects, null included.
            panel.AppendObject("si_no", si_no);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubCreateTempleteLock()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "CreateGame/popup_instantiate_layer_Create_Templete_Lock");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowClubCreateGameBountyGuide()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "CreateGame/popup_instantiate_layer_Guide_Bounty");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowClubCreateGameBombPotGuide()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "CreateGame/popup_instantiate_layer_Guide_BombPot");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowClubCreateGameMultiDayGuide()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "CreateGame/popup_instantiate_layer_Guide_MultiDay");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubAdmin(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Admin/popup_instantiate_fullscreen_Admin_ClubAdmin");
            panel.AppendInt("club_no", club_no_);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubGameData(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Admin/popup_instantiate_fullscreen_Admin_GameData");
            panel.AppendInt("club_no", club_no_);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubData(int club_no_)
        {
            HSVariant panel = new HSVariant();

            panel.AppendString("path_prefab", "ClubData/popup_instantiate_fullscreen_ClubData");
            panel.AppendInt("club_no", club_no_);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubDataDetail(int club_no_, int table_option_no_, _e_si_no si_no_, string date_)
        {
            HSVariant panel = new HSVariant();

            panel.AppendString("path_prefab", "ClubData/popup_instantiate_fullscreen_ClubData_Detail");
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("table_option_no", table_option_no_);
            panel.AppendObject("si_no", si_no_);
            panel.AppendString("date", date_);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowClubDataExport(int club_no_, bool use_union_yn_, short time_zone_minute_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "ClubData/popup_instantiate_fullscreen_ClubData_Export");
            panel.AppendInt("club_no", club_no_);
            // The union flag is stored as 1 or 0 and the time zone offset as an int.
            panel.AppendInt("use_union_yn", use_union_yn_ ? 1 : 0);
            panel.AppendInt("time_zone_minute", time_zone_minute_);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowDatePickerPopup(_e_date_type date_type_, _e_date_load_type date_load_type_, DateTime start_time_, DateTime end_time_, int month_cnt_, int day_cnt_, System.Action<DateTime, DateTime> callBack_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_layer_DatePicker");
            panel.AppendObject("date_type", date_type_);
            panel.AppendObject("date_load_type", date_load_type_);
            panel.AppendObject("start_time", start_time_);
            panel.AppendObject("end_time", end_time_);
            panel.AppendInt("month_cnt", month_cnt_);
            panel.AppendInt("day_cnt", day_cnt_);
            // The date range callback travels in the variant with the start and end times as boxed
            // DateTime values.
            panel.AppendObject("callback", callBack_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionDescriptionPopup(lcs_club.P_Club_Union_Main_Before_RES union_main_before_pk_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_fullscreen_Union_Description");
            panel.AppendObject("Club_Union_Main_Before_RES", union_main_before_pk_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionCreatePopup(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_layer_Create_Union");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionCreateCompletePopup(int club_no_, string union_name_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_layer_Create_Complete_Union");
            panel.AppendInt("club_no", club_no_);
            panel.AppendString("union_name", union_name_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionJoin1Popup(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Admin/popup_instantiate_fullscreen_Admin_Join_Union");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionJoin2Popup(lcs_club.P_Club_Union_Join_Before_RES pk_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_layer_Join2_Union");
            panel.AppendObject("Union_Join_Before", pk_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionMainPopup(lcs_club.P_Club_Union_Main_Before_RES union_main_before_pk_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_fullscreen_Union_Main");
            panel.AppendObject("Club_Union_Main_Before_RES", union_main_before_pk_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionCreatePendingPopup(lcs_club.P_Club_Union_Main_Before_RES union_main_before_pk_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_layer_Create_Pending_Union");
            panel.AppendObject("Club_Union_Main_Before_RES", union_main_before_pk_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionJoinPendingPopup(lcs_club.P_Club_Union_Main_Before_RES union_main_before_pk_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_layer_Join_Pending_Union");
            panel.AppendObject("Club_Union_Main_Before_RES", union_main_before_pk_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionMemberSearch(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_fullscreen_Union_Member_Search");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionApplicants(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_layer_Applicants_Union");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionClubList(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_layer_Club_List_Union");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionClubListDetail(int club_no_, int target_club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_layer_Club_List_Detail_Union");
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("target_club_no", target_club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionRemovalClub(int club_no_, int target_club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_fullscreen_Union_Club_Removal");
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("target_club_no", target_club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionData(int club_no_, short time_zone_minute_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_fullscreen_Union_Data");
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("time_zone_minute", time_zone_minute_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionDisband(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_fullscreen_Union_Disband");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowUnionLeave(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_fullscreen_Union_Leave");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowUnionGrantCredit(int club_no_, bool is_union_master_club_, bool is_trade_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_fullscreen_Union_Grant_Credit");
            panel.AppendInt("club_no", club_no_);
            // Both flags are stored as objects, not through AppendBool.
            panel.AppendObject("is_union_master_club", is_union_master_club_);
            panel.AppendObject("is_trade", is_trade_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowUnionGrantSendOut(int club_no_, List<int> club_no_list_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_fullscreen_Union_Grant_SendOut");
            panel.AppendInt("clubNo", club_no_);
            panel.AppendObject("clubNoList", club_no_list_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowUnionGrantClaimBack(int club_no_, List<int> club_no_list_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Union/popup_instantiate_fullscreen_Union_Grant_ClaimBack");
            panel.AppendInt("clubNo", club_no_);
            panel.AppendObject("clubNoList", club_no_list_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowInGamesRingGameResult_Seq(System.Int64 gc_key_, int club_no_, bool is_union_game_, int game_option_no_
            , System.Int64 s_time_, System.Int64 e_time_, short time_zone_minute_, System.Int64 sb_, System.Int64 bb_, System.Int64 ante_, _e_si_no si_no_, string title_)
        {
            HSVariant panel = new HSVariant();
            // Ring results use type 0 and are queued through Seq at TopMost under the table key,
            // so several results for one table appear one after another rather than stacking.
            string panel_path = App.IsMultiGame()? "InGame/popup_instantiate_layer_Game_Result_PC" : "InGame/popup_instantiate_layer_Game_Result";
            panel.AppendString("path_prefab", panel_path);
            panel.AppendLong("gc_key", gc_key_);
            panel.AppendInt("type", 0);
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("is_union_game", is_union_game_ ? 1 : 0);
            panel.AppendInt("game_option_no", game_option_no_);
            panel.AppendLong("s_time", s_time_);
            panel.AppendLong("e_time", e_time_);
            panel.AppendInt("time_zone_minute", time_zone_minute_);
            panel.AppendLong("sb", sb_);
            panel.AppendLong("bb", bb_);
            panel.AppendLong("ante", ante_);
            panel.AppendObject("si_no", si_no_);
            panel.AppendString("title", title_);
            Seq.Reserve(gc_key_, panel, depth: EPopupDepth.TopMost);
        }

        /// <summary>
        /// Unqueued form of the same ring result, opened directly as a Normal system popup.
        /// </summary>
        public void ShowInGamesRingGameResult(System.Int64 gc_key_, int club_no_, bool is_union_game_, int game_option_no_, System.Int64 s_time_, System.Int64 e_time_, short time_zone_minute_, System.Int64 sb_, System.Int64 bb_, System.Int64 ante_, _e_si_no si_no_, string title_)
		{
			HSVariant panel = new HSVariant();
            string panel_path = App.IsMultiGame() ? "InGame/popup_instantiate_layer_Game_Result_PC" : "InGame/popup_instantiate_layer_Game_Result";
			panel.AppendString("path_prefab", panel_path);
			panel.AppendLong("gc_key", gc_key_);
			panel.AppendInt("type", 0);
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("is_union_game", is_union_game_ ? 1 : 0);
            panel.AppendInt("game_option_no", game_option_no_);
			panel.AppendLong("s_time", s_time_);
			panel.AppendLong("e_time", e_time_);
			panel.AppendInt("time_zone_minute", time_zone_minute_);
			panel.AppendLong("sb", sb_);
			panel.AppendLong("bb", bb_);
            panel.AppendLong("ante", ante_);
			panel.AppendObject("si_no", si_no_);
			panel.AppendString("title", title_);
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}


        //-------------------------------------------------------------------------------
        public void ShowInGamesTourGameResult_Seq(System.Int64 gc_key_, int club_no_, bool is_union_game_, int tour_no_
            , System.Int64 prize_pool_, System.Int64 bounty_prize_, bool is_bounty, System.Int64 s_time_, System.Int64 e_time_, short time_zone_minute_, _e_si_no si_no_, string title_
			, tour._e_satellite_stage satelliteStage, string targetName, int prize_count, long rest_prize, tour._e_multiday_step multiDay, bool isStop
            , System.Action close_callback_ = null)
        {
            HSVariant panel = new HSVariant();
            string panel_path = App.IsMultiGame()? "InGame/popup_instantiate_layer_Game_Result_PC" : "InGame/popup_instantiate_layer_Game_Result";
            panel.AppendString("path_prefab", panel_path);
            panel.AppendLong("gc_key", gc_key_);
            // Tournament results use type 1 and carry the prize, satellite and multi-day fields.
            panel.AppendInt("type", 1);
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("is_union_game", is_union_game_ ? 1 : 0);
            panel.AppendInt("tour_no", tour_no_);
            panel.AppendLong("prize_pool", prize_pool_);
            panel.AppendLong("bounty_prize", bounty_prize_);
            panel.AppendBool("is_bounty", is_bounty);
            panel.AppendLong("s_time", s_time_);
            panel.AppendLong("e_time", e_time_);
            panel.AppendInt("time_zone_minute", time_zone_minute_);
            panel.AppendObject("si_no", si_no_);
            panel.AppendString("title", title_);
            panel.AppendInt("satelliteStage", (int)satelliteStage);
            panel.AppendString("targetName", targetName);
            panel.AppendInt("prize_count", prize_count);
            panel.AppendLong("rest_prize", rest_prize);
            panel.AppendInt("multiDay", (int)multiDay);
            panel.AppendBool("isStop", isStop);
            // Queued like the ring result. isStop comes from the caller here, while the direct
            // form below always stores false.
            Seq.Reserve(gc_key_, panel, depth: EPopupDepth.TopMost);
        }

        public void ShowInGamesTourGameResult(System.Int64 gc_key_, int club_no_, bool is_union_game_, int tour_no_
            , System.Int64 prize_pool_, System.Int64 bounty_prize_, bool is_bounty, System.Int64 s_time_, System.Int64 e_time_, short time_zone_minute_, _e_si_no si_no_, string title_
            , tour._e_satellite_stage satelliteStage, string targetName, int prize_count, long rest_prize, tour._e_multiday_step multiDay
            , System.Action close_callback_ = null)
        {
            HSVariant panel = new HSVariant();
            string panel_path = App.IsMultiGame() ? "InGame/popup_instantiate_layer_Game_Result_PC" : "InGame/popup_instantiate_layer_Game_Result";
            panel.AppendString("path_prefab", panel_path);
            panel.AppendLong("gc_key", gc_key_);
            panel.AppendInt("type", 1);
            panel.AppendInt("club_no", club_no_);
			panel.AppendInt("is_union_game", is_union_game_ ? 1 : 0);
			panel.AppendInt("tour_no", tour_no_);
            panel.AppendLong("prize_pool", prize_pool_);
            panel.AppendLong("bounty_prize", bounty_prize_);
            panel.AppendBool("is_bounty", is_bounty);
            panel.AppendLong("s_time", s_time_);
            panel.AppendLong("e_time", e_time_);
            panel.AppendInt("time_zone_minute", time_zone_minute_);
            panel.AppendObject("si_no", si_no_);
            panel.AppendString("title", title_);
            panel.AppendInt("satelliteStage", (int)satelliteStage);
            panel.AppendString("targetName", targetName);
            panel.AppendInt("prize_count", prize_count);
            panel.AppendLong("rest_prize", rest_prize);
            panel.AppendInt("multiDay", (int)multiDay);
            // This overload always stores isStop false.
            panel.AppendBool("isStop", false);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

//-------------------------------------------------------------------------------
        public void ShowInGamesRaise(long gc_key_, string title_, string msg_, string btn_title_, _e_select_flag selectFlag_, long betChip_
            , IInGameChipDispData chipDispData)
        {
            // A table controller is required; without one nothing is queued.
            TablePopupController controller = TableCommonFuction.GetTablePopupControllerByGCKey(gc_key_);
            if(null == controller) return;

            // 팝업 중첩 방지.
            if (null != controller.GetPopup(PopupController.PopupType.InGameRaise)) return;

            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "InGame/popup_instantiate_layer_Raise_PC");
            panel.AppendLong("gc_key", gc_key_);
            panel.AppendString("title", title_);
            panel.AppendString("msg", msg_);
            panel.AppendString("btn_title", btn_title_);
            panel.AppendLong("select_flag", (long)selectFlag_);
            panel.AppendLong("bet_chip", betChip_);

            panel.AppendObject("disp_data", chipDispData);

            // Queued rather than opened, so it appears at once only when the table is active and
            // nothing else in its queue is current.
            Seq.Reserve(gc_key_, panel, depth: EPopupDepth.TopMost);
        }

        //-------------------------------------------------------------------------------
        public void ShowHandHistoryPopup(long gcKey_, long stage_no_)
        {
            var tableInfo   = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gcKey_);
            if(null == tableInfo) return;

            // 핸드히스토리에서 사용
            string name = "";
            // Ring tables use the table name. Tournaments use the tour data name, and the name
            // stays empty when no tour data exists.
            if(!tableInfo.IsTour())
            {
                name = tableInfo.GetName();
            }
            else
            {
                gcs_tco.P_TGM_Tour_Data_Info tour_data_info = tableInfo.GetTourDataInfo();
                if(null != tour_data_info)
                { 
                    name = tour_data_info.name;
                }
            }

            // This path always opens from inside a table: in_game_open is true and is_change_title
            // is false.
            ShowHandHistoryPopup(gcKey_
                , tableInfo.GetClubNo(), stage_no_
                , tableInfo.GetSINo()
                , tableInfo.GetMaxSeat(), tableInfo.GetBlindOptionNo()
                , tableInfo.GetSmallBlind(), tableInfo.GetBigBlind()
                , tableInfo.GetAnte(), name, true
                , tableInfo._public_final_stage, tableInfo._public_brand_name, tableInfo.GetBountyType(), false);
        }
        
        //-------------------------------------------------------------------------------
        public void ShowHandHistoryPopup(long gcKey_, int club_no_, long stage_info_, _e_si_no si_no_, int max_seat_, int game_option_no_, long sb_, long bb_, long ante_, string name_, bool in_game_open
            , bool satellite_stage_
            , string brand_name_str_
            , tour._e_bounty bounty_ty_
            , bool is_change_title = true)
        {
            HSVariant panel = new HSVariant();
            string panel_path = App.IsMultiGame()? "InGame/popup_instantiate_fullscreen_HandHistory_PC" :"InGame/popup_instantiate_fullscreen_HandHistory";
            panel.AppendString("path_prefab", panel_path);
            panel.AppendLong("gcKey", gcKey_);
            panel.AppendInt("club_no", club_no_);
            panel.AppendLong("stage_info", stage_info_);
            panel.AppendInt("si_no", (int)si_no_);
            panel.AppendInt("max_seat", max_seat_);
            panel.AppendInt("game_option_no", game_option_no_);
            panel.AppendLong("sb", sb_);
            panel.AppendLong("bb", bb_);
            panel.AppendLong("ante", ante_);
            panel.AppendString("name", name_);
            panel.AppendString("brand_name", brand_name_str_);
            panel.AppendObject("satellite_stage", satellite_stage_);
            panel.AppendObject("bounty_ty",bounty_ty_);
            panel.AppendBool("is_change_title", is_change_title);
            // The in-game marker is written as int 1 only when set and is left out otherwise.
            if (in_game_open)
            {
                panel.AppendInt("ingame_popup", 1);
            }
            // With a table controller the popup opens inside the table at TopMost; without one it
            // opens at system Normal.
            TablePopupController controller = TableCommonFuction.GetTablePopupControllerByGCKey(gcKey_);
            if (null == controller)
            {
                OpenSystemPopup(panel, EPopupDepth.Normal);
            }
            else
            {
                controller.OpenPopup(panel, EPopupDepth.TopMost);
            }
        }
        
        //-------------------------------------------------------------------------------
        public void ShowTableSettingPopup(long gc_key_ = 0)
        {
            HSVariant panel = new HSVariant();
            // A key of 0 or below means lobby settings, with a PC prefab for multi-process runs. A
            // real key in a multi-game process is forwarded to the other process and returns
            // before any popup is opened.
            if(gc_key_ <= 0)
            {
                if (App.IsMultiProcess())
                {
                    panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_Game_Setting_W_PC");
                }
                else
                {
                    panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_Game_Setting_W");
                }
            }
            else
            {
				if (App.IsMultiGame())
				{
					MultiProcessHelper.SendGameSetting();
					return;
				}
				panel.AppendString("path_prefab", "popup_instantiate_layer_TableSetting");
            }
            panel.AppendLong("gc_key", gc_key_);

			// Each route checks its own controller for an open table settings popup, so the
			// duplicate check is per table, plus one at system level.
			TablePopupController controller = TableCommonFuction.GetTablePopupControllerByGCKey(gc_key_);
			if (null == controller)
			{
				// 팝업 중첩 방지.
                if (null != GetPopupByGCKey(PopupController.PopupType.InGameTableSetting)) return;

                OpenSystemPopup(panel, EPopupDepth.Normal);
			}
			else
			{
                // 팝업 중첩 방지.
                if (null != controller.GetPopup(PopupController.PopupType.InGameTableSetting)) return;
                controller.OpenPopup(panel, EPopupDepth.TopMost);
			}
        }

        //-------------------------------------------------------------------------------
        public void ShowAutoTopUPPopup(long gc_key_)
        {
            HSVariant panel = new HSVariant();
            // The key only chooses between the lobby and table prefab; both open at system Normal,
            // and the key is not stored.
            if(gc_key_ <= 0)
            {
                panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_Auto_Top_Up");
            }
            else
            {
                panel.AppendString("path_prefab", "popup_instantiate_layer_AutoTopUp");
            }
			OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowCustomizeBettingPopup(long gc_key_)
        {
            HSVariant panel = new HSVariant();
            // As in ShowAutoTopUPPopup, the key only picks the lobby or in-game prefab.
            if(gc_key_ <= 0)
            {
                panel.AppendString("path_prefab", "Lobby/popup_instantiate_layer_Customize_Setting_W");
            }
            else
            {
                panel.AppendString("path_prefab", "InGame/popup_instantiate_layer_Customize_Setting");
            }
			OpenSystemPopup(panel, EPopupDepth.Normal);
        }

		//-------------------------------------------------------------------------------
		public void ShowInGamesMultiGame(int club_no_)
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "InGame/popup_instantiate_fullscreen_WB_MultiTable");
			panel.AppendInt("club_no", club_no_);
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

		//-------------------------------------------------------------------------------
		public void ShowRingBuyInAuthPopup(long gckey_, int club_no_, int table_no_)
		{
			HSVariant panel = new HSVariant();
            // Ring authorization uses type 1 and a PC prefab in horizontal layouts.
            string path = App.IsHorizontal()? "popup_instantiate_Buyin_Authorization_PC" : "popup_instantiate_Buyin_Authorization";
            panel.AppendString("path_prefab", path);
            panel.AppendInt("type", 1);
            panel.AppendLong("gcKey", gckey_);
			panel.AppendInt("club_no", club_no_);
            panel.AppendInt("table_no", table_no_);

			// Routed like the other table popups: inside the table at TopMost when a controller
			// exists, otherwise at system Normal.
			TablePopupController controller = TableCommonFuction.GetTablePopupControllerByGCKey(gckey_);
			if (null == controller)
			{
				OpenSystemPopup(panel, EPopupDepth.Normal);
			}
			else
			{
				controller.OpenPopup(panel, EPopupDepth.TopMost);
			}
		}

		//-------------------------------------------------------------------------------
		public void ShowTourBuyInAuthPopup(int club_no_, int tour_no_)
		{
			HSVariant panel = new HSVariant();
            string path = App.IsHorizontal() ? "popup_instantiate_Buyin_Authorization_PC" : "popup_instantiate_Buyin_Authorization";
            panel.AppendString("path_prefab", path);
            // Tournament authorization uses type 2 and always opens at system level.
            panel.AppendInt("type", 2);
            panel.AppendInt("club_no", club_no_);
			panel.AppendInt("tour_no", tour_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
		}

        //-------------------------------------------------------------------------------
        public void ShowHostSettingPopup_Mtt(bool new_yn_, int tour_no_, long gc_key_, int club_no_, long start_time_, long reg_time_, tour._e_state state_, bool authorized_, int multiDay, bool pinToTheTop)
        {
            // 팝업 중첩 방지.
            if (null != GetPopupByGCKey(PopupController.PopupType.HostSettingPopup_MTT)) return;

            HSVariant panel = new HSVariant();

            // new_yn_ picks the new-game prefab and false picks the _GC one. The booleans below
            // are stored as 1 or 0.
            string path = new_yn_ ? "Tournament/popup_instantiate_layer_MTT_HostSetting" : "Tournament/popup_instantiate_layer_MTT_HostSetting_GC";
            panel.AppendString("path_prefab", path);
            panel.AppendInt("tour_no", tour_no_);
            panel.AppendLong("gc_key", gc_key_);
            panel.AppendInt("club_no", club_no_);
            panel.AppendLong("start_time", start_time_);
            panel.AppendLong("reg_time", reg_time_);
            panel.AppendInt("tour_state", (int)state_);
            panel.AppendInt("authorized", authorized_ ? 1 : 0);
            panel.AppendInt("multiDay", multiDay);
            panel.AppendInt("pinToTheTop", pinToTheTop ? 1 : 0);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }


        //-------------------------------------------------------------------------------
        public void ShowHostSettingPopup_Sng(bool new_yn_, int tour_no_, long gc_key_, int club_no_, tour._e_state state_, bool authorized_, bool auto_create_)
        {
            // 팝업 중첩 방지.
            if (null != GetPopupByGCKey(PopupController.PopupType.HostSettingPopup_SNG)) return;

            HSVariant panel = new HSVariant();

            // Same prefab choice and 1-or-0 flags as the MTT form, plus the auto-create flag.
            string path = new_yn_ ? "Tournament/popup_instantiate_layer_SNG_HostSetting" : "Tournament/popup_instantiate_layer_SNG_HostSetting_GC";
            panel.AppendString("path_prefab", path);
            panel.AppendInt("tour_no", tour_no_);
            panel.AppendLong("gc_key", gc_key_);
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("tour_state", (int)state_);
            panel.AppendInt("authorized", authorized_ ? 1 : 0);
            panel.AppendInt("auto_create", auto_create_ ? 1 : 0);

            OpenSystemPopup(panel, EPopupDepth.Normal);
        }


        //-------------------------------------------------------------------------------
        /// <summary>
        /// 차단 메시지 팝업을 출력한다.
        /// </summary>
        /// <param name="message"></param>
        public void ShowBlockMessagePopup(string message)
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_Block_Msg");
			panel.AppendString("message", message);
			OpenSystemPopup(panel, EPopupDepth.Normal);
        }

		//-------------------------------------------------------------------------------
        public void ShowNoticeMessagePopup(int check_index_, int message_no_, string title_, string content_, int img_height_, string img_)
		{
			HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_Notice_Message");
			// Title and content go in through AppendObject while the rest are typed entries.
			panel.AppendObject("title", title_);
			panel.AppendObject("content", content_);
			panel.AppendInt("message_no", message_no_);
            panel.AppendInt("check_index", check_index_);
            panel.AppendInt("image_height", img_height_);
            panel.AppendString("image", img_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

		//-------------------------------------------------------------------------------
		public void ShowDiamondShopPopup(bool isBraintreeOfPsp)
		{
            // The shop prefab follows the black image setting.
            string path = GlobalFunction.IsUsingBlackImage() ? "Shop/popup_instantiate_fullscreen_Shop" : "Shop/popup_instantiate_fullscreen_Shop_W";
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", path);
			panel.AppendBool("isBraintreeOfPsp", isBraintreeOfPsp);
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

		//-------------------------------------------------------------------------------
		public void ShowDiamondPurchaseCompletePopup(int diamond_count_, string product_id_)
		{
			bool use_black_ = GlobalFunction.IsUsingBlackImage();
            string path = use_black_ ? "Shop/popup_instantiate_layer_Purchase_Success" : "Shop/popup_instantiate_layer_Purchase_Success_W";
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", path);
			// lobby_pop is the inverse of the black image flag.
			panel.AppendObject("lobby_pop", !use_black_);
            panel.AppendObject("purchase_id", product_id_);
			panel.AppendInt("diamont_count", diamond_count_);
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

		//-------------------------------------------------------------------------------
		public bool ShowDiamondPurchaseFailPopup(inapp.IapError errNo = inapp.IapError.NoErr)
		{
			string message = LocalizationService.Instance.GetTextByKey("info_purchase_fail").ParceNewLine();
			// Any value other than NoErr appends its enum name in parentheses after the localized
			// text; NoErr leaves the text unchanged.
			if (errNo != inapp.IapError.NoErr) message += "(" + errNo.ToString() + ")";
			ShowMessageBox(E_MESSAGEBOX_TYPE.OK
				, LocalizationService.Instance.GetTextByKey("title_notice_popup")
				, message
				, "", "", null, null, E_MESSAGEBOX_Size.Small
                , false, false, false, PopupController.PopupType.PurchaseProgress_failed);
			// Always returns false.
			return false;
		}

		//-------------------------------------------------------------------------------
		public bool ShowMembershipPurchaseFailPopup(inapp.IapError errNo = inapp.IapError.NoErr)
		{
			// Same flow as the diamond failure box, with the membership text.
			string message = LocalizationService.Instance.GetTextByKey("info_purchase_fail_membership").ParceNewLine();
			if (errNo != inapp.IapError.NoErr) message += "(" + errNo.ToString() + ")";
			ShowMessageBox(E_MESSAGEBOX_TYPE.OK
				, LocalizationService.Instance.GetTextByKey("title_notice_popup")
				, message
				, "", "", null, null, E_MESSAGEBOX_Size.Small
                , false, false, false, PopupController.PopupType.PurchaseProgress_failed);
			return false;
		}

		//-------------------------------------------------------------------------------
		public void ShowMembershipShopPopup()
		{
			// Sends the subscription pre-check request instead of opening a popup here.
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Purchase_Subscription_Before_REQ();
        }

        //-------------------------------------------------------------------------------
        public void ShowMembershipCheckPopup(bool isBraintreeOfPsp, bool isXsollaOfSbsc, bool isUnablePurchase, bool isDownReserve, bool canNoMoreUpDownForPC)
        {
            // Nothing happens while the check popup is already open.
            if (null != GetPopupByGCKey(PopupController.PopupType.GetMemberShipCheckPopup)) return;

            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Membership/popup_instantiate_fullscreen_GetMemberShipCheck_W");
            panel.AppendBool("isBraintreeOfPsp", isBraintreeOfPsp);
            panel.AppendBool("isXsollaOfSbsc", isXsollaOfSbsc);
            panel.AppendBool("is_unable_purchase", isUnablePurchase); 
            panel.AppendBool("isDownReserve", isDownReserve);
            panel.AppendBool("canNoMoreUpDownForPC", canNoMoreUpDownForPC);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowMemberShipBuyPopup(bool isBraintreeOfPsp, bool isXsollaOfSbsc, bool isUnablePurchase, bool isDownReserve, bool canNoMoreUpDownForPC)
        {
            if (null != GetPopupByGCKey(PopupController.PopupType.GetMemberShipBuyPopup)) return;

            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Membership/popup_instantiate_fullscreen_GetMemberShipBuy_W");
            panel.AppendBool("isBraintreeOfPsp", isBraintreeOfPsp);
            panel.AppendBool("isXsollaOfSbsc", isXsollaOfSbsc); 
            panel.AppendBool("is_unable_purchase", isUnablePurchase);
            panel.AppendBool("isDownReserve", isDownReserve);
            panel.AppendBool("canNoMoreUpDownForPC", canNoMoreUpDownForPC);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowMemberShipWebviewPopup(bool isBraintreeOfPsp, bool isXsollaOfSbsc, bool is_unable_purchase, bool isDownReserve
            , GetMemberShipBuyPopup.EBtnActionType actionType
            , _e_user_membership membership)
        {
            if (null != GetPopupByGCKey(PopupController.PopupType.GetMemberShipWebViewPopup)) return;

            // One flag picks the web view prefab; otherwise the PC purchase progress prefab is
            // used with type 2.
            string path = isBraintreeOfPsp? "Membership/popup_instantiate_fullscreen_GetMemberShipWebView_W" : "Lobby/popup_instantiate_fullscreen_Purchase_progress_PC";
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", path);
            if (!isBraintreeOfPsp)
            {
                panel.AppendInt("type", 2); 
            }
            panel.AppendBool("isBraintreeOfPsp", isBraintreeOfPsp);
            panel.AppendBool("isXsollaOfSbsc", isXsollaOfSbsc);
            panel.AppendBool("is_unable_purchase", is_unable_purchase);
            panel.AppendBool("isDownReserve", isDownReserve);
            panel.AppendInt("actionType", (int)actionType);
            panel.AppendInt("membership", (int)membership);
            // This exit needs the finished variant, because GetPCShopReqUrl turns it into the URL
            // value. No popup is opened on this path.
            if (isBraintreeOfPsp == false && actionType == GetMemberShipBuyPopup.EBtnActionType.ManagePage)
            {
                Api.OpenBrowser($"{Api.Domains.ExternalWebUrl}/xsolla?value={GlobalFunction.GetPCShopReqUrl(panel)}");
                return;
            }
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowMemberShipBenefitInfoPopup()
        {
            if (null != GetPopupByGCKey(PopupController.PopupType.GetMemberShipBenefitInfoPopup)) return;

            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Membership/popup_instantiate_fullscreen_GetMemberShipBenefitInfo_W");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }
        //-------------------------------------------------------------------------------
        public void ShowMembershipCompletePopup(GetMemberShip_CompletePopup.EType completeType
            , _e_user_membership membership, bool kycProofOfIdentityPopup = false, int ticketCnt = 0)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Membership/popup_instantiate_bottom_GetMemberShipCompletePopup_W");
            panel.AppendBool("kyc_proof_of_identity_popup", kycProofOfIdentityPopup);
            // The ticket count is stored only when positive.
            if (0 < ticketCnt) panel.AppendInt("ticket_cnt", ticketCnt);
            panel.AppendInt("complete_type", (int)completeType);
            panel.AppendInt("membership", (int)membership);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowBraintreeSubscriptionShop(string title_)
        {
            string exp_dt = "";
            AccountManager.subscription_info subscription_info = AccountManager.Instance.get_subscription_info();
            _e_user_membership _membership = AccountManager.Instance.get_membership();
            // The expiry text stays empty unless the user holds a membership and subscription info
            // exists.
            if ((_membership != _e_user_membership.none)
                && subscription_info != null)
            {
                exp_dt = GlobalTimeManager.GetTimeStringMembershipExpireDate(subscription_info.expire_dt, true);
            }

            ApiDomain externalWebUrl = Api.Domains.ExternalWebUrl;
            // A missing external URL, or a shop popup that is already open, ends the call without
            // opening anything.
            if (string.IsNullOrEmpty(externalWebUrl)) return;

            var currentPopup = GetPopupByGCKey(PopupController.PopupType.Braintree_Shop);
            if (currentPopup != null) return;

            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Shop/popup_instantiate_fullscreen_braintree_Shop");
            panel.AppendString("url", externalWebUrl);
            panel.AppendString("uid", AccountManager.Instance.GetUserID());
            panel.AppendString("email", AccountManager.Instance.GetEmail());
            panel.AppendString("title", title_);
            panel.AppendInt("p", (int)braintree.eProduct.SUBSCRIPTION);
            panel.AppendString("exp_dt", exp_dt);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowXsollaDiamondShop(string item_id_)
        {
            if (string.IsNullOrEmpty(Api.Domains.ExternalWebUrl)) return;
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_Purchase_progress_PC");
            // The PC purchase progress prefab with type 1 and the item id; the membership path
            // uses type 2.
            panel.AppendInt("type", 1);
            panel.AppendString("item_id", item_id_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowBraintreeDiamondShop(string item_id_)
        {
            var externalWebUrl_ = Api.Domains.ExternalWebUrl;
            if (string.IsNullOrEmpty(externalWebUrl_)) return;

            // The same duplicate check as the subscription shop, since both use the same popup
            // type.
            var currentPopup = GetPopupByGCKey(PopupController.PopupType.Braintree_Shop);
            if (currentPopup != null) return;

            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Shop/popup_instantiate_fullscreen_braintree_Shop");
            panel.AppendString("url", externalWebUrl_);
            panel.AppendString("uid", AccountManager.Instance.GetUserID());
            panel.AppendString("email", AccountManager.Instance.GetEmail());
            panel.AppendString("title", "SHOP");
            panel.AppendInt("p", (int)braintree.eProduct.DIAMOND);
            panel.AppendString("item", item_id_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowUpdateMessagePopup_Recommend(Action onCancel)
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_Update");
			panel.AppendObject("force_update", false); // 강제 업데이트
			// The answer is wrapped in OnceExecutor. True runs the update and false runs onCancel
			// when one was given.
			panel.AppendObject("callback", new OnceExecutor<bool>((bool doUpdate) =>
			{
				if (doUpdate)
				{
					// 업데이트
					GlobalFunction.ProcessUpdate();
				}
				else
				{
					onCancel?.Invoke();
				}
			}));
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

		public void ShowUpdateMessagePopup_Forced()
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_Update");
			panel.AppendObject("force_update", true); // 강제 업데이트
			// The forced form ignores the answer and always runs the update.
			panel.AppendObject("callback", new OnceExecutor<bool>((bool doUpdate) =>
			{
				// 업데이트
				GlobalFunction.ProcessUpdate();
			}));
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

        //-------------------------------------------------------------------------------
        public void ShowMemberShipPurchaseCompletePopup(int club_no_, int member_limit_)
        {
            // Carries the club number and the new member limit.
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_layer_MemberShip_Purchase_Complete");
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("member_limit", member_limit_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowMemberShipPurchaseConfirmPopup(int club_no_, int member_limit_, int new_level_
            , int new_member_limit_, int need_diamond_, int day_, int remain_day_, int add_day_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_layer_MemberShip_Purchase_Confirm");
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("member_limit", member_limit_);
            panel.AppendInt("level", new_level_);
            panel.AppendInt("new_member_limit", new_member_limit_);
            panel.AppendInt("need_diamond", need_diamond_);
            panel.AppendInt("day", day_);
            panel.AppendInt("remain_day", remain_day_);
            panel.AppendInt("add_day", add_day_);
            
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowMemberShipExpireAlertPopup(int club_no_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_layer_MemberShip_Expire_Alert");
            panel.AppendInt("club_no", club_no_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public bool ShowMessageNoticePreStart(TablePopupController table_, System.Int64 gcKey_, System.Int64 sv_time_)
	    {
			// Without a controller the method returns the value of HSDebug.ErrLog.
			if(null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

			// Any pre-start notice already in the table is closed first, so a new server time
			// replaces it.
			table_.ClosePopup(PopupController.PopupType.MessageNotice_PreStart);

            int sv_remain_secs = GlobalTimeManager.GetSVRemainSecs(System.DateTime.Now, GlobalTimeManager.ToLocalTime(sv_time_, true));
			// A zero server time or zero remaining seconds opens nothing and returns false; the
			// close above has still happened.
			if(sv_time_ == 0 || sv_remain_secs == 0) return false;

            HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "Tournament/popup_instantiate_layer_MessageNotice_PreStart");
			panel.AppendLong("sv_time", sv_time_);

			table_.OpenPopup(panel, EPopupDepth.Normal);
            return true;
	    }

		//-------------------------------------------------------------------------------
        public bool ShowTableMenuPopup(TablePopupController table_, System.Int64 gcKey_, UnityEngine.Transform parent_)
	    {
			// The parent transform for the menu is passed as an object under "Transform".
			if(null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "popup_instantiate_TableMenuPopup");
            panel.AppendLong("gcKey", gcKey_);
            panel.AppendObject("Transform", parent_);

			table_.OpenPopup(panel, EPopupDepth.TopMost);
            return true;
	    }

        //-------------------------------------------------------------------------------
        public bool ShowBuyinPopup(TablePopupController table_, _e_seat_cmd seat_cmd_, System.Int64 gcKey_)
        {
            if (null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

            HSVariant _hsVariant = new HSVariant();
            string path = "popup_instantiate_layer_BuyIn";
            
            _hsVariant.AppendString("path_prefab", path);
            _hsVariant.AppendLong("gc_key", gcKey_);
            // Buy-in from a seat uses type 0, with the seat command as an int.
            _hsVariant.AppendInt("type", 0);
            _hsVariant.AppendInt("seat_cmd", (int)seat_cmd_);

            table_.OpenPopup(_hsVariant, EPopupDepth.TopMost);
            return true;
        }
        //-------------------------------------------------------------------------------
        public bool ShowVPIPNoticePopup(TablePopupController table_, System.Int64 gcKey_, int display_seat_idx_,int restrict_vpip_bps_, int restrict_vpip_hand_, VPIPNoticePopup.OnCallbackVPIPNotice callback_)
        {
            if (null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

            HSVariant _hsVariant = new HSVariant();
            string path = "popup_instantiate_layer_VPIPNotice";

            _hsVariant.AppendString("path_prefab", path);
            _hsVariant.AppendLong("gc_key", gcKey_);
			_hsVariant.AppendInt("display_seat_idx", display_seat_idx_);
			_hsVariant.AppendInt("restrict_vpip_bps", restrict_vpip_bps_);
            _hsVariant.AppendInt("restrict_vpip_hand", restrict_vpip_hand_);
            // The VPIP callback travels in the variant.
            _hsVariant.AppendObject("callback", callback_);

            table_.OpenPopup(_hsVariant, EPopupDepth.TopMost);
            return true;
        }

        //-------------------------------------------------------------------------------
        public bool ShowInsufficientBalancePopup(TablePopupController table_, System.Int64 gcKey_, bool is_waitlist_ = false, 
            int club_no_ = 0, long balance_ = 0, long min_buyin_ = 0)
        {
            if (null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

            HSVariant _hsVariant = new HSVariant();
            string path = "popup_instantiate_layer_InsufficientBalance";

            _hsVariant.AppendString("path_prefab", path);
            _hsVariant.AppendLong("gc_key", gcKey_);
            _hsVariant.AppendBool("is_waitlist", is_waitlist_);
            // The club, balance and minimum buy-in are written only for the waitlist case.
            if(is_waitlist_)
            {
                _hsVariant.AppendInt("club_no", club_no_);
                _hsVariant.AppendLong("balance", balance_);
                _hsVariant.AppendLong("min_buyin", min_buyin_);
            }

            table_.OpenPopup(_hsVariant, EPopupDepth.TopMost);
            return true;
        }

        /// <summary>
        /// System-level waitlist form: always marks is_waitlist and opens at OpenSystemPopup's
        /// default Normal depth.
        /// </summary>
        public bool ShowInsufficientBalancePopup(int club_no_, long balance_, long min_buyin_)
        {

            HSVariant _hsVariant = new HSVariant();
            string path = "popup_instantiate_layer_InsufficientBalance";

            _hsVariant.AppendString("path_prefab", path);
            _hsVariant.AppendBool("is_waitlist", true);
            _hsVariant.AppendInt("club_no", club_no_);
            _hsVariant.AppendLong("balance", balance_);
            _hsVariant.AppendLong("min_buyin", min_buyin_);
            OpenSystemPopup(_hsVariant);

            return true;
        }

        //-------------------------------------------------------------------------------
        public bool ShowTopUpPopup(TablePopupController table_, System.Int64 gcKey_)
        {
            if(null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

            HSVariant _hsVariant = new HSVariant();
            string path = "popup_instantiate_layer_TopUp";

            _hsVariant.AppendString("path_prefab", path);
            _hsVariant.AppendLong("gc_key", gcKey_);

            table_.OpenPopup(_hsVariant, EPopupDepth.TopMost);
            return true;
        }

        //-------------------------------------------------------------------------------
        public bool ShowTableHostSettingPopup(TablePopupController table_, System.Int64 gcKey_, long expire_time_)
	    {
			if(null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");
			// An open host settings popup counts as success.
			if(null != table_.GetPopup(PopupController.PopupType.InGameTableHostSetting)) return true;

            HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "popup_instantiate_layer_TableHostSetting");
			panel.AppendLong("gc_key", gcKey_);
			panel.AppendLong("expire_time", expire_time_);
			table_.OpenPopup(panel, EPopupDepth.TopMost);
            return true;
	    }

		//-------------------------------------------------------------------------------
        public bool ShowInGameMyProfilePopup(TablePopupController table_, System.Int64 gcKey_, int club_no_, string avata_, _e_user_membership membership
            , string flag_, string nick_name_, string user_id_, _e_si_no si_no_
            )
        {
		    if(null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

            HSVariant panel = new HSVariant();
            string path = "InGame/popup_instantiate_layer_ProfilePopup_Me";
            panel.AppendString("path_prefab", path);
            panel.AppendLong("gc_key", gcKey_);
			panel.AppendInt("club_no", club_no_);
            panel.AppendString("avata", avata_);
			panel.AppendInt("membership", (int)membership);
            panel.AppendString("flag", flag_);
            panel.AppendString("nick_name", nick_name_);
            panel.AppendString("user_id", user_id_);
            panel.AppendInt("si_no", (int)si_no_);
            
			table_.OpenPopup(panel, EPopupDepth.TopMost);
            return true;
        }

        //-------------------------------------------------------------------------------
        public bool ShowNftDetail(TablePopupController table_, System.Int64 gcKey_, string user_id_)
        {
            if (null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

            HSVariant panel = new HSVariant();
            string path = "InGame/popup_instantiate_layer_NFT_Detail";
            panel.AppendString("path_prefab", path);
            panel.AppendLong("gc_key", gcKey_);
            panel.AppendString("user_id", user_id_);

            table_.OpenPopup(panel, EPopupDepth.TopMost);
            return true;
        }

        //-------------------------------------------------------------------------------
        public bool ShowInGameProfilePopup(TablePopupController table_, System.Int64 gcKey_, System.Int64 user_no_, string avata_
            , string nick_name_, string player_id_, int label_, bool kick_out_btn_yn_, _e_si_no si_no_, string flag_
            , _e_user_membership membershipType
            )
		{
			if (null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

			HSVariant panel = new HSVariant();
			string path = "InGame/popup_instantiate_layer_ProfilePopup";
            panel.AppendString("path_prefab", path);
			panel.AppendLong("gc_key", gcKey_);
			panel.AppendLong("user_no", user_no_);
			panel.AppendString("avata", avata_);
			panel.AppendString("nick_name", nick_name_);
			panel.AppendString("player_id", player_id_);
            panel.AppendString("flag", flag_);
            panel.AppendInt("label", label_);
            panel.AppendInt("kick_out_btn_yn", kick_out_btn_yn_ ? 1 : 0);
            panel.AppendInt("si_no", (int)si_no_);
            panel.AppendInt("membership", (int)membershipType);
            table_.OpenPopup(panel, EPopupDepth.TopMost);
            return true;
        }

        //-------------------------------------------------------------------------------
        public bool ShowInGameProfileEditLabelPopup(TablePopupController table, System.Int64 gcKey, System.Int64 userNo, int labelIdx)
        {
            if (null == table) return HSDebug.ErrLog("TablePopupController", "controller is null");

            HSVariant panel = new HSVariant();
            string path = "InGame/popup_instantiate_layer_ProfileEditLabelPopup";
            panel.AppendString("path_prefab", path);
            panel.AppendLong("gc_key", gcKey);
            panel.AppendLong("user_no", userNo);
            panel.AppendInt("label_idx", labelIdx);

            table.OpenPopup(panel, EPopupDepth.TopMost);
            return true;
        }

        //-------------------------------------------------------------------------------
        public bool ShowInGameKickOut(TablePopupController table_, System.Int64 gcKey_, System.Int64 user_no_, string avata_, 
            _e_user_membership _membership, string nick_name_, string user_id_, string flag)
		{
			if (null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

			HSVariant panel = new HSVariant();
			string path = "InGame/popup_instantiate_layer_KickOut";
            panel.AppendString("path_prefab", path);
			panel.AppendLong("gc_key", gcKey_);
			panel.AppendLong("user_no", user_no_);
			panel.AppendString("avata", avata_);
			panel.AppendInt("membership", (int)_membership);
			panel.AppendString("nick_name", nick_name_);
			panel.AppendString("user_id", user_id_);
            panel.AppendString("flag", flag);

            table_.OpenPopup(panel, EPopupDepth.TopMost);
			return true;
        }

		//-------------------------------------------------------------------------------
		public bool ShowTournamentHandForHandPopup(TablePopupController table_, int tour_no_, int table_no_, System.Int64 gcKey_
			, MessageNoticeHandForHandPopup.MessageNoticeType noticeType, System.Int64 endTime)
		{
			if (null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

			// 이미 생성되어 있는지 확인 
			MessageNoticeHandForHandPopup popup = table_.GetPopup(PopupController.PopupType.MessageNotice_HandForHand) as MessageNoticeHandForHandPopup;
			// An existing notice is reused: only its type and target time change, so there is
			// never a second one per table.
			if (null == popup)
			{
				HSVariant _hsVariant = new HSVariant();
				_hsVariant.AppendString("path_prefab", "Tournament/popup_instantiate_layer_MessageNotice_HandForHand");
				_hsVariant.AppendLong("gcKey", gcKey_);
				_hsVariant.AppendInt("noticeType", (int)noticeType);
				_hsVariant.AppendObject("targetTime", GlobalTimeManager.ToLocalTime(endTime, true));

				table_.OpenPopup(_hsVariant, EPopupDepth.TopMost);
			}
			else
			{
				// The end time is converted to local time the same way as for a new popup.
				popup.SetNoticeType(noticeType, GlobalTimeManager.ToLocalTime(endTime, true));
			}
			return true;
		}

		//-------------------------------------------------------------------------------
        public bool ShowTournamentBreakTimePopup(TablePopupController table_, System.Int64 gcKey_, gcs_base._s_timer time_ = null)
        {
			if (null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

			// The deadline is computed before the lookup, so a new popup and an existing one get
			// the same end time.
			System.DateTime endTime = GlobalTimeManager.GetSVDeadLine(time_);

			// 이미 생성되어 있는지 확인 
			MessageNoticeHandForHandPopup popup = table_.GetPopup(PopupController.PopupType.MessageNotice_HandForHand) as MessageNoticeHandForHandPopup;
			// Break time shares the hand-for-hand popup type, so an open hand-for-hand notice is
			// switched to BreakTime instead of opening another.
			if (null == popup)
			{
				HSVariant _hsVariant = new HSVariant();
				_hsVariant.AppendString("path_prefab", "Tournament/popup_instantiate_layer_MessageNotice_HandForHand");
				_hsVariant.AppendLong("gcKey", gcKey_);
				_hsVariant.AppendInt("noticeType", (int)MessageNoticeHandForHandPopup.MessageNoticeType.BreakTime);
				_hsVariant.AppendObject("targetTime", endTime);

				table_.OpenPopup(_hsVariant, EPopupDepth.TopMost);
			}
			else
			{
				popup.SetNoticeType(MessageNoticeHandForHandPopup.MessageNoticeType.BreakTime, endTime);
			}
			return true;
		}

		//-------------------------------------------------------------------------------
		public bool ShowTournamentPrizePopup(TablePopupController table_, System.Int64 gc_key_, int gc_index_, int tour_no_, tour._e_bounty bounty, gcs_tco.P_TGM_Reward_NOTI data_, int total_reg_player_, _e_game game_type_,bool kyc_proof_of_identity_popup_)
		{
			if (null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");
			// A second prize popup for the same table is refused, returning the ErrLog value.
			if (table_.GetPopup(PopupController.PopupType.TournamentPrize).IsAssigned()) return HSDebug.ErrLog("TablePopupController", "Already PrizePopup");

			HSVariant panel = new HSVariant();
			string path = "Tournament/popup_instantiate_layer_TournamentPrize";
			panel.AppendString("path_prefab", path);
			panel.AppendLong("gc_key", gc_key_);
			panel.AppendInt("tour_no", tour_no_);
			panel.AppendObject("bounty", bounty);
			panel.AppendObject("data", data_);
			panel.AppendInt("gc_index", gc_index_);
			panel.AppendInt("total_reg_player", total_reg_player_);
            panel.AppendObject("game_type", game_type_);
			panel.AppendBool("kyc_proof_of_identity_popup", kyc_proof_of_identity_popup_);
			// The table controller is only checked here; the popup itself goes through Seq under
			// gc_key_.
			Seq.Reserve(gc_key_, panel, depth: EPopupDepth.TopMost);
			return true;
		}

		//-------------------------------------------------------------------------------
		public bool ShowRunItMultiPopup(TablePopupController table_, System.Int64 gc_key_, RunItMultiTimePopup._e_type type_, string nickname_ = "", int match_cnt_ = 0, int seat_idx_ =-1, gcs_base._s_timer timer_ = null)
		{
			if (null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

			// 이미 열려있을 경우 닫는다
			table_.ClosePopup(PopupController.PopupType.RunItMultiTime);

			// Opens after the close above, so the new popup replaces any open one.
			HSVariant panel = new HSVariant();
            string path = App.IsMultiGame()? "popup_instantiate_layer_RunItMultiTime_PC" :"popup_instantiate_layer_RunItMultiTime";
            panel.AppendString("path_prefab", path);
			panel.AppendLong("gc_key", gc_key_);
			panel.AppendInt("type", (int)type_);
			panel.AppendInt("match_cnt", match_cnt_);
			panel.AppendString("nickname", nickname_);
			panel.AppendInt("seat_idx", seat_idx_);
            panel.AppendObject("time", timer_);
            table_.OpenPopup(panel, EPopupDepth.TopMost);
            return true;
		}

		public bool ShowAllinInsurancePopup(TablePopupController table_, System.Int64 gc_key_, int club_no_, System.Int64 stage_no_, _e_table_state_t table_state_, _e_game game_, gcs_co.P_AII_Propose_CMD info_)
		{
			if (null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

			HSVariant panel = new HSVariant();
            string path = App.IsMultiGame()? "popup_instantiate_layer_AllinInsurance_PC" :"popup_instantiate_layer_AllinInsurance";
			panel.AppendString("path_prefab", path);
			panel.AppendLong("gc_key", gc_key_);
			panel.AppendInt("club_no", club_no_);
			panel.AppendLong("stage_no", stage_no_);
			panel.AppendObject("info", info_);
			panel.AppendInt("table_state", (int)table_state_);
			panel.AppendInt("game", (int)game_);
			table_.OpenPopup(panel, EPopupDepth.TopMost);
			return true;
		}

        public bool ShowAllinInsuranceOpponentPopup(TablePopupController table_, string nickname_, gcs_base._s_timer timer_)
        {
            if (null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

            HSVariant panel = new HSVariant();
            string path = App.IsHorizontal() ? "popup_instantiate_layer_AllinInsurance_opponent_PC" : "popup_instantiate_layer_AllinInsurance_opponent";
            panel.AppendString("path_prefab", path);
            panel.AppendString("nickname", nickname_);
            panel.AppendObject("timer", timer_);
            table_.OpenPopup(panel, EPopupDepth.TopMost);
            return true;
        }

        //-------------------------------------------------------------------------------
        public bool ShowChatEmojiPopup(TablePopupController table_, System.Int64 gcKey_)
        {
            if(null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

            HSVariant panel = new HSVariant();
            string path = App.IsMultiGame()? "InGame/popup_instantiate_Chat_Emoji_PC" :"InGame/popup_instantiate_Chat_Emoji";
            panel.AppendString("path_prefab", path);
            panel.AppendLong("gcKey", gcKey_);

            table_.OpenPopup(panel, EPopupDepth.TopMost);
            return true;
        }

        //-------------------------------------------------------------------------------
        public bool ShowRealTimeResultPopup(TablePopupController table_, System.Int64 gcKey_, int club_no_, bool is_tour_, string table_name_, string blinds_
            , _e_si_no si_no_, string restriction_, long end_time_, int game_length_mins_)
        {
			if (null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

			HSVariant panel = new HSVariant();
            string path = App.IsHorizontal()? "InGame/popup_instantiate_Real_Time_Result_PC" :"InGame/popup_instantiate_Real_Time_Result";
            panel.AppendString("path_prefab", path);
			panel.AppendLong("gcKey", gcKey_);
			panel.AppendInt("club_no", club_no_);
			// The tournament flag is stored as 1 or 0.
			panel.AppendInt("is_tour", !is_tour_ ? 0 : 1);
			panel.AppendString("table_name", table_name_);
			panel.AppendString("blinds", blinds_);
			panel.AppendInt("si_no", (int)si_no_);
            panel.AppendString("restriction", restriction_);
			panel.AppendLong("end_time", end_time_);
			panel.AppendInt("game_length", game_length_mins_);

			table_.OpenPopup(panel, EPopupDepth.TopMost);
            return true;
        }

		//-------------------------------------------------------------------------------
        public bool	ShowInGameBuyInAuthRequestPopup(TablePopupController table_)
        {
			if (null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

			BasePopupMonoBehaviour popup = table_.GetPopup(PopupController.PopupType.InGameBuyInAuthRequestPopup);
			// An open request popup makes this return false without opening another.
			if (popup != null) return false;

			HSVariant panel = new HSVariant();
			string path = App.IsHorizontal() ? "InGame/popup_instantiate_Buyin_Authorization_Request_PC" : "InGame/popup_instantiate_Buyin_Authorization_Request";
			panel.AppendString("path_prefab", path);

			table_.OpenPopup(panel, EPopupDepth.Normal);
            return true;
        }
		
		//-------------------------------------------------------------------------------
		public bool ShowInGamesFinalTable(TablePopupController table_, System.Int64 gc_key_, int club_no_, string title_, gcs_tco.P_TGM_Enter_Final_Table_INFO pk_)
		{
			if (null == table_) return HSDebug.ErrLog("TablePopupController", "controller is null");

			BasePopupMonoBehaviour popup = table_.GetPopup(PopupController.PopupType.InGameFinalTable);
			// An open final table popup makes this return false.
			if (popup != null) return false;

			HSVariant panel = new HSVariant();
            string path = App.IsMultiGame()? "InGame/popup_instantiate_fullscreen_FinalTable_PC" :"InGame/popup_instantiate_fullscreen_FinalTable";
            panel.AppendString("path_prefab", path);
            panel.AppendLong("gc_key", gc_key_);
			panel.AppendInt("club_no", club_no_);
			panel.AppendString("title", title_);
			panel.AppendObject("data", pk_);
			table_.OpenPopup(panel, EPopupDepth.TopMost);
			return true;
		}

		//-------------------------------------------------------------------------------
		public bool ShowSplashInfo(TablePopupController table_, System.Int64 gc_key_)
		{
			// Opens the splash information inside the given table at TopMost.
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "InGame/popup_instantiate_layer_Splash_information");
			panel.AppendLong("gc_key", gc_key_);
			table_.OpenPopup(panel, EPopupDepth.TopMost);
			return true;
		}

		//-------------------------------------------------------------------------------
		public void ShowSatelliteRegistration(int tour_no_, string title_, string name_color_, string eligible_, bool complete_yn_ = false, bool baro_enter_ = false)
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "OnlineSatellite/popup_instantiate_layer_Tournament_Registration_W");
			panel.AppendInt("tour_no", tour_no_);
			panel.AppendString("title", title_);
			panel.AppendString("name_color", name_color_);
			panel.AppendString("eligible", eligible_);
			// The completion and direct-entry flags are passed through as booleans.
			panel.AppendBool("complete_yn", complete_yn_);
			panel.AppendBool("baro_enter", baro_enter_);
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

		//-------------------------------------------------------------------------------
		public void ShowSatelliteReEntryPopup(int tour_no_, string title_, string name_color_)
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "OnlineSatellite/popup_instantiate_layer_ReEntry_W");
			panel.AppendInt("tour_no", tour_no_);
			panel.AppendString("title", title_);
			panel.AppendString("name_color", name_color_);
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

		//-------------------------------------------------------------------------------
		public void ShowSatelliteUnRegistration(int tour_no_, string title_, string title_color_, OnCloseMessageBox callback_ = null)
        {
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "OnlineSatellite/popup_instantiate_bottom_W_Satellite_UnRegistration_W");
			panel.AppendInt("tour_no", tour_no_);
			panel.AppendString("title", title_);
			panel.AppendString("name_color", title_color_);
			// The close callback is stored as an object.
			panel.AppendObject("callback", callback_);
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

        //-------------------------------------------------------------------------------
        public void	ShowMyTicketPopup()
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "Membership/popup_instantiate_bottom_W_MyTicket");
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}


		//-------------------------------------------------------------------------------
		//Lobby, 클럽라이브 리더보드
		public void ShowLiveTournamentPopup(int brand_no_, lcs.P_Passport_Tour tour_pk_)
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "Passport/popup_instantiate_bottom_W_Live_Tournament");
			panel.AppendObject("tour_pk", tour_pk_);
			panel.AppendInt("brand_no", brand_no_);
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

		//-------------------------------------------------------------------------------
		public void	ShowMyTournamentPopup()
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_W_My_Tournament");
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

		//-------------------------------------------------------------------------------
		public void ShowIapInitFailedMessagePopup()
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_Iap_InitFailed_Message_Box");
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

        //-------------------------------------------------------------------------------
        public void ShowMembershipNotAvailablePurchaseMessagePopup()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_Membership_Not_Available_Purchase_Message_Box");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

		public void ShowEventLuckyDrawPopup()
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "Event/popup_instantiate_layer_Event_Lucky_Draw");
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

        //-------------------------------------------------------------------------------
        public void ShowApiErrorMessageBox(int ec_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "System/popup_instantiate_layer_W_Message_Box");
            panel.AppendObject("Type", E_MESSAGEBOX_TYPE.OK);
            panel.AppendString("title", LocalizationService.Instance.GetTextByKey("title_notice"));
            // The localized text is used as a format string with ec_ as its only argument.
            panel.AppendString("message", string.Format(LocalizationService.Instance.GetTextByKey("msg_api_error").ParceNewLine(), ec_));
            panel.AppendString("btn_ok", LocalizationService.Instance.GetTextByKey("btn_ok"));
            panel.AppendInt("size", (int)E_MESSAGEBOX_Size.Small);
            // Built directly rather than through ShowMessageBox so that it can carry a close
            // callback; closing the box quits the app.
            OpenSystemPopup(panel, EPopupDepth.TopMost, () =>
            {
                App.ApplicationQuit();
            });
        }

        //-------------------------------------------------------------------------------
        public void ShowClubMemberSendMembership(int club_no_, int member_club_no_, string player_nickname_, long player_no_
            , string player_id_, string avatar_img_, string avatar_img_prev_, _e_user_membership avatar_membership, string flag_img_, string role_img_, bool is_membership_subscription_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_Send_Membership");
            panel.AppendInt("club_no", club_no_);
            panel.AppendInt("member_club_no", member_club_no_);
            panel.AppendString("player_nickname", player_nickname_);
            panel.AppendString("player_id", player_id_);
            panel.AppendLong("player_no", player_no_);
            panel.AppendString("avatar_img", avatar_img_);
            panel.AppendString("avatar_img_prev", avatar_img_prev_);
            panel.AppendInt("avatar_membership", (int)avatar_membership);
            panel.AppendString("flag_img", flag_img_);
            panel.AppendString("role_img", role_img_);
            panel.AppendBool("is_membership_subscription", is_membership_subscription_);
                       
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

		//-------------------------------------------------------------------------------
		public void ShowClubMemberSendMembershipComplete(string player_nickname_, string player_id_, long player_no
            , string avatar_img_, string avatar_img_prev_, _e_user_membership avatar_membership, string flag_img_, string role_img_, _e_user_membership membership, int day)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Club/popup_instantiate_fullscreen_Send_Membership_Complete");
            panel.AppendString("player_nickname", player_nickname_);
            panel.AppendString("player_id", player_id_);
            panel.AppendLong("player_no", player_no);
            panel.AppendString("avatar_img", avatar_img_);
            panel.AppendString("avatar_img_prev", avatar_img_prev_);
            panel.AppendInt("avatar_membership", (int)avatar_membership);
            panel.AppendString("flag_img", flag_img_);
            panel.AppendString("role_img", role_img_);
            panel.AppendInt("membership", (int)membership);
		
            panel.AppendInt("day", day);
            
            OpenSystemPopup(panel, EPopupDepth.Normal);
		}

        //-------------------------------------------------------------------------------
        public void ShowContactUsPopup()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "popup_instantiate_fullscreen_W_Contact_US");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        public void ShowCouponInput()
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "System/popup_instantiate_fullscreen_coupon_input");
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

		public void ShowCouponReward(ref List<lcs.P_Coupon_Reward> rewards_)
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "System/popup_instantiate_layer_coupon_reward_W");
			// The reward list is stored as an object.
			panel.AppendObject("info", rewards_);
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}

        //-------------------------------------------------------------------------------
        public void ShowTDollarHistory()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "TDollar/popup_instantiate_fullscreen_Me_Tdollar_detail_W");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowTDollarRedeem(bool verified_of_kyc_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "TDollar/popup_instantiate_fullscreen_Me_Tdollar_Redeem_W");
            panel.AppendBool("verified_of_kyc", verified_of_kyc_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowRALVERELRedeemKeypad(long money_, System.Action<long> onComplete)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_layer_bottom_ralverel_redeem_keypad");
            // The completion callback receives a long.
            panel.AppendLong("money", money_);
            panel.AppendObject("onComplete", onComplete);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowTicketHistory(int ticket_idx_, int panel_s_idx_)
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "TDollar/popup_instantiate_fullscreen_Me_Ticket_detail_W");
            panel.AppendInt("panel_s_idx", panel_s_idx_);
            panel.AppendInt("ticket_idx", ticket_idx_);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowLiveTicketHistory()
        {
            HSVariant panel = new HSVariant();
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_Me_LiveTicket_detail_W");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }


		//-------------------------------------------------------------------------------
		public void ShowSwipeGuide(long gcKey_)
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "popup_instantiate_layer_Swipe_Guide");
			
			TablePopupController controller = TableCommonFuction.GetTablePopupControllerByGCKey(gcKey_);
			// Routed like the other table popups: inside the table at TopMost when a controller
			// exists, otherwise at system Normal.
			if(null == controller)
			{
				OpenSystemPopup(panel, EPopupDepth.Normal);
			}
			else
			{
				controller.OpenPopup(panel, EPopupDepth.TopMost);
			}
		}

        //-------------------------------------------------------------------------------
        public void ShowGuideLobby(string titleKey, List<string> descList)
        {
            HSVariant panel = new HSVariant();
            // Lobby guides store key 0.
            panel.AppendLong("gc_key", 0);
            panel.AppendString("title", titleKey);
            panel.AppendObject("desc", descList);
            panel.AppendString("path_prefab", "Lobby/popup_instantiate_layer_Guide_lobby");
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowGuideInGame(long gcKey, string titleKey, List<string> descList)
        {
            HSVariant panel = new HSVariant();
            panel.AppendLong("gc_key", gcKey);
            panel.AppendString("title", titleKey);
            panel.AppendObject("desc", descList);
            // Horizontal layouts use the PC prefab.
            string panel_path = App.IsHorizontal() ? "InGame/popup_instantiate_layer_Guide_InGame_PC" : "InGame/popup_instantiate_layer_Guide_InGame";
            panel.AppendString("path_prefab", panel_path);
            OpenSystemPopup(panel, EPopupDepth.Normal);
        }

        //-------------------------------------------------------------------------------
        public void ShowEventParadise()
		{
			HSVariant panel = new HSVariant();
			panel.AppendString("path_prefab", "Lobby/popup_instantiate_fullscreen_InviteNEarn");
			OpenSystemPopup(panel, EPopupDepth.Normal);
		}
		//-------------------------------------------------------------------------------
		//-------------------------------------------------------------------------------
		//순차적으로 팝업출력

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public int OpeningPopupFindIndex(_e_opening_popup type_)
		{
			// Returns the index of the first queued entry of the type, or -1. The dedup checks and
			// OpeningPopupDel rely on it.
			int count = _opening_popups.Count;
			for (int i = 0; i < count; i++)
			{
				if ((int)type_ == _opening_popups[i].GetInt("type"))
					return i;
			}

			return -1;
		}

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public void OpeningPopupRemove(_e_opening_popup type_)
		{
			// Walks backwards so that RemoveAt does not shift entries still to be visited. Every
			// entry of the type is removed, unlike OpeningPopupDel.
			for (int i = (_opening_popups.Count - 1); i >= 0; i--)
			{
				if ((int)type_ == _opening_popups[i].GetInt("type"))
				{
                    _opening_popups.RemoveAt(i);
				}
			}
		}

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public void OpeningPopupAddNotice(int message_no_, string title_, string content_, int img_height_, string img_="")
		{
			// Notices are not deduplicated; each call queues another one.
			HSVariant _hsVariant = new HSVariant();
			_hsVariant.AppendInt("type", (int)_e_opening_popup.notice);
			_hsVariant.AppendInt("message_no", message_no_);
			_hsVariant.AppendString("title", title_);
			_hsVariant.AppendString("content", content_);
			_hsVariant.AppendInt("img_height", img_height_);
			_hsVariant.AppendString("img", img_);
			_opening_popups.Add(_hsVariant);
		}
		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public void OpeningPopupAddReferAFriend()
		{
			// No dedup check: repeated calls queue repeated entries.
			HSVariant _hsVariant = new HSVariant();
			_hsVariant.AppendInt("type", (int)_e_opening_popup.refer_a_friend_opening);
			_opening_popups.Add(_hsVariant);
		}

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public void OpeningPopupAddReferAFriendReward(int ticketCount)
        {
			HSVariant _hsVariant = new HSVariant();
			_hsVariant.AppendInt("type", (int)_e_opening_popup.refer_a_friend_reward);
			_hsVariant.AppendInt("ticketCount", ticketCount);
			_opening_popups.Add(_hsVariant);
		}

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public void OpeningPopupAddMembershipTrial(int popup_id)
		{
            // 이미 추가되어 있으면 패스
            int index = OpeningPopupFindIndex(_e_opening_popup.membership_trial);
            // Keeps at most one trial entry: if one is already queued, the new popup_id is
            // ignored.
            if (-1 != index) return;

            HSVariant _hsVariant = new HSVariant();
			_hsVariant.AppendInt("type", (int)_e_opening_popup.membership_trial);
            _hsVariant.AppendInt("popup_id", popup_id);
            _opening_popups.Add(_hsVariant);
		}
		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public void OpeningPopupAddMembershipLoyaltyBonus(int ticket_cnt_)
		{
            // 이미 추가되어 있으면 패스
            int index = OpeningPopupFindIndex(_e_opening_popup.Membership_loyalty_bonus);
            if (-1 != index) return;

            HSVariant _hsVariant = new HSVariant();
			_hsVariant.AppendInt("type", (int)_e_opening_popup.Membership_loyalty_bonus);
			_hsVariant.AppendInt("ticket_cnt", ticket_cnt_);
			_opening_popups.Add(_hsVariant);
		}

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public void OpeningPopupAddBraintreeNotice()
		{
			// 이미 추가되어 있으면 패스
			int index = OpeningPopupFindIndex(_e_opening_popup.braintree_notice);
			if (-1 != index)
				return;

			HSVariant _hsVariant = new HSVariant();
			_hsVariant.AppendInt("type", (int)_e_opening_popup.braintree_notice);
			_opening_popups.Add(_hsVariant);
		}

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public void OpeningPopupShopDiamond(int diamond)
        {
			// 이미 추가되어 있으면 패스
			int index = OpeningPopupFindIndex(_e_opening_popup.diamond_purchase_complete);
			if (-1 != index) return;

			HSVariant _hsVariant = new HSVariant();
			_hsVariant.AppendInt("type", (int)_e_opening_popup.diamond_purchase_complete);
			_hsVariant.AppendInt("diamond", diamond);
			_opening_popups.Add(_hsVariant);
		}
        //-------------------------------------------------------------------------------
        public void OpeningPopupBindEmailNoti()
        {
            // 이미 추가되어 있으면 패스
            int index = OpeningPopupFindIndex(_e_opening_popup.email_bind_recommend_popup);
            if (-1 != index) return;

            HSVariant _hsVariant = new HSVariant();
            _hsVariant.AppendInt("type", (int)_e_opening_popup.email_bind_recommend_popup);
            _opening_popups.Add(_hsVariant);

        }
        /// <summary>
        /// Removes only the first entry of the type.
        /// </summary>
        public void OpeningPopupDel(_e_opening_popup type_)
		{
			int index = OpeningPopupFindIndex(type_);
			if (-1 != index)
				_opening_popups.RemoveAt(index);
		}

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public void OpeningPopupAddKYCVerifyYourIdentity()
		{
			HSVariant _hsVariant = new HSVariant();
			_hsVariant.AppendInt("type", (int)_e_opening_popup.KYCVerifyYourIdentity);
			_opening_popups.Add(_hsVariant);
		}

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public void OpeningPopupAddMembershipComplete(bool kycProofOfIdentityPopup, int ticketCnt, _e_user_membership membership, GetMemberShip_CompletePopup.EType type)
		{
			// A pending completion entry is removed first, so only the latest one stays queued.
			OpeningPopupDel(_e_opening_popup.MembershipComplete);
			HSVariant _hsVariant = new HSVariant();
			_hsVariant.AppendInt("type", (int)_e_opening_popup.MembershipComplete);
			_hsVariant.AppendBool("kycProofOfIdentityPopup", kycProofOfIdentityPopup);
			_hsVariant.AppendInt("ticketCnt", ticketCnt);
			_hsVariant.AppendInt("membership", (int)membership);
			_hsVariant.AppendInt("popupType", (int)type);
			_opening_popups.Add(_hsVariant);
		}

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public void OpeningPopupAddProfileEdit(string refer_friend_referer_uid_)
		{
			HSVariant _hsVariant = new HSVariant();
			_hsVariant.AppendInt("type", (int)_e_opening_popup.profile_edit);
			_hsVariant.AppendString("refer_friend_referer_uid", refer_friend_referer_uid_);
			_opening_popups.Add(_hsVariant);
		}

		///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public void OpeningPopupAddSetPassword(string email_)
		{
			HSVariant _hsVariant = new HSVariant();
			_hsVariant.AppendInt("type", (int)_e_opening_popup.set_password);
			_hsVariant.AppendString("email", email_);
			_opening_popups.Add(_hsVariant);
		}

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public void OpeningPopupAddLockLists(IList lock_list)
        {
            HSVariant _hsVariant = new HSVariant();
            _hsVariant.AppendInt("type", (int)_e_opening_popup.lock_list);
            // The lock list is stored as a plain IList. OpeningPopupOpen casts it to the typed
            // list with as, so another list type arrives as null.
            _hsVariant.AppendObject("lock_list", lock_list);
            _opening_popups.Add(_hsVariant);
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        public void OpeningPopupAddDlinkSatellite()
        {
            HSVariant _hsVariant = new HSVariant();
            _hsVariant.AppendInt("type", (int)_e_opening_popup.dlink_satellite);
            _opening_popups.Add(_hsVariant);
        }

        //-------------------------------------------------------------------------------
        /// <summary>
        /// 클럽 Opening 팝업들
        /// </summary>
        public void OpeningClubPopupAddNotice(int club_no_, string title_, string body_, int notice_ver_)
        {
            HSVariant _hsVariant = new HSVariant();
            _hsVariant.AppendInt("type", (int)_e_opening_club_popup.club_popupnotice);
            _hsVariant.AppendInt("club_no", club_no_);
            _hsVariant.AppendString("title", title_);
            _hsVariant.AppendString("body", body_);
            _hsVariant.AppendInt("notice_ver", notice_ver_);

            List<HSVariant> _hsVariants;

            // The club's list is created on first use. Entries keep insertion order within each
            // type.
            if (_club_opening_popups.TryGetValue(club_no_, out _hsVariants) == false)
            {
                _hsVariants = new List<HSVariant>();
                _club_opening_popups.Add(club_no_, _hsVariants);
            }

            _hsVariants.Add(_hsVariant);
        }

        public void OpeningClubPopupAddClubLeaderboardResult(int club_no_, lcs.P_Club_TLB_End_Notify info_)
        {
            HSVariant _hsVariant = new HSVariant();
            _hsVariant.AppendInt("type", (int)_e_opening_club_popup.club_leaderboard_result);
            _hsVariant.AppendInt("club_no", club_no_);
            _hsVariant.AppendObject("data", info_);

            List<HSVariant> _hsVariants;

            if (_club_opening_popups.TryGetValue(club_no_, out _hsVariants) == false)
            {
                _hsVariants = new List<HSVariant>();
                _club_opening_popups.Add(club_no_, _hsVariants);
            }

            _hsVariants.Add(_hsVariant);
        }

        //-------------------------------------------------------------------------------
        public void OpeningPopupClear()
		{
            _opening_popups.Clear();
		}

        //-------------------------------------------------------------------------------
        public void OpeningClubPopupOpen(int club_no_)
        {
            // Nothing is taken while either club startup popup is open, so they appear one at a
            // time.
            if (null != PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.ClubPopupNotice))
                return;
            if (null != PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardResult))
                return;

            HSVariant result = null;

            // OpeningClubPopupGet removes the entry it returns; false means nothing is to be shown
            // now.
            if (OpeningClubPopupGet(club_no_, ref result) == false)
                return;

            // The type stored by the Add method selects which Show method rebuilds the popup from
            // the queued values.
            switch((_e_opening_club_popup)result.GetInt("type"))
            {
                case _e_opening_club_popup.club_popupnotice    :
                    ShowClubPopupNotice(
                        club_no_,
                        result.GetString("title"),
                        result.GetString("body"),
                        result.GetInt("notice_ver"));
                    break;
                case _e_opening_club_popup.club_leaderboard_result:
                    // The queued leaderboard data is cast back to its packet type before being
                    // passed on.
                    lcs.P_Club_TLB_End_Notify data_ = (lcs.P_Club_TLB_End_Notify)result.GetObject("data");
                    ShowAdminLeaderBoardResult(club_no_, ref data_);
                    break;
            }
        }


        //-------------------------------------------------------------------------------
        public void OpeningPopupOpen()
		{
			//현 팝업을 연후 순차적으로 열어야 하는 팝업이 있다면 팝업이 없을때 process loop 에서 실행된다.

			//프로필셋팅
			if (null != GetPopupByGCKey(PopupController.PopupType.User_NickName_Avatar))
				return;
			//비번셋팅
			if (null != GetPopupByGCKey(PopupController.PopupType.SetPassword))
				return;
			//비번셋팅완료
			if (null != GetPopupByGCKey(PopupController.PopupType.SetPasswordComplete))
				return;
			//공지사항
			if (null != GetPopupByGCKey(PopupController.PopupType.System_Notice_Message_Popup))
				return;
			//멤버쉽 트라이얼
			if (null != GetPopupByGCKey(PopupController.PopupType.MembershipTrialPopup))
				return;
			//레퍼럴프로그램
			if (null != GetPopupByGCKey(PopupController.PopupType.ReferAFriendOpening))
				return;
			if (null != GetPopupByGCKey(PopupController.PopupType.ReferAFriendReward))
				return;
            //Lock테이블 리스트
            if (null != GetPopupByGCKey(PopupController.PopupType.LockList))
                return;
            //KYC 기입
            if (null != GetPopupByGCKey(PopupController.PopupType.KYCVerifyYourIdentity))
				return;
			//멤버쉽 구매
			if (null != GetPopupByGCKey(PopupController.PopupType.GetMemberShipBuyPopup))
				return;
			//멤버쉽 로얄티
			if (null != GetPopupByGCKey(PopupController.PopupType.MembershipLoyaltyBonusPopup))
				return;
			//브레인트리 노티피케이션
			if (null != GetPopupByGCKey(PopupController.PopupType.BraintreeNoticePopup))
				return;
			//멤버쉽 완료
			if (null != GetPopupByGCKey(PopupController.PopupType.GetMemberShip_CompletePopup))
				return;
			//다이아몬드 구매예약
			if (null != GetPopupByGCKey(PopupController.PopupType.Diamond_Purchase_Complete))
				return;

			// Every check above returns while one of the listed popups is open, so the next entry
			// is taken only after the open one closes.
			HSVariant result = null;

			// false means the queue is empty or the next entry is held back.
			if(OpeningPopupGet(ref result) == false)
				return;

			// The stored type picks the Show method, which rebuilds the popup from the values
			// saved when it was queued.
			switch((_e_opening_popup)result.GetInt("type"))
			{
                case _e_opening_popup.profile_edit:
                    ShowUserEditUserInfo(true, result.GetString("refer_friend_referer_uid"));
                    break;
                case _e_opening_popup.set_password:
					ShowSetPassword(result.GetString("email"));
					break;
				case _e_opening_popup.notice:
					ShowNoticeMessagePopup(result.GetInt("check_index"), result.GetInt("message_no"), result.GetString("title"), result.GetString("content"), result.GetInt("img_height"), result.GetString("img"));
					break;
				case _e_opening_popup.refer_a_friend_opening:
					ShowReferAFriendOpening();
					break;
				case _e_opening_popup.refer_a_friend_reward:
					ShowReferAFriendReward(false, -1, result.GetInt("ticketCount"));
					break;
				case _e_opening_popup.membership_trial:
                    ShowMembershipTrial(result.GetInt("popup_id"));
					break;
				case _e_opening_popup.Membership_loyalty_bonus:
					ShowMembershipLoyaltyBonus(result.GetInt("ticket_cnt"));
					break;
				case _e_opening_popup.braintree_notice:
					// A queued notice is consumed even when the show check is false, and nothing
					// is shown then.
					if (GlobalFunction.BraintreeNotice_IsShow())
					{
						ShowBraintreeNotice();
					}
					break;
                case _e_opening_popup.lock_list:
                    // The as-cast yields null if the stored object is not that list type.
                    ShowLockListPopup(result.GetObject("lock_list") as List<lcs.P_CONN_LockList>);
                    break;
                case _e_opening_popup.dlink_satellite:
                    // This entry opens no popup here; it hands off to the satellite processing.
                    DLinkFunction.ProcessSatelliteTournamen();
                    break;
                case _e_opening_popup.KYCVerifyYourIdentity:
					ShowKYCVerifyYourIdentity(true);
					break;
				case _e_opening_popup.MembershipComplete:
					GetMemberShip_CompletePopup.EType popupType = (GetMemberShip_CompletePopup.EType)result.GetInt("popupType");
                    // The downgrade-cancel type shows a toast instead of the completion popup.
                    if(popupType == GetMemberShip_CompletePopup.EType.DowngradeCancel)
                    {
                        ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_downgrade_complete"), false);
                        break;
                    }

					ShowMembershipCompletePopup(
						(GetMemberShip_CompletePopup.EType)result.GetInt("popupType")
						, (_e_user_membership)result.GetInt("membership")
						, result.GetBool("kycProofOfIdentityPopup")
						, result.GetInt("ticketCnt"));
					break;
				case _e_opening_popup.diamond_purchase_complete:
					// No product id is kept in the queue, so an empty one is passed.
					int diamond = result.GetInt("diamond");
					ShowDiamondPurchaseCompletePopup(diamond, string.Empty);
					break;
                case _e_opening_popup.email_bind_recommend_popup:
                    ShowBindEmailNotiPopup();
                    break;
            }
		}

        //-------------------------------------------------------------------------------
        public bool OpeningClubPopupGet(int club_no_, ref HSVariant data_)
        {
            List<HSVariant> _hsVariant;

            if (_club_opening_popups.TryGetValue(club_no_, out _hsVariant) == false)
                return false;

            // An empty list returns false without scanning.
            if (_hsVariant.Count == 0)
                return false;

            // 설정된 우선순위대로 팝업을 출력
            for (int criterion_value = (int)_e_opening_club_popup.none + 1; criterion_value < (int)_e_opening_popup.max; criterion_value++)
            {
                // Types are tried in ascending number, then list order within a type. Example:
                // with a leaderboard result queued before a notice, the notice (type 1) comes out
                // first.
                for (int i = 0; i < _hsVariant.Count; ++i)
                {
                    // Entries without a type never match and are left for the clear below.
                    if (false == _hsVariant[i].IsExistKey("type"))
                        continue;

                    if (criterion_value != _hsVariant[i].GetInt("type"))
                        continue;

                    // Outside multi-process runs, any open table holds club popups back, and the
                    // entry stays queued.
                    if (App.IsMultiProcess() == false)
                    {
                        if (0 < TableInfoManager.Instance.GetTableCount())
                            return false;
                    }

                    // A missing club lobby view also returns false and leaves the entry in place.
                    if (GameUIManager.Instance.GetPageUI().GetClubLobbyView() == null)
                        return false;

                    // The entry is removed before it is returned, so it is not returned again.
                    data_ = _hsVariant[i];
                    _hsVariant.RemoveAt(i);
                    return true;
                }
            }

            // Reached only when no entry has a type in the scanned range; such leftovers are
            // discarded.
            _hsVariant.Clear();
            return false;
        }

        //-------------------------------------------------------------------------------
        public bool OpeningPopupGet(ref HSVariant data_)
		{
			// 이쪽으로 들어올때에는 Lobby, Ingames Scene인것만 검사됨
			if(_opening_popups.Count == 0) return false;

			// 설정된 우선순위대로 팝업을 출력
			for(int criterion_value = (int)_e_opening_popup.none + 1; criterion_value < (int)_e_opening_popup.max; criterion_value++)
			{
				// Outer loop walks type values 1 through 14 in priority order; inner loop finds
				// the first entry of that type. Example: queue [notice, profile_edit] returns
				// profile_edit (1) first, then notice (3) on a later call.
				for(int i = 0 ; i < _opening_popups.Count ; ++i)
				{
					// Entries without a "type" key are skipped and end up cleared if nothing else
					// matches.
					if(false == _opening_popups[i].IsExistKey("type"))
                        continue;

					if(criterion_value != _opening_popups[i].GetInt("type"))
                        continue;

                    // A held-back entry returns false without being removed. Because the method
                    // returns, lower-priority entries wait too, and LateUpdate tries again on the
                    // next frame.
                    switch ((_e_opening_popup)_opening_popups[i].GetInt("type"))
                    {
                    case _e_opening_popup.KYCVerifyYourIdentity:
                        // KYC waits while tables are open outside multi-process runs, or while a
                        // club lobby view is shown.
                        if (App.IsMultiProcess() == false)
                        {
                            if (0 < TableInfoManager.Instance.GetTableCount())
                                return false;
                        }
                        if (GameUIManager.Instance.GetPageUI().GetClubLobbyView() != null)
                            return false;
                        break;
                    case _e_opening_popup.MembershipComplete:
                        // A membership completion waits while the membership web view is open or
                        // any table exists, in every process mode.
                        if (GetPopupByGCKey(PopupController.PopupType.GetMemberShipWebViewPopup) != null)
                            return false;
                        if (0 < TableInfoManager.Instance.GetTableCount())
                            return false;
                        break;
                    }

                    // The chosen entry leaves the queue before it is returned.
                    data_ = _opening_popups[i];
					_opening_popups.RemoveAt(i);
					return true;
                }
			}

			// Reached only when no entry's type is in 1 through 14; the whole queue is dropped.
			_opening_popups.Clear();
			return false;
		}

		//-------------------------------------------------------------------------------
		void LateUpdate()
		{
			// Runs every frame once the flag is set. OpeningPopupOpen returns early while a listed
			// startup popup is open, so the queue advances by one popup after each close.
			if(_opening_popup_start_yn && 0 < _opening_popups.Count)
				OpeningPopupOpen();
        }
    }
}
