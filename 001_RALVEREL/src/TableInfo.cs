using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static RALVEREL.DataManager;
using static RALVEREL.gcs;
using static RALVEREL.gcs_base;
using static RALVEREL.gcs_play;
using static RALVEREL.gcs_co;
using static RALVEREL.gcs_tco;
using RALVEREL.tour;
using RALVEREL.gcd;
using JetBrains.Annotations;

namespace RALVEREL
{
	//====================================================================================================//
	//	게임 테이블의 기본적인 정보를 가지고 있는 클래스
	//====================================================================================================//
	
	public class TableInfo
	{
		/// <summary> 클럽 게임코드(게임 복수 오픈을 대비) (default = -1) </summary>
		private long		_gc_key = -1;
		
		/// <summary> 클럽의 게임키 테이블 인덱스 </summary>
		private int			_gc_index = -1;
		
		/// <summary> 테이블 번호 </summary>
		private int			_table_no;
		
		/// <summary> 클럽 번호 </summary>		
		private int			_clubNo;
		
		/// <summary> 게임의 서버 IP </summary>
		private string		_ip = string.Empty;
		
		/// <summary> 게임 서버 Port </summary>		
		private int			_port;
		
		/// <summary> 화폐 단위 </summary>
		private MoneyType	_moneyType = MoneyType.None;
		
		
		/// <summary> 게임 타입 (홀덤, 로우 등..) </summary>
		private _e_si_no		_si_no;
		
		/// <summary> 게임 코드 </summary>
		private _e_game		_game;
		
		/// <summary> 개인전, 그룹전 여부 </summary>
		private int		_gs_no;
		
		/// <summary> 게임 옵션 넘버 </summary>
		private int		_blindOptionNo;
		
		/// <summary> 게임 타입(BB $2/$4 등등..)(테이블의 분류) </summary>
		private _e_game_limit		_gameType;
		
		/// <summary> 게임 옵션(NL, PL..)(테이블의 분류) </summary>
		private _e_game_option		_gameOptionType;
		
		/// <summary> 테이블 상태 </summary>
		private _e_table_state_t		_state;
		
		/// <summary> 커맨드 상태 </summary>
		private _e_table_state_t		_cmdState;
		
		/// <summary> 좌석 타입 </summary>
		private DataManager.SeatRingType	_ringType = SeatRingType.FullRing;
		
		/// <summary> 테이블 이름 </summary>
		private string		_name = string.Empty;
		
		/// <summary> 최소 바이인 </summary>
		private long		_minimumBuyin;
		
		/// <summary> 최대 바이인 </summary>
		private long		_maximumBuyin;
		
		/// <summary> 게임 옵션 타입 </summary>
		private _e_game_option		_gameOptionTy;
		
		/// <summary> 최대 플레이어 */ </summary>
		private int		_max_seat;
		
		/// <summary> 테이블 프리퍼런스 </summary>
		private Dictionary<TablePref, HSVariant> _table_prefs = new Dictionary<TablePref, HSVariant>();

		/// <summary> 게임 테이블 연결 오브젝트 </summary>
		private GameTable		_game_table;
		
		/// <summary> 세션 컨트롤러 </summary>	
		private SessionController _session = null;
		
		/// <summary> 내 자리로 정렬된 시작 자리 번호 </summary>
		private int _arrange_seat;
		
		/// <summary> 딜러 버튼 인덱스 </summary>
		private int _dealer_seat = -1;
		
		/// <summary> 참가중인 플레이어 리스트 </summary>
		private List<SeatInfo> _seatInfoList = new List<SeatInfo>();
		
		/// <summary> 스탠드업 요청 유무 </summary>
		public bool _stand_up_req_yn;
		
		/// <summary>공개 게임 여부 </summary>
		[SerializeField]
		private bool _public_game_yn = false;
		
		/// <summary>
		/// The property simply exposes the serialized backing field. Reads and writes go straight
		/// to _public_game_yn.
		/// </summary>
		[SerializeField]
		public bool Public_game_yn
		{
			get { return _public_game_yn; }
			set { _public_game_yn = value; }
		}
		
		/// <summary> 공개 게임 브랜드 이름 </summary>
		public string _public_brand_name = string.Empty;
		
		/// <summary> 채팅 전송 여부 </summary>
		public bool _chat_sending_yn;
		
		/// <summary> 채팅 인덱스 </summary>
		private long _chat_idx;
		
		/// <summary> 채팅 목록 </summary>
		private List<_c_chat_info> _chats = new List<_c_chat_info>();
		
		/// <summary> 생명값은 프로세스 마다 다르다. 보상 요청용 </summary>
		private gcs_play.P_Realtime_Result_Final_CMD _rg_Realtime_Result_Final;
		
		/// <summary> 생명값은 프로세스 마다 다르다. 보상 요청용 </summary>
		private long _rg_Realtime_Result_Final_end_time;
		
		/// <summary> 생명값은 프로세스 마다 다르다. 보상 요청용 </summary>
		private gcs_tco.P_TGM_Realtime_Result_Final_CMD _tg_Realtime_Result_Final;
		
		/// <summary> 생명값은 프로세스 마다 다르다. 보상 요청용 </summary>
		private long _tg_Realtime_Result_Final_end_time;
		
		/// <summary> 생명값은 프로세스 마다 다르다. 재접속 요청 시 재생시켜 주기위한 블라인드 시간 관련 계산용 </summary>
		private long _stage_no;

		/// <summary> 바이인 커맨드 </summary>
		private P_Buyin_CMD		_buyin_cmd;

		/// <summary> 디버그 바이인 요청 </summary>
		private bool _debug_buyin_req;

		/// <summary> 이모지 전송 개수 </summary>
		private int _emojiCount;

		/// <summary> 핸드 히스토리 전체 횟수 저장용 </summary>
		public int _hand_hst_count = 0;

		/// <summary> 핸드 히스토리 마지막 스테이지 넘버 보관용 </summary>
		public long _hand_hst_stage_no = 0;
		
		/// <summary> 베팅 타입 </summary>
		private BettingType _bettingType = BettingType.None;

		/// <summary> 베팅 타입 - 스몰블라인드 </summary>
		private long _smallBlind = 0;

		/// <summary> 베팅 타입 - 빅블라인드 </summary>
		private long _bigBlind = 0;

		/// <summary> 베팅 타입 - 앤티 </summary>
		private long _ante = 0;
		
		/// <summary> 플레이어 베팅 정보 </summary>
		private P_Wait_for_BB_INFO _pk_waitBB;
		
		/// <summary> 총 팟 </summary>
		private long _totalPot;

		/// <summary> 최고 베팅 금액 </summary>
		private long _top_stake = 0;

		/// <summary> 사이드팟 리스트 </summary>
		private List<long> _sidePot = new List<long>();

		/// <summary> 커뮤니티 보드 카드 </summary>
		private List<List<Card>> _communityCards = new List<List<Card>>();

		/// <summary> 런잇트와이스 보드 카드 </summary>
		private List<List<Card>> _ritCards = new List<List<Card>>();

		// 풀다운테이블 때 가장 베팅 금액이 높은 플레이어가 여러 팟을 공유할 수 있을 때 모든 사이드팟을 분배
		/// <summary> 플레이어들의 상태(line_type)를 보고 서버에서 풀다운 시 분배할 AI좌석 정보를 보냄 </summary>
		private List<sbyte> _AIISeatList;
		
		/// <summary> SB,BB 칩 차감값 및 AllIn 플레이어 표시 및 블라인드 레벨 정보 </summary>
		private P_Select_CMD _pk_select_cmd;

		/// <summary> isHoldem 인 P_CardHand_INFO 보류 패킷 </summary>
		private P_CardHand_INFO _pk_cur_hand_info;

		/// <summary> 스테이지 종료 결과 </summary>
		private List<P_ResultSeatInfo> _pk_results;

		/// <summary> 채팅 추천 이모지 </summary>
		private P_Chat_Reco_Emoji_INFO _chat_recommand_emoji_pk = null;
		
		/// <summary> 토너먼트 번호 </summary>
		private int _tour_no;
		
		/// <summary> 토너먼트 타입 </summary>
		private tour._e_tour_type _tourType;

		/// <summary> 토너먼트 시작 정보 </summary>
		public gcs_tco.P_TGM_GameStart_NOTI _tour_gamestart_noti;

		/// <summary> 토너먼트 종료 여부 </summary>
		private bool _tournamentEnd;

		/// <summary> 참여한 플레이어가 탈락 또는 우승 했는지 여부 </summary>
		private bool _tournamentMyPlayEnd;

		/// <summary> 토너먼트 종료 시간 (토너먼트 참가자들에게는 토너먼트 현황 보여주기 위한 용도 시간) </summary>
		private long _tounamentEndTime = 0;

		/// <summary> 토너먼트 레벨 </summary>
		private int _currentLevel;

		/// <summary> 토너먼트 블라인드 상승 시간 </summary>
		private long _currentBlindsTime;

		/// <summary> 블라인드 상승 정지 남은 시간 (초단위) </summary>
		private int _stopBlindsTime;
		
		/// <summary> 다음 토너먼트 레벨 </summary>
		private int _nextLevel;

		/// <summary> 다음 스몰블라인드 </summary>
		private long _nextSmallBlind;

		/// <summary> 다음 빅블라인드 </summary>
		private long _nextBigBlind;

		/// <summary> 다음 Ante </summary>
		private long _nextAnte;

		/// <summary> 리바이 사용 여부 </summary>
		private bool _useRebuy;

		/// <summary> 추가바이인 사용 여부 </summary>
		private bool _useAddOn;

		/// <summary> 브레이크타임 여부 </summary>
		private bool _breakTime;

