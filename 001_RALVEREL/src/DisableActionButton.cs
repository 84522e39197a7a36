/*
 * Drives a betting-action button drawn in its disabled colours. SetButton picks this button's
 * state from the full button set, works out the chip amount, then renders the action label, the
 * amount in big blinds, the percent text and the inner sprite. While the component is enabled, a
 * DisplayChipBB signal re-renders only the amount. SendActionSelect sends the chosen action with
 * the table's current command state, then clears the pending select command, so a second send
 * fails until a new command arrives.
 */
namespace RALVEREL
{
	using System.Collections.Generic;
	using System.Text;
	using UnityEngine;
	using UnityEngine.UI;
	using Localization;


	public class DisableActionButton : MonoBehaviour
	{
		[SerializeField] private Text _textAction = null;
		[SerializeField] private Text _textBetBalance = null;
		[SerializeField] private Text _textPercent = null;

		/// <summary>
		/// Key used to look up the TableInfo on every render and every send.
		/// </summary>
		private long _gcKey = 0;
		private bool _isTour = false;
		private int _club_no = -1;
		/// <summary>
		/// Position of this button within the button-state array. Index 1 changes both the amount
		/// rule and the all-in label.
		/// </summary>
		private int _btnIdx = -1;

		private NHPLOInputController _inputController = null;
		/// <summary>
		/// This button's own state, copied from buttonState_[btnIdx_] in SetButton.
		/// </summary>
		private _e_select_flag _buttonState;
		/// <summary>
		/// True when any button in the set is CHECK. It turns the fold button into check/fold, both
		/// on the label and in the flag that is sent.
		/// </summary>
		private bool _check_fold_yn = false;
		/// <summary>
		/// Chip amount that is both displayed and sent with BET, CALL, RAISE and all-in requests.
		/// </summary>
		private long _money = 0;
		private long _userChips = 0;
		private bool _max_bet_set = false;
		private List<ushort> _listShowCard = new List<ushort>();

		[SerializeField] private Image _max_bg_image = null;

		/// <summary>
		/// Subscribes on enable and unsubscribes on disable, so amount refreshes only arrive while
		/// the button is active.
		/// </summary>
		void OnEnable()
		{
			Set_Signal_Manager(true);
		}

		void OnDisable()
		{
			Set_Signal_Manager(false);
		}

		/// <summary>
		/// The same call is made with true from OnEnable and false from OnDisable, which keeps the
		/// subscription tied to the enabled state.
		/// </summary>
		void Set_Signal_Manager(bool init_)
		{
			FSSignalService.Connect(init_, FSSignalKeys.DisplayChipBB, callback_signalDisplayChipBB);
		}

		void callback_signalDisplayChipBB(HSVariant vParam)
		{
			DisplayChipBB();
		}

		public void SetButton(bool isTour_, long gcKey_, int club_no_, gcs_co.P_Select_CMD info_, int btnIdx_, _e_select_flag[] buttonState_, NHPLOInputController inputController_, bool chipChanged_, long betOrRaise_ = 0, IInGameChipDispData percent_ = null, bool max_bet_set_ = false)
		{
			// A null info_ returns before any field is written, so the previous state and text
			// stay as they were. btnIdx_ must be a valid index into buttonState_.
			if (info_ == null)
			{
				return;
			}

			_gcKey = gcKey_;
			_isTour = isTour_;
			_club_no = club_no_;
			_btnIdx = btnIdx_;
			_max_bet_set = max_bet_set_;

			// Amount rule. CALL takes the server's betChip. All-in at index 1 also takes betChip,
			// because it is shown as a call. Every other state takes betOrRaise_. For example,
			// with betChip 200 and betOrRaise_ 1000: CALL gives 200, ALLIN at index 1 gives 200,
			// ALLIN at index 2 gives 1000.
			if (buttonState_[btnIdx_] == _e_select_flag.CO_BTN_CALL)
			{
				_money = info_.rSelect.betChip;
			}
			else if (buttonState_[btnIdx_] == _e_select_flag.CO_BTN_ALLIN || buttonState_[btnIdx_] == _e_select_flag.CO_BTN_ALLIN_RAISE)
			{
				if (1 == btnIdx_)
				{
					_money = info_.rSelect.betChip;
				}
				else
				{
					_money = betOrRaise_;
				}
			}
			else
			{
				_money = betOrRaise_;
			}

			_userChips = info_.userChip;
			_inputController = inputController_;
			_buttonState = buttonState_[btnIdx_];
			_check_fold_yn = HasCheckBtn(buttonState_);
			// This runs last because DisplayButton reads the fields set above.
			DisplayButton(chipChanged_, info_.curBets, percent_, buttonState_);
		}

