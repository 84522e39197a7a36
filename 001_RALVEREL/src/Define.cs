using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public static class ApiConfig
    {
        /// <summary>
        /// This value is in seconds, not milliseconds: 10 here is 10,000 ms for any API that takes
        /// milliseconds.
        /// </summary>
        public const int TimeoutSec = 10;
    }

    /// <summary>
    /// Pooled objects are stored as IPool in a Unity IObjectPool, so one pool type can hold every
    /// implementer.
    /// </summary>
    public interface IPool
    {
        /// <summary>
        /// The pool reference reaches the item only through this call.
        /// </summary>
        void SetPool(UnityEngine.Pool.IObjectPool<IPool> pool);
        void Release();
        /// <summary>
        /// A Unity Component already has a public transform property, so a MonoBehaviour meets this
        /// member without extra code.
        /// </summary>
        Transform transform { get; }
    }
    public interface ILobbyPanel
    {
        void InitPanel(int pane_idx_);
    }
    public interface ISiNo
    {
        void SetSiNo(_e_si_no siNo);
    }

    public interface IPkCommandPoolItem
    {
        void OnSpawn();
        void SetGcKey(long gcKey);
    }
    public interface IUpdateTime
    {
        void UpdateDate();
    }

	public interface IInGameChipDispData
	{
		string GetString(Text text, bool bestFit = false, bool showPlus = false);
	}

	public interface IImageCacheReceiver
	{
		void Receive(bool result, string imageName, SpriteCache spriteCache);
		bool IsAssigned();
	}
	public interface IGameLifeCycle
	{
		void Initialize(GameTable gameTable);
		void Clear();
		void Refresh(bool forDisplay = false);
		void ClearAllAni();
		void ClearStageEnd();
	}
    public interface ISecurityLifeCycle
    {
		bool IsKillReady { get; }
		bool IsKillNotified { get; }
		void NotifyKill();
	}
    /// <summary>
    /// This is the base of every Manual* callback interface, so each receiver also answers IsAlive.
    /// </summary>
    public interface ILifeCycleUnit
    {
        bool IsAlive();
	}
    public interface IManualAppPause : ILifeCycleUnit
    {
        void ManualAppPause(bool pause);
    }
	public interface IManualAppTerminated : ILifeCycleUnit
	{
		void ManualAppTerminated();
	}
	public interface IManualUpdate : ILifeCycleUnit
	{
		void ManualUpdate(float deltaTime);
	}
	public interface IManualLateUpdate : ILifeCycleUnit
	{
		void ManualLateUpdate(float deltaTime);
	}
	public interface IManualFixedUpdate : ILifeCycleUnit
	{
		void ManualFixedUpdate(float deltaTime);
	}
	public interface ITokenGeneratorInt
	{
		int Issue();
	}
	public interface ITokenGeneratorString
	{
		string Issue();
	}

	public interface IHierarchyTourInformation
	{
		void start_view(RALVEREL.tour._e_state _state);
		void end_view();
		void renewal();
		void OnChangedView(bool show_yn_);
		void Init(long gc_key_, int club_no_, int tour_no_, _e_si_no si_no);
		void ResDataInfo(hs_network.pk_encoder pk);
		int GetPanelIndex();
	}

	public interface ITournament_InfomationPopup
	{
		void AddListPanel(int add_idx_, GameObject panel_);
		void OnChangeTab(int idx_);
	}

	public partial class ApiClubInvite
	{
		public class StateId
		{
			/// <summary>
			/// State ids are plain strings. C# string equality is case-sensitive, so spelling and
			/// case must match the server text exactly.
			/// </summary>
			public const string Invalid = "invalid";
			public const string Activated = "activated";
			public const string Created = "created";
			public const string Requested = "requested";
			public const string Approved = "approved";
			public const string Rejected = "rejected";
			public const string Expired = "expired";
		}
	}

	/// <summary>
	/// DEV = 0 and QA = 1. Local jumps to 3, so 2 is unused; then CheckLive = 4, Live = 5 and MAX =
	/// 6.
	/// </summary>
	public enum SiteType
	{
		DEV,
		QA,
		Local = 3,
		CheckLive,
		Live,
		MAX
	}
	// ◆시스템 글로벌 선언, 오류코드를 이곳에 추가한다
	public enum GlobalClientErrorCodes
	{
		/// <summary>
		/// Zero means success, and every failure code starts at 1000.
		/// </summary>
		conf1_success = 0,
		conf1_timeout = 1000,
		conf1_response_null = 1001,
		conf1_ls_endpoint_error = 1002,
		conf1_exception = 1003
	}
	public enum LookUpStatus
	{
		None,
		Done,
		Failed
	}
	public enum SocketTestMode
	{
		None,
		LookUp,
		Connect,
		Ping
	}
	public enum ApiTestMode
	{
		None,
		LookUp,
		Post,
		Get
	}
	/// <summary>A test mode's log event is the Rum event of the same name.</summary>
	public static class TestModeExtensions
	{
		public static Rum.Http.Event ToEvent(this ApiTestMode mode) => Enum.Parse<Rum.Http.Event>(mode.ToString());
		public static Rum.Socket.Event ToEvent(this SocketTestMode mode) => Enum.Parse<Rum.Socket.Event>(mode.ToString());
	}
	public enum NetTestEndPoint
	{
		VA,
		FF,
	}
	public enum NetTestFlag
	{
		None = 0,
		/// <summary>
		/// These are single bits meant to be combined: VA | FF is 5, and all six together make 63.
		/// </summary>
		VA = 1 << 0,
		VA_SYS = 1 << 1,
		FF = 1 << 2,
		FF_SYS = 1 << 3,
		GOOGLE = 1 << 4,
		RUM = 1 << 5
}
	public enum GroupTestUnitStatus
	{
		Ready = 0,
		Testing,
		Done
	}
	public enum GroupTestUnitResult
	{
		None = 0,
		Succeeded,
		Failed,
		Canceled
	}

	public enum EAvatarPanelType
	{
		basic = 0,
		nft,
	}

	/// <summary>
	/// 커스텀 이미지의 카테고리. 
	/// DynamicImageController의 Category에 할당
	/// </summary>
	public enum CustomImageCategory
	{
		Banner,
		Brand,
		Club,
		AvatarCustom,
		Common,
	}
	/// <summary>
	/// Channel Data Export 할때 사용
	/// </summary>
	public enum DataExportType
	{
		Data,
		MemberBalance,
		TradeRecord,
		DiamondStatement,
		Leaderboard
	}

	// nft 아바타 뷰에서 사용하는 전역 상태
	public enum NftAvatarViewType
	{
		GetMembership,
		Explorer,
		AwaitingLinkQR,
		AwaitingLinkAppLink,
		Linked
	}

	public enum EGuideType
	{
		Bounty,
		BombPot,
		Satellite,
		MultiDay,
		AutoCreate,
		Rathole,
		Straddle,
	}

	public enum TablePref
	{
		/// <summary>
		/// No member is 0, so default(TablePref) has no name.
		/// </summary>
		AiiSlider = 1
	}

	public enum EClubState
	{
		UnionMaster = 0,
		UnionMember,
		Club
	}

	public enum EClampSizeType
	{
		None = 0,
		Value,
		TargetWidth,
		TargetHeight
	}

	public enum EEquityType
	{
		None = 0,
		Win,
		Loss,
		Tie
	}

	public enum ENetState
	{
		none = 0,
		connecting,
		connected,
		disconnecting,
		logined
	}

	public enum EScalingFormat
	{
		NotScaled = 0,
		ScalingN2, //{-1, -2, -3, -4, -5, -6}
		ScalingN1_Limit3 //{-1, -2, -3}
	}

	public enum ESpriteCacheState
	{
		/// <summary>
		/// NotExist = 0 is also the default value of this enum.
		/// </summary>
		NotExist = 0,
		Valid,
		ReferenceReleased,
		TextureIsNotAssigned
	}

	public enum EPopupDepth
	{
		Bottom = 0,
		Normal,
		TopMost
	}
	//서버 테이블 ENUM순서 사용
	public enum E_SCENE_TYPE
	{
		/// <summary>
		/// Unknown = -1 sits outside the valid range. MAX = 5 equals the number of real scenes,
		/// Intro through Lobby.
		/// </summary>
		Unknown = -1,
		Intro,  //0 : 인트로
		Init,   //1 : 로딩
		Start,  //2 : 스타트
		Login,  //3 : 로그인
		Lobby,  //4 : 로비
		MAX     //5
	}
	public enum E_MESSAGEBOX_TYPE
	{
		/// <summary>
		/// 미정의
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Ok_버튼
		/// </summary>
		OK = 1,
		/// <summary>
		/// Yes_버튼,No_버튼
		/// </summary>
		YESNO = 2,
		/// <summary>
		/// MAX is 3, one past the last real type.
		/// </summary>
		MAX
	}
	public enum E_MESSAGEBOX_Size
	{
		Small = 0,
		Large = 1
	}
	public enum E_BUTTON_TYPE
	{
		/// <summary>
		/// Yes = 0 and No = 1, with MAX = 2 as the count of real buttons; Unknown = -1 falls
		/// outside.
		/// </summary>
		Unknown = -1,
		Yes = 0,
		No = 1,
		MAX = 2
	}

	//Scriptmanager의 ShowMessageBox_
	public delegate void OnCloseMessageBox(E_BUTTON_TYPE returnCode, object data_);
	/// <summary>
	/// 구성 타입
	/// </summary>
	public enum E_GAME_TYPE
	{
		/// <summary>
		/// NLH through MTT run 0 to 3. MAX = 4 is their count, and Unknown = -1 is outside it.
		/// </summary>
		Unknown = -1,
		NLH = 0,
		PLO = 1,
		SNG = 2,
		MTT = 3,
		MAX = 4
	}

	//서버 테이블 ENUM순서 사용
	public enum ETheme
	{
		Dark,  //0 : dark theme
		Light, //1 : light theme
		Auto   //2 : system
	}

	public enum InputController
	{
		None = 0,
		Action, // Board - Button

		Reserve, // Board - Checkbox
	}

	/// <summary>
	/// These are bit values in a uint: FOLD = 1 and check_fold = 2 can be combined, and both set
	/// gives 3.
	/// </summary>
	public enum RevBtn_t : uint
	{
		none = 0,
		FOLD = 1 << 0,
		check_fold = 1 << 1,
	}

	/// <summary>
	/// WaitForBBOn is 3 here while _e_change_type.WaitForBB is 1, so casting one enum to the other
	/// changes the meaning.
	/// </summary>
	public enum _e_sit_out
	{
		none = 0,
		SitOutNow = 1, // 즉시 자리비움
		SitOutNextHand = 2, // 다음판 자리비움

		WaitForBBOn = 3, // BB를 기다림 중
		WaitForBBOff = 4, // BB를 기다림 해제
	}

	public enum ProcessType
	{
		Single,
		MultiMain,
		MultiGame
	}
	public enum WinProcessType
	{
		NotWindow,
		Main,
		Game
	}
	public enum ScreenStyleType
	{
		Mobile,
		WinMain,
		WinGame
	}

	public enum SeatDirection
	{
		Left = 0,
		Right
	}

	public enum SeatLocationType
	{
		Default = 0,
		FiveCard = 10,
		SixCard = 11
	}