		/// <summary> 브레이크타임 종료시간 </summary>
		private _s_timer _breakEndTime;

		/// <summary> 바운티 타입 </summary>
		private _e_bounty _bounty_type;
		
		/// <summary> 바이인 타입  </summary>
		private _e_mtt_rebuy_type _rebuyType = _e_mtt_rebuy_type.none;
		
		/// <summary> 추가바이인 타입 </summary>
		private _e_mtt_addon_type _addOnType = _e_mtt_addon_type.none;
		
		/// <summary> 바이인(바인) </summary>
		private int _buyin;
		
		/// <summary> 수수료 </summary>
		private int _fee;
		
		/// <summary> 더블인 여부 </summary>
		private bool _doublebuyin;
		
		/// <summary> 시작칩 </summary>
		private int _startChips;
	
		/// <summary> 토너먼트 파이널 테이블 진출 여부 </summary>
		public bool _final_table_yn;

		/// <summary> 진출 후 팝업 공개 여부 </summary>
		public bool _public_final_stage;

		/// <summary> 화면 표시 패널 인덱스 </summary>
		public int _mtt_info_panel_idx = 0;

		/// <summary> 화면 표시 서브 패널 인덱스 </summary>
		public int _mtt_info_sub_panel_idx = 0;

		/// <summary> 토너먼트 현재 상태 </summary>
		private gcs_tco.P_TGM_CURRENT_INFO _currentInfo;
		
		/// <summary> 토너먼트 기본 정보 </summary>
		private gcs_tco.P_TGM_Tour_Data_Info _tour_data_info;

		/// <summary> 토너먼트 참가자 정보 </summary>
		public gcs_tco.P_TGM_Player_Info _tour_player_info;

		/// <summary> 토너먼트 상금 정보 </summary>
		public gcs_tco.P_TGM_Prize_INFO _tour_prize_info;

		/// <summary> 토너먼트 레벨 정보 </summary>
		public gcs_tco.P_TGM_Tour_Level_INFO _tour_level_info;
		
		/// <summary> 토너먼트 스택 정보 </summary>
		public gcs_tco.P_TGM_Stack_INFO _tour_stack_info;

		/// <summary> 토너먼트 순위 정보 </summary>
		public gcs_tco.P_TGM_Rank_INFO _tour_rank_info;

		/// <summary> 파이널 테이블 진출정보 </summary>
		public gcs_tco.P_TGM_Enter_Final_Table_INFO _final_table_info;

		/// <summary> 서서히 플레이어를 추가하는 시작! </summary>
		private int _autoStartPlayerCount = 0;

		/// <summary> 종료시간 정보 </summary>
		private DateTime _clubGameExpireTime = DateTime.MinValue;

		/// <summary> 클럽 게임이 처음 시작 하였는가? (최초실행메세지 보낸여부) </summary>
		private bool _isClubGameStarted = false;

		/// <summary> 클럽 게임 혼자 남았을 떄 자동 종료 시간 </summary>
		private int _ratholingTime = 0;
		
		/// <summary> 클럽 게임 자동 연장 남 */ </summary>
		private byte _autoExtensionRemainCnt = 0;
		
		/// <summary> 클럽 게임 자동 복제 남 */ </summary>
		private byte _autoCopyRemainCnt = 0;
		
		/// <summary>
		/// Cleared by ResetClub. Every club check below returns false or 0 while this is null.
		/// </summary>
		public gcs_play.P_Club_Data_INFO _club_data_info { get; set; }
		/// <summary>
		/// Not cleared by any reset here, so it keeps its last value across ResetData.
		/// </summary>
		public gcs_co.P_Table_Data_INFO _table_data_info { get; set; }

		/// <summary>
		/// 바이인(어드밴스) 승인 여부
		/// </summary>
		public bool _buyin_authorization_exist;

		/// <summary> 조인핸드 다음 핸드 표시 해주기 위함 </summary>
		public int _join_hand_cnt;

		/// <summary> 생성자 (보드 준비 및 세션 생성) </summary>
		public TableInfo()
		{
			// Two community boards are created up front because BoardCount indexes Board1 and
			// Board2 directly. Clearing a board empties its list but never removes the slot.
			for (int i = 0; i < 2; i++)
			{
				_communityCards.Add(new List<Card>());
			}

			// Three run-it-twice boards are prepared. AddRitCard silently ignores any board index
			// at or beyond this count.
			for (int i = 0; i < 3; i++)
			{
				_ritCards.Add(new List<Card>());
			}

			// In the multi-main process no session is created here. One must be supplied through
			// SetSession, and until then the null-conditional calls below do nothing.
			if (false == App.IsMultiMain())
			{
				SetSession(new SessionController());
			}

			// Initialize runs only when a session exists at this point. A session set later
			// through SetSession does not pass through this call.
			_session?.Initialize(this);
		}

		/// <summary>	세션 입력		/// </summary>
		public void SetSession(SessionController session_)
		{
			_session = session_;
		}

		/// <summary>	세션 얻기		/// </summary>
		[CanBeNull]
		public SessionController GetSession()
		{
			return _session;
		}

		/// <summary> 세션이 없는지 확인하는 함수 </summary>
		public bool IsNoUseSession()
		{
			// Reports "no use" both when there is no session and when the session itself says it
			// is unused. Callers cannot tell these two cases apart.
			if ((null != _session) && (false == _session.IsNoUse()))
			{
				return false;
			}
			return true;
		}

		/// <summary> 서버 IP Port 입력 </summary>
		public void SetServerInfo(string ip_, int port_)
		{
			_ip = ip_;
			_port = port_;
		}
		
		/// <summary> 빌드 IP 얻기 </summary>
		public string GetIP()
		{
			return _ip;
		}

		/// <summary> 빌드 Port 얻기 </summary>
		public int GetPort()
		{
			return _port;
		}
		
		/// <summary> 클럽 번호 리턴 </summary>
		public int GetClubNo()
		{
		    return _clubNo;
		}
		
		/// <summary> 클럽번호 셋팅 </summary>
		public void SetClubNo(int number_)
		{
			_clubNo = number_;
		}
		
		/// <summary> Pause 체크 </summary>
		public bool IsAppPause()
		{
			if (null != _session)
			{
				return _session.GetAppPause();
			}
			return false;
		}

		/// <summary> Pause 설정 </summary>
		public void SetAppPause(bool app_pause_)
		{
			_session?.SetAppPause(app_pause_);
		}

		#region Chat
		/// <summary> 채팅 추가 from server </summary>
		public void add_chat(P_Chat_INFO pk_)
		{
			// Server chats are stored already marked as sent, with send index 0.
			add_chat_list(new _c_chat_info(_e_chat_send_type.end, 0, pk_));
		}

		/// <summary> 채팅추가 </summary>
		public long add_chat(_e_chat chat_type_, string chat_msg_, _e_chat_send_type send_type_ = _e_chat_send_type.sending)
		{
			// Pre-increment means locally sent chats are numbered from 1. Chats received from the
			// server are stored with index 0.
			long send_idx = ++_chat_idx;
			add_chat_list(new _c_chat_info(send_type_, send_idx, chat_type_, -1,
				FSMonoSingleton<AccountManager>.Instance.GetUserNo(), FSMonoSingleton<AccountManager>.Instance.GetNickName(), FSMonoSingleton<AccountManager>.Instance.GetImageName(),
				"", chat_msg_, GlobalTimeManager.ToSVTime(DateTime.Now)));
			return send_idx;
		}

		public void add_chat_list(_c_chat_info info_)
		{
			// The history is capped at 50 entries. When full, the oldest entry is dropped before
			// the new one is appended.
			if (50 <= _chats.Count)
			{
				_chats.RemoveAt(0);
			}
			_chats.Add(info_);
		}

		public void add_chats(P_Chat_Enter_INFO _pk)
		{
			// The list is cleared before replaying the server snapshot. Because every entry goes
			// through add_chat_list, only the last 50 of a longer snapshot remain.
			_chats.Clear();
			foreach (P_Chat_INFO pk in _pk.datas)
			{
				add_chat(pk);
			}
		}

		public _c_chat_info get_chat_info(int idx_)
		{
			// An index that is negative or past the end returns null rather than throwing.
			if ((0 > idx_) || (_chats.Count <= idx_))
			{
				return null;
			}
			return _chats[idx_];
		}

		public List<_c_chat_info> get_chats()
		{
			return _chats;
		}
		public int get_chat_cnt()
		{
			return _chats.Count;
		}

		public bool ChatInfoDelete(long chat_idx_)
		{
			// Only the first entry with a matching send index is removed. Returns false when
			// nothing matches.
			for (int i = 0; i < _chats.Count; ++i)
			{
				if (chat_idx_ == _chats[i].send_idx)
				{
					_chats.RemoveAt(i);
					return true;
				}
			}
			return false;
		}
		#endregion

		/// <summary> 플레이 게임의 보상을 보내주기 위해 받은 패킷 저장 함수 </summary>
	    public void set_rg_Realtime_Result_Final_CMD(P_Realtime_Result_Final_CMD pk_)
	    {
	        _rg_Realtime_Result_Final = pk_;
	        // Stores the moment the packet arrived, converted to server time, so the reward
	        // request can be timed against the server clock.
	        _rg_Realtime_Result_Final_end_time = GlobalTimeManager.ToSVTime(DateTime.Now, false);
	    }

		/// <summary> 플레이 게임의 보상을 보내주기 위해 받은 패킷 리턴 함수 </summary>
		public P_Realtime_Result_Final_CMD get_rg_Realtime_Result_Final_CMD()
	    {
	        return _rg_Realtime_Result_Final;
	    }

