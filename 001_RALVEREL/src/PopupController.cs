using System.Collections.Generic;
using System;
using System.Linq;
using Util;
using RALVEREL;

namespace RALVEREL
{
#region PopupController class
/// <summary>
/// 팝업 매니저 역할을 하는 스크립트로 현재 생성 되어 있는 팝업에 다른 스크립트들에서 참조할 수 있는 곳입니다.
/// 팝업을 생성하고 파괴할 때 BaseTableMonoBehaviour 스크립트 또는 유닛 프리팹의 스크립트에서 팝업 매니저에 해당 팝업이 생성되었다는 정보를 알려야 합니다.
/// </summary>
public class PopupController
{
	/// <summary>
	/// Result of TryCreatePopupByUnity. Only Succeeded means a popup was created, shown and handed
	/// back through the out parameter.
	/// </summary>
	public enum CreatePopupResult
	{
		None,
		Succeeded,
		Duplicated,
		EmptyParameter,
		EmptyParent,			// 생성하고 부모로 가질 오브젝트가 없다
		EmptyPath,
		NotExistPrefabInResources,
		FailToShow
	}

	/// <summary>
	/// What to do when a popup of the same type is already open. Default is an alias for Show, so a
	/// second copy is opened next to the first.
	/// </summary>
	public enum PopupDuplicationState
	{
		None,
		Show,
		DoNotShow,
		CloseAndShow,
		Default = Show
	}

