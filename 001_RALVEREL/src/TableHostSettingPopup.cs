/*
 * Lets a table host view and change club table options: buy-in authorization, a count of automatic
 * extensions, and extra table time, plus disbanding the table. ShowPopup reads "gc_key" and
 * "expire_time", puts every control into a zeroed, non-interactive state and asks the server for
 * the current options. ResDataInfo passes the reply to ResClubOption, which stores it, enables the
 * toggles and only then attaches their change callbacks. Toggle changes are sent at once, slider
 * values are sent on confirm, and disbanding first asks through a yes/no message box.
 */
using System;
using static RALVEREL.gcs_play;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class TableHostSettingPopup : CenterHorizonPopupMonoBehaviour
	{
		#region Serialize

		[SerializeField]
		private Button _disbandButton = null;
		[SerializeField]
		private ToggleEffect2 _autho = null;
		[SerializeField]
		private ToggleEffect2 _auto_extention = null;
		[SerializeField]
		private Slider _auto_extention_slider = null;
		[SerializeField]
		private Text _auto_extention_text = null;

		[SerializeField]
		private Slider _extend_table_slider = null;
		[SerializeField]
		private Text _extend_table_text = null;

		#endregion

		/// <summary>
		/// Key of the table being edited; onGetGCKey returns it, and every request sent from this
		/// popup carries it.
		/// </summary>
		long		_gc_key 		= 0L;
		/// <summary>
		/// A nonzero value enables the table-extension slider once the option reply arrives.
		/// </summary>
		long		_expire_time	= 0L;

		int			_clubNumber 	= 0;

		/// <summary>
		/// Last accepted option reply; it is null until ResClubOption accepts one and serves as the
		/// baseline for detecting changes on confirm.
		/// </summary>
		P_Club_Option_RES _pk = null;

		#region override

		public TableHostSettingPopup() : base(PopupController.PopupType.InGameTableHostSetting) { }

		protected override void Start()
		{
			base.Start();
			_disbandButton.onClick.AddListener(OnClickDisbandTable);

			// The passed slider value is ignored; the display helpers re-read the slider and round
			// it.
			_auto_extention_slider.onValueChanged.AddListener((float _) => OnValueChangedAutoExtension());
			_extend_table_slider.onValueChanged.AddListener((float _) => OnValueChangedExtendTable());
		}

		public override long onGetGCKey()
		{
			return _gc_key;
		}

		public override bool ShowPopup()
		{
			base.ShowPopup();

			_gc_key = _vParam.GetLong("gc_key");
			_expire_time = _vParam.GetLong("expire_time");

			TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);

			// An unknown table key fails the show before any control is reset or any request is
			// sent.
			if (null == tableInfo)
				return false;

			var rt = transform.GetComponent<RectTransform>();
			rt.offsetMin = Vector2.zero;
			rt.offsetMax = Vector2.zero;

			_clubNumber = tableInfo.GetClubNo();

			// A maxValue of 0 pins both sliders to 0 until the server reply sets real limits.
			_auto_extention_slider.value = 0f;
			_auto_extention_slider.maxValue = 0f;

			_extend_table_slider.value = 0f;
			_extend_table_slider.maxValue = 0f;

			_autho.SetSelect(false);
			_autho.interactive = false;
			_auto_extention.SetSelect(false);
			_auto_extention.interactive = false;

			SetAutoExtentionText(0);
			SetExtendTableText(0);

			// The reply arrives later through ResDataInfo.
			LazySingleton<SocketManager>.Instance.Sender.game_P_Club_Option_REQ(_gc_key);

			return true;
		}

		public override void ResDataInfo(hs_network.pk_encoder pk)
		{
			base.ResDataInfo(pk);

			var pk_id = pk as P_Club_Option_RES;
			if (null != pk_id)
				ResClubOption(pk_id);
		}

		#endregion

		void ResClubOption(P_Club_Option_RES pk_)
		{
			// An error reply leaves the toggles disabled and _pk null, so confirm sends nothing.
			if (gs._e_err_t.no_error != pk_.err_cd)
				return;

			_pk = pk_;

			_autho.interactive = true;
			_auto_extention.interactive = true;

			_autho.SetSelect(pk_.authorized_buyin);
			// Auto extension counts as enabled only when some extensions remain; e.g. 3 remaining
			// of a maximum of 5 gives a 0..5 slider at 3.
			var auto_enable = pk_.auto_extension_remain_cnt == 0 ? false : true;
			_auto_extention.SetSelect(auto_enable);

			_auto_extention_slider.maxValue = auto_enable ? _pk.auto_extension_max_cnt : 0;
			if (auto_enable)
			{
				_auto_extention_slider.value = _pk.auto_extension_remain_cnt;
				DisplayAutoExtention();
			}

			if (_expire_time != 0)
			{
				// Evaluates to 12, so the slider offers 0 to 12 hours, starting at 0.
				_extend_table_slider.maxValue = (3600 * 12) / 3600;
				_extend_table_slider.value = 0;
			}

			// Callbacks are attached only after _pk is set, because the auto-extension handler
			// reads _pk.
			_autho.SetSelectChangeCallback(OnClickSelectChangeAuth);
			_auto_extention.SetSelectChangeCallback(OnClickSelectChangeAutoExtention);
		}

		/// <summary>
		/// Rounds the slider value half up: 2.5 or 2.7 gives 3, and 2.4 gives 2.
		/// </summary>
		int GetAutoExtentionCnt()
		{
			float value = (int) _auto_extention_slider.value;
			if ((_auto_extention_slider.value - value) >= 0.5f)
				value += 1;

			return (int)value;
		}

		int GetExtendTableDuration()
		{
			float value = (int)_extend_table_slider.value;
			if ((_extend_table_slider.value - value) >= 0.5f)
				value += 1;

			return (int)value;
		}

		void DisplayAutoExtention()
		{
			SetAutoExtentionText(GetAutoExtentionCnt());
		}

		void DisplayExtendTable()
		{
			SetExtendTableText(GetExtendTableDuration());
		}

		void SetAutoExtentionText(int amount_)
		{
			// The plural label is used above 1 and the singular for 0 and 1; the count fills the
			// format's placeholder.
			_auto_extention_text.text = String.Format(1 < amount_ ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_auto_extension_times") : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_auto_extension_time"), amount_);
		}
		void SetExtendTableText(int amount_)
		{
			_extend_table_text.text = String.Format(1 < amount_ ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_extend_duration_hours") : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_extend_duration_hour"), amount_);
		}

		void OnValueChangedAutoExtension()
		{
			DisplayAutoExtention();
		}

		void OnValueChangedExtendTable()
		{
			DisplayExtendTable();
		}

		void OnClickDisbandTable()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
			if(null != tableInfo)
				tableInfo.AddMessageBox(E_MESSAGEBOX_TYPE.YESNO, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_disband_table"), LazySingleton<LocalizationService>.Instance.GetTextByKey("info_disband_table").ParceNewLine(), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_disband"), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"), OnConfirmDisbandTable);
		}

		void OnConfirmDisbandTable(E_BUTTON_TYPE returnCode, object callback_data_)
		{
			// Only Yes disbands; No or a plain close leaves the table as it is.
			if (returnCode == E_BUTTON_TYPE.Yes)
			{
				ClosePopup();
				// The disband request sends only its first flag as true, with zero counts.
				LazySingleton<SocketManager>.Instance.Sender.game_P_Club_Option_Change_REQ(_gc_key, true, false, false, false, 0, 0);
			}
		} 

		protected override void OnClickConfirm()
		{
			base.OnClickConfirm();

			// Nothing is sent until the option reply arrived; until then _pk is null.
			if (null == _pk)
				return;
			// A change is flagged when the rounded slider count differs from the remaining count
			// the server reported.
			bool auto_change = _pk.auto_extension_remain_cnt == GetAutoExtentionCnt() ? false : true;
			byte auto_cnt = (byte)GetAutoExtentionCnt();
			// Hours become minutes: 3 hours sends 180. The count is cast to byte.
			ushort expired_time = (ushort)(GetExtendTableDuration() * 60);

			// Nothing is sent when the count is unchanged and no extra time is chosen.
			if (false == auto_change &&
				0 == GetExtendTableDuration())
			{
				return;
			}

			LazySingleton<SocketManager>.Instance.Sender.game_P_Club_Option_Change_REQ(_gc_key, false, false, false, auto_change, auto_cnt, expired_time);
		}

		void OnClickSelectChangeAuth(bool selected_)
		{
			// Authorization is sent immediately with the new state, independently of confirm.
			LazySingleton<SocketManager>.Instance.Sender.game_P_Club_Option_Change_REQ(_gc_key, false, true, selected_, false, 0, 0);
		}

		void OnClickSelectChangeAutoExtention(bool selected_)
		{
			if (selected_)
			{
				// When no extensions are allowed, the toggle is switched back off and a localized
				// toast is shown instead.
				if (0 == _pk.auto_extension_max_cnt)
				{
					_auto_extention.SetSelect(false);
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("-150201"), false);
				}
				else
				{
					// Switching on jumps the slider to the maximum, e.g. a maximum of 5 shows 5.
					_auto_extention_slider.maxValue = _pk.auto_extension_max_cnt;
					_auto_extention_slider.value = _pk.auto_extension_max_cnt;
					DisplayAutoExtention();
				}
			}
			else
			{
				// Switching off pins the slider to 0, so confirm reports a change if the server
				// had extensions remaining.
				_auto_extention_slider.maxValue = 0f;
				DisplayAutoExtention();
			}
		}
	}
}