		/// <summary> 플레이 게임의 보상을 보내주기 위해 받은 패킷 타임 획득 </summary>
		public long get_rg_Realtime_Result_Final_CMD_end_time()
	    {
	        return _rg_Realtime_Result_Final_end_time;
	    }

		/// <summary> 토너먼트의 보상을 보내주기 위해 받은 패킷 저장 함수 </summary>
	    public void set_tg_Realtime_Result_Final_CMD(P_TGM_Realtime_Result_Final_CMD pk_)
	    {
	        _tg_Realtime_Result_Final = pk_;
	        // Same as the ring-game case: the arrival time is converted to server time for the
	        // tournament reward packet.
	        _tg_Realtime_Result_Final_end_time = GlobalTimeManager.ToSVTime(DateTime.Now, false);
	    }

		/// <summary> 토너먼트의 보상을 보내주기 위해 받은 패킷 리턴 함수 </summary>
		public P_TGM_Realtime_Result_Final_CMD get_tg_Realtime_Result_Final_CMD()
	    {
	        return _tg_Realtime_Result_Final;
	    }

		/// <summary> 토너먼트의 보상을 보내주기 위해 받은 패킷 타임 획득 </summary>
		public long get_tg_Realtime_Result_Final_CMD_end_time()
	    {
	        return _tg_Realtime_Result_Final_end_time;
	    }

		/// <summary> 커넥트마다 변경되는 게임 고유 넘버 얻기 </summary>
		public long GetGCKey()
		{
			return _gc_key;
		}
		/// <summary> 커넥트마다 변경되는 게임 고유 넘버 입력 </summary>
		public void SetGCKey(long gcKey_)
		{
			_gc_key = gcKey_;
		}

		/// <summary> 테이블 번호 얻기 </summary>
		public int GetTableNo()
		{
			return _table_no;
		}

		/// <summary> 테이블 번호 입력 </summary>
		public void SetTableNo(int number_)
		{
			_table_no = number_;
			// In a multi-game process the new table number is also sent to the other process under
			// App.GcKey. This includes the reset to 0 that Reconnect performs.
			if (App.IsMultiGame())
			{
				local_sys.P_Change_Table_No pk = new local_sys.P_Change_Table_No();
				pk.table_no = number_;
				MultiProcessHelper.WriteAndSend(App.GcKey, pk, false);
			}
		}

		/// <summary> 블라인드 옵션의 번호 리턴 </summary>
		public int GetBlindOptionNo()
		{
			return _blindOptionNo;
		}

		/// <summary> 블라인드 옵션의 번호 저장 </summary>
		public void SetBlindOptionNo(int game_option_no_)
		{
			_blindOptionNo = game_option_no_;
		}

		/// <summary> 클럽키의 클럽 게임 인덱스 </summary>
		public int GetGCIndex()
		{
			return _gc_index;
		}
		/// <summary> 클럽키의 클럽 게임 인덱스 저장 </summary>
		public void SetGCIndex(int index_)
		{
			_gc_index = index_;
		}

		/// <summary> 스테이지 넘버(스테이지 고유 넘버) </summary>
		public long GetStageNo()
		{
			return _stage_no;
		}
		/// <summary> 스테이지 넘버(스테이지 고유 넘버) 저장 </summary>
		public void SetStageNo(long stage_no_)
		{
			_stage_no = stage_no_;
		}

		/// <summary> 테이블 이름 리턴 </summary>
		public string GetName()
		{
			return _name;
		}

		/// <summary> 테이블 이름 셋 </summary>
		public void SetName(string name_)
		{
			_name = name_;
		}

		/// <summary> 게임 타입 리턴(홀덤, 로우, 서피표 등등) </summary>
		public _e_si_no GetSINo()
		{
			return _si_no;
		}
		/// <summary> 게임코드 </summary>
		public _e_game GetGame()
		{
			return _game;
		}
		/// <summary> 게임타입 </summary>
		public void SetSINo(_e_si_no si_no_)
		{
			_si_no = si_no_;
			// The game code is always derived from the SI number, so both fields change together.
			// There is no separate setter for _game.
			_game = ModuleGameType.ToGame(si_no_);
		}

		/// <summary> 개인전, 그룹전 리턴 (1=궁합전, 2=개인전) </summary>
		public int GetGSNo()
		{
			return _gs_no;
		}

		/// <summary> 개인전, 그룹전 설정 (1=궁합전, 2=개인전) </summary>
		public void SetGSNo(int gs_no_)
		{
			_gs_no = gs_no_;
		}
		
		/// <summary> 게임 타입 리턴(BB $2/$4 등등..) </summary>
		public _e_game_limit GetGameType()
		{
			return _gameType;
		}
		/// <summary> 게임 타입(BB $2/$4 등등..) </summary>
		public void SetGameType(_e_game_limit gameType_)
		{
			_gameType = gameType_;
		}
		/// <summary> 게임옵션 리턴(NL, PL..) </summary>
		public _e_game_option GetGameOptionType()
		{
			return _gameOptionType;
		}
		/// <summary> 게임옵션(NL, PL..) </summary>
		public void SetGameOptionType(_e_game_option optionType_)
		{
			_gameOptionType = optionType_;
		}

		/// <summary> 커맨드 상태 리턴 </summary>
		public _e_table_state_t GetCmdState()
		{
			return _cmdState;
		}
		/// <summary> 커맨드 상태 저장 </summary>
		public void SetCmdState(_e_table_state_t state_)
		{
			_cmdState = state_;
		}

		/// <summary> 테이블 상태 리턴 </summary>
		public _e_table_state_t GetState()
		{
			return _state;
		}

		/// <summary> 테이블 상태 검사 </summary>
		public bool GetState(_e_table_state_t state_)
		{
			// Treats the state as bit flags. Returns true when any bit of the given mask is set,
			// not only on an exact match.
			if (0 == (_state & state_))
			{
				return false;
			}
			return true;
		}

		/// <summary> 게임이 종료되었는지 </summary>
		public bool IsState_Quit()
		{
			// Only SHOW and END count as quit. These are compared for equality, unlike the bit
			// test above.
			if ((_state == _e_table_state_t.CO_STATE_SHOW) || (_state == _e_table_state_t.CO_STATE_END))
			{
				return true;
			}
			return false;
		}

		/// <summary> 테이블 상태 입력 </summary>
		public void SetState(_e_table_state_t state_)
		{
			_state = state_;
		}
		

		/// <summary> 화폐 단위 리턴 </summary>
		public MoneyType GetMoneyType()
		{
			return _moneyType;
		}

		/// <summary> 화폐 단위 입력 </summary>
		public void SetMoneyType(MoneyType moneyType_)
		{
			_moneyType = moneyType_;
		}

		/// <summary> 좌석 수 타입 리턴 </summary>
		public SeatRingType GetSeatRingType()
		{
			return _ringType;
		}

		/// <summary> 좌석 수 타입 입력 </summary>
		public void SetSeatRingType(SeatRingType ringType_)
		{
			_ringType = ringType_;
		}

		/// <summary> 최소 바이인 리턴 </summary>
		public long GetMinimumBuyin()
		{
			return _minimumBuyin;
		}

		/// <summary> 최소 바이인 저장 </summary>
		public void SetMinimumBuyin(long buyin_)
		{
			_minimumBuyin = buyin_;
		}

		/// <summary> 최대 바이인 리턴 </summary>
		public long GetMaximumBuyin()
		{
			return _maximumBuyin;
		}

		/// <summary> 최대 바이인 저장 </summary>
		public void SetMaximumBuyin(long buyin_)
		{
			_maximumBuyin = buyin_;
		}

		/// <summary> 게임 옵션 타입 리턴 </summary>
		public _e_game_option GetGameOptionTy()
		{
			return _gameOptionTy;
		}

		/// <summary> 게임 옵션 타입 저장 </summary>
		public void SetGameOptionTy(_e_game_option gameOptionTy_)
		{
			_gameOptionTy = gameOptionTy_;
		}

		/// <summary> 최대 참여 가능 인원수 리턴 </summary>
		public int GetMaxSeat()
		{
			return _max_seat;
		}
		/// <summary> 최대 참여 가능 인원수 저장 </summary>
		public void SetMaxSeat(int max_seat_)
		{
			_max_seat = max_seat_;
		}

		/// <summary> 내 자리로 정렬된 시작 자리 번호 리턴 (항상 0)</summary>
		public int GetArrangeSeat()
		{
			return _arrange_seat;
		}

		/// <summary> 내 자리로 정렬된 시작 자리 번호 설정(항상 0) */ </summary>
		public void SetArrangeSeat(int arrange_seat_)
		{
			_arrange_seat = arrange_seat_;
		}

		/// <summary> 달러 버튼 인덱스 리턴 </summary>
		public int GetDealerSeat()
		{
			return _dealer_seat;
		}
		/// <summary> 달러 버튼 인덱스 저장 </summary>
		public void SetDealerSeat(int dealer_seat_)
		{
			_dealer_seat = dealer_seat_;
		}

		/// <summary> 바이인하기 체크 리턴 </summary>
		public P_Buyin_CMD GetBuyinCmd()
		{
			return _buyin_cmd;
		}

		/// <summary> 바이인하기 체크 저장 </summary>
		public void SetBuyinCmd(P_Buyin_CMD buyin_cmd_)
		{
			_buyin_cmd = buyin_cmd_;
		}

		/// <summary> 게임 테이블 클래스 리턴 </summary>
		public GameTable GetGameTable()
		{
			return _game_table;
		}

		/// <summary> 게임 테이블 클래스 저장 </summary>
		public void SetGameTable(GameTable gameTable_)
		{
			_game_table = gameTable_;
		}

		/// <summary> 디버그 바인인 남은 칩 여부 확인 </summary>
		public bool GetDebugBuyinReq()
		{
			return _debug_buyin_req;
		}