/// <summary>
/// SitoutNextHand = 2 matches _e_sit_out.SitOutNextHand, but WaitForBB = 1 matches
/// _e_sit_out.SitOutNow, not a wait-for-BB member.
/// </summary>
public enum _e_change_type
{
    none = 0,
    WaitForBB = 1,
    SitoutNextHand = 2,
}

/// <summary>
/// email through apple take 1 to 4 implicitly. guest is fixed at 100, leaving 5 to 99 unassigned.
/// </summary>
public enum _e_account : byte
{
    none,
    email,
    facebook,
    google,
    apple,
    guest = 100,
}

///<summary>
/// 에이전트 타입 e_agent
/// </summary>
public enum _e_agent : byte
{
	none,
	agent,      ///< 에이전트
	super_agent, ///< 슈퍼에이전트
}

///<summary>
/// 리바이 타입 e_aii_buy
/// </summary>
public enum _e_aii_buy : byte
{
	none,
	cancel,     ///< 선택 취소
	buy,        ///< 구매
	buying,     ///< 선택질문 중
	timeout,    ///< 타임아웃
}

/// <summary>
/// 올인모드 e_allIn_mode
/// </summary>
public enum _e_allIn_mode
{
	/// <summary>
	/// No member is 0, so default(_e_allIn_mode) has no name.
	/// </summary>
	IM_ALLIN_MARK = 1,    ///< 올인 선언
	IM_ALLIN_FINISH = 2,  ///< 멀티 올인시 적용완료
}

public enum _e_arrange_type
{
	left = 0,
	right,
	center
}

///<summary>
/// 배너 액션 e_banner
/// </summary>
public enum _e_banner : byte
{
	none,
	url,        //랜딩페이지
	shop,       //상점 진입
	tour,       //게임 진입
	satellite,  //게임 진입
	brand_tour, //브랜드 게임 진입
	popup,      //쿠폰 게임 
}

public enum _e_bet_action : byte
{
	none,		// 플레이어 액션이 아닌 경우 ex) Blind bet of update	
	Normal,		// action을 무시하는 일반 bet
	ReserveBtn,	// Reserve 버튼에 의한 action
	Auto,		// Auto Check or Fold 체크시 자동으로 슬라이더 바운드 갖고오는 경우. 유저가 선삽한 체크 또는 폴드
	Slider,		// 슬라이더 값 지정에 의한 action
}
public enum _e_bliend_up_speed : byte
{
	none,       ///< none
    slow,       ///< 슬로우
    standard,   ///< 표준
    turbo,      ///< 터보
    hyper_turbo,///< 하이퍼 터보
}

///<summary>
/// 블라인드 타입 e_blind_type
/// </summary>
public enum _e_blind_type : byte
{
    none = 0,
    SMALL,  ///< 스몰 블라인드
	BIG,    ///< 빅 블라인드
	POST,   ///< 포스트 블라인드
}

///<summary>
/// 밤팟 타입 e_bomb_pot
/// </summary>
public enum _e_bomb_pot : byte
{
	none,           //노말 핸드
	normal,         //밤팟
	double_board,   //밤팟 더블보드
}

///<summary>
/// 배팅머니 단위 e_bounty_amt
/// </summary>
public enum _e_bounty_amt : byte
{
	/// <summary>
	/// Share size rises with the value, from 1 = 1/4 up to 4 = 2/3, so a larger value always means
	/// a larger share.
	/// </summary>
	none = 0,
	amt_1_divide_4,//1/4
	amt_1_divide_3,//1/3
	amt_1_divide_2,//1/2						
	amt_2_divide_3,//2/3						
}