	public enum PopupType
	{
		None,
		MessageBox,
		NoticeMessage,
		MessageNotice_PreStart,
		MessageNotice_BreakTime,
		MessageNotice_HandForHand,
		TopMessgeBox,
		Guide,
		TournamentRegistration,
		Tournament_PayOut_MTT,
		Tournament_PayOut_SNG,
		Tournament_Blinds,
		Tournament_BuyInAuthorizationAccept,
		SNG_Payout,
		SNG_AutoCreateTable,
		TimeSelect,
		DateTimeSelect,
		ContactUs,
		LockList,
		Maintenance,
		EmailVerification,
		ForgotPassword,
		SignUp,
		BindEmailNoti,
		BindEmail,
		StateSelect,
		SelectCountry,
		ChangePassword,
		SetPassword,
		ChangePasswordComplete,
		SetPasswordComplete,
		ReferAFriendOpening,
		ReferAFriendEvent,
		ReferAFriendReward,
		ReferAFriendRewardTicket,
		DeleteAccountEmail,
		DeleteAccountSocial,
		BuyIn,
		LanguagePopup,
		TableMenu,
		VPIPNoticePopup,
		ConnectFailedPopup,
		AutoTopUp,
		PrivateGame_Password,
		ChangeNickName,
		KYCReviewingDocuments,
		KYCReasonForRejection,
		KYCVerifyYourIdentity,
		NFTDetailPopup,
		CouponRewardPopup,
		CouponInputPopup,
		MembershipTrialPopup,
		MembershipLoyaltyBonusPopup,
		BraintreeNoticePopup,
		LoginBrowserPopup,
		PurchaseProgressPCPopup,
		InGameMessageBox,
		TournamentPrize,
		InGameTournamentStoped,
		RunItMultiTime,
		AllinInsurance,
		AllinInsuranceOpponentPopup,
		InBox,
		ClubLeaderBoardMain,
		ClubLeaderBoardMainDetail,
		ClubLeaderBoardCreateNew,
		ClubLeaderBoardGuide,
		ClubLeaderBoardChooseTheClubs,
		ClubLeaderBoardTemplete,
		ClubLeaderBoardResult,
		ClubLeaderBoardPlayerMain,
		ClubLeaderBoardPlayerMainDetail,
		HostSettingPopup_MTT,
		HostSettingPopup_SNG,
		Tournament_Infomation,
		Satellite_Information_Popup,
		Satellite_Registration_Popup,
		Satellite_ReEntry_Popup,
		Satellite_UnRegistration_Popup,
		My_Ticket_Popup,
		Membership_Notice_Popup,
		Live_Tournament_Registration_Popup,
		Passport_History_Popup,
		My_Tournament_Popup,
		QR_Code_Popup,
		QR_Code_Send_Email_Popup,
		Event_Lucky_Draw,
		AssetBundle_Download_Popup,
		Update_Message_Popup,
		System_Notice_Message_Popup,
		Block_Message_Popup,
		Membership_Popup,
		MemberShip_Expire_Alert,
		MemberShip_Purchase_Complete,
		MemberShip_Purchase_Confirm,
		SortListPopup,
		LogoutPopup,
		PrivacyPolicy,
		LiveChat,
		TermsService,
		User_NickName_Avatar,
		User_Nft_Coinbase_WebView,
		Profile_Hand_History,
		Profile_Career,
		Help,
		LinkEmail,
		LinkEmailComplete,
		ChooseAvatarPopup,
		Iap_InitFailed_Message_Popup,
		Membership_Popup_Not_Available_Purchase,
		Diamond_Shop,
		Diamond_Purchase_Complete,
		Diamond_Purchase_Fail,
		Diamond_Exchange,
		Diamond_Exchange_Complete,
		Braintree_Shop,
		Braintree_Membership_Shop,
		AccountLinkage_Popup,
		WebViewPopup,
		WebAPKDownloading_Popup,
		Standalone_Login_Popup,
		ClubCreate,
		ClubSearch,
		ClubJoin,
		ChangeClub,
		ClubCreateComplete,
		ClubDisband,
		LeaveClub,
		EditPopupNotice,
		ClubPopupNotice,
		ClubMember,
		ClubMemberDetail,
		ClubMemberDetailTracePlayer,
		ClubMemberDetailSatelliteTarget,
		ClubMemberDetailAgentLink,
		ClubMemberDetailAgentUnLink,
		ClubMemberDetailRemoval,
		ClubMemberDetailRoleChange,
		ClubMemberDownline,
		ClubMemberAgentStatistics,
		ClubMemberGrantCredit,
		ClubMemberRestrictAccess,
		ClubMemberRestrictAccessGuide,
		ClubMemberPermission,
		ClubMemberBanChat,
		ClubMemberBanChatUnBlock,
		ClubMemberSendOut,
		ClubMemberClaimBack,
		ClubCounter,
		ClubCounterChipApplication,
		ClubCounterSendOut,
		ClubCounterClaimBack,
		ClubCreateGame,
		ClubCreateGameNewTable,
		ClubCreateTempleteLock,
		ClubCreateGameBountyGuide,
		ClubCreateGameBombPotGuide,
		ClubCreateGameGuide,
		ClubAdmin,
		ClubTimeZone,
		ClubTimeZoneInfo,
		ClubData,
		ClubData_Detail,
		ClubData_Export,
		ClubData_History,
		ClubAdmin_MembershipSendHistory,
		ToastPopup,
		DatePicker,
		Union_Description,
		Union_Main,
		Union_Create_Pending,
		Union_Join_Pending,
		Union_Create,
		Union_Create_Complete,
		Union_Join1,
		Union_Join2,
		Union_Join_Complete,
		Union_Approved_MSG,
		Union_Create_Game_Noti,
		Union_Member_Search,
		Union_Applicants,
		Union_Club_List,
		Union_Club_List_Detail,
		Union_Removal_Club,
		Union_Auth_Create_Game_Msg,
		Union_Suspend_Msg,
		Union_Admission_Restiction,
		Union_Creation_Restiction,
		Union_Data,
		Union_Disband,
		Union_Leave,
		Union_Grant_Credit,
		Union_Grant_SendOut,
		Union_Grant_ClaimBack,
		AuthoBuyIn_Popup,
		InGameBuyInAuthRequestPopup,
		InGameRealTimeResultPopup,
		InGameHandHistoryPopup,
		InGameMultiTable,
		InGameFinalTable,
		InGameGameResult,
		InGameChatEmoji,
		InGameTableHostSetting,
		InGameTableSetting,
		InGameMyProfile,
		InGameProfile,
		InGameProfileEditLabel,
		InGameKickOut,
		InGameTopUp,
		InGameInsufficientBalance,
		InGameRaise,
		InGameSwipeGuide,
		CustomBettingPopup,
		CardSqueezePopup,
		ClubMemberSendMembership,
		ClubMemberSendMembershipComplete,
		LiveEventDetailPopup,
		LiveEventRedeemPopup,
		GetMemberShipCompletePopup,
		TDollarHistoryPopup,
		TDollarHistoryRedeemPopup,
		TicketHistoryPopup,
		RALVERELRedeemKeypadPopup,
		LiveTicketHistoryPopup,
		GetMemberShipCheckPopup,
		GetMemberShipBuyPopup,
		GetMemberShip_CompletePopup,
		GetMemberShipBenefitInfoPopup,
		GetMemberShipWebViewPopup,
		SplashInfo,
		LuxonLoginPopup,
		OnlineSatelliteTour_Stoped,
		PurchaseProgress_failed,
		Filter,
		FilterTradeCredit,
		KeyPadNumber,
		EmulatorAttention,
		EventInviteEarn,
		MAX
	}