		/// <summary> 디버그 바인인 남은 칩 여부 저장 </summary>
		public void SetDebugBuyinReq(bool debug_buyin_req_)
		{
			_debug_buyin_req = debug_buyin_req_;
		}
				
		/// <summary> 참가중인 플레이어의 리스트 리턴 </summary>
		public List<SeatInfo> GetSeatInfoList()
		{
			return _seatInfoList;
		}

		/// <summary> 플레이어 숫자 얻기 </summary>
		public int GetPlayerCount()
		{
			return _seatInfoList.Count;
		}

		/// <summary> 토너먼트 타입인가? </summary>
		public bool IsTour()
		{
			return ModuleGameType.IsTour(_si_no);
		}

		/// <summary> 좌석 수 리턴 </summary>
		public int GetSeatCount()
		{
			return TableCommonFuction.GetSeatCount(_ringType);
		}

		/// <summary> 핸드 히스토리 초기화 (인포 받을때) </summary>
		public void HandHistoryList_Init(int total_hnd_hst_cnt_, long last_stage_no_)
		{
			_hand_hst_count = total_hnd_hst_cnt_;
			_hand_hst_stage_no = last_stage_no_;
		}

		/// <summary> 핸드 히스토리 추가 (핸드가 끝날때) </summary>
		public void HandHistoryList_Add(long stage_no_)
		{
			_hand_hst_count++;
			_hand_hst_stage_no = stage_no_;
		}

		/// <summary> 이모지 카운트 리턴 </summary>
		public int GetEmojiCount()
		{
			return _emojiCount;
		}

		/// <summary> 이모지 카운트 셋 </summary>
		public void SetEmojiCount(int emojiCount_)
		{
			_emojiCount = emojiCount_;
		}

		/// <summary> 이모지 카운트 증가 </summary>
		public void AddEmojiCount()
		{
			_emojiCount++;
		}
		
		/// <summary> 테이블 정보 작기화 </summary>
		public void InitCommon()
		{
			// Clears the same fields as ResetCommon. The two must be kept in step if either
			// changes.
			_stage_no = 0;
			_state = _e_table_state_t.CO_STATE_NONE;
			_cmdState = _e_table_state_t.CO_STATE_NONE;
			_dealer_seat = -1;
			_seatInfoList.Clear();
			_buyin_cmd = null;
			_debug_buyin_req = false;
			_emojiCount = 0;

			// 핸드결과도 이쪽에서 초기화 해주자.
			_hand_hst_count = 0;
			_hand_hst_stage_no = 0;
		}
		

		/// <summary> 테이블의 모든 컨텐츠를 초기화/리스타트 한다. </summary>
		public void ResetData()
		{
			// Order matters here. ResetSystem clears popups using the current _gc_key, and the
			// later resets clear seats, pots, boards and club data.
			ResetSystem();
			ResetPlay();
			ResetCommon();
			ResetGameCO();
			ResetTournament();
			ResetClub();
		}

		/// <summary> 스탠드업 또는 Sit out시 데이터값 리셋 </summary>
		public void ResetByStandUp(bool sitdown_yn_ = false)
		{
			// Only the wait-for-BB packet is cleared; the sitdown flag does not change what is
			// reset.
			_pk_waitBB = null;
		}

		/// <summary> 스테이지 종료시 초기화 </summary>
		public void ClearStageData()
		{
			StageClearCommon();
			StageClearGameCO();
			SetEmojiCount(0);
		}

		/// <summary> 시스템 기능 초기화 </summary>
		public void ResetSystem()
		{
			_arrange_seat = 0;
			_stand_up_req_yn = false;

			_name = string.Empty;
			
			// Reserved popups are keyed by the game-code key. -1 is the "no key" default, so
			// nothing is cleared before a key has been assigned.
			if ( _gc_key != -1 )
			{
				FSMonoSingleton<PopupManager>.Instance.Seq.Clear(_gc_key);
			}
		}

		/// <summary> 플레이 시스템 기능 초기화 </summary>
		public void ResetPlay()
		{
			_rg_Realtime_Result_Final = null;
			_rg_Realtime_Result_Final_end_time = 0;
			_tg_Realtime_Result_Final = null;
			_tg_Realtime_Result_Final_end_time = 0;
		}

		/// <summary> 테이블 정보 초기화 </summary>
		public void ResetCommon()
		{
			_stage_no = 0;
			_state = _e_table_state_t.CO_STATE_NONE;
			_cmdState = _e_table_state_t.CO_STATE_NONE;
			_dealer_seat = -1;
			_seatInfoList.Clear();
			_buyin_cmd = null;
			_debug_buyin_req = false;
			_emojiCount = 0;

			// 핸드결과도 이쪽에서 초기화 해주자.
			_hand_hst_count = 0;
			_hand_hst_stage_no = 0;
		}

		/// <summary> 스테이지 종료시 테이블 정보 초기화 </summary>
		public void StageClearCommon()
		{
			foreach (SeatInfo seatInfo in _seatInfoList)
			{
				// Each seat keeps its place in the list; only its per-stage data is cleared.
				seatInfo.Clear();
			}
			_emojiCount = 0;
		}

		/// <summary> 현재베팅금을 0으로 초기화 </summary>
		public void ResetPlayerCurBetting()
		{
			// 핸드 베팅금 defcault 0
			foreach (var seatInfo in _seatInfoList)
			{
				// Passing null stands for no bet. get_cur_betting skips null lists.
				seatInfo.SetCurBetChips(null);
			}
		}

		/// <summary>
		/// Nothing is reset here; calling this has no effect.
		/// </summary>
		public void ResetPlayerLastAction()
		{
		}

		/// <summary> 내 자리 여부 </summary>
		public bool IsMySeat(int seatIdx_)
		{
			SeatInfo mySeatInfo = GetMySeatInfo();

			if (null == mySeatInfo)
			{
				return false;
			}

			if (-2 == seatIdx_)
			{
				return true;
			}

			return (mySeatInfo.GetRealSeatIndex() == seatIdx_);
		}

		/// <summary> 내 자리 정보 얻기 </summary>
		public SeatInfo GetMySeatInfo()
		{
			foreach (SeatInfo _seatInfo in _seatInfoList)
			{
				if (_seatInfo.IsMySeat())
				{
					return _seatInfo;
				}
			}

			return null;
		}

		/// <summary> 실제 서버에서 내려준 seat값으로 SeatinfoData 얻기 </summary>
		public SeatInfo GetSeatInfoByRealSeatIndex(int realSeatIndex_)
		{
			foreach (SeatInfo _seatInfo in _seatInfoList)
			{
				if (_seatInfo.GetRealSeatIndex() == realSeatIndex_)
				{
					return _seatInfo;
				}
			}

			return null;
		}

		/// <summary> UI에서 표시되는 seitIndex로 SeatinfoData 얻기 </summary>
		public SeatInfo GetSeatInfoDisplaySeatIndex(int displaySeatIndex_)
		{
			foreach (SeatInfo _seatInfo in _seatInfoList)
			{
				if (_seatInfo.GetDisplaySeatIndex() == displaySeatIndex_)
				{
					return _seatInfo;
				}
			}

			return null;
		}

		/// <summary> UserInfo 얻기 </summary>
		public UserInfo GetUserInfo(long user_no_)
		{
			foreach (SeatInfo _seatInfo in _seatInfoList)
			{
				if (null == _seatInfo.GetUserInfo())
				{
					continue;
				}

				if (_seatInfo.GetUserInfo().GetUserNo() == user_no_)
				{
					return _seatInfo.GetUserInfo();
				}
			}

			return null;
		}

		/// <summary> 참가중인 SeatInfo 추가 </summary>
		public void AddSeatInfo(SeatInfo seatInfo_)
		{
			if (null == seatInfo_) return;
			// The capacity comes from the current ring type, not from _max_seat. A seat added to a
			// full table is dropped silently.
			if (IsFull(_ringType)) return;

			// Duplicates are rejected by reference, so the same SeatInfo object can never be
			// listed twice.
			if (_seatInfoList.Contains(seatInfo_)) return;

			_seatInfoList.Add(seatInfo_);

			if (seatInfo_.IsMySeat())
			{
				// When my own seat is added, the pending wait-for-BB info is cleared so an old
				// value is not shown after sitting back down.
				ResetByStandUp(true);
			}
		}

		/// <summary> 참가중인 SeatInfo 제거 </summary>
		public void RemoveSeatInfo(int realSeatIndex_)
		{
			SeatInfo seatInfo = GetSeatInfoByRealSeatIndex(realSeatIndex_);

			if (null != seatInfo)
			{
				if (seatInfo.IsMySeat())
				{
					// When my seat leaves, the pending wait-for-BB info is cleared before the seat
					// is removed.
					ResetByStandUp();
				}
				_seatInfoList.Remove(seatInfo);
			}
		}

		/// <summary> 이 좌석은 꽉 찼는지? </summary>
		public bool IsFull(DataManager.SeatRingType ringType_)
		{
			// The seat count is taken from the given ring type, which may differ from the table's
			// current one.
			if (_seatInfoList.Count >= TableCommonFuction.GetSeatCount(ringType_))
			{
				return true;
			}
			return false;
		}