///<summary>
/// 자본금 거래 타입 e_buyin_t
/// </summary>
public enum _e_buyin_t : byte
{
	/// <summary>
	/// Values are sparse and fixed (0, 1, 11, 12, 51, 91); any other number has no name.
	/// </summary>
	none = 0,
	buyin = 1,		///< 바이인(최초 금액 구매)
	top_up_req = 11, ///< 탑 업(애드온 금액 구매) 요청
	top_up_res = 12, ///< (애드온 금액 구매) 결과, 응답에는 탑업 전/후 의 테이블개인 칩금액이 포함되어 있음

	withdraw = 51, ///< 파트너에 의한 테이블 개인 칩 강제 인출(버스트 등에 의해서 pgaemg에 의해서 테이블칩->클럽칩 회수) - 에이전트에 의한 인출은 51번이 아니다. 별도의 거래 발생은 없음

	cancel = 91 ///< 재구매(리바이) 취소
}

internal enum _e_card_deck
{
	/// <summary>
	/// Counts and card ids share one enum, so equal numbers become aliases. CARD_DECK_TOTAL and
	/// CARD_BLANK are both 52, and Enum.ToString may return either name.
	/// </summary>
	CARD_DECK_TOTAL = 52,
	CARD_ONE_SUIT_CARD_CNT = 13,
	CARD_SUIT_COUNT = 4,


	CARD_SUIT_CLOVER = 0,
	CARD_SUIT_DIAMOND = 1,
	CARD_SUIT_HEART = 2,
	CARD_SUIT_SPADE = 3,

	CARD_BLANK = 52,
	CARD_BACK = 53,
	CARD_JOKER = 54,
}


///<summary>
/// 클럽 통계 - 채팅 정지 정보 _e_chat_block_period
/// </summary>
public enum _e_chat_block_period : byte
{
	/// <summary>
	/// none and unblock are both 0. Each block value equals its day count, and permenent uses 255,
	/// the byte maximum.
	/// </summary>
	none = 0,
    unblock = 0,
    block_1day = 1,
    block_7day = 7,
    block_30day = 30,
	block_60day = 60,
	block_90day = 90,
	permenent = 255,
}

///<summary>
/// 채팅 보낸 상태 _e_chat_send_type
/// </summary>
public enum _e_chat_send_type
{
	none = 0,
	sending = 1,
	error = 2,
	complete = 3,
	end = 4
}

///<summary>
/// 클라이언트 레벨 e_client_label, 특별대우 막 주고 그런거임
/// </summary>
public enum _e_client_label : byte
{
	none = 0,
    _e_client_labelregular = 1,
    _e_client_labelTeamPro = 2,
    _e_client_labelAmbassador = 3,
}
///<summary>
/// 클라이언트 레벨 e_client_level, 권한이 추가됨
/// 이거 로비 찍을 때 쓰는데
/// 로비 데이터 처리하고 사용해야 하기 때문에 주의
/// </summary>
public enum _e_client_level : byte
{
	none = 0,
    tc = 1,
    qa = 2,
    master = 3,
    nomal = 4,
}

///<summary>
/// 클럽이벤트 게임타입 _e_club_game_type2
/// </summary>
public enum _e_club_game_type2
{
	none = 0,
	ring_nlh = 101,
	ring_plo = 102,
	ring_sho = 104,
	mtt = 200,
	sng = 300,
}

///<summary>
/// 클럽 통계 - 조회 기간 _e_club_stat_period
/// </summary>
public enum _e_club_stat_period : byte
{
    /// <summary>
    /// none and custom share 0, so a stored 0 cannot tell them apart. days_7 equals its day count.
    /// </summary>
    none = 0,
    custom = 0,
    all = 1,
    days_7 = 7,
}

///<summary>
/// 승부 결과 _e_co_win
/// </summary>
public enum _e_co_win : byte
{
    none = 0,
    fold_win = 1,
    normal_win = 2,
    scoop_win = 3,
}

///<summary>
/// 재화 타입 e_currency
/// </summary>
public enum _e_currency : byte
{
    /// <summary>
    /// Values are fixed by number, not by order: the stage tickets run 24, 25, 26 from stage_1 to
    /// final even though they are declared in reverse.
    /// </summary>
    none    = 0,	///< none
    club_chip, 		///< 보유통화단위(클럽칩)
    tdollar, 		///< 보유통화단위(티달러)
    tour_chip=10, 	///< 보유통화단위(토너먼트칩)
    jewel=16, 		///< 보유통화단위(보석)
    ticket_count=20,///< 보유통화단위(티켓갯수)
    target_ticket=21,///< 보유통화단위(타겟 티켓)
    generic_ticket=22,///< 보유통화단위(제네릭 티켓)
    satellite_ticket=23,///< 보유통화단위(위성 대회 실상용 티켓)
    stage_final_ticket=26,///< 보유통화단위(브랜드 실상용 예선 티켓)
    stage_2_ticket=25,///< 보유통화단위(브랜드 실상용 예선 티켓)
    stage_1_ticket=24,///< 보유통화단위(브랜드 실상용 예선 티켓)
    membership=31,  ///< 보유통화단위(멥버십)
    merchandise=41, ///< 보유통화단위(상품)
    passport=51,    ///< 보유통화단위(FF패스포트)
    auto_tour_register=61,///< 보유통화단위(자동 신청권)
    live_ticket=71,///< 보유통화단위(라이브 대회 티켓)
}

/// <summary>
/// 자본금(재화) 비트값
/// 20210516: hsnetwork api doSERVICE error fatal로 인하여 _e_currency와 분리하여 만듦
/// </summary>
public enum _e_currency_bit : uint
{
	/// <summary>
	/// Bit positions do not follow _e_currency values. jewel is 16 there but 1 &lt;&lt; 3 = 8 here,
	/// so convert by name, never by cast.
	/// </summary>
	none = 0,
	club_chip = 1 << 0,
	tdollar = 1 << 1,
	ticket = 1 << 2,
	jewel = 1 << 3,
	live_ticket = 1 <<4,
	stage_1_ticket = 1 << 5,
	stage_2_ticket = 1 << 6,
	stage_final_ticket = 1 << 7,
	eALL = club_chip | tdollar | ticket | jewel | live_ticket | stage_1_ticket | stage_2_ticket | stage_final_ticket,
}

///<summary>
/// 통화 기호 _e_currency_symbol
/// </summary>
public enum _e_currency_symbol : byte
{
	none = 0,
	USD,
	EUR,
	GBP,
	BRL,
	RUB,
	JPY
}

public enum _e_date_load_type
{
	none,
	club_data,
	club_data_export,
	member_detail,
	edit_popup_notice,
	union_data
}

///<summary>
/// 날짜 타입 _e_date_type
/// </summary>
public enum _e_date_type
{
	before = 0,
	after
}

///<summary>
/// 도메인 타입 e_domain
/// </summary>
public enum _e_domain : byte
{
	none = 0,
	first_domain,
	second_domain,
}

///<summary>
/// MTT바이인 필터 e_filter_MTT_buyin
/// </summary>
public enum _e_filter_MTT_buyin : byte
{
	none = 0,
	/// <summary>
	/// These are single bits in a byte, so the four ranges combine freely; free plus 1_500 is 0x03.
	/// </summary>
	_e_MTT_buyin_free    = 0x01,
    _e_MTT_buyin_1_500   = 0x02,
    _e_MTT_buyin_500_5000= 0x04,
    _e_MTT_buyin_5000_   = 0x08,
}
///<summary>
/// MTT타입 필터 e_filter_MTT_type
/// </summary>
public enum _e_filter_MTT_type : byte
{
	none = 0,
	nomal     = 0x1,
	sng       = 0x2,
	satellite = 0x4,
}
///<summary>
/// 랭킹게임 방 크기 필터 e_filter_NMR_RoomSize
/// </summary>
public enum _e_filter_NMR_RoomSize : byte
{
	none = 0,
    /// <summary>
    /// The values are 1, 2, 3 rather than single bits, so max equals min | medium.
    /// </summary>
    min    = 0x1,
    medium = 0x2,
	max    = 0x3,
}