    public int GetPopupCnt()
    {
        return _lists.Count;
    }

    public int GetPopupCnt(long gc_key_)
    {
        // Counts only the open popups whose onGetGCKey matches, so popups that return 0 or -1 are
        // counted under those keys.
        return _lists.Count(x => x.onGetGCKey() == gc_key_);
    }
#region 팝업 생성 및 유지 관련 함수

    /// <summary>
    /// 팝업 매니저에 팝업 레퍼를  추가합니다.
    /// </summary>
    /// <param name="popup_"> 추가할 팝업 스크립트 </param>
    public bool RegisterInstantiatePopupInstance(BasePopupMonoBehaviour popup_, TablePopupController table_popup_ = null)
	{
		// The list is kept in opening order. The last entry is treated as the topmost popup by
		// GetTopMostPopup and by the Escape handling.
		_lists.Add(popup_);

        // Called on every registration, so a null table controller also replaces any earlier one.
        popup_.SetTablePopupController(table_popup_);

        OnPopupCountChanged(); // 팝업 카운트 갱신시 자동으로 UI갱신

        return true;
	}
	
	public bool TryGetPopupType(HSVariant hsVariant, out PopupType popupType)
	{
		popupType = PopupType.None;
        if (hsVariant == null || !hsVariant.IsExistKey("path_prefab"))
			return false;

        // The type is known only once a popup from this prefab name has been created, because the
        // cache is filled in TryCreatePopupByUnity.
        return TryGetPopupType(hsVariant.GetString("path_prefab"), out popupType);
	}
	public void AddOrUpdateTypeCache(string prefabName, PopupType typeCache)
	{
		_typeCache.AddOrUpdate(prefabName, typeCache);
	}
	public bool TryGetPopupType(string pathPrefab, out PopupType popupType)
	{
		popupType = PopupType.None;

		// A prefab that has never been instantiated is not in the cache, so the first creation
		// skips the duplicate check.
		if (string.IsNullOrWhiteSpace(pathPrefab) || !_typeCache.ContainsKey(pathPrefab))
			return false;

		popupType = _typeCache[pathPrefab];
        return true;
	}

	public PopupDuplicationState GetPopupDuplicationState(PopupType popupType)
	{
		// Every type currently gets Default (Show), so the DoNotShow and CloseAndShow branches in
		// TryCreatePopupByUnity are not reached.
		return PopupDuplicationState.Default;
	}
	#endregion