		/// <summary> 핸드를 진행합니다. </summary>
		public bool IsHandPlaying()
		{
			// A hand counts as playing if any betting-phase bit is set, including the run-it-twice
			// flop and NVN phases.
			if (GlobalFunction.IsExist(((UInt32)_state), ((UInt32)_e_table_state_t.CO_STATE_BET_FIRST))
				|| GlobalFunction.IsExist((UInt32)_state, ((UInt32)_e_table_state_t.CO_STATE_RIT_CONFIRM)))
			{
				return true;
			}

			if (GlobalFunction.IsExist((UInt32)_state, ((UInt32)_e_table_state_t.CO_STATE_BET_SECOND))
				|| GlobalFunction.IsExist((UInt32)_state, ((UInt32)_e_table_state_t.CO_STATE_BET_THIRD))
				|| GlobalFunction.IsExist((UInt32)_state, ((UInt32)_e_table_state_t.CO_STATE_BET_LAST))
				|| GlobalFunction.IsExist((UInt32)_state, ((UInt32)_e_table_state_t.CO_STATE_AII_PROPOSE)))
			{
				return true;
			}

			return false;
		}

		/// <summary> 내 플레이어가 있는지 확인 </summary>
		public bool IsMyPlayerInTable()
		{
			if (null != GetMySeatInfo())
			{
				return true;
			}

			return false;
		}

		// -----[ 시간(Timer)제어 	]-----------------------------------------

		/// <summary> 남는 시간 표시 없애기 </summary>
		public void TimerClearAll()
		{
			foreach (var _seatInfo in _seatInfoList)
			{
				_seatInfo.SetTimer(_e_time.none);
			}
		}

		/// <summary> 특정 좌석의 남는 시간 표시 없애기 </summary>
		public void TimerClear(int seat_idx_)
		{
			foreach (var _seatInfo in _seatInfoList)
			{
				if (_seatInfo.GetRealSeatIndex() == seat_idx_)
				{
					_seatInfo.SetTimer(_e_time.none);
				}
			}
		}

		// -----[ 팝업 제어 	]-----------------------------------------

		/// <summary> 메시지 박스 팝업 </summary>
		public void AddMessageBox(E_MESSAGEBOX_TYPE type, string title_, string strMessage, string btn_ok_ = "", string btn_cancel_ = "", OnCloseMessageBox callback_ = null, object callback_data_ = null, E_MESSAGEBOX_Size size_ = E_MESSAGEBOX_Size.Small)
		{
			HSVariant hsvariant = new HSVariant();
			string title = "popup_instantiate_layer_InGameMessageBoxPopup";
			hsvariant.AppendString("path_prefab", title);
			hsvariant.AppendObject("Type", type);
			hsvariant.AppendString("title", title_);
			hsvariant.AppendString("message", strMessage);

			if (false == string.IsNullOrEmpty(btn_ok_))
			{
				hsvariant.AppendString("btn_ok", btn_ok_);
			}

			if (false == string.IsNullOrEmpty(btn_cancel_))
			{
				hsvariant.AppendString("btn_cancel", btn_cancel_);
			}

			hsvariant.AppendObject("callback", callback_);
			hsvariant.AppendObject("callback_data", callback_data_);
			hsvariant.AppendInt("size",(int)size_);

			FSMonoSingleton<PopupManager>.Instance.Seq.Reserve(
				_gc_key,
				hsvariant,
				EPopupDepth.TopMost);
		}

		public void AddToastMessage(string _message, bool is_warning_)
		{
			HSVariant hsvariant = new HSVariant();
			hsvariant.AppendString("path_prefab", "System/popup_instantiate_layer_Toast_message");
			hsvariant.AppendBool("is_warning", is_warning_);
			hsvariant.AppendString("message", _message);
			
			FSMonoSingleton<PopupManager>.Instance.Seq.Reserve(
				_gc_key,
				hsvariant,
				EPopupDepth.TopMost
			);
		}

		/// <summary> 토너먼트 종료되었음을 알리는 팝업 </summary>
		public void AddPopup_PublicTournamentStopped(string title_, string strMessage_, string btn_ok_, OnCloseMessageBox callback_ = null, object callback_data_ = null)
		{
			AddMessageBox(E_MESSAGEBOX_TYPE.OK, title_, strMessage_, btn_ok_, string.Empty, callback_, callback_data_);
		}

		/// <summary> 토너먼트 종료되었음을 알리는 팝업 </summary>
		public void AddPopup_TournamentStopped(string prize_)
		{
			HSVariant hsvariant = new HSVariant();
			string str = "popup_instantiate_layer_InGameTournamentStoped";
			hsvariant.AppendString("path_prefab", str);
			hsvariant.AppendString("msg", prize_);

			FSMonoSingleton<PopupManager>.Instance.Seq.Reserve(
				_gc_key,
				hsvariant,
				EPopupDepth.TopMost
			);
		}

		// -----[ 게임 코어 정보 ]-----------------------------------------
		

		/// <summary> 최고 베팅 금액 리턴 </summary>
		public long top_stake
		{
			get { return _top_stake; }
			set { _top_stake = value; }
		}

		/// <summary> 모든 플레이어가 올인 상태인가? </summary>
		public bool all_allin { get; set; }

		// 풀상태 통합으로 보드 2개일때 완성된 보드 1로 다시 변경을 위해
		/// <summary> 스테이지 시작 이전, 오픈된 커뮤니티 보드가 몇 개 존재하는가? </summary>
		public int BoardCount
		{
			get
			{
				// Returns 0 when Board1 is empty and 1 when only Board1 has cards. It returns 2
				// only when Board2 also has cards; Board2 is never checked while Board1 is empty.
				if (0 == _communityCards[(int) BoardOrder.First].Count)
				{
					// 보드 0 = 0
					return 0;
				}
				else
				{
					if (0 == _communityCards[(int) BoardOrder.Second].Count)
					{
						// 보드 1 = 5
						return 1;
					}
				}

				return 2;
			}
		}

		// [ 게임 종료 ]--------------------

		/// <summary> 게임 코어 정보 초기화 </summary>
		public void InitGameCO()
		{
			_totalPot = 0L;
			_top_stake = 0L;
			_sidePot.Clear();
			all_allin = false;

			foreach (List<Card> cardList in _communityCards)
			{
				cardList.Clear();
			}
			
			foreach (List<Card> cardList in _ritCards)
			{
				cardList.Clear();
			}
			
			// The community boards are cleared a second time here. The slots themselves remain.
			for (int i = 0; i < _communityCards.Count; i++)
			{
				_communityCards[i].Clear();
			}

			// Packets from the finished hand are dropped so they cannot be replayed against the
			// next one.
			_AIISeatList = null;
			_pk_select_cmd = null;
			_pk_cur_hand_info = null;
			_pk_results = null;
			_pk_waitBB = null;
			_chat_recommand_emoji_pk = null;
		}

		/// <summary> 게임 코어 정보 리셋 (베팅 타입, 블라인드 포함) </summary>
		public void ResetGameCO()
		{
			_bettingType = BettingType.None;
			_smallBlind = 0L;
			_bigBlind = 0L;
			_ante = 0L;
			_totalPot = 0L;
			_top_stake = 0L;
			_sidePot.Clear();
			all_allin = false;

			foreach (List<Card> cardList in _communityCards)
			{
				cardList.Clear();
			}
			
			foreach (List<Card> cardList in _ritCards)
			{
				cardList.Clear();
			}

			_AIISeatList = null;
			_pk_select_cmd = null;
			_pk_cur_hand_info = null;
			_pk_results = null;
			_pk_waitBB = null;
			_chat_recommand_emoji_pk = null;
		}

		/// <summary> 스테이지 종료 초기화 </summary>
		public void StageClearGameCO()
		{
			_totalPot = 0L;
			// 풀다운테이블 Max Pot value 구하기 위해 가장 베팅 금액이 높은 플레이어가 이겼는지를 체크하기 위한
			_top_stake = 0;
			_sidePot.Clear();

			all_allin = false;

			foreach (List<Card> cardList in _communityCards)
			{
				cardList.Clear();
			}
			
			foreach (List<Card> cardList in _ritCards)
			{
				cardList.Clear();
			}

			_AIISeatList = null;
			_pk_select_cmd = null;
			_pk_cur_hand_info = null;
			_pk_results = null;
			_chat_recommand_emoji_pk = null;
		}

		/// <summary> 사이드팟 클리어 </summary>
		public void ClearSidePot()
		{
			_sidePot.Clear();
		}

		/// <summary> 베팅 타입 리턴 </summary>
		public BettingType GetBettingType()
		{
			return _bettingType;
		}

		/// <summary> 베팅 타입 입력 </summary>
		public void SetBettingType(BettingType bettingType_)
		{
			_bettingType = bettingType_;
		}

		/// <summary> 스몰블라인드(게임 옵션의 베팅 타입에 의해 표시가 될 수 있고 안될 수 있다) </summary>
		public long GetSmallBlind()
		{
			return _smallBlind;
		}

		/// <summary> 스몰블라인드 저장 </summary>
		public void SetSmallBlind(long smallBlind_)
		{
			_smallBlind = smallBlind_;
		}

		/// <summary> 빅블라인드(게임 옵션의 베팅 타입에 의해 표시가 될 수 있고 안될 수 있다) </summary>
		public long GetBigBlind()
		{
			return _bigBlind;
		}

		/// <summary> 빅블라인드 저장 </summary>
		public void SetBigBlind(long bigBlind_)
		{
			_bigBlind = bigBlind_;
		}

		/// <summary> 앤티 리턴 </summary>
		public long GetAnte()
		{
			return _ante;
		}

		/// <summary> 앤티 저장 </summary>
		public void SetAnte(long ante_)
		{
			_ante = ante_;
		}

		/// <summary> 토탈 팟 리턴 </summary>
		public long GetTotalPot()
		{
			return _totalPot;
		}
		/// <summary> 토탈 팟 저장 </summary>
		public void SetTotalPot(long pot_)
		{
			_totalPot = pot_;
		}

		/// <summary> 선택 커맨드 리턴 </summary>
		public P_Select_CMD GetSelectCmd()
		{
			return _pk_select_cmd;
		}

