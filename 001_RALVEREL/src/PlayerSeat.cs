/*
 * Drives one seat slot at a card table. Initialize ties the seat to a table key, display index and
 * club. SetSeatInfo then supplies the seat data that Refresh, DisplayUserInfo and DisplaySeatType
 * read to pick the play, take-seat, reserve or all-hidden visuals and to redraw the hole cards,
 * status panel, time bank, straddle and bounty widgets. Action methods look up TableInfo by the
 * stored key through TableInfoManager, play sounds and animate chips through the table's chips
 * controller. Clicking an empty slot runs a staged sit-down chain held in _seq_seatdown: GPS
 * check, then IP check, then the seat request. PlayerSeat_Bounty formats and shows bounty prizes
 * and shot effects for the seat.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
	/// <summary>
	/// One instance per on-screen seat slot. The _seatInfo it holds is null for an unbound or
	/// unoccupied slot, and most display methods branch on that null.
	/// </summary>
	public class PlayerSeat : UIMonoBehaviour
	{
		/// <summary>
		/// GetUserNo returns this value when no SeatInfo is set, so callers can compare against it
		/// instead of testing for null.
		/// </summary>
		public const long InvalidUserNo = 0;
		[Header("State")]
		[SerializeField] private GameObject   _goPlayState;
		[SerializeField] private GameObject   _goEmptyState;
		[SerializeField] private GameObject   _goReserveState;
		/// <summary>
		/// DisplayFold toggles every entry together, and ClearStageEnd turns them all off.
		/// </summary>
		[SerializeField] private GameObject[] _goFoldImages;

		[Header("Play")]
		[SerializeField] private UIAvatar                        _avatarUi;
		[SerializeField] private PlayerStatusPanel               _playerStatusPanel;
		[SerializeField] private AcquiredChipsFX                 _acquiredChipsFX;
		[SerializeField] private PlayerStatusLastAction          _lastAction;
		[SerializeField] private PlayerHoleCards                 _objCardsLarge;
		[SerializeField] private GameObject                      _chat_emoji_btn_obj;
		[SerializeField] private GGLongClick                     _gg_long_click;
		[Header("TimeBank")]
		[SerializeField] private TimeBank                        _timeBank;
		[SerializeField] private PlayerSeatTimeBank              _timeBankBtn;
		[Header("Bounty")]
		[SerializeField] private PlayerSeat_Bounty               _bounty;
		[Header("Straddle")]
		[SerializeField] private PlayerSeat_StraddleLabel        _straddleLabel;
		[SerializeField] private PlayerSeat_StraddleBubble       _straddleBubble;

		/// <summary>
		/// Key used to fetch this seat's TableInfo from TableInfoManager on each action. Clear sets
		/// it to 0 until Initialize or SetGCKey assigns it.
		/// </summary>
		protected long _gc_key = 0;
		private int _club_no = -1;
		private bool _isTour;
		/// <summary>
		/// A value of -1 means no index has been assigned, and OnClickEmptySeat refuses to act in
		/// that state. Seat requests convert it with ToRealSeatIndex.
		/// </summary>
		private int _displayIndex = -1;
		private GameTable _gameTable;
		protected SeatInfo _seatInfo;

		/// <summary>
		/// OnClickPlayerSeat opens no profile popup while this is false.
		/// </summary>
		bool                                              _can_show_profile;
		/// <summary>
		/// When true, DisplayChips reads the chip count from UserInfo instead of the seat's display
		/// data and does not notify the input controller.
		/// </summary>
		bool                                              _hand_history_yn;

		public bool HandHistoryYn
		{
			get { return _hand_history_yn; }
			set { _hand_history_yn = value; }
		}
		
		public PlayerHoleCards GetHoleCards() { return _objCardsLarge; }
		public PlayerStatusPanel GetPlayerStatusPanel() { return _playerStatusPanel; }
		public PlayerStatusLastAction GetLastActionPanel() { return _lastAction; }
		
		public TimeBank GetTimeBank() { return _timeBank; }
		public PlayerSeatTimeBank GetTimeBankBtn() { return _timeBankBtn; }
		public AcquiredChipsFX GetAcquiredChipsFX() { return _acquiredChipsFX; }
		public PlayerSeat_Bounty GetBounty() { return _bounty; }

		public long GetUserNo() { return (_seatInfo == null) ? InvalidUserNo : _seatInfo.GetUserInfo().GetUserNo(); }
		public long GetGCKey() { return _gc_key; }
		public void SetGCKey(long gcKey_) { _gc_key = gcKey_; }
		public int GetDisplayIndex() { return _displayIndex; }
		public SeatInfo GetSeatInfo() { return _seatInfo; }

		/// <summary>
		/// Calls Clear first so a reused seat keeps no key, index or SeatInfo from the previous
		/// table. The slot starts on the empty-state object, and a player appears only after
		/// SetSeatInfo and a redraw.
		/// </summary>
		public virtual void Initialize(int club_no_, GameTable gameTable_, DataManager.SeatRingType seat_type_, long gcKey_, int displayIndex_, _e_si_no si_no_, bool can_show_profile_)
		{
			Clear();

			// Hole cards are set up only when the seat number maps to a non-default game type; the
			// table's card-move origin is passed when a table is given.
			if (default != ModuleGameType.ToGame(si_no_))
			{
				_objCardsLarge.Initialize(ModuleGameType.ToGame(si_no_), seat_type_, displayIndex_, null == gameTable_ ? null : gameTable_.GetCardMoveOriginTf());
			}

			_goPlayState.SetActive(false);
			_goEmptyState.SetActive(true);
			_goReserveState.SetActive(false);

			_gameTable = gameTable_;
			_displayIndex = displayIndex_;
			_gc_key = gcKey_;
			_can_show_profile = can_show_profile_;
			_club_no = club_no_;
			_isTour = ModuleGameType.IsTour(si_no_);

			if (null != _gameTable)
			{
				var nhPlo = _gameTable as NHPLOGameTable;
				// The time bank is bound to the input controller of the table, which is cast to
				// NHPLOGameTable.
				if (_timeBank != null) { _timeBank.Initialize(_gc_key, nhPlo.GetNHPLOInputController()); }
			}

			// The club number must reach the bounty before any prize text is formatted, because
			// SetPrize and Display use it. The bounty's sound index and visibility come from the
			// table info.
			_bounty.SetClubNo(club_no_);
			if (gameTable_.IsAssigned())
			{
				_bounty.SetGcIndex(gameTable_.GetTableInfo().GetGCIndex());
				_bounty.SetActive(gameTable_.GetTableInfo().IsBounty());
			}
		}

		/// <summary>
		/// Moves the straddle bubble and label onto the anchor transforms of the given SeatLocation
		/// and passes each widget its direction value.
		/// </summary>
		public void SetPosition_Straddle(SeatLocation seatLocation)
		{
			_straddleBubble.transform.position = seatLocation.StraddleBubble.position;
			_straddleBubble.SetRelativePos(seatLocation.StraddleBubbleDir);

			_straddleLabel.transform.position = seatLocation.StraddleLabel.position;
			_straddleLabel.SetRelativePos(seatLocation.StraddleLabelDir);
		}

		/// <summary>
		/// The bounty widget is shown only when the tour data packet reports a nonzero bounty type.
		/// </summary>
		public void Draw_P_TGM_Tour_Data_Info(gcs_tco.P_TGM_Tour_Data_Info pk_)
		{
			_bounty.SetActive(pk_.bounty_ty != 0);
		}

		/// <summary>
		/// Resets only the table binding and SeatInfo; _can_show_profile, _hand_history_yn and the
		/// state visuals are left as they are.
		/// </summary>
		private void Clear()
		{
			_gc_key = 0;
			_club_no = -1;
			_isTour = false;
			_displayIndex = -1;
			_gameTable = null;
			_seatInfo = null;
		}

		void OnEnable()
		{
			Set_Signal_Manager(true);
		}

		void OnDisable()
		{
			Set_Signal_Manager(false);
		}

		/// <summary>
		/// OnEnable passes true and OnDisable passes false straight to FSSignalService.Connect, so
		/// the profile-update handler's connection follows the component's enabled state.
		/// </summary>
		private void Set_Signal_Manager(bool init_)
		{
			FSSignalService.Connect(init_, FSSignalKeys.UpdateMyProfile, OnSignalMyProfileUpdate);
		}

		public void OnSignalMyProfileUpdate(HSVariant vParam)
		{
		}

		/// <summary>
		/// Full redraw from the current _seatInfo. The seat-type visuals are chosen first, then
		/// each child widget redraws from the same SeatInfo and table info, acquired-chip effects
		/// are cleared and win probability is shown. DisplayUserInfo runs DisplaySeatType again, so
		/// the state objects are set twice per call. Only the hole cards receive forDisplay.
		/// </summary>
		public void Refresh(bool forDisplay = false)
		{
			DisplaySeatType(false, false);

			if (null != _objCardsLarge)
			{
				_objCardsLarge.Refresh(forDisplay);
			}

			if (null != _playerStatusPanel)
			{
				_playerStatusPanel.Refresh(_isTour, _club_no, _seatInfo, _gameTable?.GetTableInfo());
			}

			if (null != _lastAction)
			{
				_lastAction.Refresh(_seatInfo);
			}

			TimeBank tb = GetTimeBank();
			if (tb != null)
			{
				tb.Refresh(_seatInfo);
			}

			if (null != _acquiredChipsFX)
			{
				_acquiredChipsFX.Clear();
			}

			DisplayWinProbAll(true);
			DisplayFold();

			// 유저 정보.
			DisplayUserInfo();

			// 모바일 롱 클릭.
			LongClickEndInvoke();

			// A null SeatInfo counts as no straddle, which hides the label.
			SetStraddle(_seatInfo?.IsStraddle ?? false);

			// The bounty redraws only while it is visible, and its prize needs a SeatInfo.
			if (_bounty.activeSelf)
			{
				_bounty.Refresh();
				if (_seatInfo != null)
				{
					_bounty.SetPrize(_seatInfo.GetBountyPrize());
				}
			}

			_straddleLabel.Refresh(_seatInfo);
		}
		public void HideHoleCards()
		{
			if (_objCardsLarge.IsAssigned())
			{
				_objCardsLarge.Hide();
			}
		}

		/// <summary>
		/// With no SeatInfo the last prize text stays on screen.
		/// </summary>
		public void UpdateBountyPrize()
		{
			if (_seatInfo == null)
			{
				return;
			}

			_bounty.SetPrize(_seatInfo.GetBountyPrize());
		}

		// 스테이지 종료 시점에서만 주의해서 처리해야할 것과 일반적으로 처리해야할 것을 구분.
		public void ClearStageEnd()
		{
			// 드롭 이미지.
			foreach (var obj in _goFoldImages)
			{
				// Only active images are switched off, which avoids redundant SetActive calls.
				if (obj.activeSelf)
				{
					obj.SetActive(false);
				}
			}

			_playerStatusPanel.ClearStageEnd();
			_timeBank.ClearStageEnd();

			// Here the acquired-chip effects are hidden by deactivating their object, whereas
			// Refresh calls Clear on them.
			_acquiredChipsFX.gameObject.SetActive(false);

			_lastAction.ClearStageEnd();

			// 카드.
			_objCardsLarge.ClearStageEnd();

			// Win probability is turned back on with show set to true, the same as in Refresh.
			DisplayWinProbAll(true);

			if (_bounty.activeSelf)
			{
				_bounty.ClearStageEnd();
			}
		}

		public void HideStraddleBubble(bool isAllHide = true)
		{
			_straddleBubble.HideBubble(isAllHide);
		}

		public void ClearAllAni()
		{
			// StopAllCoroutines affects only coroutines started on this component. Child widgets
			// stop their own animations through their ClearAllAni calls below.
			StopAllCoroutines();

			if (null != _acquiredChipsFX)
			{
				_acquiredChipsFX.ClearAllAni();
			}

			_lastAction.ClearAllAni();

			_objCardsLarge.ClearAllAni();
		}

		/// <summary>
		/// Stores the reference and hands it to the hole cards. Nothing is redrawn until Refresh,
		/// DisplayUserInfo or DisplaySeatType runs.
		/// </summary>
		public void SetSeatInfo(SeatInfo seatInfo)
		{
			_seatInfo = seatInfo;
			
			if (null != _objCardsLarge)
			{
				_objCardsLarge.SetSeatInfo(seatInfo);
			}
		}

		public bool IsMySeat()
		{
			// False whenever no SeatInfo is set.
			if (_seatInfo != null && _seatInfo.IsMySeat())
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Chooses the visible state in priority order. Reserve wins if seatReserve is set or
		/// SeatInfo reports it. A null or empty seat goes all-hidden when prevMySeatDown is set.
		/// Otherwise a ring game where the local player is not at the table shows the take-seat
		/// view, and a non-ring game or a seated local player goes all-hidden. An occupied seat
		/// shows play. If the TableInfo lookup fails, the state objects stay as they were.
		/// </summary>
		public void DisplaySeatType(bool seatReserve, bool prevMySeatDown = false)
		{
			if (seatReserve || (_seatInfo != null && _seatInfo.IsReserve()))
			{
				SetReserveState();
				return;
			}

			if (_seatInfo == null || _seatInfo.IsEmpty())
			{
				if (prevMySeatDown)
				{
					SetEmptyState();
					return;
				}

				TableInfo info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
				if (info == null)
				{
					return;
				}
				if (false == ModuleGameType.IsRing(info.GetSINo()) || info.IsMyPlayerInTable())
				{
					SetEmptyState();
				}
				else
				{
					SetTakeSeatState();
				}

				return;
			}

			SetPlayState();
		}

		/// <summary>
		/// Deactivates all three state objects, so the slot shows no state visual. The empty-state
		/// object is shown only by SetTakeSeatState and Initialize.
		/// </summary>
		public void SetEmptyState()
		{
			if (null != _goPlayState) { _goPlayState.SetActive(false); }
			if (null != _goEmptyState) { _goEmptyState.SetActive(false); }
			if (null != _goReserveState) { _goReserveState.SetActive(false); }
		}

		private void SetTakeSeatState()
		{
			if (null != _goPlayState) { _goPlayState.SetActive(false); }
			if (null != _goEmptyState) { _goEmptyState.SetActive(true); }
			if (null != _goReserveState) { _goReserveState.SetActive(false); }
		}

		private void SetReserveState()
		{
			if (null != _goPlayState) { _goPlayState.SetActive(false); }
			if (null != _goEmptyState) { _goEmptyState.SetActive(false); }
			if (null != _goReserveState) { _goReserveState.SetActive(true); }
		}

		/// <summary>
		/// Reads _seatInfo without a null check; DisplaySeatType calls it only after confirming the
		/// seat is occupied. The chat emoji button appears only in horizontal layout, with a table
		/// bound, on the local player's seat.
		/// </summary>
		private void SetPlayState()
		{
			if (null != _goPlayState)
			{
				_goPlayState.SetActive(true);

				UserInfo userInfo = _seatInfo.GetUserInfo();
				if (userInfo != null && _avatarUi.IsAssigned())
				{
					_avatarUi.SetAvatar(userInfo.GetNickName(), userInfo.GetUserNo(), userInfo.GetAvatarImageName(), userInfo.GetMemberShip());
				}
			}

			_chat_emoji_btn_obj.SetActive(App.IsHorizontal() && null != _gameTable && _seatInfo.IsMySeat());

			if (null != _goEmptyState) { _goEmptyState.SetActive(false); }
			if (null != _goReserveState) { _goReserveState.SetActive(false); }
		}

		/// <summary>
		/// Nickname, chips, flag and state are redrawn only when SeatInfo carries a UserInfo. The
		/// my-seat panel setting is refreshed whenever a SeatInfo exists.
		/// </summary>
		public virtual void DisplayUserInfo()
		{
			DisplaySeatType(false, false);

			if (_seatInfo != null)
			{
				UserInfo userInfo = _seatInfo.GetUserInfo();
				if (userInfo != null)
				{
					if (_avatarUi.IsAssigned())
					{
						_avatarUi.SetAvatar(userInfo.GetNickName(), userInfo.GetUserNo(), userInfo.GetAvatarImageName(), userInfo.GetMemberShip());
					}

					_playerStatusPanel.SetNickName(_seatInfo, userInfo.GetNickName());
					DisplayChips();
					_playerStatusPanel.DisplayNationalFlag(userInfo.GetCountry());
					_playerStatusPanel.DisplayState(_isTour, _club_no, _seatInfo, _hand_history_yn);
				}

				RefreshMySeatSetting(_seatInfo.IsMySeat());
			}
		}

		/// <summary>
		/// Chips come from one of two sources. Normally the seat's display data is shown, and for
		/// the local player the table's input controller is also told that the chips changed. In
		/// hand-history mode the UserInfo chip count is wrapped in InGameChipDispData along with
		/// the tour flag and club.
		/// </summary>
		public void DisplayChips()
		{
			if (_seatInfo == null)
			{
				return;
			}

			if (!_hand_history_yn)
			{
				_playerStatusPanel.DisplayChips(_seatInfo, _seatInfo.GetDisplayData());

				if (_seatInfo.IsMySeat() && null != _gameTable)
				{
					var nhPlo = _gameTable as NHPLOGameTable;
					nhPlo.GetNHPLOInputController().OnUserChipChanged(_isTour, _gameTable?.GetTableInfo(), _seatInfo);
				}
			}
			else
			{
				UserInfo userInfo = _seatInfo.GetUserInfo();
				if (userInfo != null)
				{
					_playerStatusPanel.DisplayChips(_seatInfo, new InGameChipDispData(_isTour, _club_no, userInfo.GetChip()));
				}
			}
		}

		private void RefreshMySeatSetting(bool isMySeat_)
		{
			if (null != _playerStatusPanel)
			{
				_playerStatusPanel.RefreshMySeatSetting(_seatInfo.IsMySeat());
			}
		}

		public void StopTimeBank()
		{
			_timeBank.Stop();
		}

		/// <summary>
		/// Nothing visible happens right away. The sound, chip redraw and blind chip animation run
		/// in a callback appended to the given DOTween sequence, so they fire when the sequence
		/// reaches that point. If the table lookup fails, nothing is appended.
		/// </summary>
		public void PlayBlindAction(Sequence sequence_, _e_select_flag action_, long chip_, long totalPot_, DataManager.MoneyType moneyType_, float delay_ = 0f)
		{
			TableInfo info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
			if (info == null)
			{
				return;
			}

			sequence_.AppendCallback(() =>
			{
				LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(
						LazySingleton<SystemManager>.Instance.Sound.get_select_btn(action_),
						info.GetGCIndex()
				);

				DisplayChips();

				if (null != _gameTable)
				{
					var nhPlo = _gameTable as NHPLOGameTable;
					var chipsController = nhPlo.GetChipsController();
					if (null != chipsController)
					{
						chipsController.PlayBlindBettingChipAnimation(GetDisplayIndex());
					}
				}
			});
		}

		/// <summary>
		/// Returns false with no effect when the table lookup fails, otherwise true. The time bank
		/// is stopped first. A positive chip amount redraws chips and animates the bet, and a fold
		/// shows the fold images and adds the card fold to the sequence. The sound and last-action
		/// text are triggered directly, not through the sequence.
		/// </summary>
		public bool PlaySelectAction(Sequence sequence_, _e_select_flag action_, long chip_, DataManager.MoneyType moneyType_, float delay_ = 0f)
		{
			TableInfo info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
			if (info == null)
			{
				return false;
			}

			StopTimeBank();

			if (0 < chip_)
			{
				DisplayChips();
				if (null != _gameTable)
				{
					var nhPlo = _gameTable as NHPLOGameTable;
					var chipsController = nhPlo.GetChipsController();
					if (null != chipsController)
					{
						// The animation's total is the pot plus the current betting, so a pot of
						// 300 with 50 in current bets passes 350.
						chipsController.PlayBettingChipAnimation(sequence_, GetDisplayIndex(), chip_, (info.GetTotalPot() + info.get_cur_betting()), 0f);
					}
				}
			}

			// Only fold has extra handling; every other listed action, and any unlisted one, does
			// nothing here.
			switch (action_)
			{
				case _e_select_flag.CO_BTN_ANTE:
				case _e_select_flag.CO_BTN_SMALL:
				case _e_select_flag.CO_BTN_BIG:
				case _e_select_flag.CO_BTN_POST:
				case _e_select_flag.CO_BTN_DEAD:
				case _e_select_flag.CO_BTN_BRINGIN:
				case _e_select_flag.CO_BTN_CHECK:
				case _e_select_flag.CO_BTN_BET:
				case _e_select_flag.CO_BTN_CALL:
				case _e_select_flag.CO_BTN_RAISE:
					break;

				case _e_select_flag.CO_BTN_FOLD:
					DisplayFold();

					// DROP 카드 플레이싱.
					_objCardsLarge.PlayFold(sequence_);
					break;

				case _e_select_flag.CO_BTN_ALLIN:
				case _e_select_flag.CO_BTN_ALLIN_RAISE:
				case _e_select_flag.CO_BTN_SHOWCARDS:
				case _e_select_flag.CO_BTN_YOULOSTMUCK:
				case _e_select_flag.CO_BTN_YOUWONDONTSHOW:
				case _e_select_flag.CO_BTN_SITOUT:
				case _e_select_flag.CO_BTN_WAITFORBB:
				default:
					break;
			}

			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(
					LazySingleton<SystemManager>.Instance.Sound.get_select_btn(action_),
					info.GetGCIndex());

			if (null != _lastAction)
			{
				_lastAction.DisplayActionText(GetSeatInfo(), false);
			}

			return true;
		}

		/// <summary>
		/// An image is visible when the seat's last action was fold, or when a hand is playing and
		/// the seat lacks the SD_SITPLAY state. With no SeatInfo every image is hidden. Unassigned
		/// entries are skipped, and SetActive runs only when visibility changes.
		/// </summary>
		public void DisplayFold()
		{
			foreach (var obj in _goFoldImages)
			{
				if (obj.IsAssigned())
				{
					bool isVisible = false;
					if (_seatInfo != null)
					{
						if (_e_select_flag.CO_BTN_FOLD == _seatInfo.GetLastAction())
						{
							isVisible = true;
						}

						if (false == isVisible)
						{
							TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
							if (tableInfo != null
									&& tableInfo.IsHandPlaying()
									&& false == _seatInfo.GetState(_e_seat_state_t.SD_SITPLAY))
							{
								isVisible = true;
							}
						}
					}

					if (obj.activeSelf != isVisible)
					{
						obj.SetActive(isVisible);
					}
				}
			}
		}

		public void DisplayWinProbAll(bool show_ = true)
		{
			_playerStatusPanel.DisplayWinProbAll(_seatInfo, show_);
		}
		public void DisplayWinProb(bool show = true)
		{
			_playerStatusPanel.DisplayWinProb(_seatInfo, show);
		}

		public ushort GetUsedTimeBankSecs()
		{
			// Any seat other than the local player's reports 0.
			if (!IsMySeat())
			{
				return 0;
			}

			return _timeBankBtn.GetUsedSecs();
		}

		/// <summary>
		/// Refresh calls this, so any long click in progress on the seat is ended when the seat
		/// redraws.
		/// </summary>
		public void LongClickEndInvoke() { _gg_long_click.EndLongClickInvoke(); }

		public void SetStraddle(bool isShow)
		{
			_straddleLabel.SetActive(isShow);
		}

		public void SetStraddleBubble(RALVEREL.gcd._e_straddle_bubble bubble_ty, long value_1)
		{
			// The big blind is taken from the bound table, and 0 is passed when no table is bound.
			_straddleBubble.ShowBubble(bubble_ty, value_1, _club_no, _gameTable != null ? _gameTable.GetTableInfo().GetBigBlind() : 0);
		}

		#region 이벤트

		/// <summary>
		/// A profile popup opens only when profile viewing is allowed, the table is known and the
		/// seat is occupied. The local player's seat opens the my-profile popup. Any other seat
		/// opens the general profile popup.
		/// </summary>
		public void OnClickPlayerSeat()
		{
			if (!_can_show_profile)
			{
				return;
			}

			TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
			if (tableInfo == null)
			{ 
				return; 
			}

			if (null == _seatInfo ||
				true == _seatInfo.IsEmpty())
			{
				return;
			}

			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);
			TablePopupController tablePopupController = TableCommonFuction.GetTablePopupControllerByGCKey(GetGCKey());
			if (null != tablePopupController)
			{
				if (IsMySeat())
				{
					FSMonoSingleton<PopupManager>.Instance.ShowInGameMyProfilePopup(tablePopupController, GetGCKey(), _club_no,
						_seatInfo.GetUserInfo().GetAvatarImageName(),
						_seatInfo.GetUserInfo().GetMemberShip(),
						_seatInfo.GetUserInfo().GetCountry(),
						_seatInfo.GetUserInfo().GetNickName(),
						_seatInfo.GetUserInfo().GetUserID(),
						tableInfo.GetSINo());
				}
				else
				{
					// The manager menu is offered to club masters or managers. It is withdrawn
					// when the club belongs to a union and the table cannot make union games.
					bool can_use_manager_menu = ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(tableInfo.GetClubNo()));
					if (0 < LazySingleton<ClubManager>.Instance.get_club_union(tableInfo.GetClubNo()) && false == tableInfo.IsCanMakeUnionGame())
					{
						can_use_manager_menu = false;
					}
					
					FSMonoSingleton<PopupManager>.Instance.ShowInGameProfilePopup(tablePopupController, GetGCKey(), _seatInfo.GetUserInfo().GetUserNo(),
						_seatInfo.GetUserInfo().GetAvatarImageName(), _seatInfo.GetUserInfo().GetNickName(), _seatInfo.GetUserInfo().GetUserID(), _seatInfo.GetUserInfo()._label_idx, can_use_manager_menu, tableInfo.GetSINo(), _seatInfo.GetUserInfo().GetCountry(), _seatInfo.GetUserInfo().GetMemberShip());
				}
			}
		}

		/// <summary>
		/// Last step of the sit-down chain. If the table sets a VPIP requirement in nonzero basis
		/// points, a club that forbids sitting by VPIP only shows a toast and returns. Otherwise
		/// the VPIP notice popup opens, and its callback sends the seat request. With no
		/// requirement, the request goes out directly with the display index mapped to the real
		/// seat. In every case except the toast, the slot then switches to the reserve view before
		/// any server reply.
		/// </summary>
		void ActButtonEmptySeat()
		{
			TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
			if (tableInfo != null)
			{
				// 출전 무리 필요.
				int restrict_vpip_bps = tableInfo.GetRestrictVpipBps();
				if (restrict_vpip_bps != 0)
				{
					if(tableInfo._club_data_info.not_sitdown_by_vpip)
					{
						FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_vpip_required_fail"), GlobalFunction.DisplayPercent((ushort)restrict_vpip_bps)), true);
						return;
					}
					else
					{
						// 2023.11.13 in-game 안에서, 금액 무리 확인 하면서 나갈 수 있는 팝업.
						FSMonoSingleton<PopupManager>.Instance.ShowVPIPNoticePopup(TableCommonFuction.GetTablePopupControllerByGCKey(_gc_key),
							_gc_key, _displayIndex, restrict_vpip_bps, tableInfo.GetRestrictVpipHand(), OnCallbackVPIPNotice);
					}
				}
				else
				{
					LazySingleton<SocketManager>.Instance.Sender.game_P_Seat_REQ(_gc_key, true, (sbyte)tableInfo.ToRealSeatIndex(_displayIndex), (uint)_e_seat_state_t.SD_SITDOWN, _e_seat_cmd.none);
				}
			}
			DisplaySeatType(true);
		}

		// 2023.11.13 in-game 안에서, 금액 무리 확인 하면서 나갈 수 있는 팝업.
		void OnCallbackVPIPNotice(int display_seat_idx_)
		{
			// 해당 테이블 idx에 바로 다시 앉음.
			TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
			// Uses the index the popup hands back, which is the _displayIndex passed when the
			// popup was shown.
			if (tableInfo != null)
			{
				LazySingleton<SocketManager>.Instance.Sender.game_P_Seat_REQ(_gc_key, true, (sbyte)tableInfo.ToRealSeatIndex(display_seat_idx_), (uint)_e_seat_state_t.SD_SITDOWN, _e_seat_cmd.none);
			}
		}
		
		// GPS 확인 후 착석 가능하도록 처리되게 추가한 함수: ClubServer_Master 릴리즈 때 추가됨
		public void OnClickEmptySeat()
		{
			// Ignored for the local player's seat, an occupied seat, or a slot with no display
			// index yet.
			if (IsMySeat())
			{
				return;
			}

			if (null != _seatInfo && false == _seatInfo.IsEmpty())
			{
				return;
			}

			if (_displayIndex == -1)
			{
				return;
			}

			TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
			if (tableInfo != null && tableInfo._club_data_info != null)
			{
				// While a buy-in approval is pending, the click does nothing.
				if (true == tableInfo._club_data_info.authorized_buyin_waiting_approve)
				{
					return;
				}

				// SetSeatReq advances the chain from gps_check. Each step either moves straight to
				// the next one or waits for an async result that re-enters SetSeatReq.
				_seq_seatdown = _e_seq_seatdown.gps_check;
				SetSeatReq(); // 착석 요청
			}
		}

		/// <summary>
		/// Current step of the sit-down chain. OnClickEmptySeat starts it, and each later step is
		/// set just before SetSeatReq is called again.
		/// </summary>
		private _e_seq_seatdown                           _seq_seatdown;

		/// <summary>
		/// Steps run in declared order: gps_check, then ip_check, then end, which triggers the seat
		/// request. At none the dispatcher does nothing.
		/// </summary>
		public enum _e_seq_seatdown : int
		{
			none = 0,
			gps_check,
			ip_check,
			end,
		}

		/// <summary>
		/// Recursive dispatcher. A step whose restriction is off sets the next step and calls
		/// itself, so with neither GPS nor IP restricted a single call runs through to
		/// ActButtonEmptySeat synchronously. A step whose restriction is on starts the GPS lookup
		/// or IP save and returns, and the chain resumes from callbackGetGPSInfo or CheckIpAsync.
		/// Nothing happens when the table is unknown.
		/// </summary>
		private void SetSeatReq()
		{
			TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
			if (tableInfo != null)
			{
				switch (_seq_seatdown)
				{
					case _e_seq_seatdown.none: break;
					case _e_seq_seatdown.gps_check:
						if(tableInfo._club_data_info.restrict_gps)
						{
							FSMonoSingleton<GPSManager>.Instance.GetGPSInfo(true, _gc_key, callbackGetGPSInfo, 20);
						}
						else
						{
							_seq_seatdown = _e_seq_seatdown.ip_check;
							SetSeatReq();
						}
						break;

					case _e_seq_seatdown.ip_check:
						if (tableInfo._club_data_info.restrict_ip)
						{
							CheckIpAsync().Forget();
						}
						else
						{
							_seq_seatdown = _e_seq_seatdown.end;
							SetSeatReq();
						}
						break;

					case _e_seq_seatdown.end:
						ActButtonEmptySeat();
						break;
				}
			}
		}

		/// <summary>
		/// Fire-and-forget call started with Forget. It posts the account's user number and session
		/// key. If the request does not finish, the chain stops silently. A nonzero result code is
		/// passed to ErrorCodeHelper along with this method's name. Only a zero result advances to
		/// the seat request.
		/// </summary>
		async Cysharp.Threading.Tasks.UniTaskVoid CheckIpAsync()
		{
			var ret = await Api.ClientIp.SaveIp.PostAsync(FSMonoSingleton<AccountManager>.Instance.GetUserNo(), FSMonoSingleton<AccountManager>.Instance.GetOtpSessionKey());

			if (ret.IsDone == false)
			{
				return;
			}

			if (ret.Resp.result != 0)
			{
				ErrorCodeHelper.HandleLocalize(ret.Resp.result, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return;
			}

			_seq_seatdown = _e_seq_seatdown.end;
			SetSeatReq();
		}

		/// <summary>
		/// GPS 정보 콜백func
		/// </summary>
		/// <param name="gc_key_"></param>
		private void callbackGetGPSInfo(long gc_key_)
		{
			// 가져왔으나, 서버검증이 실패할만한 상황속에서는 다시 or 킬수 있게 팝업 norm_35대로 넣기			
			if (GPSManager._e_status.gps_denied == FSMonoSingleton<GPSManager>.Instance.CurrentLocation2.GpsStatus)
			{
				// norm_35 팝업 띄우기
				FSMonoSingleton<GPSManager>.Instance.ShowGPSSettingInfoPopup_Ring2(gc_key_);
			}
			else
			{
				// IP 조건 있으면 한번 더 요청
				_seq_seatdown = _e_seq_seatdown.ip_check;
				// Any GPS status other than gps_denied continues to the IP step. A denial shows
				// the settings popup and leaves the chain stopped at gps_check until the user
				// clicks again.
				SetSeatReq();
			}
		}

		// 타원형 플레이어 뷰 추가 2020.08.10 Start
		// 롱클릭
		public void OnLongClick()
		{
			// Shows the tooltip at this display index with the nickname and chips measured against
			// the table's big blind. It needs both a SeatInfo and the table info.
			if (null == _seatInfo)
			{
				return;
			}

			TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
			if (null == tableInfo)
			{
				return;
			}

			ToolTipController toolTipController = _gameTable.GetToolTipController();
			if (toolTipController.IsAssigned())
			{
				toolTipController.Show(_displayIndex, _seatInfo.GetUserInfo().GetNickName(), new InGameChipBBDispData(_isTour, _club_no, tableInfo.GetBigBlind(), _seatInfo.GetUserInfo().GetChip()));
			}
		}

		// 롱클릭 끝
		public void OnLongClickEnd()
		{
			// Hiding needs only the display index, so no SeatInfo check is made here.
			if (_gameTable.IsNotAssigned())
			{
				return;
			}

			ToolTipController toolTipController = _gameTable.GetToolTipController();
			if (toolTipController.IsNotAssigned())
			{
				return;
			}

			toolTipController.Hide(_displayIndex);
		}

		// 타원형 플레이어 뷰 추가 2020.08.10 End

		public void OnClickChatEmojiButton()
		{
			// The popup is opened on the table popup controller found for this seat's key.
			FSMonoSingleton<PopupManager>.Instance.ShowChatEmojiPopup(TableCommonFuction.GetTablePopupControllerByGCKey(GetGCKey()), _gc_key);
		}

		#endregion
	}
	
	/// <summary>
	/// Bounty widget owned by a PlayerSeat. SetClubNo must run before any prize text is set,
	/// because every amount is formatted with that club number. Refresh and ClearStageEnd both hide
	/// the shot and gained-prize objects, and OnDisable resets only the shot effects.
	/// </summary>
	public class PlayerSeat_Bounty : UIMonoBehaviour
	{
		[SerializeField] private GameObject _gunShot;
		[SerializeField] private GameObject _prizeShots;
		/// <summary>
		/// SetGcIndex gives each entry the table's index.
		/// </summary>
		[SerializeField] private PlaySound[] _playSounds;
		
		[Header("Prize")]
		[SerializeField] private GameObject _prizeObj;
		[SerializeField] private Text _prizeText;

		[Header("Prize - Long")]
		[SerializeField] private GameObject _prizeLongObj;
		[SerializeField] private Text _prizeLongText;
		
		[SerializeField] private GameObject _gainPrizeObj;
		[SerializeField] private Text _gainPrizeText;
		
		[Header("Display")]
		[SerializeField] private GameObject _gunShotDisplayObj;

		private int _clubNo;

		public void SetClubNo(int clubNo)
		{
			_clubNo = clubNo;
		}

		public void SetGcIndex(int gcIndex)
		{
			foreach (var playSound in _playSounds)
			{
				playSound.SetGcIndex(gcIndex);
			}
		}
		
		public void ClearStageEnd()
		{
			_gunShot.SetActive(false);
			_prizeShots.SetActive(false);
			_gainPrizeObj.SetActive(false);
		}

		public void Refresh()
		{
			_gunShot.SetActive(false);
			_prizeShots.SetActive(false);
			_gainPrizeObj.SetActive(false);
		}
		
		public void SetPrize(long prize)
		{
			_prizeText.text = GlobalFunction.DisplayCash(_clubNo, prize, EScalingFormat.ScalingN1_Limit3);
		}

		/// <summary>
		/// Activates the widget and shows or hides the prize shots and shot display together. A
		/// positive add switches to the long text, showing the prize, a plus sign and the add in
		/// green. For prize 100 and add 20, both amounts appear in _prizeLongText. Otherwise the
		/// short text shows the prize alone.
		/// </summary>
		public void Display(bool gunShot, long prize, long add)
		{
			SetActive(true);
			_prizeShots.SetActive(gunShot);
			_gunShotDisplayObj.SetActive(gunShot);
			
			if (add > 0)
			{
				_prizeObj.SetActive(false);
				_prizeLongObj.SetActive(true);
				_prizeLongText.text = 
					$"{GlobalFunction.DisplayCash(_clubNo, prize, EScalingFormat.ScalingN1_Limit3)} + " + 
					$"<color=\"#007D03\">{GlobalFunction.DisplayCash(_clubNo, add, EScalingFormat.ScalingN1_Limit3)}</color>";
			}
			else
			{
				_prizeObj.SetActive(true);
				_prizeLongObj.SetActive(false);
				_prizeText.text = GlobalFunction.DisplayCash(_clubNo, prize, EScalingFormat.ScalingN1_Limit3);
			}
		}

		/// <summary>
		/// Shows both shot objects. Refresh, ClearStageEnd or disabling the widget hides them
		/// again.
		/// </summary>
		public void PlayGunShot()
		{
			_prizeShots.SetActive(true);
			_gunShot.SetActive(true);
		}
		
		public void PlayGainPrize(long prize)
		{
			// Uses DisplayCash's default format, whereas the other prize texts pass
			// ScalingN1_Limit3.
			_gainPrizeText.text = GlobalFunction.DisplayCash(_clubNo, prize);
			_gainPrizeObj.gameObject.SetActive(true);
		}

		/// <summary>
		/// Only the shot effects are reset on disable; the gained-prize object keeps its state.
		/// </summary>
		private void OnDisable()
		{
			_gunShot.SetActive(false);
			_prizeShots.SetActive(false);
		}
	}
}