	/// <summary>
	/// Maps a prefab path to the PopupType its component reported, so duplicates can be checked
	/// before anything is loaded.
	/// </summary>
	private Dictionary<string, PopupType> _typeCache = new Dictionary<string, PopupType>();
    private List<BasePopupMonoBehaviour> _lists = new List<BasePopupMonoBehaviour>();

    #region 팝업 카운트 UI갱신 처리
    private void OnPopupCountChanged() // 팝업 매니저에 등록된(열려있는) 팝업 카운트 변경된 경우 자동 처리
    {
        FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn()?.CheckDim();
    }
    #endregion

	/// <summary>
	/// Returns -1 when nothing is open. Callers compare this index with ClosePopupByIndex.
	/// </summary>
	public int GetTopMostPopupIndex() // ESC키 눌렀을 때 CHick 시키기위한 탑팝업 Idx 획득
	{
        if (GetPopupCnt() == 0)
        {
            return -1;
        }

        return _lists[_lists.Count - 1].GetPopupIdx();
    }

    public BasePopupMonoBehaviour GetTopMostPopup() // Popup Sequence 에서 RealTimeResult 이전에 pop up을 닫아야하는 상황이 생겨서 사용합니다.
    {
        if (GetPopupCnt() == 0)
        {
            return null;
        }

        return _lists[_lists.Count - 1];
    }

    /// <summary>
    /// ClosePopupByIndex 함수는 해당 인덱스의 팝업을 닫아줍니다.
    /// </summary>
    /// <param name="from_esc_">ESC 로 팝업을 닫는 용도로 호출된 경우 ture 입니다. false로 하면 못닫히는 지정된 팝업들이 강제로 닫힐 수 있으므로 주의합니다.</param>
    public bool ClosePopupByIndex(int popup_idx_, bool from_esc_ = false)
    	{
        // Only the topmost popup can be closed. Any other index is rejected so that Escape never
        // closes a popup hidden underneath.
        BasePopupMonoBehaviour item = GetTopMostPopup();
        if (null == item || false == item.IsAssigned())
        {
            return false;
        }

        if(popup_idx_ != item.GetPopupIdx()) 
        {
            return false; 
        }

        if(from_esc_) 
        {
            switch (item.GetPopupType()) 
            {
                case PopupType.MessageNotice_PreStart:      // 닫기버튼 없고 튕기거나 onEventESC 에서 처리하는 팝업들
                case PopupType.MessageNotice_BreakTime:
                case PopupType.AssetBundle_Download_Popup:
                case PopupType.WebAPKDownloading_Popup:
                case PopupType.InGameBuyInAuthRequestPopup:
                    // Returns true without closing, so the Escape press counts as handled and does
                    // not reach popups below or other handlers.
                    return true;

                case PopupType.MessageBox:
                    // A MessageBox is protected from Escape only when it carries this sub type.
                    // Other message boxes close normally.
                    if (item.PopupType_Sub == PopupType.OnlineSatelliteTour_Stoped)
                        return true;
                    break;
            }
        }

        item.OnClickClose();
        return true;
    }
    
	#region 팝업 객체 관리 관련 함수
	/// <summary>
	/// 팝업 매니저에 등록된(열려있는) 팝업을 팝업 매니저안에서 삭제합니다.
	/// </summary>
	public bool RemoveInstantiatePopupInstance(BasePopupMonoBehaviour popup_)
	{
		// Returns false when the popup was not registered. The UI refresh still runs either way.
		bool isRemove = _lists.Remove(popup_);
        OnPopupCountChanged(); // 팝업 카운트 갱신시 자동으로 UI갱신
        return isRemove;
	}

	/// <summary>
	/// 해당하는 타입의 팝업의 정보를 획득합니다.
	/// </summary>
	/// <param name="type"> 팝업 타입 </param>
	public BasePopupMonoBehaviour GetInstantiatePopup(PopupType type)
	{
		for (int i = 0; i < _lists.Count; ++i)
		{
			if (_lists[i].GetPopupType() == type)
				return _lists[i];
		}

		return null;
	}