		/// <summary> 선택 커맨드 저장 </summary>
		public void SetSelectCmd(P_Select_CMD select_cmd_)
		{
			_pk_select_cmd = select_cmd_;
		}

		/// <summary> 현재 핸드 정보 리턴 </summary>
		public P_CardHand_INFO GetCurHandInfo()
		{
			return _pk_cur_hand_info;
		}

		/// <summary> 현재 핸드 정보 입력 </summary>
		public void SetCurHandInfo(P_CardHand_INFO cur_hand_info_)
		{
			_pk_cur_hand_info = cur_hand_info_;
		}

		/// <summary> 사이드팟 리스트 얻기 </summary>
		public List<long> GetSidePotList()
		{
			return _sidePot;
		}

		/// <summary> 사이드팟 리스트 입력 </summary>
		public void SetSidePotList(List<long> sidePotList_)
		{
			// The caller's list is stored as is, not copied. Later changes made through either
			// reference are seen by both.
			_sidePot = sidePotList_;
		}

		/// <summary> 사이드팟 감소 </summary>
		public void SidePotDecrise(int idx_, long money_)
		{
			if (0 > idx_ || idx_ >= _sidePot.Count)
			{
				return;
			}
			// There is no floor at zero, so subtracting more than the side pot holds leaves a
			// negative value. An out-of-range index is ignored.
			_sidePot[idx_] -= money_;
		}

		/// <summary> 풀다운테이블 할 AI좌석 정보 입력 </summary>
		public void SetAIISeatList(List<sbyte> aIISeatList_)
		{
			_AIISeatList = aIISeatList_;
		}

		/// <summary> 풀다운테이블 할 AI좌석 정보 얻기 </summary>
		public List<sbyte> GetAIISeatList()
		{
			return _AIISeatList;
		}

		/// <summary> 풀다운 시 분배할 AI좌석의 개수 얻기 </summary>
		public int GetAIISeatListCount()
		{
			// A missing list counts as zero seats rather than throwing.
			if (null != _AIISeatList)
			{
				return _AIISeatList.Count;
			}

			return 0;
		}

		/// <summary> 풀다운 시 처리완료된 AI좌석 정보 제거 </summary>
		public void RemoveAIISeatList(sbyte seatIdx_)
		{
			if (null == _AIISeatList)
			{
				return;
			}

			if (_AIISeatList.Contains(seatIdx_))
			{
				// Remove deletes only the first occurrence of the seat index.
				_AIISeatList.Remove(seatIdx_);
			}
		}

		/// <summary> BB after 상태의 플레이어가 있는지? </summary>
		public P_Wait_for_BB_INFO GetWaitBB()
		{
			return _pk_waitBB;
		}

		/// <summary> BB after 상태의 플레이어 설정 </summary>
		public void SetWaitBB(P_Wait_for_BB_INFO pk_waitBB_)
		{
			_pk_waitBB = pk_waitBB_;
		}

		/// <summary> 결과 </summary>
		public List<P_ResultSeatInfo> GetResults()
		{
			return _pk_results;
		}

		/// <summary> 결과 </summary>
		public void SetResults(List<P_ResultSeatInfo> results_)
		{
			_pk_results = results_;
		}

		/// <summary> 채팅 추천 이모지 저장 </summary>
		public void SetChatRecommandEmoji(P_Chat_Reco_Emoji_INFO chat_recommand_emoji_pk_)
		{
			_chat_recommand_emoji_pk = chat_recommand_emoji_pk_;
		}

		/// <summary> 채팅 추천 이모지 획득 </summary>
		public P_Chat_Reco_Emoji_INFO GetChatRecommandEmoji()
		{
			return _chat_recommand_emoji_pk;
		}
		
		/// <summary> 현재 베팅되어있는 벳팅 총합 얻기 </summary>
		public long get_cur_betting()
		{
			long sum = 0;

			// Seats are looked up by real seat index from 0 up to _max_seat - 1. A seat whose real
			// index falls outside that range is not counted.
			for (int seatIndex = 0; seatIndex < GetMaxSeat(); seatIndex++)
			{
				SeatInfo seatInfo = GetSeatInfoByRealSeatIndex(seatIndex);
				if (null != seatInfo)
				{
					List<long> curBetChips = seatInfo.GetCurBetChips();
					if (null != curBetChips)
					{
						for (int boardIndex = 0; boardIndex < curBetChips.Count; boardIndex++)
						{
							// Each seat may hold one bet per board, and all of them are summed.
							// For example, bets of 100 and 100 on two boards add 200.
							sum += curBetChips[boardIndex];
						}
					}
				}
			}
			return sum;
		}

		/// <summary> 토탈 팟 Dead칩 획득 </summary>
		public long get_total_dead_chip()
		{
			long sum = 0;
			for (int seatIndex = 0; seatIndex < GetMaxSeat(); seatIndex++)
			{
				SeatInfo seatInfo = GetSeatInfoByRealSeatIndex(seatIndex);
				if (null != seatInfo)
				{
					sum += seatInfo.GetDeadChip();
				}
			}
			return sum;
		}

		/// <summary> 총 팟 Dead칩 초기화 </summary>
		public void ClearDeadChip()
		{
			// Only seats within 0.._max_seat - 1 are reset, matching the range used by
			// get_total_dead_chip.
			for (int seatIndex = 0; seatIndex < GetMaxSeat(); seatIndex++)
			{
				SeatInfo seatInfo = GetSeatInfoByRealSeatIndex(seatIndex);
				if (null != seatInfo)
				{
					seatInfo.SetDeadChip(0);
				}
			}
		}

		/// <summary> 커뮤니티 카드 그룹 수 얻기 </summary>
		public int GetCommunityGroupCount()
		{
			int count = 0;

			// Counts the boards that hold at least one card, in the range 0 to the number of board
			// slots.
			for (int i = 0, boardMax = _communityCards.Count; i < boardMax; i++)
			{
				if (0 < _communityCards[i].Count)
				{
					count++;
				}
			}

			return count;
		}

		/// <summary> 커뮤니티 보드 카드 얻기 </summary>
		public List<Card> GetCommunityCards(BoardOrder boardOrder)
		{
			return GetCommunityCards((int) boardOrder);
		}

		/// <summary> 커뮤니티 보드 카드 얻기 </summary>
		public List<Card> GetCommunityCards(int boardIndex)
		{
			// A board index at or past the end returns null.
			if (boardIndex < _communityCards.Count)
			{
				return _communityCards[boardIndex];
			}

			return null;
		}

		/// <summary> 커뮤니티 카드 추가 </summary>
		public void AddCommunityCard(int boardIndex, ushort card)
		{
			CardDefine.Number number = CardDefine.GetCardNumber(card);
			CardDefine.Suit suit = CardDefine.GetCardSuit(card);

			// Rejects an unknown board, an unreadable number or suit, and a board that already
			// holds 5 cards. In each case the card is silently dropped.
			if (boardIndex >= _communityCards.Count
			    || CardDefine.Number.None == number
			    || CardDefine.Suit.None == suit
			    || 5 <= _communityCards[boardIndex].Count)
			{
				return;
			}

			// 중복 체크
			for (int i = 0, count = _communityCards[boardIndex].Count; i < count; i++)
			{
				// A card already on this board is ignored, so a repeated packet cannot deal the
				// same card twice.
				if (_communityCards[boardIndex][i].Equals(number, suit))
				{
					return;
				}
			}

			_communityCards[boardIndex].Add(new Card(number, suit));
		}


		public void AddRitCard(int boardIndex, ushort card)
		{
			CardDefine.Number number = CardDefine.GetCardNumber(card);
			CardDefine.Suit suit = CardDefine.GetCardSuit(card);

			// Same limits as the community board: known board, valid card, at most 5 cards.
			if (boardIndex >= _ritCards.Count
			    || CardDefine.Number.None == number
			    || CardDefine.Suit.None == suit
			    || 5 <= _ritCards[boardIndex].Count)
			{
				return;
			}

			// 중복 체크
			for (int i = 0, count = _ritCards[boardIndex].Count; i < count; i++)
			{
				if (_ritCards[boardIndex][i].Equals(number, suit))
				{
					return;
				}
			}

			_ritCards[boardIndex].Add(new Card(number, suit));
		}

		/// <summary> 실제 자리 인덱스로 부터 UI를 배치할 위치의 자리 인덱스를 가져온다 </summary>
		public int ToDisplaySeatIndex(int realSeat_)
		{
			int seatCount = TableCommonFuction.GetSeatCount(_ringType);
			// Adding seatCount keeps the operand non-negative for one wrap. For example, with 9
			// seats, arrange 2 and real seat 8, the result is (2+8+9) mod 9 = 1.
			return MathExtensions.SafeModular(GetArrangeSeat() + realSeat_ + seatCount, seatCount, 0);
		}

		/// <summary> UI상의 인덱스로부터 실제 자리 인덱스를 얻어 옵니다 </summary>
		public int ToRealSeatIndex(int displaySeat_)
		{
			int seatCount = TableCommonFuction.GetSeatCount(_ringType);
			// This is the inverse of ToDisplaySeatIndex. For example, with 9 seats and arrange 2,
			// display seat 1 gives (1-2+9) mod 9 = 8.
			return MathExtensions.SafeModular(displaySeat_ - GetArrangeSeat() + seatCount, seatCount, 0);
		}

