/*
 * Holds the client's shared data and constants in one scene object. It issues sequence keys and
 * keeps cached lookups: membership reward rows, per-club alert flags, per-club game-list state,
 * tournament blind structures and profile labels. It also holds a small named table store that
 * Awake fills with a GameLists and a DisplayInfo instance, read back through GetTable. Awake must
 * run first, because it creates the Notify instance that Clear and the Notify_ methods use. Clear
 * resets the per-session caches, and SetInviteEarn starts a coroutine that raises signals when the
 * invite event starts and ends.
 */
using RALVEREL.ClubGameList;
using Localization;
using static RALVEREL.lcs_mtt;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
	/// <summary>
	/// Uses Awake and StartCoroutine, so it runs as a component. All other state lives in instance
	/// fields, apart from the static SendMembership object, the static alarm counters and the
	/// static string fields.
	/// </summary>
	public class DataManager : FSMonoSingleton<DataManager>
	{
		/// <summary>
		/// Last key handed out by alloc_sequential_key. It starts at 0, so the first call returns
		/// 1.
		/// </summary>
		private int sequential_key;

		/// <summary>
		/// Returns the next key in the range 1 to 2147480000 and then wraps back to 1. For example,
		/// when the field holds 2147480000 the increment gives 2147480001, which is above MAX_KEY,
		/// so 1 is stored and returned. The field is private and only changed here, so 0 and
		/// negative values are never returned.
		/// </summary>
		public int alloc_sequential_key()
		{
			int MAX_KEY = 2147480000;

			sequential_key++;

			// The limit sits below int.MaxValue, so the increment can never overflow before this
			// check resets it.
			if (MAX_KEY < sequential_key)
			{
				sequential_key = 1;
			}

			return sequential_key;
		}

		/// <summary>
		/// Same idea for a 16-bit key in the range 1 to 65535, with its own counter in
		/// sequential_key_2.
		/// </summary>
		public ushort alloc_sequential_key_2()
		{
			sequential_key_2++;

			// Incrementing a ushort at 65535 wraps to 0, and 0 is skipped so a returned key is
			// never 0.
			if (sequential_key_2 == 0)
			{
				sequential_key_2 = 1;
			}

			return sequential_key_2;
		}

		/// <summary>
		/// Plain string tags kept as constants so every caller uses the same spelling for each
		/// share-code kind.
		/// </summary>
		public const string _share_a_code_refer_a_friend = "uid";
		public const string _share_a_code_club = "club";
		public const string _share_a_code_satellite = "satellite";
		public const string _share_a_code_tour_result = "tour_result";

		/// <summary>
		/// A deep-link key/value pair. The constructor and Clear both set empty strings, but Set
		/// stores whatever it is given, including null.
		/// </summary>
		public class DLinkInfo
		{
			public string key { get; set; }             // Deeplink key
			public string value { get; set; }           // Deeplink value

			public DLinkInfo()
			{
				key = "";
				value = "";
			}

			/// <summary>
			/// Overwrites both parts together, so key and value always come from the same call.
			/// </summary>
			public void Set(string key_, string value_)
			{
				key     = key_;
				value   = value_;
			}

			public void Clear()
			{
				key     = "";
				value   = "";
			}			
		}
		/// <summary>
		/// Lives for the whole life of this object and is not reset by DataManager.Clear.
		/// </summary>
		public DLinkInfo dlink = new DLinkInfo();
		public List<string> dlink_old = new List<string>();

		/// <summary>
		/// Static, so every DataManager instance and every caller shares one membership list, and
		/// DataManager.Clear does not empty it.
		/// </summary>
		public static readonly DataManager_SendMembership SendMembership = new DataManager_SendMembership();

		/// <summary>
		/// A list of membership reward rows, each with a grade, a day count, a jewel amount and a
		/// gp_no. Rows are looked up by position or by gp_no.
		/// </summary>
		public class DataManager_SendMembership
		{
			public class Data
			{
				public _e_user_membership grade { get; set; }
				/// <summary>
				/// A row built outside Add keeps -1 in every field it does not set. Add always sets
				/// all four fields.
				/// </summary>
				public int day { get; set; } = -1;
				public int jewel { get; set; } = -1;
				public int gp_no { get; set; } = -1;

				public override string ToString()
				{
					return $"grade : {grade.ToString()}, day : {day}, jewel : {jewel}, gp_no : {gp_no}";
				}
			}

			public List<Data> Datas
			{
				get
				{
					return _datas;
				}
			}

			public void Clear()
			{
				_datas.Clear();
			}

			/// <summary>
			/// Appends without checking gp_no, so duplicate gp_no values can exist. GetByGpNo and
			/// GetDiamond then return the earliest matching row.
			/// </summary>
			public void Add(_e_user_membership grade, int day, int jewel, int gp_no)
			{
				_datas.Add(new Data() { grade = grade, day = day, jewel = jewel, gp_no = gp_no });
			}

			/// <summary>
			/// Bounds-checked access: any index below 0 or at or beyond Count gives null instead of
			/// throwing.
			/// </summary>
			public Data Get(int i)
			{
				if (0 > i || i >= _datas.Count)
				{
					return null;
				}

				return _datas[i];
			}

			/// <summary>
			/// First throws when no row matches, and the catch turns that into null. A null match
			/// and an empty list both return null.
			/// </summary>
			public Data GetByGpNo(int gp_no)
			{
				try
				{
					return _datas.First(x => x.gp_no == gp_no);
				}
				catch
				{
					return null;
				}
			}

			/// <summary>
			/// Returns the jewel count of the first row with this gp_no, or 0 when there is none.
			/// An existing row whose jewel is -1 returns -1, not 0.
			/// </summary>
			public int GetDiamond(int gp_no)
			{
				int t_idx = _datas.FindIndex(x => x.gp_no == gp_no);

				if(-1 == t_idx)
				{
					return 0;
				}

				var t_point = Get(t_idx);

				if(null == t_point)
				{
					return 0;
				}

				return t_point.jewel;
			}

            /// <summary>
            /// Picks a localization key from the grade and the day count. Standard uses the "s_"
            /// key family and platinum the plain one. Only 30, 60 and 90 days are mapped; any other
            /// grade or day falls through to an empty string. For example, platinum with 60 days,
            /// two_line_yn_ true and short_yn_ false gives "label_reward_membership_60_2".
            /// </summary>
            public string GetLocalizedString(_e_user_membership grade, int day, bool two_line_yn_ = false, bool short_yn_ = false)
            {
                switch (grade)
                {
                    case _e_user_membership.standard:
						switch (day)
						{
							case 30:
								// short_yn_ is checked before two_line_yn_, so when both are true
								// the short "_3" text wins.
								if(short_yn_)
                                {
									return LocalizationService.Instance.GetTextByKey("label_reward_s_membership_30_3");
								}

								if (two_line_yn_)
								{
									return LocalizationService.Instance.GetTextByKey("label_reward_s_membership_30_2");
								}

								return LocalizationService.Instance.GetTextByKey("label_reward_s_membership_30");
							case 60:
								if (short_yn_)
								{
									return LocalizationService.Instance.GetTextByKey("label_reward_s_membership_60_3");
								}

								if (two_line_yn_)
								{
									return LocalizationService.Instance.GetTextByKey("label_reward_s_membership_60_2");
								}

								return LocalizationService.Instance.GetTextByKey("label_reward_s_membership_60");
							case 90:
								if (short_yn_)
								{
									return LocalizationService.Instance.GetTextByKey("label_reward_s_membership_90_3");
								}

								if (two_line_yn_)
								{
									return LocalizationService.Instance.GetTextByKey("label_reward_s_membership_90_2");
								}

								return LocalizationService.Instance.GetTextByKey("label_reward_s_membership_90");
						}
						// An unmapped day count leaves the switch here and ends at the
						// empty-string return below.
						break;
					case _e_user_membership.platinum:
                        switch (day)
                        {
                            case 30:
                                if (short_yn_)
                                {
                                    return LocalizationService.Instance.GetTextByKey("label_reward_membership_30_3");
                                }

                                if (two_line_yn_)
                                {
                                    return LocalizationService.Instance.GetTextByKey("label_reward_membership_30_2");
                                }

                                return LocalizationService.Instance.GetTextByKey("label_reward_membership_30");
                            case 60:
                                if (short_yn_)
                                {
                                    return LocalizationService.Instance.GetTextByKey("label_reward_membership_60_3");
                                }

                                if (two_line_yn_)
                                {
                                    return LocalizationService.Instance.GetTextByKey("label_reward_membership_60_2");
                                }

                                return LocalizationService.Instance.GetTextByKey("label_reward_membership_60");
                            case 90:
                                if (short_yn_)
                                {
                                    return LocalizationService.Instance.GetTextByKey("label_reward_membership_90_3");
                                }

                                if (two_line_yn_)
                                {
                                    return LocalizationService.Instance.GetTextByKey("label_reward_membership_90_2");
                                }

                                return LocalizationService.Instance.GetTextByKey("label_reward_membership_90");
                        }
                        break;
                }

                // Callers get string.Empty for any grade other than standard or platinum, and for
                // any unmapped day count.
                return string.Empty;
            }

            /// <summary>
            /// Backing list for Datas. Datas returns this same list, so callers can change it
            /// directly.
            /// </summary>
            private List<Data> _datas = new List<Data>();
		}

		/// <summary>
		/// Wait 최대 시간. 이 이상 기다려도 Table의 초대 UI가 안 보이면 Loading UI를 표시한다.
		/// </summary>
		public const float MAX_LOADING_UI_WAIT_TIME = 10.0f;

        /// <summary>
        /// 설정한 시간 이상인 경우에만 Loading 을 보여줍니다.
        /// </summary>
        public const float MAX_LOADING_UI_DELAY_SHOW_TIME = 5.0f;

        /// <summary>
        /// 클럽 이미지 업로드 최대 시간.
        /// </summary>
        public const float MAX_LOADING_UI_UPLOAD_CLUB_IMAGE_TIME = 10.0f;

		/// <summary>
		/// Buy-In 최소 금액 = BB * 20
		/// </summary>
		public const int MINIMUM_BUY_IN_BIG_BLIND = 20;

		/// <summary>
		/// Buy-In 최대 금액 = BB * 100
		/// </summary>
		public const int MAXIMUM_BUY_IN_BIG_BLIND = 100;

		/// <summary>
		/// RunItMultipleTimes
		/// </summary>
		public const int MAX_RUN_IT_MUTIPLE_TIME = 3;

        public const int MAX_PAGE_REQ_ITEM_COUNT = 20;
        public const int MAX_PAGE_SHOW_ITEM_COUNT = 20;
        /// <summary>
        /// Derived from the show count, so it is 10 while that count is 20.
        /// </summary>
        public const int MAX_PAGE_SHOW_CHECK_COUNT = MAX_PAGE_SHOW_ITEM_COUNT / 2;

		public class Notify
		{
            /// <summary>
            /// Only the leaderboard-launching flag feeds this at present, so it returns exactly
            /// what IsNotifyLeaderboardLaunching returns.
            /// </summary>
            public bool IsNotifyAny(int club_no_)
            {
				return IsNotifyLeaderboardLaunching(club_no_);
            }

			/// <summary>
			/// Players, agents and super agents never see this notice, whatever the stored flag
			/// says. Every other role gets the flag.
			/// </summary>
			public bool IsNotifyLeaderboardLaunching(int club_no_)
			{
				var t_role = ClubManager.Instance.GetRole(club_no_);
				if (ModuleClub.IsPlayer(t_role) ||
					ModuleClub.IsAgent(t_role) ||
					ModuleClub.IsSuperAgent(t_role))
				{
					return false;
				}

				return _leaderboard_launching;
			}

			/// <summary>
			/// Keeps the in-memory flag and PlayerPrefs in step, saving 1 for on and 0 for off, so
			/// the choice survives a restart.
			/// </summary>
			public void SetNotifyLeaderboardLaunching(bool on_)
            {
				_leaderboard_launching = on_;
				PlayerPrefs.SetInt(GlobalFunction.GetPlayerPrefsStr_leaderboard_alert(), on_ ? 1 : 0);
			}

			public Notify()
			{
				// Only a stored 1 counts as on. When no value has been saved yet, the integer
				// value of _e_toggle_onoff.on is used as the default.
				_leaderboard_launching = (1 == PlayerPrefs.GetInt(GlobalFunction.GetPlayerPrefsStr_leaderboard_alert(), (int)_e_toggle_onoff.on)) ? true : false;
			}

			public void Clear()
            {
			}

            #region variable
            private bool _leaderboard_launching;

			#endregion
		}

		/// <summary>
		/// Created in Awake, so Clear and the Notify_ methods need Awake to have run first.
		/// </summary>
		public Notify _notify;

		/// <summary>
		/// A value type with five alert flags for one club. Every change made through _alerts has
		/// to copy the struct out, modify it and store it back.
		/// </summary>
		public struct _s_alert
		{
			private bool sys_inbox;
			private bool club_inbox;
			private bool chip_request;
			private bool member_request;
			private bool admin;

			public _s_alert(bool sys_inbox_, bool club_inbox_, bool chip_request_, bool member_request_, bool admin_yn_)
			{
				sys_inbox = sys_inbox_;
				club_inbox = club_inbox_;
				chip_request = chip_request_;
				member_request = member_request_;
				admin = admin_yn_;
			}

			/// <summary>
			/// Returns true when at least one of the five flags is set, and false only when all of
			/// them are off.
			/// </summary>
			public bool IsOn_for_all()
			{
				if (false == sys_inbox &&
					false == club_inbox &&
					false == chip_request &&
					false == member_request &&
					false == admin)
				{
					return false;
				}

				return true;
			}

			/// <summary>
			/// Sets the system and club inbox flags in one call. The other flags are left as they
			/// were.
			/// </summary>
			public void set_inbox(bool sys_inbox_, bool club_inbox_)
			{
				sys_inbox = sys_inbox_;
				club_inbox = club_inbox_;
			}

			public void set_sys(bool sys_inbox_)
			{
				sys_inbox = sys_inbox_;
			}

			public void set_club(bool club_inbox_)
			{
				club_inbox = club_inbox_;
			}

			public bool IsOn_inbox()
			{
				if (false == sys_inbox && false == club_inbox)
				{
					return false;
				}

				return true;
			}

			public bool IsOn_sys_inbox()
			{
				return sys_inbox;
			}

			public bool IsOn_club_inbox()
			{
				return club_inbox;
			}

			public void set_chip_request(bool chip_request_)
			{
				chip_request = chip_request_;
			}

			public bool IsOn_chip_request()
			{
				return chip_request;
			}

			public void set_member_request(bool member_request_)
			{
				member_request = member_request_;
			}

			public bool IsOn_member_request()
			{
				return member_request;
			}

			public void set_admin(bool admin_yn_)
			{
				admin = admin_yn_;
			}

			public bool IsOn_admin()
			{
				return admin;
			}
		}

		/// <summary>
		/// One alert record per club number. The Alert_ methods below are the only shown code that
		/// reads or writes it.
		/// </summary>
		public Dictionary<int, _s_alert> _alerts = new Dictionary<int, _s_alert>();


		/// <summary>
		/// 최대 게임 접속 개수(탭 수)
		/// </summary>
		public const int MAX_GAME_COUNT = 3;

		/// <summary>
		/// BGM : 1
		/// </summary>
		public const int MAX_CHANNEL_MUSIC = 1;

		/// <summary>
		/// Effect : 멀티 - 10개
		/// </summary>
		public const int MAX_CHANNEL_EFFECT = 10;

		/// <summary>
		/// Loop Effect : 1개만 사용
		/// </summary>
		public const int MAX_CHANNEL_LOOP = 1;

		/// <summary>
		/// Pause 상태에서 플레이 시키는 Effect : 1개만 사용
		/// </summary>
		public const int MAX_IGNOREPAUSE_EFFECT = 1;

		#region Game Const
		/// <summary>
		/// Gizmo 텍스트 크기.
		/// </summary>
		public const float GIZMO_SIZE = 20;

		/// <summary>
		/// Gizmo 텍스트 오프셋. Gizmo 사이즈의 절반 이상 값이 되어야 한다.
		/// </summary>
		public const float GIZMO_TEXT_OFFSET = 10;

		/// <summary>
		/// Action 텍스트 표시 시간.
		/// </summary>
		public const float ACTION_TEXT_DISPLAY_TIME = 1.5f;

		/// <summary>
		/// 이모티콘 텍스트 표시 시간.
		/// </summary>
		public const float EMOTICON_DISPLAY_TIME = 1.2f;

		/// <summary>
		/// 홀 카드 딜링 애니메이션 시간.
		/// </summary>
		public const float HOLE_CARD_DEALING_ANIMATION_TIME = 0.8f;

		/// <summary>
		/// 홀 카드 롤링 시작 전 대기 시간.
		/// </summary>
		public const float HOLE_CARD_ROLLING_DELAY_TIME = 0.5f;

		/// <summary>
		/// 홀 카드 롤링 애니메이션 시간.
		/// </summary>
		public const float HOLE_CARD_ROLLING_ANIMATION_TIME = 0.25f;

		/// <summary>
		/// 내 홀 카드 폴드 애니메이션 시간.
		/// </summary>
		public const float HOLE_CARD_MINE_FOLD_ANIMATION_TIME = 0.25f;

		/// <summary>
		/// 홀 카드 폴드 애니메이션 시간.
		/// </summary>
		public const float HOLE_CARD_FOLD_ANIMATION_TIME = 0.25f;

		/// <summary>
		/// 홀 카드 이동 애니메이션 시간.
		/// </summary>
		public const float HOLE_CARD_ANIMATION_TIME = 0.25f;

		/// <summary>
		/// 홀 카드 이동 애니메이션 딜레이 시간.
		/// </summary>
		public const float HOLE_CARD_ANIMATION_DELAY = 0.02f;

		/// <summary>
		/// 홀 카드 하이라이트 애니메이션 시간.
		/// </summary>
		public const float HOLE_CARD_HIGHLIGHT_ANIMATION_TIME = 0.2f;

		/// <summary>
		/// 커뮤니티 카드 애니메이션 시간.
		/// </summary>
		public const float COMMUNITY_CARD_ANIMATION_TIME = 0.6f;

		/// <summary>
		/// 커뮤니티 Flop 카드 애니메이션 시간.
		/// </summary>
		public const float COMMUNITY_FLOP_CARD_ANIMATION_TIME = 0.6f;

		/// <summary>
		/// 커뮤니티 Turn 카드 애니메이션 시간.
		/// </summary>
		public const float COMMUNITY_TURN_CARD_ANIMATION_TIME = 0.25f;

		/// <summary>
		/// 커뮤니티 River 카드 애니메이션 시간.
		/// </summary>
		public const float COMMUNITY_RIVER_CARD_ANIMATION_TIME = 0.4f;

		/// <summary>
		/// 커뮤니티 하이라이트 애니메이션 시간.
		/// </summary>
		public const float COMMUNITY_HIGHLIGHT_ANIMATION_TIME = 0.2f;

		/// <summary>
		/// 커뮤니티 Rabbit Hunt 애니메이션 시간.
		/// </summary>
		public const float COMMUNITY_RABBITHUNT_ANIMATION_TIME = 0.6f;

		/// <summary>
		/// 마지막 액션배팅금의 애니메이션 시간.
		/// </summary>
		public const float LAST_ACTION_ANIMATION_TIME = 0.1f;

		/// <summary>
		/// 배팅칩들이 팟으로 모이는 delay
		/// </summary>
		public const float ALL_BETTING_CHIPS_MOVE_TO_POT_DELAY = 0.7f;

		/// <summary>
		/// 폴드 애니메이션 시간.
		/// </summary>
		public const float FOLD_ANIMATION_TIME = 0.3f;

		/// <summary>
		/// 앤티 칩이 표시 되기까지의 간격.
		/// </summary>
		public const float ANTE_CHIP_DISPLAY_TIME = 0.2f;

		/// <summary>
		/// 블라인드 칩 애니메이션 대기 시간.
		/// </summary>
		public const float BLIND_CHIP_ANIMATION_DELAY = 0.7f;

		/// <summary>
		/// 플레이어 칩들이 팟으로 이동하는 시간.
		/// </summary>
		public const float CHIP_MOVE_TO_POT_ANIMATION_TIME = 0.8f;

		/// <summary>
		/// 팟의 칩들이 플레이어로 이동하는 시간.
		/// </summary>
		public const float CHIP_MOVE_TO_PLAYER_ANIMATION_TIME = 0.8f;

		/// <summary>
		/// 베팅칩이 현재 배팅금으로 이동하기 전 딜레이
		/// </summary>
		public const float CHIP_MOVE_TO_CUR_BETTING_BEFORE_DELAY = 0.7f;

		/// <summary>
		/// 베팅칩이 현재 배팅금으로 이동하는 시간.
		/// </summary>
		public const float CHIP_MOVE_TO_CUR_BETTING_ANIMATION_TIME = 0.3f;

		/// <summary>
		/// 칩이 배팅대상으로부터 Refund(반환)되는 시간.
		/// </summary>
		public const float CHIP_MOVE_TO_RETURN_ANIMATION_TIME = 0.2f;

		/// <summary>
		/// 칩이 배팅대상으로부터 Refund(반환)되기 전 대기 시간.
		/// </summary>
		public const float CHIP_MOVE_TO_RETURN_WAIT_TIME = 0.3f;

		/// <summary>
		/// 칩 이동 간격.
		/// </summary>
		public const float CHIP_MOVE_INTERVAL = 1.5f;

		/// <summary>
		/// 보드 간격 (Run it 2 or 3 times).
		/// </summary>
		public const float BOARD_INTERBAL = 2.0f;

		/// <summary>
		/// 획득한 칩이 이동하는 시간.
		/// </summary>
		public const float ACQUIRED_CHIPS_ANIMATION_TIME = 1.3f;

		/// <summary>
		/// Win  애니메이션 표현 시간
		/// </summary>
		public const float WIN_DISPLAY_TIME = 2.5f;

		/// <summary>
		/// RunItMulti 에 대한 Win  애니메이션 표현 시간
		/// </summary>
		public const float RUNITMULTI_WIN_DISPLAY_TIME = 3.5f;

		/// <summary>
		/// 딜러 버튼 이동하는 시간.
		/// </summary>
		public const float DEALER_BUTTON_MOVE_TIME = 0.8f;

		/// <summary>
		/// 최초 시간은통 시간(15 sec).
		/// </summary>
		public const ushort TIME_BANK = 15;

		/// <summary>
		/// 타임아웃. 게임룸에서 빠져나가는 시간.
		/// </summary>
		public const float BUY_IN_TIME_LIMIT = 10.0f;

		/// <summary>
		/// 최초에 바이인 호출 전. 프로필 팝업 or 게시판 리스트 팝업이 닫히고 나서 몇 초 있다가 리퀘스트.
		/// </summary>
		public const float BUY_IN_POPUP_DELAY = 6.0f;
		#endregion

		#region Etc Const
		public const int ACTION_BUTTON_COUNT = 3;

		public const string ICON_SPRITE_NAME_GOLD = "coin_icon";
		public const string ICON_SPRITE_NAME_GOLD_CHIP = "chip1";
		#endregion

        public readonly EventInviteEarnInfo InviteEarnInfo = new EventInviteEarnInfo();

		/// <summary>
		/// Tracks the start, end and brand of the invite-earn event read from a JSON string. Each
		/// change is announced through the EventParadiseReferer signal.
		/// </summary>
		public class EventInviteEarnInfo
        {
			private System.DateTime _startTime;
			private System.DateTime _endTime;
			private string          _brand;

			private bool _isAlert;
			public bool IsAlert
            {
				get { return _isAlert; }
				// Emits the signal only when the value really changes, so setting the same value
				// again does nothing.
				set
                {
					if (_isAlert == value)
						return;

					_isAlert = value;
					Notify();
				}
            }
			/// <summary>
			/// Expects JSON with numeric start and end fields and a brand string, as in InviteEarn.
			/// A successful parse stores the converted local times and emits one signal.
			/// </summary>
			public void SetPeriod(string periodValue)
            {
				try
				{
					var invite = Newtonsoft.Json.JsonConvert.DeserializeObject<InviteEarn>(periodValue);
					_startTime = GlobalTimeManager.ToLocalTime(invite.start, true);
					_endTime = GlobalTimeManager.ToLocalTime(invite.end, true);
					_brand = invite.brand;

					Notify();
				}
				catch (System.Exception e)
				{
					// When parsing fails, start is set to DateTime.MaxValue and end to
					// DateTime.MinValue, so IsRunPeriod and IsRunEvent both report false. No
					// signal is emitted.
					HSDebug.ErrLog("Paradise", $"Deserialize Error \n{e}");
					_startTime = System.DateTime.MaxValue;
					_endTime = System.DateTime.MinValue;
					_brand = string.Empty;
				}
			}

			public void Notify()
            {
				FSSignalService.Emit(FSSignalKeys.EventParadiseReferer, null);
			}

			/// <summary>
			/// True while the end time lies in the future. The MinValue check also rules out the
			/// state left behind by a failed parse.
			/// </summary>
			public bool IsRunPeriod()
            {
				return _endTime != System.DateTime.MinValue && _endTime > System.DateTime.Now;
            }

			/// <summary>
			/// Uses strict comparisons, so the event is not running at exactly the start or the end
			/// instant.
			/// </summary>
			public bool IsRunEvent
            {
				get
                {
					return System.DateTime.Now > _startTime && System.DateTime.Now < _endTime;
				}
            }

			public string BrandName
            {
                get
                {
					return _brand;
                }
            }

			public System.DateTime StartTime { get { return _startTime; } }
			public System.DateTime EndTime { get { return _endTime; } }


			/// <summary>
			/// Shape of the JSON that SetPeriod reads. start and end are raw numbers that
			/// GlobalTimeManager.ToLocalTime converts.
			/// </summary>
			public struct InviteEarn
			{
				public long start;
				public long end;
				public string brand;
			}
		}

		public const string _stringDisplayInfo = "DisplayInfo";
		/// <summary>
		/// Safe-area size and the adjusted reference resolution used for UI scaling, kept in the
		/// named table store under _stringDisplayInfo.
		/// </summary>
		public class DisplayInfo
		{
            public bool _init;

            public int _screenWidth;
            public int _screenHeight;
            /// <summary>
            /// Until Initialize runs, these keep the default resolution and _matchWidthOrHeight
            /// stays 0.
            /// </summary>
            public float _adjustedWidth = ScreenSystem.DefaultResolution.x;
            public float _adjustedHeight = ScreenSystem.DefaultResolution.y;
            public float _matchWidthOrHeight;

			public bool _show_multi_tab = true;
			public int _multi_tab_height = 144;

			/// <summary>
			/// On PC the default resolution is kept and the match value is set to 0. Otherwise the
			/// safe area is compared with the default aspect ratio: a taller screen keeps the
			/// default width and stretches the height, and a wider screen keeps the default height
			/// and stretches the width.
			/// </summary>
			public void Initialize(bool isPC)
			{
				_init = true;
				_screenWidth = (int)Screen.safeArea.width;
				_screenHeight = (int)Screen.safeArea.height;

				if (isPC)
                {
					_adjustedWidth = ScreenSystem.DefaultResolution.x;
					_adjustedHeight = ScreenSystem.DefaultResolution.y;
					_matchWidthOrHeight = 0f;

					return;
                }

				_adjustedWidth = ScreenSystem.DefaultResolution.x;
				_adjustedHeight = ScreenSystem.DefaultResolution.y;

				// Height the safe area would have at the default aspect ratio for its current
				// width.
				var check = (int)((Screen.safeArea.width * ScreenSystem.DefaultResolution.y) / ScreenSystem.DefaultResolution.x);

				// For example, with a default of 1080 by 1920 and a safe area of 1080 by 2340,
				// check is 1920. Since 2340 > 1920, the adjusted height becomes 2340 * (108000 /
				// 1080) / 100 = 2340.
				if (Screen.safeArea.height > check)
				{
					_matchWidthOrHeight = 0f;
					_adjustedHeight = (int)((Screen.safeArea.height * (float)((ScreenSystem.DefaultResolution.x * 100) / Screen.safeArea.width)) / 100);
				}
				else
				{
					_matchWidthOrHeight = 1f;
					// For example, with a default of 1080 by 1920 and a safe area of 1080 by 1620,
					// the adjusted width is 1080 * (192000 / 1620) / 100, about 1280, cast to int.
					_adjustedWidth = (int)((Screen.safeArea.width * (float)((ScreenSystem.DefaultResolution.y * 100) / Screen.safeArea.height)) / 100);
				}
			}

			/// <summary>
			/// A horizontal window always gets 1. When the match value is 0, the scale is the
			/// adjusted height over 1920, capped at 1.085. For example, 2340 gives 1.21875 and is
			/// capped to 1.085, while 1920 gives 1.0. A match value of 1 gives 1.
			/// </summary>
			public float GetTableScale(bool isHorizontalWindow)
			{
				if (isHorizontalWindow)
					return 1f;

				float _scale;
				if (0f == _matchWidthOrHeight)
					_scale = (float)Math.Min(1.085, (float)_adjustedHeight / 1920f);
				else
					_scale = 1f;

				return _scale;
			}
		}
		/// <summary>
		/// Named objects created in LoadInfo and handed out by GetTable. Callers cast the object to
		/// its real type.
		/// </summary>
		private readonly Dictionary<string, object> _dicTables = new Dictionary<string, object>();
		/// <summary>
		/// Game rows for one game-type tab of a club, plus a flag that Init clears.
		/// </summary>
		public class ClubGameInfoSub
        {
			public List<ClubGameList.ExpandableModel> games = new List<ClubGameList.ExpandableModel>();
			public bool recv_data_yn = false;
			public void Init()
            {
				recv_data_yn = false;
				games.Clear();
			}
		}

		/// <summary>
		/// Per-club list state: a club header, a filter, and six game-type tab slots created once
		/// in the constructor.
		/// </summary>
		public class ClubGameInfo
        {
			public const int SubInfoCount = 6;

			private List<ClubGameInfoSub> subInfos;
			/// <summary>
			/// Indexes the list directly, so any i outside 0 to 5 throws.
			/// </summary>
			public ClubGameInfoSub GetSubInfo(int i) => subInfos[i];
			/// <summary>
			/// The current tab comes from the filter's _game_type_button_index, which therefore has
			/// to stay within 0 to 5.
			/// </summary>
			public ClubGameInfoSub GetCurrentSubInfo() => subInfos[filter._game_type_button_index];

			public ModelHeader1 currentClubInfo;
			public ModelHeader2 filter;
			public EmptyWeightData dummy;

			public ClubGameInfo()
            {
				subInfos = new List<ClubGameInfoSub>();

				for (int i = 0; i < SubInfoCount; i++)
					subInfos.Add(new ClubGameInfoSub());

				Init();
			}

			/// <summary>
			/// Replaces the header, filter and dummy objects and resets every tab.
			/// </summary>
			public void Init()
            {
				currentClubInfo = new ModelHeader1();
				filter = new ModelHeader2();
				dummy = new EmptyWeightData(0, 200f);

				subInfos.ForEach(x => x.Init());
			}

			/// <summary>
			/// Resets only the tabs. The header and the filter survive, unlike in Init.
			/// </summary>
			public void ClearSubInfos()
            {
				subInfos.ForEach(x => x.Init());
			}
		}
		/// <summary>
		/// One ClubGameInfo per club number, created on first use by GetClubGameInfo.
		/// </summary>
		private Dictionary<int, DataManager.ClubGameInfo> _clubGameInfos = new Dictionary<int, ClubGameInfo>();
		public int club_navigation_idx { get; set; } = 0;
		public Dictionary<int, bool> _club_leaderboard_button_yn = new Dictionary<int, bool>();

		/// <summary>
		/// Never returns null. An unknown club gets a fresh entry that stays in the dictionary.
		/// </summary>
		public ClubGameInfo GetClubGameInfo(int clubNo)
		{
			if (!_clubGameInfos.ContainsKey(clubNo))
			{
				_clubGameInfos.Add(clubNo, new DataManager.ClubGameInfo());
			}

			return _clubGameInfos[clubNo];
		}

		/// <summary>
		/// Because of GetClubGameInfo, this creates an entry for an unknown club. The notice is
		/// written only when both the header and its club_data exist; otherwise the call does
		/// nothing.
		/// </summary>
		public void SetClubNotice(int clubNo, string clubNotice)
		{
			var curClubGameInfo = GetClubGameInfo(clubNo);
			if (curClubGameInfo == null)
                return;

			if (curClubGameInfo.currentClubInfo == null)
				return;

			if (curClubGameInfo.currentClubInfo.club_data == null)
				return;

			curClubGameInfo.currentClubInfo.club_data.club_notice = clubNotice;
		}

		/// <summary>
		/// Unlike GetClubGameInfo, an unknown club is ignored and no entry is created.
		/// </summary>
		public void ClearClubGameInfo(int clubNo)
        {
			if (!_clubGameInfos.ContainsKey(clubNo))
				return;

			_clubGameInfos[clubNo].ClearSubInfos();
		}

		/// <summary>
		/// 누적 리더보드에 대한 모든 siNos 가 존재하는 경우 True 반환
		/// blinds 금액이 같지만 칩 구매 여부에 따라 SI가 늘어나는 경우가 발생해서 처리 하였습니다.
		/// </summary>
		public _e_si_no[] leaderboard_gametypes = new _e_si_no[] { _e_si_no.HO_MTT, _e_si_no.SHO_MTT, _e_si_no.OM4_MTT, _e_si_no.OM5_MTT, _e_si_no.OM6_MTT, _e_si_no.OM4HL_MTT, _e_si_no.OM5HL_MTT, _e_si_no.OM6HL_MTT };
		/// <summary>
		/// Returns true only when every type in leaderboard_gametypes appears at least once in
		/// siNos. Extra types and duplicates are ignored. An empty list gives false while
		/// leaderboard_gametypes has entries.
		/// </summary>
		public bool IsAllLeaderBoardGameTypes(List<_e_si_no> siNos)
		{
			Dictionary<_e_si_no, bool> checker = new Dictionary<_e_si_no, bool>();

			foreach(var t_si_no in leaderboard_gametypes)
            {
				checker.AddOrUpdate(t_si_no, false);
            }

			// Types not in the leaderboard set are skipped, so they never add keys that the final
			// check would have to inspect.
			foreach (var t_si_no in siNos)
			{
				if (checker.ContainsKey(t_si_no) == false)
				{
					continue;
				}

				checker[t_si_no] = true;
			}

			foreach (var t_si_no in checker)
            {
				if (t_si_no.Value == false)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Same check for raw ushort codes, matched against the leaderboard enum values cast to
		/// ushort.
		/// </summary>
		public bool IsAllLeaderBoardGameTypes(List<ushort> siNos)
		{
			Dictionary<ushort, bool> checker = new Dictionary<ushort, bool>();

			foreach (var t_si_no in leaderboard_gametypes)
			{
				checker.AddOrUpdate((ushort)t_si_no, false);
			}

			foreach (var t_si_no in siNos)
			{
				if (checker.ContainsKey(t_si_no) == false)
				{
					continue;
				}

				checker[t_si_no] = true;
			}

			foreach (var t_si_no in checker)
			{
				if (t_si_no.Value == false)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Cached lobby lists for one game type: ring tables, spin-and-go tours and multi-table
		/// tours, plus the index currently shown.
		/// </summary>
		public class GameLists
		{
			public _e_si_no si_no;
			public int view_index = -1;                                     // 최근 표시하고 있는 인덱스
			public List<lcs._s_table_view_data> rings = new List<lcs._s_table_view_data>();	// 캐쉬 - 링게임
			public List<lcs._s_open_tour_info> sngs = new List<lcs._s_open_tour_info>();	// 토너 - 스핀앤고
			public List<lcs._s_open_tour_info> mtts = new List<lcs._s_open_tour_info>();	// 토너 - 멀티플테이블
			public _e_filter_NMR_RoomSize filterRoomSize;
			public _e_filter_ring_hide filterHide;

			/// <summary>
			/// Resets only the type and the view index. The three lists keep their rows until Clear
			/// is called.
			/// </summary>
			public void init()
			{
				si_no = _e_si_no.none;
				view_index = -1;
			}

			/// <summary>
			/// _e_tour_type.none stands for ring games here. Any other tour type counts as 0.
			/// </summary>
			public int Count(_e_tour_type _tourType_)
			{
				switch (_tourType_)
				{
					case _e_tour_type.none: return rings.Count;
					case _e_tour_type.sng_game: return sngs.Count;
					case _e_tour_type.mtt_game: return mtts.Count;
				}

				return 0;
			}
			public void Clear()
			{
				rings.Clear();
				sngs.Clear();
				mtts.Clear();
			}
			/// <summary>
			/// Empties only the list that matches the given type. Other tour types leave all three
			/// lists unchanged.
			/// </summary>
			public void Clear(_e_tour_type _tourType_)
			{
				switch (_tourType_)
				{
					case _e_tour_type.none: rings.Clear(); break;
					case _e_tour_type.sng_game: sngs.Clear(); break;
					case _e_tour_type.mtt_game: mtts.Clear(); break;
				}
			}
		}

		public const string tableNameForGameLists = "DB/GameLists";
		private bool _isLoaded = false;
		/// <summary>
		/// LoadInfo runs before Notify is created. Notify's constructor reads PlayerPrefs.
		/// </summary>
		private void Awake()
		{
			LoadInfo();
			_notify = new Notify();
		}

		/// <summary>
		/// Runs once. Dictionary.Add throws on a duplicate name; that is logged, and _isLoaded
		/// stays false.
		/// </summary>
		private void LoadInfo()
		{
			if (_isLoaded)
				return;

			if (null == _dicTables)
				return;

			try
			{
				_dicTables.Add(tableNameForGameLists, new GameLists());
				_dicTables.Add(_stringDisplayInfo, new DisplayInfo());
			}
			catch (Exception e)
			{
				HSDebug.ErrLog("DBManager", "Load - Message::{0}", e.Message);
				return;
			}

			_isLoaded = true;
		}

		/// <summary>
		/// Returns null for an unknown name, so callers that use "as" get null rather than an
		/// exception.
		/// </summary>
		public object GetTable(string tableName)
		{
			if (false == _dicTables.TryGetValue(tableName, out object value))
			{
				return null;
			}
			return value;
		}

		public List<lcs.P_Profile_Label> _profile_label = new List<lcs.P_Profile_Label>();

		/// <summary>
		/// Stores the given list object itself, so the later _profile_label.Clear in Clear empties
		/// the caller's list too.
		/// </summary>
		public void set_profile_label(List<lcs.P_Profile_Label> labels_)
		{
			_profile_label = labels_;
		}

		/// <summary>
		/// Returns "" for an out-of-range index and for an entry whose label_name is null or empty.
		/// </summary>
		public string get_profile_label(int idx_)
		{
            if (0 > idx_ || idx_ >= this._profile_label.Count)
				return "";

			if (!string.IsNullOrEmpty(this._profile_label[idx_].label_name))
				return this._profile_label[idx_].label_name;

			return "";
		}

		/// <summary>
		/// selected_label_ counts from 1, and 0 means no label. For example, 3 reads entry 2. An
		/// out-of-range value, or a label that is blank or whitespace, falls back to the "none"
		/// text.
		/// </summary>
		public string GetLabelText(int selected_label_)
        {
			if(selected_label_ == 0)
            {
				return LocalizationService.Instance.GetTextByKey("label_none_label");
            }
			else
            {
				var key = selected_label_-1;
				var label = this.get_profile_label(key);

				if (!string.IsNullOrWhiteSpace(label))
					return label;
			}

			return LocalizationService.Instance.GetTextByKey("label_none_label");
		}

		public int get_profile_label_cnt()
		{
			return this._profile_label.Count;
		}

		readonly Dictionary<long, P_Tour_Blinds_Detail_Info_RES> _blind_structure = new Dictionary<long, P_Tour_Blinds_Detail_Info_RES>();
		/// <summary>
		/// Cache keyed by tour and blind number. A miss returns null.
		/// </summary>
		public P_Tour_Blinds_Detail_Info_RES GetBlindStructure(int blind_no_, int tour_no_)
		{
			// The tour number fills the bits above 16 and the blind number is added below them.
			// For example, tour 5 and blind 3 give 5 * 65536 + 3 = 327683. Keys for different
			// pairs stay distinct only while blind_no_ is between 0 and 65535.
			long key = ((long)tour_no_ << 16) + blind_no_;

			if (false == _blind_structure.TryGetValue(key, out P_Tour_Blinds_Detail_Info_RES value))
			{
				return null;
			}

			return value;
		}

		// * func : 블라인드 구조 add
		public void AddBlindStructure(int blind_no_, int tour_no_, P_Tour_Blinds_Detail_Info_RES data_)
		{
			long key = ((long)tour_no_ << 16) + blind_no_;

			// TryAdd keeps the first entry stored for a key, so later data for the same tour and
			// blind is ignored.
			_blind_structure.TryAdd(key, data_);
		}

		private CountryInfos _countryInfos = null;
		/// <summary>
		/// Created on first read and then reused. Clear does not reset it.
		/// </summary>
		public CountryInfos countryInfos
		{
			get
			{
				if (_countryInfos == null)
				{
					_countryInfos = new CountryInfos();
				}

				return _countryInfos;
			}
		}

		public const string user_chips_image_name = "ggi_Chip_player";
		public const string club_chips_image_name = "ggi_Chip_Club";

		/// <summary>
		/// Counter for alloc_sequential_key_2. It starts at 0, so the first key is 1.
		/// </summary>
		private ushort sequential_key_2;

		/// <summary>
		/// Resets the per-session caches: the game lists, blind structures, profile labels, alerts
		/// and trial info. Club game infos, the deep link, display info and the static membership
		/// list are left as they are. It needs _notify, so it must not run before Awake.
		/// </summary>
		public void Clear()
		{
			var gameLists = GetTable(tableNameForGameLists) as GameLists;
			if (null != gameLists) gameLists.Clear();

			_blind_structure.Clear();
			_profile_label.Clear();
			_alerts.Clear();
			_notify.Clear();
			_membership_trial_info = null;
		}

		/// <summary>
		/// Picks the seat-arrangement side for seat seat_index_ at a table with max_seat_ seats.
		/// Rows cover 2 to 9 seats and columns cover seats 0 to 8.
		/// </summary>
		public static _e_arrange_type to_arrange_type(int max_seat_, int seat_index_)
		{
			// Seat counts outside 2 to 9 and seat indices above 8 are logged and mapped to center.
			if (2 > max_seat_ ||
				9 < max_seat_ ||
				8 < seat_index_)
			{
				HSDebug.ErrLog("DataManager.to_arrange_type", "max_seat_ : {0}, seat_index_ : {1}", max_seat_, seat_index_);

				return _e_arrange_type.center;
			}

			// Row max_seat_ - 2, column seat_index_. For example, 6 seats and seat 4 read row 4,
			// column 4, which is left. Columns at or beyond the seat count hold center.
			return
			(new _e_arrange_type[,]{
							{_e_arrange_type.left, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center},
							{_e_arrange_type.right, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center},
							{_e_arrange_type.right, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center},
							{_e_arrange_type.right, _e_arrange_type.right, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center},
							{_e_arrange_type.right, _e_arrange_type.right, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center, _e_arrange_type.center},
							{_e_arrange_type.right, _e_arrange_type.right, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.right, _e_arrange_type.center, _e_arrange_type.center},
							{_e_arrange_type.right, _e_arrange_type.right, _e_arrange_type.right, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.center, _e_arrange_type.center},
							{_e_arrange_type.right, _e_arrange_type.right, _e_arrange_type.right, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.left, _e_arrange_type.right},
            }
			)[max_seat_ - 2, seat_index_];
		}

		// * func : 알림
		public void Alert_Add(int club_no_, bool sys_inbox_ = false, bool club_inbox_ = false, bool chip_request_ = false, bool member_request_ = false, bool admin_yn_ = false)
        {
			// * do : 이미 있는 곳은 추가 안함.
			if (_alerts.ContainsKey(club_no_))
				return;

			_alerts.Add(club_no_, new _s_alert(sys_inbox_, club_inbox_, chip_request_, member_request_, admin_yn_));
		}

		// * func : 알림 : 인박스
		public void Alert_SetInbox(int club_no_, bool sys_inbox_, bool club_inbox_)
		{
			// * do : 있는곳
			if (_alerts.ContainsKey(club_no_))
			{
				// _s_alert is a struct, so this is a copy. Without the write-back two lines down,
				// the change would be lost.
				var t_per = _alerts[club_no_];

				t_per.set_inbox(sys_inbox_, club_inbox_);

				_alerts[club_no_] = t_per;

				return;
			}

			// * do : 추가
			Alert_Add(club_no_, sys_inbox_, club_inbox_);
		}

		// * func : 알림 : 인박스 : 시스템 패킷에서 사용.
		public void Alert_SetInbox_Sys(int club_no_, bool sys_inbox_)
		{
			// * do : 있는곳
			if (_alerts.ContainsKey(club_no_))
			{
				// Same copy, change and store-back pattern. When the club is missing, a new entry
				// is added with only this flag set and the rest false.
				var t_per = _alerts[club_no_];

				t_per.set_sys(sys_inbox_);

				_alerts[club_no_] = t_per;

				return;
			}

			// * do : 추가
			Alert_Add(club_no_, sys_inbox_);
		}

		// * func : 알림 : 인박스 : 클럽 패킷에서 사용
		public void Alert_SetInbox_Club(int club_no_, bool club_inbox_)
		{
			// * do : 있는곳
			if (_alerts.ContainsKey(club_no_))
			{
				var t_per = _alerts[club_no_];

				t_per.set_club(club_inbox_);

				_alerts[club_no_] = t_per;

				return;
			}

			// * do : 추가
			Alert_Add(club_no_, false, club_inbox_);
		}

		// * func : 알림 : 칩요청
		public void Alert_SetChipRequest(int club_no_, bool chip_request_)
		{
			// * do : 있는곳
			if (_alerts.ContainsKey(club_no_))
			{
				var t_per = _alerts[club_no_];

				t_per.set_chip_request(chip_request_);

				_alerts[club_no_] = t_per;

				return;
			}

			// * do : 추가
			Alert_Add(club_no_, false, false, chip_request_);
		}

		// * func : 알림 : 회원요청
		public void Alert_SetMemberRequest(int club_no_, bool member_request_ = true)
		{
			// * do : 있는곳
			if (_alerts.ContainsKey(club_no_))
			{
				var t_per = _alerts[club_no_];

				t_per.set_member_request(member_request_);

				_alerts[club_no_] = t_per;

				return;
			}

			// * do : 추가
			Alert_Add(club_no_, false, false, false, member_request_);
		}

		// * func : 알림 : admin
		public void Alert_SetAdmin(int club_no_, bool on_)
		{
			// * do : 있는곳
			if (_alerts.ContainsKey(club_no_))
			{
				var t_per = _alerts[club_no_];

				t_per.set_admin(on_);

				_alerts[club_no_] = t_per;

				return;
			}

			// * do : 추가
			Alert_Add(club_no_, false, false, false, false, on_);
		}

		// * func : 알림 : 인박스 : 클럽에 알람이 있는지 확인
		public bool Alert_IsOnInbox(int club_no_ = 0)
		{
			// * do : 없는곳
			if (_alerts.ContainsKey(club_no_) == false)
				return false;

			return _alerts[club_no_].IsOn_inbox();
		}

		// * func : 알림 : 인박스 : 시스템
		public bool Alert_IsOnSysInbox(int club_no_)
		{
			// * do : 없는곳
			if (_alerts.ContainsKey(club_no_) == false)
				return false;

			return _alerts[club_no_].IsOn_sys_inbox();
		}

		// * func : 알림 : 인박스 : 클럽
		public bool Alert_IsOnClubInbox(int club_no_)
		{
			// * do : 없는곳
			if (_alerts.ContainsKey(club_no_) == false)
				return false;

			return _alerts[club_no_].IsOn_club_inbox();
		}

		// * func : 알림 : 칩요청
		public bool Alert_IsOnChipRequest(int club_no_)
		{
			// * do : 없는곳
			if (_alerts.ContainsKey(club_no_) == false)
				return false;

			return _alerts[club_no_].IsOn_chip_request();
		}

		// * func : 알림 : admin
		public bool Alert_IsOnAdmin(int club_no_)
		{
			if (_alerts.ContainsKey(club_no_) == false)
			{
				// Unlike the other Alert_IsOn methods, a missing club is added here with all flags
				// false before the read, so the call returns false and leaves an entry behind.
				Alert_Add(club_no_, false, false, false, false, false);
			}

			return _alerts[club_no_].IsOn_admin();
		}

		// * func : 알림 : 회원
		public bool Alert_IsOnMemberRequest(int club_no_)
		{
			// * do : 없는곳
			if (_alerts.ContainsKey(club_no_) == false)
				return false;

			return _alerts[club_no_].IsOn_member_request();
		}

		// * func : 알림 on
		public bool Alert_IsOn(int club_no_)
		{
			// * do : 없는곳
			if (_alerts.ContainsKey(club_no_) == false)
				return false;

			// * do : 하나라도 켜져있으면 됨.
			return _alerts[club_no_].IsOn_for_all();
		}

		/// <summary>
		/// Delegates to _notify. Club alerts in _alerts are not consulted.
		/// </summary>
		public bool Notify_IsOn(int club_no_)
		{
			return _notify.IsNotifyAny(club_no_);
		}

		public bool Notify_IsOnLeaderBoardLaunching(int club_no_)
		{
			return _notify.IsNotifyLeaderboardLaunching(club_no_);
		}

		public void Notify_SetLeaderboardLaunching(bool on_)
		{
			_notify.SetNotifyLeaderboardLaunching(on_);
		}

        #region Invitee Information
		/// <summary>
		/// A blank value is ignored and the current period stays. Otherwise the period is parsed
		/// and any earlier timer coroutine is stopped, so only one runs.
		/// </summary>
		public void SetInviteEarn(string periodValue)
        {
			if (string.IsNullOrWhiteSpace(periodValue)) return;

			InviteEarnInfo.SetPeriod(periodValue);

            if (null != _inviteEarnCoroutine)
            {
				StopCoroutine(_inviteEarnCoroutine);
			}

			_inviteEarnCoroutine = StartCoroutine(ParadiseNotify());
		}
		private Coroutine _inviteEarnCoroutine;
		/// <summary>
		/// Waits until the start time and signals, then waits until the end time and signals again.
		/// Ten seconds later it sends a user-config request. A step whose time has already passed
		/// is skipped.
		/// </summary>
		private IEnumerator ParadiseNotify()
		{
			if (InviteEarnInfo.StartTime > System.DateTime.Now)
			{
				// The remaining time is measured when the wait begins. After the first wait, the
				// end wait below is measured again from the new current time.
				yield return new WaitForSeconds((float)(InviteEarnInfo.StartTime - System.DateTime.Now).TotalSeconds);
				InviteEarnInfo.Notify();
			}

			if (InviteEarnInfo.EndTime > System.DateTime.Now)
			{
				yield return new WaitForSeconds((float)(InviteEarnInfo.EndTime - System.DateTime.Now).TotalSeconds);
				InviteEarnInfo.Notify();

				yield return Yielders.WaitForSeconds(10f);
				LazySingleton<SocketManager>.Instance.Sender.lcs_P_User_Config_Set_REQ(_e_user_config.bravonor_event_bahama_icon, "", 0);
			}
		}
		#endregion

		/// <summary>
		/// Only 201 and 202 have text. Any other code gives an empty string.
		/// </summary>
		public static string GetKickOutString(uint param)
        {
			switch (param)
			{
			case 201:
				return LocalizationService.Instance.GetTextByKey("_e_kick_out_201");
			case 202:
				return LocalizationService.Instance.GetTextByKey("_e_kick_out_202");
			default:
				return string.Empty;
			}
		}

		/// <summary>
		/// Indexes 0 to 2 cover all, used and earned. Any other index gives an empty string.
		/// </summary>
		public static string GetTicketFilterString(int index)
		{
			switch (index)
			{
				case 0:
					return LocalizationService.Instance.GetTextByKey("label_trade_filter_all");
				case 1:
					return LocalizationService.Instance.GetTextByKey("label_used");
				case 2:
					return LocalizationService.Instance.GetTextByKey("label_earned");
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Indexes 0 to 2 cover all, redeemed and awarded. Any other index gives an empty string.
		/// </summary>
		public static string GetTDollarFilterString(int index)
		{
			switch (index)
			{
				case 0:
					return LocalizationService.Instance.GetTextByKey("label_trade_filter_all");
				case 1:
					return LocalizationService.Instance.GetTextByKey("label_redeemed");
				case 2:
					return LocalizationService.Instance.GetTextByKey("label_awarded");
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Any state other than progress or end, including unknown bytes, shows the "ready" text.
		/// </summary>
		public static string GetGameStateString(byte state)
		{
			switch (state)
			{
				case (byte)_e_game_state.progress:
					return LocalizationService.Instance.GetTextByKey("label_game_history_inprogress");
				case (byte)_e_game_state.end:
					return LocalizationService.Instance.GetTextByKey("label_end");
				default:
					return LocalizationService.Instance.GetTextByKey("label_ready");
			}
		}

		public ReferGiftInfo refer_gift_info = new ReferGiftInfo();

		/// <summary>
		/// Refer-a-friend reward flags and the list of entries.
		/// </summary>
		public class ReferGiftInfo
		{
			public bool show_referee_yn { get; set; }
			public int referee_reward_cnt { get; set; }
			public bool is_enable_refer_friend_referrer_reward { get; set; }
			public List<Api.ReferAFriendInfo> list { get; set; } = new List<Api.ReferAFriendInfo>();

			public void Clear()
			{
				// Only the list is emptied, and the flags and count are kept. The setter is
				// public, so list can be null.
				if (null == list) return;
				list.Clear();
			}
		}

		/// <summary>
		/// Values start at 1, so a default(Language) of 0 matches no member.
		/// </summary>
		public enum Language 
		{
			English = 1 // idx 1
			, ChineseTraditional = 2 //idx 2
			, ChineseSimplified = 3	//idx 3
		}

		/// <summary>
		/// None is -1, so Gold is 0 and the other members follow from there.
		/// </summary>
		public enum MoneyType
		{
			None = -1,
			Gold,
			Jewel,
			Tournament,
			Chip
		}

		public enum BettingType
		{
			None,
			NoLimit,
			PotLimit,
			FixedLimit,
			AllInOrFold
		}

		public enum PostType
		{
			SmallBlind,
			BigBlind,
			Ante
		}

		public enum Street
		{
			None,
			PreFlop,
			Flop,
			Turn,
			River,
			Max
		}

		/// <summary>
		/// Lists the streets in play order and leaves out Max.
		/// </summary>
		public static Street[] Streets = new Street[]
		{
			Street.None,
			Street.PreFlop,
			Street.Flop,
			Street.Turn,
			Street.River
		};

		public enum Action
		{
			None,
			Fold,
			Check,
			Call,
			Bet,
			Raise,
			Post,
			PostSB,
			PostBB,
			Muck,
			Show,
			Ante,
		}

		/// <summary>
		/// For HeadsUp through EightMax, the value plus 2 gives the seat count, which is the same
		/// offset to_arrange_type uses for its rows.
		/// </summary>
		public enum SeatRingType
		{
			HeadsUp,
			ThreeMax,
			FourMax,
			FiveMax,
			SixMax,
			SevenMax,
			EightMax,
			FullRing
		}

		/// <summary>
		/// Max equals 3, the number of boards that First, Second and Third cover.
		/// </summary>
		public enum BoardOrder
		{
			First = 0,
			Second = 1,
			Third = 2,
			Max = 3,
		}

		/// <summary>
		/// Default values set by the constructor: Use 0, FallUnder 0, AutoAdd 20.
		/// </summary>
		public class PopupAutoTopUp
        {
			public int Use { get; set; }
			public int FallUnder { get; set; }
			public int AutoAdd { get; set; }

            public PopupAutoTopUp()
            {
				Use = 0;
				FallUnder = 0;
				AutoAdd = 20;
			}
        }

		public PopupAutoTopUp _popup_auto_topup = new PopupAutoTopUp();

		public lcs_msg.P_Subscription_Trial_Event_Popup_INFO _membership_trial_info;

		/// <summary>
		/// Static, so these counters are shared by all instances and are not reset by Clear.
		/// </summary>
		public static int _inboxGiftAlramCount = 0;
		public static int _inboxMessageAlramCount = 0;

		static public string ProjectName = "AlraNo";
		static public string KeystorePassword = "";
		static public string ContactMail = "help@support.example";

		public bool ShowRedeemBtn;
	}
}