	/// <summary>
	/// 해당하는 타입의 팝업의 정보를 제네릭 형태로 획득합니다.
	/// </summary>
	/// <typeparam name="T"> 팝업 스크립트 타입 </typeparam>
	/// <param name="type_">팝업 타입</param>
	public T GetInstantiatePopup<T>(PopupType type_) where T : BasePopupMonoBehaviour
	{
		for (int i = 0; i < _lists.Count; ++i)
		{
			if (_lists[i].GetPopupType() == type_)
			{
				// The first match of a type that is not T, or is not assigned, is skipped and the
				// search goes on to later entries.
				if (_lists[i] is T t && t.IsAssigned())
					return t;
			}
		}

		return null;
	}

	/// <summary>
	/// 해당 타입의 팝업이 생성되어 있는지를 리턴해줍니다.
	/// </summary>
	/// <param name="type"> 팝업 타입 </param>
	/// <param name="popup"> 팝업 스크립트 </param>
	public bool TryGetInstantiatePopup(PopupType type, out BasePopupMonoBehaviour popup)
	{
		popup = GetInstantiatePopup(type);

		// Relies on IsAssigned being callable on a null reference, since GetInstantiatePopup
		// returns null when nothing matches.
		return popup.IsAssigned();
	}
	
	/// <summary>
	/// 팝업 타입 해당 하는 팝업이 생성 되어 있는지  template 사용하여 리턴해줍니다.
	/// </summary>
	/// <typeparam name="T"> 팝업 스크립트 타입 </typeparam>
	/// <param name="type"> 팝업 타입 </param>
	/// <param name="popup"> 팝업 스크립트 </param>
	public bool TryGetInstantiatePopup<T>(PopupType type, out T popup) where T : BasePopupMonoBehaviour
	{
		popup = GetInstantiatePopup<T>(type);

		return popup.IsAssigned();

	}
	/// <summary>
	/// 해당 타입의 팝업을  List 펴앙으로 리턴해줍니다.
	/// </summary>
	public List<BasePopupMonoBehaviour> GetInstantiatePopups(PopupType type_)
	{
		List<BasePopupMonoBehaviour> popupList_ = new List<BasePopupMonoBehaviour>();
		for (int i = 0; i < _lists.Count; ++i)
		{
			if (_lists[i].GetPopupType() == type_)
				popupList_.Add(_lists[i]);
		}
		return popupList_;
	}

	/// <summary>
	/// 열려있는 모든 팝업을 닫아줍니다.
	/// </summary>
	public void CloseAllPopup()
    {
        // 해당 팝업이 창이 중복은 허용하지 않는데  닫을 때 중복으로 닫히는 현상이 있어 미리 준비합니다.
        foreach (BasePopupMonoBehaviour popup_ in _lists.ToArray())
        {
            popup_.ClosePopup();
        }
    }

	/// <summary>
	/// 열려 있는 팝업중 해당 토너먼트 번호를 가지고 있는 팝업을 닫습니다.
	/// </summary>
	public void ClosePopups(int tour_no_, int table_no_, bool auto_close_ = false)
	{
		List<BasePopupMonoBehaviour> newList = new List<BasePopupMonoBehaviour>();

		// 해당 팝업이 창이 중복은 허용하지 않는데  닫을 때 중복으로 닫히는 현상이 있어 미리 준비합니다.
		for (int i = 0; i < _lists.Count; ++i)
		{
			// With both numbers at 0 every popup is closed. Otherwise only tournament-bound popups
			// of other tournaments are kept open.
			if(tour_no_ != 0 || table_no_ != 0)
			{
				if (PopupType.Tournament_BuyInAuthorizationAccept == _lists[i].GetPopupType())
				{
					// table_no_ is used only to turn on filtering. Matching is always done on the
					// tournament number.
					if (tour_no_ != _lists[i].GetComponent<BuyInAuthorizationAcceptPopup>().GetTourNo())
						continue;
				}
				else if (
					PopupType.TopMessgeBox == _lists[i].GetPopupType()
					&& tour_no_ != _lists[i].GetComponent<BasePopupMonoBehaviour>().TourNo)
				{
					continue;
				}
			}

			newList.Add(_lists[i]);
		}

		// Closing is done in a second pass because closing changes _lists during iteration.
		for (int i = 0; i < newList.Count; ++i)
			newList[i].ClosePopup(auto_close_);

	}
	