		/// <summary> 팝업을 띄워도 되는 상황인지 확인 </summary>
		public bool IsMsgPopupExit()
		{
			if (IsTour() && true == IsMyPlayerInTable())
			{
				//PD요청. 참여중인 토너먼트에서는 일반팝업 안나오도록!
				return true;
			}

			if ((_e_game.none != GetGame())
			    && (_e_table_state_t.CO_STATE_NONE != GetState())
			    && (false == IsState_Quit())
			    && (true == IsMyPlayerInTable()))
			{
				SeatInfo mySeat = GetMySeatInfo();
				// A folded player is treated as out of the hand, so this returns false for them
				// even while the hand is still running.
				if (null != mySeat && mySeat.IsFoldState())
				{
					return false;
				}
				
				return true;
			}
			return false;
		}

		/// <summary> 팝업을 띄워도 되는 상황인지 확인 </summary>
		public bool IsMsgPopupStandup()
		{
			// Unlike IsMsgPopupExit, this applies only to ring games and ignores the fold state.
			if ((ModuleGameType.IsRing(GetSINo()))
			    && (_e_table_state_t.CO_STATE_NONE != GetState())
			    && (false == IsState_Quit())
			    && (true == IsMyPlayerInTable()))
			{
				return true;
			}
			return false;
		}

		#region Tournament
		/// <summary> 토너먼트 정보 초기화 </summary>
		public void ResetTournament()
		{
		}
		
		/// <summary> 토너먼트 타입 리턴 </summary>
		public tour._e_tour_type GetTourType()
		{
			return _tourType;
		}

		/// <summary> 토너먼트 타입 저장 </summary>
		public void SetTourType(tour._e_tour_type type_)
		{
			_tourType = type_;
		}

		/// <summary> 토너먼트 상태 리턴 </summary>
		public tour._e_state GetTourState()
		{
			// With no tour data packet the state reads as none, and SetTourState is then ignored.
			if (null != _tour_data_info)
			{
				return _tour_data_info.state;
			}
			return tour._e_state.none;
		}

		/// <summary> 토너먼트 상태 저장 </summary>
		public void SetTourState(tour._e_state state_)
		{
			if (null != _tour_data_info)
			{
				_tour_data_info.state = state_;
			}
		}

		/// <summary> 토너먼트 시작 상태 확인 </summary>
		public bool IsTournamentStart()
		{
			// Returns true only once a game-start notice has arrived and it is flagged as started.
			return (null != _tour_gamestart_noti && _tour_gamestart_noti.isStart);
		}

		/// <summary> 토너먼트 종료 상태 확인 </summary>
		public bool IsTournamentEnd()
		{
			return _tournamentEnd;
		}

		/// <summary> 토너먼트 종료 상태 저장 </summary>
		public void SetTournamentEnd(bool playEnd_)
		{
			_tournamentEnd = playEnd_;
		}

		/// <summary> 토너먼트 플레이 종료 상태(탈락 또는 우승) 획득 </summary>
		public bool IsTournamentMyPlayEnd()
		{
			return _tournamentMyPlayEnd;
		}

		/// <summary> 토너먼트 플레이 종료 상태(탈락 또는 우승) 저장 </summary>
		public void SetTournamentMyPlayEnd(bool playEnd_)
		{
			_tournamentMyPlayEnd = playEnd_;
		}


		public int get_tour_no()
		{
			return _tour_no;
		}

		public void set_tour_no(int index_)
		{
			_tour_no = index_;
		}

		/// <summary> 토너먼트 종료 시간 리턴 </summary>
		public long GetTounamentEndTime()
		{
			return _tounamentEndTime;
		}

		/// <summary> 토너먼트 종료 시간 저장 </summary>
		public void SetTounamentEndTime(long endTime_)
		{
			_tounamentEndTime = endTime_;
		}

		/// <summary> 토너먼트 현재 레벨 리턴 </summary>
		public int GetCurrentLevel()
		{
			return _currentLevel;
		}

		/// <summary> 토너먼트 현재 레벨 저장 </summary>
		public void SetCurrentLevel(int level_)
		{
			_currentLevel = level_;
		}

		public long GetCurrentBlindsTime()
		{
			return _currentBlindsTime;
		}

		public void SetCurrentBlindsTime(long second_)
		{
			_currentBlindsTime = second_;
		}

		public int GetStopBlindsTime() { return _stopBlindsTime; }
		public void SetStopBlindsTime(int stopTime) { this._stopBlindsTime = stopTime; }

		/// <summary> 토너먼트 다음 스몰블라인드 리턴 </summary>
		public long GetNextSmallBlind()
		{
			return _nextSmallBlind;
		}
		/// <summary> 토너먼트 다음 스몰블라인드 저장 </summary>
		public void SetNextSmallBlind(long nextSmallBlind_)
		{
			_nextSmallBlind = nextSmallBlind_;
		}

		/// <summary> 토너먼트 다음 빅블라인드 리턴 </summary>
		public long GetNextBigBlind()
		{
			return _nextBigBlind;
		}

		/// <summary> 토너먼트 다음 빅블라인드 저장 </summary>
		public void SetNextBigBlind(long nextBigBlind_)
		{
			_nextBigBlind = nextBigBlind_;
		}

		/// <summary> 토너먼트 다음 Ante 리턴 </summary>
		public long GetNextAnte()
		{
			return _nextAnte;
		}

		/// <summary> 토너먼트 다음 Ante 저장 </summary>
		public void SetNextAnte(long nextAnte_)
		{
			_nextAnte = nextAnte_;
		}

		/// <summary> 토너먼트 다음 레벨 리턴 </summary>
		public int GetNextLevel()
		{
			return _nextLevel;
		}

		/// <summary> 토너먼트 다음 레벨 저장 </summary>
		public void SetNextLevel(int level_)
		{
			_nextLevel = level_;
		}

		/// <summary> 토너먼트 리바이 사용 여부 획득  </summary>
		public bool GetUseRebuy()
		{
			return _useRebuy;
		}

		/// <summary> 토너먼트 리바이 사용 여부 저장 </summary>
		public void SetUseRebuy(bool use_)
		{
			_useRebuy = use_;
		}

		/// <summary> 토너먼트 추가바이인 사용 여부 획득  </summary>
		public bool GetUseAddOn()
		{
			return _useAddOn;
		}

		/// <summary> 토너먼트 추가바이인 사용 여부 저장 </summary>
		public void SetUseAddOn(bool use_)
		{
			_useAddOn = use_;
		}

		/// <summary> 바이인 타입 획득 </summary>
		public _e_mtt_rebuy_type GetRebuyType()
		{
			return _rebuyType;
		}

		/// <summary> 바이인 타입 저장 </summary>
		public void SetRebuyType(_e_mtt_rebuy_type type_)
		{
			_rebuyType = type_;
		}

		/// <summary> 추가바이인 타입 획득 </summary>
		public _e_mtt_addon_type GetAddOnType()
		{
			return _addOnType;
		}

		/// <summary> 추바이인 타입 저장 </summary>
		public void SetAddOnType(_e_mtt_addon_type type_)
		{
			_addOnType = type_;
		}

		/// <summary> 브레이크 타임 여부 획득 </summary>
		public bool IsBreakTime()
		{
			return _breakTime;
		}

		/// <summary> 브레이크 타임 저장 </summary>
		public void SetBreakTime(bool breakTime_)
		{
			_breakTime = breakTime_;
		}

		/// <summary> 브레이크 타임 종료 시간 획득 </summary>
		public _s_timer GetBreakEndTime()
		{
			return _breakEndTime;
		}

		/// <summary> 브레이크 타임 종료 시간 저장 </summary>
		public void SetBreakEndTime(_s_timer breakTime_)
		{
			_breakEndTime = breakTime_;
		}

		/// <summary> 바이인(바인) 획득 </summary>
		public int GetBuyin()
		{
			return _buyin;
		}

		/// <summary> 바이인(바인) 저장 </summary>
		public void SetBuyin(int buyin_)
		{
			_buyin = buyin_;
		}

		/// <summary> 수수료 획득 </summary>
		public int GetFee()
		{
			return _fee;
		}

		/// <summary> 수수료 저장 </summary>
		public void SetFee(int fee_)
		{
			_fee = fee_;
		}

		/// <summary> 더블인 여부 획득 </summary>
		public bool GetDoublebuyin()
		{
			return _doublebuyin;
		}

		/// <summary> 더블인 여부리 저장 </summary>
		public void SetDoublebuyin(bool double_)
		{
			_doublebuyin = double_;
		}

		/// <summary> 시작 칩 획득 </summary>
		public int GetStartChips()
		{
			return _startChips;
		}

		/// <summary> 시작 칩 저장 </summary>
		public void SetStartChips(int chips_)
		{
			_startChips = chips_;
		}

		/// <summary> 토너먼트 현재 상태 정보 저장 </summary>
		public void SetTourCurrentInfo(gcs_tco.P_TGM_CURRENT_INFO pk_)
		{
			_currentInfo = pk_;
		}

		/// <summary> 토너먼트 현재 상태 정보 리턴</summary>
		public gcs_tco.P_TGM_CURRENT_INFO GetTourCurrentInfo()
		{
			return _currentInfo;
		}

		/// <summary> 토너먼트 기본 정보 </summary>
		public void SetTourDataInfo(gcs_tco.P_TGM_Tour_Data_Info pk_)
		{
			_tour_data_info = pk_;
		}

		/// <summary> 토너먼트 기본 정보 </summary>
		public gcs_tco.P_TGM_Tour_Data_Info GetTourDataInfo()
		{
			return _tour_data_info;
		}

		/// <summary> 바운티 저장 </summary>
		public void SetBountyType(tour._e_bounty bounty)
		{
			_bounty_type = bounty;
		}

		/// <summary> 바운티 획득 </summary>
		public tour._e_bounty GetBountyType()
		{
			return _bounty_type;
		}
		#endregion