///<summary>
/// SNG바이인 필터 e_filter_SNG_buyin
/// </summary>
public enum _e_filter_SNG_buyin : byte
{
	none = 0,
	_e_SNG_buyin_1_100      = 0x01,
    _e_SNG_buyin_100_500    = 0x02,
    _e_SNG_buyin_500_5000   = 0x04,
    _e_SNG_buyin_5000_      = 0x08,
}

///<summary>
/// 클럽 필터 e_filter_club_createtype
/// </summary>
public enum _e_filter_club_createtype : int
{
	none = 0,
    all     = 0x1,
    /// <summary>
    /// Values 1, 2, 3 are not single bits, so _e_club equals all | _e_union.
    /// </summary>
    _e_union = 0x2,
    _e_club  = 0x3,
}

///<summary>
/// 클럽 종목 필터 e_filter_club_gametype
/// </summary>
public enum _e_filter_club_gametype  : int
{
	none = 0,
    all     = 0x1,
    nlh     = 0x2,
    sho     = 0x4,
    plo4    = 0x10,
    plo5    = 0x20,
    plo6    = 0x40,
    plo4_hl = 0x100,
    plo5_hl = 0x200,
    plo6_hl = 0x400,
    /// <summary>
    /// This is the union of the six Omaha bits: 0x70 | 0x700 = 0x770. (value &amp; plo_group) != 0
    /// holds when any Omaha variant is set.
    /// </summary>
    plo_group = 0x00000010 | 0x00000020 | 0x00000040 | 0x00000100 | 0x00000200 | 0x00000400,
    mtt     = 0x1000,
    sng     = 0x2000,
}

///<summary>
/// 클럽 종목 필터 e_filter_club_rg_stake
/// </summary>
public enum _e_filter_club_rg_stake : int
{
	none = 0,
	micro = 0x1 << 0,
	low = 0x1 << 1,
	medium = 0x1 << 2,
	high = 0x1 << 3,
	/// <summary>
	/// Equals 0xF, the four stake bits together.
	/// </summary>
	all = (0x1 << 0) | (0x1 << 1) | (0x1 << 2) | (0x1 << 3)
}

///<summary>
/// 토너먼트 바이인 필터 e_filter_club_tour_buyin
/// </summary>
public enum _e_filter_club_tour_buyin  : int
{
	none = 0,
    freeroll   = 1 << 0, //프리
    micro      = 1 << 1, //마이크로
    low        = 1 << 2, //저스텍
    medium     = 1 << 3, //미들
    high       = 1 << 4, //하이
    /// <summary>
    /// Equals 0x1F (31), the five buy-in bits together.
    /// </summary>
    all        = freeroll | micro | low | medium | high,
}

///<summary>
/// 토너먼트 종목 필터 _e_filter_club_tour_gametype
/// </summary>
public enum _e_filter_club_tour_gametype : int
{
	none = 0,
	nlh = 1 << 0,
	plo4 = 1 << 1,
	plo5 = 1 << 2,
	sho = 1 << 3,
	plo6 = 1 << 4,
	plo4_hl = 1 << 5,
	plo5_hl = 1 << 6,
	plo6_hl = 1 << 7,
	/// <summary>
	/// -1 sets every bit, so all also covers any bit added later, and (x &amp; all) == x for every
	/// x.
	/// </summary>
	all = -1
}

///<summary>
/// 티켓 필터 e_filter_ticket_history
/// </summary>
public enum _e_filter_live_ticket_history : byte
{
	none = 0,
	all,        //전체보기
	used,       //사용
	earned,     //획득
}

///<summary>
/// 랭킹게임 테이블 필터 hide e_filter_ring_hide
/// </summary>
public enum _e_filter_ring_hide : byte
{
	none = 0,
	hide_full_table,
	hide_empty_table,
}

///<summary>
/// 랭킹게임 아이콘 타입 e_filter_ringgame_table_icon_type
/// </summary>
public enum _e_filter_ringgame_table_icon_type : byte
{
	none = 0,
    _e_icon_rake_cap  = 0x01,//캡 있는 아이콘
    _e_icon_ante      = 0x02,//앤티 있는 아이콘
    _e_icon_turbo_table      = 0x04,//턴보 있는 아이콘
    _e_icon_speed_hyper_turbo = 0x08,//스피드 + 하이퍼터보
}

///<summary>
/// 티달러 필터 e_filter_tdollar_history
/// </summary>
public enum _e_filter_tdollar_history : byte
{
	none = 0,
    all,        //전체보기
    redeemed,   //상환했다
    awarded,    //받았다
}

///<summary>
/// 티켓 필터 e_filter_ticket_history
/// </summary>
public enum _e_filter_ticket_history : byte
{
	none = 0,
    all,
    used,   //사용
    earned, //획득
}

///<summary>
/// 토너먼트 게임타입 필터 e_filter_tour_game_type
/// _Omaha_6, _Omaha_4_Hi_LOW
/// 추가 적용
/// </summary>
public enum _e_filter_tour_game_type : byte
{
	none = 0,
	ho = 0x1,
	om = 0x2,
	om5 = 0x4,
}

/// <summary>
/// 토너먼트 hide e_filter_tour_hide
/// </summary>
public enum _e_filter_tour_hide : byte
{
	none = 0,
    hide_running,               //진행중이면 보지 않기
    hide_start_or_unregistable,//진행 혹은 등록 불가능이면 보지 않기
}

///<summary>
/// 토너먼트 아이콘 타입 필터 _e_filter_tour_table_icon_type
/// </summary>
public enum _e_filter_tour_table_icon_type  : int
{
	none = 0,
    _e_icon_add_on = 0x01,//add on 아이콘
    _e_icon_rebuy = 0x02,//reubuy 아이콘
    _e_icon_bounty = 0x04,//바운디 아이콘
    _e_icon_turbo = 0x08,//터보 아이콘
    _e_icon_hyper_turbo = 0x10,//하이퍼터보 아이콘
}

/// <summary>
/// 필터 타입 e_filter_type
/// </summary>
public enum _e_filter_type : int
{
    /// <summary>
    /// Implicit values run 0 to 17 in declaration order, so inserting a member shifts every value
    /// after it.
    /// </summary>
    GameType = 0,
    ClubData_TG,
    ClubData_RG,
    ClubData_SG,
    MemberRole_Master,
    MemberRole_Manager,
    MemberRole_SuperAgent,
    AlternativeClubChip,
    ClubLeaderboardReward,
    UnionMember,
    TradeChip,
    TradeCredit,
    ClubMember,
    DownlineSort,
    BrandAmazon,
    TDollarHistory,
    TicketHistory,
    LiveTicketHistory,
}
/// <summary>
/// Values 3 and 7 to 99 are unused, and all = 100 lies outside the real type values.
/// </summary>
public enum _e_gametype //TourGameType 기준
{
	none = 0,
	nlh = 1,    //노한
	plo = 2,    //PLO
	mtt = 4,    //MTT, GB 사용 x
	sho = 5,    //쇼다운
	sng = 6,    //SNG, GB 사용 x
	all = 100,  //전체
}