		/// <summary>
		/// Linear scan over every state; an empty array gives false.
		/// </summary>
		bool HasCheckBtn(_e_select_flag[] buttonState_)
		{
			for (int i = 0; i < buttonState_.Length; i++)
			{
				if (_e_select_flag.CO_BTN_CHECK == buttonState_[i])
				{
					return true;
				}
			}
			return false;
		}

		private void DisplayChipBB()
		{
			TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
			// With no table, the amount text is blanked, because the big blind is needed to format
			// it.
			if (tableInfo == null)
			{
				_textBetBalance.text = null;
				return;
			}

			// Only the BET, CALL, RAISE, ALLIN and ALLIN_RAISE states write amount text; any other
			// state leaves the previous text in place.
			if (_buttonState == _e_select_flag.CO_BTN_BET)
			{
				// Formats _money against the table's big blind, passing the text component along
				// as well.
				_textBetBalance.text = GlobalFunction.DisplayGameBBChip(_isTour, _club_no, tableInfo.GetBigBlind(), _money, _textBetBalance);
			}
			else if (_buttonState == _e_select_flag.CO_BTN_CALL)
			{
				_textBetBalance.text = GlobalFunction.DisplayGameBBChip(_isTour, _club_no, tableInfo.GetBigBlind(), _money, _textBetBalance);
			}
			else if (_buttonState == _e_select_flag.CO_BTN_RAISE)
			{
				_textBetBalance.text = GlobalFunction.DisplayGameBBChip(_isTour, _club_no, tableInfo.GetBigBlind(), _money, _textBetBalance);
			}
			else if (_buttonState == _e_select_flag.CO_BTN_ALLIN || _buttonState == _e_select_flag.CO_BTN_ALLIN_RAISE)
			{
				if (1 == _btnIdx)
				{
					_textBetBalance.text = GlobalFunction.DisplayGameBBChip(_isTour, _club_no, tableInfo.GetBigBlind(), _money, _textBetBalance);
				}
				else
				{
					_textBetBalance.text = GlobalFunction.DisplayGameBBChip(_isTour, _club_no, tableInfo.GetBigBlind(), _money, _textBetBalance);
				}
			}

			return;
		}