		#region Club
		/// <summary> 클럽 정보 초기화 </summary>
		private void ResetClub()
		{
			// Reset only through ResetData, because this method is private.
			_autoStartPlayerCount = 0;
			_isClubGameStarted = false;
			_clubGameExpireTime = DateTime.MinValue;
			_ratholingTime = 0;
			_autoExtensionRemainCnt = 0;
			_autoCopyRemainCnt = 0;
			_club_data_info = null;
			_join_hand_cnt = 0;
		}

		/// <summary> 서서히 플레이어를 추가하는 시작! 획득 </summary>
		public int GetAutoStartPlayerCount()
		{
			return _autoStartPlayerCount;
		}

		/// <summary> 서서히 플레이어를 추가하는 시작! 저장 </summary>
		public void SetAutoStartPlayerCount(int count_)
		{
			_autoStartPlayerCount = count_;
		}

		/// <summary> 클럽 게임이 처음 시작 하였는가? (최초실행메세지 보낸여부) 리턴</summary>
		public bool IsClubGameStarted()
		{
			return _isClubGameStarted;
		}

		/// <summary> 클럽 게임이 처음 시작 하였는가? (최초실행메세지 보낸여부) 저장</summary>
		public void SetClubGameStarted(bool start_)
		{
			_isClubGameStarted = start_;
		}

		/// <summary> 종료예정 시간 획득 </summary>
		[CanBeNull]
		public DateTime GetClubGameExpireTime()
		{
			return _clubGameExpireTime;
		}

		/// <summary> 종료예정 시간 저장 </summary>
		public void SetClubGameExpireTime(DateTime time_)
		{
			_clubGameExpireTime = time_;
		}

		/// <summary> 클럽 게임 혼자 남았을 때 자동 종료 시간 획득 </summary>
		public int GetRatholingTime()
		{
			return _ratholingTime;
		}
		/// <summary> 클럽 게임 혼자 남았을 때 자동 종료 시간 저장 </summary>
		public void SetRatholingTime(int timeSec_)
		{
			_ratholingTime = timeSec_;
		}

		/// <summary> 클럽 게임 자동 연장 남 획득 </summary>
		public byte GetAutoExtensionRemainCount()
		{
			return _autoExtensionRemainCnt;
		}
		/// <summary> 클럽 게임 자동 연장 남 저장 </summary>
		public void SetAutoExtensionRemainCount(byte count_)
		{
			_autoExtensionRemainCnt = count_;
		}

		/// <summary> 클럽 게임 자동 복제 남 획득 </summary>
		public byte GetAutoCopyRemainCount()
		{
			return _autoCopyRemainCnt;
		}
		/// <summary> 클럽 게임 자동 복제 남 저장 </summary>
		public void SetAutoCopyRemainCount(byte count_)
		{
			_autoCopyRemainCnt = count_;
		}

		/// <summary> 클럽 게임 자동 종료 카운트 다운에 사용할 종료까지 남은 초 획득(음수면 예정없음) </summary>
		public int GetClubGameRemainSeconds()
		{
			// The result is negative once the expire time has passed. It is also negative when no
			// expire time has been set, because the default is DateTime.MinValue.
			var timeSpan = _clubGameExpireTime - System.DateTime.Now.ToLocalTime();
			return (int)timeSpan.TotalSeconds;
		}

		/// <summary> 연합 게임 만들 수 있는 권한 체크 </summary>
		public bool IsCanMakeUnionGame()
		{
			// Making a union game requires the club to belong to a union (a non-zero union value)
			// and also requires the club data flag.
			if (0 == LazySingleton<ClubManager>.Instance.get_club_union(GetClubNo()))
			{
				return false;
			}

			if (null == _club_data_info)
			{
				return false;
			}

			return _club_data_info.IsCanMakeUnionGame;
		}

		/// <summary> 클럽게임 만들 수 있는 권한 체크 </summary>
		public bool IsCanMakeClubGame()
		{
			if (null == _club_data_info)
			{
				return false;
			}

			// Reads the same union flag as IsCanMakeUnionGame but skips the union membership
			// check.
			return _club_data_info.IsCanMakeUnionGame;
		}
		#endregion

		/// <summary> 사용한 타임뱅크 시간 체크 </summary>
		public ushort GetUsedTimeBankSecs()
		{
			// _table_data_info is dereferenced before any null check, so it must be set before
			// this is called.
			if (!_table_data_info.time_bank_yn)
			{
				return 0;
			}
			if (null == _game_table)
			{
				return 0;
			}
			var myPlayerSeat = _game_table.GetPlayerSeatController().GetMyPlayerSeat();
			// The seat is a Unity object, so it is tested with IsAssigned rather than a plain null
			// check. This also covers a destroyed object.
			if (Util.UnityObjectExtensions.IsAssigned(myPlayerSeat))
			{
				return myPlayerSeat.GetUsedTimeBankSecs();
			}
			return 0;
		}

		/// <summary>  테이블 프리퍼런스 저장 </summary>
		public void AddTablePrefs(TablePref key_, HSVariant value_)
		{
			// Removing the key first turns Add into a replace. Dictionary.Add would throw on an
			// existing key.
			RemoveTablePrefs(key_);

			_table_prefs.Add(key_, value_);
		}

		/// <summary> 제한된 VPIP 비율 </summary>
		public int GetRestrictVpipBps()
		{
			if (null == _club_data_info)
			{
				return 0;
			}

			return _club_data_info.restrict_vpip_bps;
		}
		
		/// <summary> 제한된 VPIP 핸드수 </summary>
		public int GetRestrictVpipHand()
		{
			if (null == _club_data_info)
			{
				return 0;
			}

			return _club_data_info.restrict_vpip_hand;
		}

		/// <summary> 테이블 프리퍼런스 제거 </summary>
		public bool RemoveTablePrefs(TablePref key_)
		{
			// Returns false when the key was absent, so callers can tell whether anything was
			// removed.
			if (false == _table_prefs.ContainsKey(key_))
			{
				return false;
			}

			_table_prefs.Remove(key_);

			return true;
		}

		/// <summary> 테이블 프리퍼런스 보유 확인 </summary>
		public bool HasTablePrefs(TablePref key_)
		{
			return _table_prefs.ContainsKey(key_);
		}

		/// <summary> 바운티 사용여부 체크 </summary>
		public bool IsBounty()
		{
			return _e_bounty.none != _bounty_type;
		}

		/// <summary> 논서버 프리퍼런스 획득 </summary>
		public HSVariant GetTablePrefs(TablePref key_)
		{
			// A missing key returns null instead of throwing.
			if (false == HasTablePrefs(key_))
			{
				return null;
			}

			return _table_prefs[key_];
		}

		/// <summary> 재접속 시도 </summary>
		public void Reconnect()
		{
			// The table number is reset first, which in a multi-game process is also sent to the
			// other process. The relay disconnect is requested before ResetData, because ResetData
			// does not clear _gc_key and the call needs it.
			SetTableNo(0);
			GetSession()?.SetNoUse(false);
			LazySingleton<SocketManager>.Instance.req_relay_disconnect(_gc_key);
			// ResetData clears the seats, boards and club data but keeps the game table reference,
			// the session and the server address, which are needed for the new connection.
			ResetData();
			GameTable gameTable = GetGameTable();

			// 게임테이블 존재하면 켜진 팝업을 닫는다.(게임컨텐츠 넘어가서 게임테이블 켜지기 전까지 바닥에 깔린 게임테이블 액션 동작 방지)
			if (null != gameTable)
			{
				TablePopupController tpc = gameTable.GetTablePopupController();

				if (null != tpc)
				{
					// Popups are closed with the tour number still held, because ResetTournament
					// does not clear it. The table number passed here is already 0.
					tpc.ClosePopups(get_tour_no(), GetTableNo(), false);
				}
			}

			// The connection is started only after all state is cleared, so packets from the new
			// session land on a clean table.
			GetSession()?.TryConnect(true);
		}
		
		/// <summary> 총 상금 문자열 얻기 </summary>
		public string GetString_TotalPrize()
		{
			// 공개 토너먼트 인포 패킷 상금액 표시 (총 상금액 처리는 네이티브 처리)
			if (Public_game_yn)
			{
				// A public game shows an empty string when there is no prize info. A club game
				// shows "0" instead.
				if (null == _tour_prize_info)
				{
					return "";
				}

				// Public games build the prize text from the award type, the prize name and the
				// multi-prize list. A missing name is passed as an empty string.
				return GlobalTourManager.ToPrizeString(_tour_prize_info.award_ty, _tour_prize_info.total_prize_amount, _tour_prize_info.total_prize_name ?? "", _tour_prize_info.total_prize_is_same_all, _tour_prize_info.multi_prize_list, true);
			}
			else
			{
				if (null == _tour_prize_info)
				{
					return "0";
				}

				// Club games show only the total amount, formatted in this club's currency.
				return GlobalFunction.DisplayCash(GetClubNo(), _tour_prize_info.total_prize_amount);
			}
		}

		/// <summary> 다음 순위 달성시 받을 상금 문자열 얻기 </summary>
		public string GetString_NextPrize()
		{
			if (null != _tour_player_info)
			{
				// A next-rank prize paid in club chips is shown as cash for this club. Any other
				// type is shown as a satellite prize.
				if (_e_currency.club_chip == _tour_player_info.itm_next_rank_prize_ty)
				{
					// 클럽칩으로 표시
					return GlobalFunction.DisplayCash(GetClubNo(), _tour_player_info.itm_next_rank_prize_amount);
				}
				else
				{
					return GlobalTourManager.GetSatellitePrize(_tour_player_info.itm_next_rank_prize_ty, _tour_player_info.itm_next_rank_prize_amount, _tour_player_info.itm_next_rank_prize_name, true);
				}
			}
			// With no player info, the next prize is shown as an empty string.
			return "";
		}
	}
}