/// <summary>
/// Implicit byte values run from Holdem = 1 through Omaha6HL = 8 and are fixed by declaration
/// order.
/// </summary>
public enum _e_game : byte
{
	none = 0,
    Holdem,
    Omaha4,
    Omaha5,
    SixPlusHo,
    Omaha6,
    Omaha4HL,
    Omaha5HL,
	Omaha6HL,
}

public enum _e_game_category
{
	none,
	holdem,
    sixPlusHo,
    omaha,
}

///<summary>
/// 리밋 타입 e_game_limit
/// </summary>
public enum _e_game_limit : byte
{
	none = 0,
	normal,     ///< 리밋 배팅 홀덤/섯다/로우
	no_limit,   ///< 노리밋 배팅
    pot_limit,  ///< 팟리밋 배팅(오마하/쇼다운)
};

///<summary>
/// 게임로그 코드 e_game_log_code
/// 이벤트 및 타입, 상태정보, 플레이어 행동에 대한 로그코드
/// </summary>
public enum _e_game_log_code
{
    /// <summary>
    /// Declaration order is not numeric order; only the explicit numbers carry meaning.
    /// Double-board and bomb-pot codes sit far from their base codes.
    /// </summary>
    none = 0,
    stage_start = 1, //핸드시작 StartStage_t
    stage_start_ante = 2, //핸드시작 StartStage_t
    stage_dealer_info = 3, //딜러 버튼 표시 안됨 StartStage_t
    stage_start_gamer_info = 4, //게이머 정보 StartStage_t
    stage_end_gamer_info = 14, //게이머 정보 StartStage_t
    stage_end_gamer_info_bounty = 20,

    small_blind_info = 5, //스몰블라인드 이벤트 Blind_t
    big_blind_info = 6, //빅블라인드 이벤트 Blind_t
    ante_allin_info = 7, //계산된 엔티 금액 Blind_t
    post_blind_info = 8, //포스트블라인드 이벤트 Blind_t
    dead_blind_info = 9, //볼금액 무효 Blind_t

    table_state_1 = 10, //테이블상태 변경(핸드시작) State_t
    deal_pocket_info = 11, //핸드카드 정보 State_t
    table_state_2 = 12, //테이블상태 변경(베팅라운드 플랍) State_t
    
    table_state_2_double_board = 296, //테이블상태 변경(베팅라운드 플랍) State_t

    ante_all_info = 13, //계산된 엔티 금액 State_t

    ante_all_info_bomb_pot = 302, //앤티 표시 (밤팟) State_t
    ante_allin_info_bomb_pot = 303, //앤티 할 수 없을 때 앤티 올인으로 수정 (밤팟) State_t

    tg_final_table_info = 1000, //파이널 테이블 여부 {EnuRoomState, EnuRoomOption}

    avata_info = 15, //아바타 정보 {NisASpot, string, int, int, int, t_Loyalty_Card}
    button_blind_info = 16, //버튼블라인드 위치 {int, int}
    stand_up_withdraw = 28, //스텐드업 인 경우 인출 금액 {long}
    table_leave = 29, //게임 종료 {}
    position_info = 30, //포지션 정보 {EnuSeatPosition}
    bet_bet_info = 101, //베팅 정보 {long}
    bet_call_info = 103, //콜 정보 {long}
    bet_raise_info = 105, //레이지 정보 {long}
    bet_allin_raise_info = 107, //올인 레이지 정보 {long}
    bet_allin_info = 109, //올인 정보 {long}
    bet_check_info = 111, //체크 정보 {long}
    bet_fold_info = 113, //폴드 정보 {}
    showdown_muck_info_1 = 115, //쇼타운 블라인드 결과 팟 {long}
    showdown_muck_info_2 = 116, //쇼타운 블라인드 결과 닉네임 {string}
    showdown_muck_info_3 = 117, //쇼타운 블라인드 결과 (TopType)
    showdown_muck_info_4 = 118, //쇼타운 블라인드 결과 (Sub5CardsType, Sub4CardsType)
    sb_fold_result_info = 119, //SB폴드 정보{int,int}(숫자, 0:닉네임, 1:금액) - DG에 사용
    bb_fold_result_info = 120, // BB폴드 정보{int,int}(숫자, 0:닉네임, 1:금액)  - DG에 사용
    button_move_info = 121, //버튼 이동  {int}
    table_enter_info = 122, //입장         {string int}
    table_leave_info = 123, //퇴장         {string}
    sitdown_off_info = 124, //재개         {string}
    sitout_off_info = 125, //시트아웃     {string}
    sitdown_on_info = 126, //시트인       {string}
    sitout_on_info = 127, //시트아웃     {string}
    buyin_info = 128, //바이인             {string long}
    dead_sb_info = 129, //데드버튼스몰 블라인드 {string}
    sitout_wait_for_bb_info = 130, //양방향배팅 로그         {string}
    result_fold_info = 131, //폴드 결과 {string nickname, string currency}
    result_fold_info_dealer = 132, //폴드 결과 {string nickname, string currency}
    result_fold_info_sb = 133, //폴드 결과 {string nickname, string currency}
    result_fold_info_bb = 134, //폴드 결과 {string nickname, string currency}
    showdown_lose_show_info = 135, //쇼다운 패자의 오픈
    showdown_lose_show_info_dealer = 136, //쇼다운 패자의 오픈 {string nickname, string card_name}
    showdown_lose_show_info_sb = 137, //쇼다운 패자의 오픈 {string nickname, string card_name}
    showdown_lose_show_info_bb = 138, //쇼다운 패자의 오픈 {string nickname, string card_name}
    showdown_lose_muck_info = 139, //쇼다운 패자의 머킹 {string}
    showdown_lose_muck_info_dealer = 140, //쇼다운 패자의 머킹 {string nickname, string currency}
    showdown_lose_muck_info_sb = 141, //쇼다운 패자의 머킹 {string nickname, string currency}
    showdown_lose_muck_info_bb = 142, //쇼다운 패자의 머킹 {string nickname, string currency}
    showdown_lose_muck_info2 = 143, //쇼다운 패자의 머킹 {string}
    showdown_lose_muck_info2_dealer = 144, //쇼다운 패자의 머킹 {string nickname, string currency}
    showdown_lose_muck_info2_sb = 145, //쇼다운 패자의 머킹 {string nickname, string currency}
    showdown_lose_muck_info2_bb = 146, //쇼다운 패자의 머킹 {string nickname, string currency}

    buy_insurance = 149, //보험 구입  {String, int, long}
    buy_insurance_cancel = 150, //보험 구입 거절 {String, int}

    str_N = 200, //텍스트 정보 {int str_id}
    show_card_info = 201, //보드카드 {int, boolean}
    result_side_pot_rake_info = 202, //사이드팟 레이크 현황 {long, long}
    result_total_pot_rake_info = 203, //총 레이크 현황 {long, long}
    result_total_pot_rake_info_v2 = 204, //총 레이크 현황 {long, long}
    board_card_info = 205, //보드 카드 {EnuBetFlag seconds, byte cards0, byte cards1, byte cards2, byte cards3, byte cards4}
    