	/// <summary>
	/// 해당하는 타입의 팝업을 제외한 모든 팝업을 Close 합니다. 
	/// </summary>
	public void ClosePopups(PopupType type_, BasePopupMonoBehaviour except_popup_, bool auto_close_ = false)
	{
		List<BasePopupMonoBehaviour> popups = GetInstantiatePopups(type_);

		for (int i = 0; i < popups.Count; ++i)
		{
			if (popups[i] != except_popup_)
				popups[i].ClosePopup(auto_close_);
		}

	}
	public void CloseMessageBoxPopups(PopupType sub_type_, bool auto_close_ = false)
	{
		var popups = GetInstantiatePopups(PopupType.MessageBox);

		for (int i = 0; i < popups.Count; ++i)
		{
			if (popups[i].PopupType_Sub == sub_type_)
				popups[i].ClosePopup(auto_close_);
		}

	}

	/// <summary>
	/// 해당 팝업 객체파괴, 서버에 해당팝업이 닫혔음을 알림.
	/// </summary>
	/// <param name="gc_key_">gc_key</param>
	/// <param name="item_">팝업 정보</param>
	/// <param name="auto_close_">파괴시 들어온 오토 클로즈 타입</param>
	public bool DestroyPopup(long gc_key_, BasePopupMonoBehaviour item_, bool auto_close_ = false)
	{
		if (item_ == null)
		{			
			return HSDebug.ErrLog("PopupManager", "ClosePopup - item is null");
		}
		
		// The popup is unregistered before it is destroyed, so the count checked below already
		// leaves it out. Destroy takes effect at the end of the frame, so GetParam still works.
		RemoveInstantiatePopupInstance(item_);
		DestroyItem(item_);

        HSVariant parameter = item_.GetParam();
        if (parameter != null && parameter.IsExistKey("seq_popup"))
        {
            FSMonoSingleton<PopupManager>.Instance.Seq.NotifyClose(parameter);
        }

        // Popup-sequence cleanup runs only once the last open popup is gone.
        if(GetPopupCnt() == 0)
        {
	        FSMonoSingleton<PopupManager>.Instance.Seq.ClearCurrent_AllDepth(gc_key_);
	        FSMonoSingleton<PopupManager>.Instance.Seq.TryShow_AllDepth(gc_key_);
        }
		return true;
	}

	#endregion

	
	#region 팝업의 생성 및 파괴를 담당하는 함수
	public void DestroyItem(BasePopupMonoBehaviour popupItem)
	{
		if ( popupItem != null )
			UnityEngine.Object.Destroy ( popupItem.gameObject );
	}

	/// <summary>
	/// 소스가 되는 게임 오브젝트를 입력한 부모 밑으로 생성합니다.
	/// </summary>
	private UnityEngine.GameObject MakeTargetObjectBySourceObject(UnityEngine.GameObject sourceObject, UnityEngine.Transform parent)
	{

		return UnityEngine.Object.Instantiate(sourceObject, parent);
	}