		private void DisplayButton(bool chipChanged_, long cur_bets_, IInGameChipDispData data_, _e_select_flag[] buttonState_)
		{
			// With no table, nothing is rendered at all, not even the amount, unlike the blanking
			// done in DisplayChipBB.
			TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
			if (tableInfo == null)
			{
				return;
			}

			DisplayChipBB();

			// Blind, post and bring-in states leave the action label unchanged.
			if (_buttonState == _e_select_flag.CO_BTN_ANTE ||
				_buttonState == _e_select_flag.CO_BTN_SMALL ||
				_buttonState == _e_select_flag.CO_BTN_BIG ||
				_buttonState == _e_select_flag.CO_BTN_POST ||
				_buttonState == _e_select_flag.CO_BTN_DEAD ||
				_buttonState == _e_select_flag.CO_BTN_BRINGIN)
			{
			}
			else if (_buttonState == _e_select_flag.CO_BTN_CHECK)
			{
				_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL_DISABLE, GlobalFunction.DisplayActionText(_isTour, _club_no, 0, LocalizationService.Instance.GetTextByKey("btn_action_check")));
			}
			else if (_buttonState == _e_select_flag.CO_BTN_BET)
			{
				// When chipChanged_ is true and no max bet is set, the label reads the max key in
				// the max-disabled colour; otherwise it reads bet in the normal-disabled colour.
				if (chipChanged_)
				{
					if (_max_bet_set)
					{
						_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL_DISABLE, LocalizationService.Instance.GetTextByKey("btn_action_bet"));
					}
					else
					{
						_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_MAX_DISABLE, LocalizationService.Instance.GetTextByKey("btn_action_max"));
					}
				}
				else
				{
					_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL_DISABLE, LocalizationService.Instance.GetTextByKey("btn_action_bet"));
				}
				if (null != _textPercent)
				{
					// data_ is dereferenced only when _max_bet_set is false; otherwise the percent
					// text shows the max key.
					_textPercent.text = _max_bet_set ? LocalizationService.Instance.GetTextByKey("btn_action_max") : data_.GetString(_textPercent);
				}
				if (_max_bg_image != null)
				{
					// The inner sprite is the max-raise variant when a max bet is set, and the
					// plain raise variant otherwise, both from the "Load" atlas.
					_max_bg_image.sprite = _max_bet_set ? SpriteAtlasUGUIManager.Instance.GetNAtlasSprite("Load", "ggi_Btn_MaxRaiseInner_Disable") : SpriteAtlasUGUIManager.Instance.GetNAtlasSprite("Load", "ggi_Btn_RaiseInner_Disable");
				}
			}
			else if (_buttonState == _e_select_flag.CO_BTN_CALL)
			{
				_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL_DISABLE, LocalizationService.Instance.GetTextByKey("btn_action_call"));
			}
			else if (_buttonState == _e_select_flag.CO_BTN_RAISE)
			{
				if (chipChanged_)
				{
					if (_max_bet_set)
					{
						_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL_DISABLE, LocalizationService.Instance.GetTextByKey("btn_action_raise"));
					}
					else
					{
						_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_MAX_DISABLE, LocalizationService.Instance.GetTextByKey("btn_action_max"));
					}
				}
				else
				{
					_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL_DISABLE, LocalizationService.Instance.GetTextByKey("btn_action_raise"));
				}
				_textPercent.text = _max_bet_set ? LocalizationService.Instance.GetTextByKey("btn_action_max") : data_.GetString(_textPercent);
				if (_max_bg_image != null)
				{
					_max_bg_image.sprite = _max_bet_set ? SpriteAtlasUGUIManager.Instance.GetNAtlasSprite("Load", "ggi_Btn_MaxRaiseInner_Disable") : SpriteAtlasUGUIManager.Instance.GetNAtlasSprite("Load", "ggi_Btn_RaiseInner_Disable");
				}
			}
			else if (_buttonState == _e_select_flag.CO_BTN_FOLD)
			{
				string fold_string = string.Empty;
				// When a check is available, the fold button is labelled check/fold, matching the
				// CHECK flag that ActButton sends in that case.
				if (!_check_fold_yn)
				{
					fold_string = LocalizationService.Instance.GetTextByKey("btn_action_fold");
				}
				else
				{
					fold_string = LocalizationService.Instance.GetTextByKey("btn_action_checkfold");
				}
				_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL_DISABLE, GlobalFunction.DisplayActionText(_isTour, _club_no, 0, fold_string));
			}
			else if (_buttonState == _e_select_flag.CO_BTN_ALLIN || _buttonState == _e_select_flag.CO_BTN_ALLIN_RAISE)
			{
				// At index 1 the all-in button is labelled call, consistent with its amount being
				// betChip.
				if (1 == _btnIdx)
				{
					_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL_DISABLE, LocalizationService.Instance.GetTextByKey("btn_action_call"));
				}
				else
				{
					// With no current bets the all-in wording is bet; otherwise it is raise. In
					// both cases the same chipChanged_/max rule applies as for BET and RAISE.
					if (cur_bets_ == 0)
					{
						if (chipChanged_)
						{
							if (_max_bet_set)
							{
								_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL_DISABLE, LocalizationService.Instance.GetTextByKey("btn_action_bet"));
							}
							else
							{
								_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_MAX_DISABLE, LocalizationService.Instance.GetTextByKey("btn_action_max"));
							}
						}
						else
						{
							_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL_DISABLE, LocalizationService.Instance.GetTextByKey("btn_action_bet"));
						}
					}
					else
					{
						if (chipChanged_)
						{
							if (_max_bet_set)
							{
								_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL_DISABLE, LocalizationService.Instance.GetTextByKey("btn_action_raise"));
							}
							else
							{
								_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_MAX_DISABLE, LocalizationService.Instance.GetTextByKey("btn_action_max"));
							}
						}
						else
						{
							_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL_DISABLE, LocalizationService.Instance.GetTextByKey("btn_action_raise"));
						}
					}
				}
				_textPercent.text = _max_bet_set ? LocalizationService.Instance.GetTextByKey("btn_action_max") : data_.GetString(_textPercent);
				if (_max_bg_image != null)
				{
					_max_bg_image.sprite = _max_bet_set ? SpriteAtlasUGUIManager.Instance.GetNAtlasSprite("Load", "ggi_Btn_MaxRaiseInner_Disable") : SpriteAtlasUGUIManager.Instance.GetNAtlasSprite("Load", "ggi_Btn_RaiseInner_Disable");
				}
			}
			else if (_buttonState == _e_select_flag.CO_BTN_SHOWCARDS)
			{
				// These three labels are literal strings rather than localization keys.
				_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL_DISABLE, "Show Cards");
			}
			else if (_buttonState == _e_select_flag.CO_BTN_YOULOSTMUCK)
			{
				_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL_DISABLE, "Lost Muck");
			}
			else if (_buttonState == _e_select_flag.CO_BTN_YOUWONDONTSHOW)
			{
				_textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL_DISABLE, "Don't Cards");
			}
			else if (_buttonState == _e_select_flag.CO_BTN_SITOUT)
			{
			}
			else if (_buttonState == _e_select_flag.CO_BTN_WAITFORBB)
			{
			}
		}

		//send select req
		public bool SendActionSelect(_e_bet_action action_, _e_select_flag selectFlag_, long betChip_ = 0)
		{
			// Returns false without sending when there is no table or no pending select command.
			// That pending command acts as a one-shot permission to act.
			TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);

			if (tableInfo == null || tableInfo.GetSelectCmd() == null)
			{
				return false;
			}

			// Enums are sent as uint, together with the table's command state and the time-bank
			// seconds it has used.
			SocketManager.Instance.Sender.game_P_Select_REQ(_gcKey, (uint)tableInfo.GetCmdState(), action_, (uint)selectFlag_, betChip_, tableInfo.GetUsedTimeBankSecs());
			// Clearing the command makes any further call return false until the table receives a
			// new select command.
			tableInfo.SetSelectCmd(null);
			return true;
		}

		private void ActButton()
		{
			// Starts true and turns false only when a request was actually sent. It is then passed
			// to SetControls along with InputController.None.
			bool lockInputControls = true;

			switch (_buttonState)
			{
				case _e_select_flag.CO_BTN_ANTE:
				case _e_select_flag.CO_BTN_SMALL:
				case _e_select_flag.CO_BTN_BIG:
				case _e_select_flag.CO_BTN_POST:
				case _e_select_flag.CO_BTN_DEAD:
				case _e_select_flag.CO_BTN_BRINGIN:
					break;

				case _e_select_flag.CO_BTN_CHECK:
					if (SendActionSelect(_e_bet_action.Normal, _e_select_flag.CO_BTN_CHECK))
						lockInputControls = false;
					break;
				case _e_select_flag.CO_BTN_BET:
					// The click sound plays only for BET and RAISE, before the send and whether or
					// not the send succeeds.
					SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
					if (SendActionSelect(_e_bet_action.Normal, _e_select_flag.CO_BTN_BET, _money))
						lockInputControls = false;
					break;
				case _e_select_flag.CO_BTN_CALL:
					if (SendActionSelect(_e_bet_action.Normal, _e_select_flag.CO_BTN_CALL, _money))
						lockInputControls = false;
					break;
				case _e_select_flag.CO_BTN_RAISE:
					SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
					if (SendActionSelect(_e_bet_action.Normal, _e_select_flag.CO_BTN_RAISE, _money))
						lockInputControls = false;
					break;
				case _e_select_flag.CO_BTN_FOLD:
					// With a check available, the fold button sends CHECK instead of FOLD.
					if (SendActionSelect(_e_bet_action.Normal, (_check_fold_yn) ? _e_select_flag.CO_BTN_CHECK : _e_select_flag.CO_BTN_FOLD))
						lockInputControls = false;
					break;
				case _e_select_flag.CO_BTN_ALLIN:
					if (SendActionSelect(_e_bet_action.Normal, _e_select_flag.CO_BTN_ALLIN, _money))
						lockInputControls = false;
					break;
				case _e_select_flag.CO_BTN_ALLIN_RAISE:
					if (SendActionSelect(_e_bet_action.Normal, _e_select_flag.CO_BTN_ALLIN_RAISE, _money))
						lockInputControls = false;
					break;
				case _e_select_flag.CO_BTN_YOULOSTMUCK:
				case _e_select_flag.CO_BTN_YOUWONDONTSHOW:
				case _e_select_flag.CO_BTN_SITOUT:
				case _e_select_flag.CO_BTN_WAITFORBB:
				default:
					break;
			}

			// The debug assertion reports a missing controller; the null check below still keeps
			// the call from running on null.
			HSDebug.IsTrue(null != _inputController, "ActionButton_test", "null == _inputController");
			if (null != _inputController)
			{
				_inputController.SetControls(InputController.None, lockInputControls);
			}
		}

		public void OnClick() { }
	}
}