    //결과
    //일반
    showdown_win_info_bb_1 = 206, //승자의 빅블라인드가 0보다 클 때 {String nickname,long amount}
    showdown_win_info_sb_1 = 207, //승자의 스몰블라인드가 0보다 클 때 {String nickname,long amount}
    showdown_show_info_4 = 208, //테이블 칩과 카드 4개 {String nickname, int totalAmount, int winAmount, int[] cardIndex, int topIndex4}
    showdown_show_info_5 = 209, //테이블 칩과 카드 5개 {String nickname, int totalAmount, int winAmount, int[] cardIndex, int topIndex5}
    return_info = 210, //return(딜러, SB, BB) {String nickname,long amount}
    stage_cancel_table_pot_info = 212, //스테이지가 취소될 때 {}
    stage_cancel_return_info = 213, //스테이지가 취소될 때 return(딜러, SB, BB) {String nickname,long amount}
    showdown_win_info_sb_2 = 215, //승자의 스몰블라인드가 0개일 때 {String nickname, long amount}
    showdown_win_info_bb_2 = 216, //승자의 빅블라인드가 0개일 때 {String nickname, long amount}
    showdown_win_info_dealer_1 = 217, //딜러가 승자일 때 {String nickname, long amount}
    showdown_win_info_1 = 218, //승자일 때 {String nickname, long amount}
    showdown_win_info_dealer_2 = 219, //딜러가 승자일 때 {String nickname, long amount}
    showdown_win_info_2 = 220, //승자일 때 {String nickname, long amount}

    //RIT
    rit_showdown_show_info = 221, //실행취소 쇼다운 {String nickname, int totalAmount, int winAmount, int[] cardIndex, int topIndex}
    rit_confirm_request_info = 222, //실행취소 요청 {String nickname, String msg, int reqcount, int infoTime, int infoWaitTime}
    rit_confirm_res_accept_info = 223, //실행취소 수락 {String nickname, String msg}
    rit_result_pot_rake_info = 224, //실행취소 승리 금액 {long cashAmount, long tournamentAmount}
    rit_hand_count_info = 225, //실행 취소 핸드 수 {long cash, long tournament}
    rit_confirm_res_decline_info = 226, //실행취소 거절 {String nickname, String msg}

    connect_info = 227, //게임서버 접속 {int state}
    rit_request = 228, //실행취소 제안 {String nickname, String msg, int reqcount, int infoTime, int infoWaitTime}
    rit_skip = 229, //실행취소 건너띄기 {String nickname, String msg}
    rit_accept = 230, //실행취소 수락 {String nickname, String msg}
    rit_Decline = 231, //실행취소 거절 {String nickname, String msg}
    sitout_info_v1 = 232, //시트아웃 WaitBB 사용 {String nickname, int value}
    showdown_win_info = 233, //승자 베팅 결과 {string nickname,string currency}
    allin_prob_info = 234, //올인 확률 {string[] nicknames, int[] eqPers, int[] winPers, long bBAmount}
    win_info = 235, //승리 {String nickname}
    time_bank_info = 242, //seat_id, 사용 시간(10초/15초), 요청 금액

    aii_total_premium_info = 240, //aii 총금액 {double fAllInPremiumPercent_1, double fAllInPremiumPercent_10, long lAllInPremiumChip}
    aii_payout_info = 241, //AAI 상환 {String aii_card_amt1, String aii_card_amt2, String aii_card_amt3, String aii_card_amt4, String aii_card_amt5
                           //         boolean card1Open, boolean card2Open, boolean card3Open, boolean card4Open, boolean card5Open,int cardcnt}
    aii_pot_premium_info = 243, //aii 팟금액 {String betTotalAmountString}
    stage_blind_info = 250, //스테이지 시작한 직후 표시하는 블라인드 정보 {string strBlindInfo}
    stage_blind_info_of_short_deck = 251, //스테이지 시작한 직후 ShortDeck 일 때 표시하는 블라인드 정보 {string strBlindInfo}

    trf_sour_start_viewer = 255, //좌석 이동 - 관전석에서 카드 나눠주는 중임을 알림 {}
    trf_sour_start_seater = 256, //좌석 이동 - (플레이어의 경우) 필드를 회색으로 물들임 {}
    trf_targ_viewer = 257, //좌석 이동, 관전석에서 카드 돌릴 때 사용하는 필드 {}
    trf_targ_seater = 258, //좌석 이동, 카드를 나눠줌 / 참여 예정이면 "다음 핸드부터 게임에 참여합니다"를 표시 {}
    rabbit_hunting_info = 260, //결정된 보드 presentCnt, totalBoardCnt, NisH2Hand, cardNum1, cardNum2, cardNum3, cardNum4, cardNum5}
    rabbit_hunting_info_double_board = 295, //더블보드 홀 카드 상태 presentCnt, totalBoardCnt, cardNum1, cardNum2, cardNum3, cardNum4, cardNum5
    splash_item_use_info = 261, //{long receiver_id, string sender_nickname, string item, string type} 돈, 썬칩, 장
    win_info_lo = 271, //로우 승리 {string nickname}
    showdown_win_info_lo_1 = 272, //로우 승자가 한명일 때 {string nickname,long amount}
    showdown_win_info_lo_2 = 273, //로우 승자가 여러명일 때 {string nickname,long amount}
    showdown_win_info_lo_dealer_1 = 274, //딜러가 로우 승자일 때 {string nickname,long amount}
    showdown_win_info_lo_dealer_2 = 275, //딜러가 로우 승자일 때 {string nickname,long amount}
    showdown_win_info_lo_bb_1 = 276, //승자의 빅블라인드가 0보다 클 때 {string nickname,long amount}
    showdown_win_info_lo_bb_2 = 279, //승자의 빅블라인드가 0개일 때 {string nickname, long amount}
    showdown_win_info_lo_sb_1 = 277, //승자의 스몰블라인드가 0보다 클 때 {string nickname,long amount}
    showdown_win_info_lo_sb_2 = 278, //승자의 스몰블라인드가 0개일 때 {string nickname, long amount}
    straddle_blind_info = 281, //스트래들(선언/랜덤비율/프리딜)
    straddle_time_bank_info = 282,
    bounty_prize_info = 285, //Bounty 떼인사람->따낸사람에게 {str_nickname_take, str_nickname_bounty, amt}    

    result_pot_rake_info_double_board = 291, //총 레이크 현황 (더블보드) {long, long}
    hand_count_info_double_board = 292, //핸드 카운팅	(더블보드)long + 1

    showdown_show_info_double_board = 293, //테이블 칩과 카드 5개 (더블보드) {String nickname, int totalAmount, int winAmount, int[] cardIndex, int topIndex5}
    allin_prob_info_double_board = 294, //올인 확률 (더블보드) {string[] nicknames, int[] eqPers, int[] winPers, long bBAmount}

    stage_blind_info_bomb_pot = 301, //스테이지 시작한 직후 표시하는 블라인드 정보 {string strBlindInfo} (밤팟)

    /// <summary>
    /// int.MaxValue lies beyond every real code, so it can stand for a code that is not recognised.
    /// </summary>
    unknown = int.MaxValue,
}

/// <summary>
/// 로그 코드의 서브 코드 e_game_log_subcode
/// </summary>
public enum _e_game_log_subcode
{
	/// <summary>
	/// Codes fall in bands: the 1000s hold seat positions and actions, 10001+ game limits, 10021+
	/// table states, 10061+ seats, and 11001+ hand ranks.
	/// </summary>
	none = 0,
	seat_pos_btn = 1000,
	seat_pos_btn_and_sb = 1001,
	seat_pos_sb = 1002,
	seat_pos_bb = 1003,
	seat_pos_utg = 1004,
	seat_pos_utg_1 = 1005,
	seat_pos_utg_2 = 1006,
	seat_pos_mp = 1007,
	/// <summary>
	/// mp_2 = 1008 comes before mp_1 = 1009, so the numbers, not the names, fix the order.
	/// </summary>
	seat_pos_mp_2 = 1008,
	seat_pos_mp_1 = 1009,
	seat_pos_co = 1010,
	seat_pos_unknown = 1030,

