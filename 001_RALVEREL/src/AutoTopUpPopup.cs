/*
 * Edits the auto top-up settings: a threshold slider, an add-amount slider and a use toggle, all
 * mirrored in DataManager's _popup_auto_topup. ShowPopup first shows the cached values and then
 * asks the server for the settings. ResDataInfo applies the reply only while the user has not
 * touched anything, which _setting_changed tracks. The slider handlers keep the add amount at
 * least 20 and never below the threshold. OnClickConfirm writes the values back and sends a change
 * request only when one of them differs.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
	public class AutoTopUpPopup : CenterHorizonPopupMonoBehaviour
	{
		[SerializeField]
		private ToggleEffect2	_use_toggle		= null;

		[SerializeField]
		private Slider			_set_a_slider	= null;

		[SerializeField]
		private Slider			_set_b_slider	= null;


		[SerializeField]
		private Text			_set_a_text		= null;

		[SerializeField]
		private Text			_set_b_text		= null;

		[SerializeField]
		private Text			_msg_text		= null;

		/// <summary>
		/// Set by any user edit. Once it is true, a late server reply no longer overwrites what the
		/// user chose.
		/// </summary>
		private bool						_setting_changed;

		public AutoTopUpPopup() : base(PopupController.PopupType.AutoTopUp)
		{
		}

		protected override void Start()
		{
			base.Start();

			_use_toggle.OnClick.AddListener(OnClickUse);
			_set_a_slider.onValueChanged.AddListener((float _) => OnValueChangedSetASlider());
			_set_b_slider.onValueChanged.AddListener((float _) => OnValueChangedSetBSlider());
		}

		public override long onGetGCKey()
		{
			return 0;
		}

		public override bool ShowPopup()
		{
			base.ShowPopup();

			if (_vParam == null)
			{
				HSDebug.ErrLog("BuyInPopup", "ShowPopup - _vParam is null");
				return false;
			}

			RefreshDisp();
			RefreshInfo();

			// Cleared only after RefreshDisp, because setting slider values there can fire the
			// value-changed handlers, which set this flag.
			_setting_changed = false;
			LazySingleton<SocketManager>.Instance.Sender.lcs_P_Setting_Get_REQ();

			return true;
		}

		public override void ResDataInfo(hs_network.pk_encoder pk)
		{
			base.ResDataInfo(pk);

			// Packets of any other type are ignored here.
			var res = pk as lcs_sys.P_Setting_Get_RES;
			if (res == null)
				return;

			ResSettingGet(res);
		}

		void ResSettingGet(lcs_sys.P_Setting_Get_RES res)
		{
			if (_setting_changed)
				return;

			var json = LitJson.JsonMapper.ToObject(res.setting_json);

			// Each key is read only if it is present; a missing key keeps the value already
			// stored.
			if (GlobalFunction.JsonDataContainsKey(json, "atu_set1"))
				FSMonoSingleton<DataManager>.Instance._popup_auto_topup.FallUnder = (int)json["atu_set1"];

			if (GlobalFunction.JsonDataContainsKey(json, "atu_set2"))
				FSMonoSingleton<DataManager>.Instance._popup_auto_topup.AutoAdd = (int)json["atu_set2"];

			if (GlobalFunction.JsonDataContainsKey(json, "atu_use"))
				FSMonoSingleton<DataManager>.Instance._popup_auto_topup.Use = (int)json["atu_use"];

			RefreshDisp();
		}

		void RefreshInfo()
		{
			_set_a_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_fall_under"), (int)_set_a_slider.value);
			_set_b_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_auto_add"), (int)_set_b_slider.value);
			// The message takes both slider values plus two fixed arguments of 36.
			_msg_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("info_auto_top_up_2_v2").ParceNewLine(), (int)_set_a_slider.value, (int)_set_b_slider.value, 36, 36);
		}

		void SetSliderInteractable()
		{
			// The sliders can be moved only while the toggle is selected.
			_set_a_slider.interactable = _use_toggle.IsSelected();
			_set_b_slider.interactable = _use_toggle.IsSelected();
		}

		void RefreshDisp()
		{
			_set_a_slider.value = FSMonoSingleton<DataManager>.Instance._popup_auto_topup.FallUnder;
			_set_b_slider.value = FSMonoSingleton<DataManager>.Instance._popup_auto_topup.AutoAdd;
			_use_toggle.SetSelect(1 == FSMonoSingleton<DataManager>.Instance._popup_auto_topup.Use);
			SetSliderInteractable();
		}

		public void OnClickUse()
		{
			_setting_changed = true;
			SetSliderInteractable();
		}

		public void OnValueChangedSetASlider()
		{
			_setting_changed = true;

			// Raising the threshold above the add amount drags the add slider up with it, which in
			// turn fires OnValueChangedSetBSlider.
			if (_set_a_slider.value > _set_b_slider.value)
			{
				_set_b_slider.value = _set_a_slider.value;
			}

			RefreshInfo();
		}

		public void OnValueChangedSetBSlider()
		{
			_setting_changed = true;

			if ((int)_set_b_slider.value < 20)
			{
				// Setting the value re-enters this handler. Example: with the threshold at 30 and
				// the add slider dragged to 15, this sets 20, then the re-entered call finds 30 >
				// 20 and sets 30.
				_set_b_slider.value = 20;
			}
			else if (_set_a_slider.value > (int)_set_b_slider.value)
			{
				_set_b_slider.value = _set_a_slider.value;
			}

			RefreshInfo();
		}

		protected override void OnClickConfirm()
		{
			base.OnClickConfirm();

			int use = _use_toggle.IsSelected() ? 1 : 0;
			// Values are compared as ints, so slider movement smaller than a whole number sends
			// nothing.
			if (FSMonoSingleton<DataManager>.Instance._popup_auto_topup.FallUnder != (int)_set_a_slider.value
				|| FSMonoSingleton<DataManager>.Instance._popup_auto_topup.AutoAdd != (int)_set_b_slider.value
				|| FSMonoSingleton<DataManager>.Instance._popup_auto_topup.Use != use)
			{
				FSMonoSingleton<DataManager>.Instance._popup_auto_topup.FallUnder = (int)_set_a_slider.value;
				FSMonoSingleton<DataManager>.Instance._popup_auto_topup.AutoAdd = (int)_set_b_slider.value;
				FSMonoSingleton<DataManager>.Instance._popup_auto_topup.Use = use;

				LazySingleton<SocketManager>.Instance.Sender.lcs_P_Setting_Change_REQ();
			}
		}
	}
}