	/// <summary>
	/// 팝업 매니저 안에서 팝업을 생성합니다. 타입,기본 parameter 입력
	/// </summary>
	public CreatePopupResult TryCreatePopupByUnity(HSVariant vParam_, UnityEngine.GameObject parent_obj_, out BasePopupMonoBehaviour newPopup, TablePopupController table_popup_ = null)
	{
		newPopup = null;

		// The duplicate check runs before parameter validation. The overload that takes an
		// HSVariant returns false for a null parameter, so that case still reaches the
		// EmptyParameter branch.
		if (TryGetPopupType(vParam_, out PopupType popupType))
		{
			if (TryGetInstantiatePopup(popupType, out BasePopupMonoBehaviour targetPopup))
			{
				switch (GetPopupDuplicationState(popupType))
				{
					case PopupDuplicationState.Show:
						break;

					case PopupDuplicationState.CloseAndShow:
						// ClosePopup on the existing popup is expected to unregister it before the
						// new one is added.
						targetPopup.ClosePopup();
						break;

					case PopupDuplicationState.None:
					default:
						return CreatePopupResult.Duplicated;
				}
			}
		}

		// 생성하고자 하는 팝업의 종류가 정해지지 않음
		if (vParam_ == null)	
		{
			HSDebug.ErrLog("InstantiatePopupController", "CreatePopup - vParam_ is null");
			return CreatePopupResult.EmptyParameter;
		}

		// 생성하고자 하는 팝업을 생성하고 부모로 가질 오브젝트가 없다
		if (parent_obj_ == null)	
		{
			HSDebug.ErrLog("InstantiatePopupController", "CreatePopup - parent_obj_ is null");
			return CreatePopupResult.EmptyParent;
		}

		// 팝업 프리팹이 생성될 경로가 없어서 팝업을 생성할 수 없다
		if (vParam_.IsExistKey("path_prefab") == false)
		{
			HSDebug.ErrLog("PopupController", "CreatePopup - vParam.IsExistKey(sourceObject_path) is false");
			return CreatePopupResult.EmptyPath;
		}

		string prefabName = vParam_.GetString("path_prefab");
		// Prefabs are loaded from Resources under "UI/Popup/". For example, "BuyIn" loads
		// "UI/Popup/BuyIn".
		UnityEngine.GameObject sourceObject = (UnityEngine.GameObject)UnityEngine.Resources.Load("UI/Popup/" + prefabName);

		// 팝업의 프리팹을 찾지 못했다
		if (sourceObject == null)	
		{
			return CreatePopupResult.NotExistPrefabInResources;
		}

		// If the prefab has no BasePopupMonoBehaviour, the instance is left in the scene, and
		// DestroyPopup below gets null and only logs the error.
		BasePopupMonoBehaviour createdPopup = MakeTargetObjectBySourceObject(sourceObject, parent_obj_.transform).GetComponent<BasePopupMonoBehaviour>();
		bool bSucceed = false;

		if (createdPopup != null)
		{
			// Fills the cache that the duplicate check uses for later requests with the same
			// prefab name.
			AddOrUpdateTypeCache(prefabName, createdPopup.GetPopupType());
			
			createdPopup.SetParam(vParam_);
			// Registered before ShowPopup, so the popup can already be found by lookups while it
			// is showing.
			RegisterInstantiatePopupInstance(createdPopup, table_popup_);

			bSucceed = createdPopup.ShowPopup();
		}

		if (bSucceed == false)
		{
			HSDebug.ErrLog("TablePopupController", "CreatePopup - 팝업 생성 실패");
			// Uses -1 as the key, so this cleanup does not match any real gc_key for the sequence
			// calls.
			DestroyPopup(-1, createdPopup);

			return CreatePopupResult.FailToShow;
		}

		createdPopup.OnEndShowPopup();
		newPopup = createdPopup;

		// The analytics event is logged only after the popup has been shown.
		LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsPopup(newPopup.GetPopupType().ToString()));

		return CreatePopupResult.Succeeded;
	}
	#endregion
}
#endregion
}