	action_blind_sb = 1011,
    action_blind_bb = 1012,
	action_blind_post = 1013,
	action_fold = 1014,
	action_check = 1015,
	action_call = 1016,
	action_bet = 1017,
	action_raise = 1018,
	action_allin = 1019,
	action_ante = 1020,

	game_limit_ho_no_limit = 10001,
	game_limit_om_pot_limit =10002,
	game_limit_sho_no_limit=10003,
	game_limit_om5_pot_limit = 10004,
	game_limit_om6_pot_limit = 10005,
	game_limit_om4_pot_limit_hl = 10006,
	game_limit_om5_pot_limit_hl = 10007,
	game_limit_om6_pot_limit_hl = 10008,

	table_state_bet_first = 10021,
	table_state_bet_second = 10022,
	pocket_cards = 10023,
	table_state_bet_last = 10024,
	table_state_show = 10025,
	table_state_end = 10026,
	table_state_bet_third = 10027,

	max_9 = 10041,
	max_6 = 10042,

	/// <summary>
	/// seat_N equals 10060 + N; for example, seat_5 = 10065.
	/// </summary>
	seat_1 = 10061,
	seat_2 = 10062,
	seat_3 = 10063,
	seat_4 = 10064,
	seat_5 = 10065,
	seat_6 = 10066,
	seat_7 = 10067,
	seat_8 = 10068,
	seat_9 = 10069,

	dead_sb_buyin = 10072,
	dead_sb_sitout = 10073,
	dead_sb_leave = 10074,

	buyin_chip = 10075,
	rebuy_chip = 10076,
	addon_chip = 10077,

	state_bet_first = 10078,
	state_bet_second = 10079,
	state_bet_third = 10080,
	state_bet_last = 10081,

	max_3 = 10082,
	max_2 = 10083,

	//TourMoveSeat_t 추가
	tour_table_move_chip = 10084, //LiveTournament에서 InitTable 위치에 있는 금액

	conn_disconnect = 10090,
	conn_reconnect = 10091,
	auto_rebuy_chip = 10092,
	add_chip = 10093,
	add_chip_cancel = 10094,
	rebuy_chip_cancel = 10095,
	auto_rebuy_chip_cancel = 10096,
	skip_insurance = 10097,

	twice = 10098,
	three_times = 10099,

	btn_none = 10200,
	btn_normal = 10201,
	btn_reserve = 10202,
	btn_auto = 10203,
	/// <summary>
	/// timeout and timeout_disconnect take 10204 and 10205, so btn_slider jumps to 10206.
	/// </summary>
	btn_slider = 10206,
	btn_blind_allin = 10207,

	timeout = 10204,
	timeout_disconnect = 10205,

	conn_turn_use_disconnect_time = 10210,
	conn_turn_reconnect = 10211,

	/// <summary>
	/// Ranks run from strongest to weakest, 11001 royal flush to 11010 high card, so a lower code
	/// means a stronger hand.
	/// </summary>
	hand_royal_flush = 11001,
	hand_straight_flush = 11002,
	hand_four_card = 11003,
	hand_full_house = 11004,
	hand_flush = 11005,
	hand_straight = 11006,
	hand_three_card = 11007,
	hand_two_pair = 11008,
	hand_one_pair = 11009,
	hand_high_card = 11010,
	hand_fold = 11021,
	hand_low = 11022,	
	hand_no_low = 11023,

	win_prob_Favorite = 11031,
	win_prob_Underdog = 11032,
	win_prob_Tie = 11033,

	splash_item_bucket = 11041,	// 칩 하나 쏘기
	splash_item_egg = 11042,	// 계란던지기
	splash_item_cigar = 11043,	// 시가 올리기
	splash_item_punch = 11044,	// 펀치

	gps_type_none = 11051,
	gps_type_gps = 11052,
	gps_type_network = 11053,
	gps_type_unable = 11054,

	win_fold = 11057,
	win_normal = 11058,
	win_scoop = 11059,

	//_e_user_membership
	user_membership_none = 11061,
	user_membership_standard = 11062,
	user_membership_platinum = 11063,
	user_membership_diamond = 11064,

	//straddle
	straddle_post = 11071,
	straddle_allin = 11072,

	unknown = int.MaxValue,
}
public enum _e_game_option : byte
{
	/// <summary>
	/// none = 0 and normal = 1 are distinct: 0 is the plain stage and 1 the stage without AII
	/// entry.
	/// </summary>
	none = 0x00,  // 일반 스테이지
	normal = 0x01,  // AII 참여 안됨
	allin = 0x02,  // AII 참여 됨
}

public enum _e_game_option_icon : uint
{
	/// <summary>
	/// These are single bits in a uint, so combinations such as turbo | bounty_hunter = 0x0A are
	/// possible.
	/// </summary>
	none = 0x00,
	guarantee = 0x01,
	turbo = 0x02,
	hyper_turbo = 0x04,
	bounty_hunter = 0x08
}

public enum _e_game_state : byte
{
	/// <summary>
	/// Implicit values are ready = 0, progress = 1, end = 2, so the default is ready.
	/// </summary>
	ready, progress, end,
}

public enum _e_gcs_co_offset
{
	//_CO GAME CREATE
	Option_INFO = 1101, //게임 옵션 {EnuRoomState, EnuRoomOption}
	Table_Data_INFO = 1111,

	//게임서버로 부터 카드 정보를 받음.

	PCard_INFO = 1201, //플레이어 카드 핸드카드 DatReceive_t
	BCard_INFO = 1211, //보드 카드 BoardCard_t
	CardHand_INFO = 1221, //보드 카드 CardHand_t
	ChipTable_INFO = 1231, //게임개인칩

	//게임서버로부터 블라인드 강제베팅 정보를 받음
	Blind_CMD = 1301, //블라인드 강제 베팅 명령. 다른 게임에서는 사용하지 않음.
	Blind_REQ = 1302,
	Blind_RES = 1303,
	Blind_INFO = 1304,

	Ante_INFO = 1311, //AnteInfo_t

	Wait_for_BB_INFO = 1321, //WaiForBB_t

	//게임서버로부터 베팅정보를 받음.
	Select_CMD = 1401, //자신 플레이어 클라이언트에 액션을 요청
	Select_REQ = 1402, //자신 플레이어 클라이언트에 액션을 요청
	/// <summary>
	/// Select_RES is 1421, not the number after REQ; 1403 belongs to Select_INFO.
	/// </summary>
	Select_RES = 1421, //자신 플레이어 클라이언트에 액션을 요청
	Select_INFO = 1403, //타 플레이어 액션을 전송
	Select_Reserve_INFO = 1411,
	Select_Reserve_Save_INFO = 1413, //_NSeat_t

	Show_INFO = 1501, //쇼다운(테이블 카드 핸드 정보 전송) SPI_GCT_SHOW_N 
	
	//자유오픈
	Show_PCard_Open_CMD = 1514, //플레이어 카드 오픈 명령 - 툴바 [OPEN] SPI_GCT_SHOW_PCARD_CMD
	Show_PCard_Open_REQ = 1511, //플레이어 카드 오픈 요청
	Show_PCard_Open_RES = 1512, //플레이어 카드 오픈 응답 - RIT 중이면 원복후에 오픈.
	Show_PCard_Open_INFO = 1513, //플레이어 카드 오픈 전송 - RIT 중이면 원복후에 전송 (전체 전송) {NisA, NisH2Hand}
	
	Show_Rabbit_Card_CMD = 1522, // 토, 파, 강 각 레이크 명령
	
	Show_Rabbit_Card_REQ = 1523, //자유 오픈 요청 // 토, 파, 강 각 레이크 명령
	Show_Rabbit_Card_RES = 1524, //자유 오픈 응답 - RIT 중(토?)이면 원복후에 오픈. // 토, 파, 강 응답 초과일때 사용


	Result_INFO = 1901, //치핑 후 게임 결과{ long offerChip, ofderchip, long }
	RIT_Result_INFO = 1911, //치핑이 적용되지 않은 결과 SPI_GCT_RESULT_RIT_N

	//게임서버로부터 블라인드 강제베팅 정보를 받음
	Table_State_INFO = 2001,
	Dealer_Seat_INFO = 2011,
	Blind_Seat_INFO = 2031, //_NSpot_t
	DeadBlind_Seat_INFO = 2041, //_NSpot_t
	PCard_Show_INFO = 2111, //플레이어 카드 오픈

	Win_Prob_INFO = 2121, //_NWinProb_t

	RIT_PROPOSE_CMD = 2211,
	RIT_PROPOSE_REQ = 2212, //실행 취소 요청
	RIT_PROPOSE_RES = 2213, //실행 취소 응답
	RIT_PROPOSE_INFO = 2214, //실행 취소 옵저버
	RIT_CONFIRM_CMD = 2221, //실행 취소 확인 요청 - RIT_실행취소 응낙/거절/스킵 명령
	RIT_CONFIRM_REQ = 2222, //실행 취소 확인 - RIT_실행취소 응낙/거절/스킵 요청
	RIT_CONFIRM_RES = 2223, //실행 취소 확인 응답
	RIT_CONFIRM_INFO = 2224, //실행 취소 확인 - RIT_실행취소 응낙/거절/스킵 전송 전체 - nNisA, nNisB, nNisSpot, strNickname, nState

	RIT_Buy_Add_Time_REQ = 2231, //실행 취소시 구매한 시간
	RIT_Buy_Add_Time_RES = 2232, //실행 취소시 구매한 시간

	AII_Propose_CMD = 2301,	//AII 금액 구매 CMD
	AII_Propose_CMD_INFO = 2302,	//AII 금액 구매 CMD의 정보
	AII_Propose_REQ = 2311, //AII 금액 구매 요청 - Buy AII Offer 명령. SPI_GCT_AII_BUY_N
						    //                AII Buy 요청
	AII_Propose_RES = 2312, //AII 금액 구매 응답
	AII_Propose_INFO = 2313, //{EnuAllin_t.IM_ALLIN_MARK, enuSpot, nNisA} - 올인 마크를 표시하기 위해 사용, nNisA, enuSpot, eAIIBuy  **
	AII_Propose_Mandatory_INFO = 2314, //AII대상으로 강제 설정되었음을 전송 응답
	AII_Payout_INFO = 2321, //AII 상환 결과 정보 - AII 로비의 구매 내역에서 본인것에 대해 상환 금액과 상환 카드 가 해당 유저 정보에 사용됨 SPI_GCT_AII_PAYOUT_N

	Call_Time_Start_REQ = 2401, //Call Time(잔여 시간부여) 사용 요청
	Call_Time_Start_RES = 2402, //Call Time(잔여 시간 부여) 사용 응답
	Call_Time_Start_INFO = 2403, //Call Time(잔여 시간 부여) 사용을 전송 - 다른 유저에게
	Call_Time_Data_INFO = 2411, //Call Time 시작의 결과

	Time_Bank_Select_REQ = 2421, //플레이어가 Time Bank(추가 시간부여) 사용 요청
	Time_Bank_Select_RES = 2422, //Time Bank(추가 시간부여) 사용 응답
	Time_Bank_Start_CMD = 2431, //Time Bank(추가 시간부여) 사용 시작 지시
	Time_Bank_Start_INFO = 2432, //Time Bank(추가 시간부여) 사용을 전송

	Card_Squeeze_Start_CMD = 2441, //카드 우그러짐 시작(토파 이벤트) SPI_GCT_CARD_SQUEEZE_START_CMD
	Card_Squeeze_End_CMD = 2451, //카드 우그러짐 끝(토파 이벤트) SPI_GCT_CARD_SQUEEZE_END_CMD
}

public enum _e_gcs_conn_offset
{
	//_CO GAME CONNECT
	Connect_Version_REQ = 1101, //버전 요청 GamConnectVersionReq_t
	Connect_Version_RES = 1102, //버전 응답 GamConnectVersionRes_t
	Connect_REQ = 1103, //게임 서버 접속 요청 (나의 정보를 보내고 지연된 게임 정보를 받음) GamConnectReq_t
	Connect_RES = 1104, //게임 서버 접속 응답 GamConnectRes_t

	Login_INFO = 1111, //로그인 승인 결과 확인(ClubId, club_name, user_level(NML/REG/TML))
	GCS_Error_INFO = 1112, //GCS 오류 알림 (GCS 접속 오류 발생하고, websocket 이 정상 종료 되려면, 최소 5 초가 소요됨)

	Close_REQ = 1121, //자의적 접속 종료를 요청 GamCloseReq_t (GCS 접속 종료 사유 코드를 보냄) ****** GCS 는 이것을 받으면 즉시 접속을 종료함 ******
	Close_RES = 1122, //자의적 접속 종료 응답

	App_Refresh_REQ = 1131, //APP Refresh 요청 ***** APP Refresh 관련(Pause/ reStart 에 대한 처리). SPI_GCT_APP_RESUME
	App_Refresh_RES = 1132, //APP Refresh 응답

	Turn_Ping_INFO = 1141, //Turn Ping Time 발송 (TurnTimeRefresh_t)
						   
	Transfer_Reconnect_CMD = 1201, //게임 테이블 변경의 경우, 재접속 명령
}

public enum _e_gcs_error : uint
{
	/// <summary>
	/// Backed by uint, so no member or cast value can be negative.
	/// </summary>
	none = 0,
	unknown, //연결 끊김
	server, //서버 알수없는 오류
	machine_network_error,
}
public enum _e_gcs_spot_status : byte
{
    /// <summary>
    /// Implicit byte values start at 0, so empty is also the default, and inserting a member shifts
    /// every later value.
    /// </summary>
    empty,      //빈자리. 이전 스테이지 플레이어가 없었다가 이번 스테이지에 플레이어가 들어와서 AllIn되어있는 경우 all-in 표시안하기 위해 넣어짐
    emptyNoAll, // 이전 스테이지 플레이어가 없었다가 이번 스테이지에 플레이어가 들어와서 AllIn되어있는 경우만 all-in 표시안하기 위해 넣어짐

    SeatDown,
    Inviting, // standup_invite 상태에서 사용 중이며 Waiting_for_next_round 상태에서도 사용함
    SitOut,
    Thinking,
    allin,      ///< 올인
    alive,      //UI표시용으로 조회용
    SitDown,
    MissingTurn1,
    MissingTurn2,
    MissingTurn3,
    Requesting, //강제시트아웃상태.
    Timebanking, //추가시간 요청 수락, 거절 대기
};

public enum _e_gcs_winflags
{
	/// <summary>
	/// high_low = high_only | low_only, since 0b001 | 0b010 = 0b011, so a bit test finds both
	/// halves.
	/// </summary>
	high_low = 0b011,
	high_only = 0b001,
	low_only = 0b010,
}

public enum _e_gcs_x2_co : uint
{
	CO_ERROR = 8001, //getLastErrorCode 보냄.
}

public enum _e_gender : int
{
	/// <summary>
	/// female is 0, so default(_e_gender) and any unset field read as female.
	/// </summary>
	male = 1,
	female = 0,
}

}
