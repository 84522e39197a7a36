using UnityEngine;
using UnityEngine.UI;
#if ACTIVATE_ADD_LOCALIZATION_LANGUAGES
using Localization;
#endif

namespace RALVEREL
{
	public class SatelliteItem : UIMonoBehaviour
	{
		[Header("Tour Game")]
		[SerializeField]
		Text		_tour_state_text = null;


		[SerializeField]
		UIGradient	_tour_state_bg_gradient;

		[SerializeField]
		Text	_tour_state_time_text1 = null;

		[SerializeField]
		Text	_tour_state_time_text2 = null;

		[SerializeField]
		Text	_tour_title_text = null;

		[SerializeField]
		Text	_tour_eligible_text = null;

		[SerializeField]
		Text	_tour_start_text = null;

		[SerializeField]
		Text	_tour_player_count_text = null;

		[SerializeField]
		GameObject _sng_hide_obj = null;

		[Header("Final Image Change")]

		[SerializeField]
		Image	_final_tour_bg_image = null;

		[SerializeField]
		Image	_logo_image = null;

		[SerializeField]
		Image	_tab_image = null;

		[SerializeField]
		Image	_tour_game_time_image = null;

		[SerializeField]
		Image	_tour_game_player_image = null;

		[SerializeField]
		Text	_tour_eligible_title_text = null;


		[SerializeField]
		GGMultiCurrency3	_multi_currency = null;


		[SerializeField]
		GameObject	_my_tournament_obj		=	null;

		[SerializeField]
		GameObject	_pinObj		=	null;

		[Header("Style")]
		[SerializeField]
		private Styles _stylesNormal;

		[SerializeField]
		private Styles _stylesBrand;

		private lcs._s_open_tour_info _data;
		private bool _isNormalBrand;

		private void Awake()
		{
			_tour_state_bg_gradient.gameObject.SetActive(false);
		}

		[System.Serializable]
		public class Styles
		{
			[SerializeField]
			public Color EligibleTitle;

			[SerializeField]
			public Color EligibleContent;

			[SerializeField]
			public Color PlayerImage;

			[SerializeField]
			public Color PlayerText;

			[SerializeField]
			public Color StartTimeImage;

			[SerializeField]
			public Color StartTimeText;

			[SerializeField]
			public StateStyle ViewStyle;

			[SerializeField]
			public StateStyle RegStyle;

			[SerializeField]
			public StateStyle EndStyle;

			[SerializeField]
			public StateStyle LateRegStyle;

			[SerializeField]
			public StateStyle StandByStyle;

			[SerializeField]
			public StateStyle RunningRegStyle;
		}

		[System.Serializable]
		public class StateStyle
		{
			public Color TextColorState;
			public Color TextColorTime;
			public Color BgGradient1;
			public Color BgGradient2;
		}

		private Styles GetStyles(bool isNormalBrand)
		{
			return isNormalBrand ? _stylesNormal : _stylesBrand;
		}

		private StateStyle GetStateStyle(tour._e_state state, tour._e_lr_state lrState, bool isNormalBrand)
		{
			var styles = GetStyles(isNormalBrand);

			switch (state)
			{
				case tour._e_state.view:    return styles.ViewStyle;
				case tour._e_state.reg:     return styles.RegStyle;
				case tour._e_state.end:     return styles.EndStyle;
			}

			switch (lrState)
			{
				case tour._e_lr_state.time:		return styles.LateRegStyle;
				case tour._e_lr_state.standby:	return styles.StandByStyle;
				default:						return styles.RunningRegStyle;
			}
		}

		private void DispState(bool disp_changed = true)
		{
			// 뒷 배경 sprite
			if (_tour_state_bg_gradient.gameObject.activeSelf == false)
				_tour_state_bg_gradient.gameObject.SetActive(true);

			if (disp_changed == false) {
				return;
			}
			var s = GetStateStyle(_data.state, _data.lr_state, _isNormalBrand);

			// text 상태
			switch (_data.state) {
			case tour._e_state.view:
				_tour_state_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_info_status_announced");
				break;
			case tour._e_state.reg:
				{
					_tour_state_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_info_status_registering");
				}
				break;
			case tour._e_state.end:
				{
					_tour_state_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_info_status_ended");
				}
				break;
			default:
				switch (_data.lr_state) {
				case tour._e_lr_state.time:
					_tour_state_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_info_status_lr");
					break;
				case tour._e_lr_state.standby:
					_tour_state_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_standby");
					break;
				default:
					_tour_state_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_info_status_running");
					break;
				}
				break;
			}

			var judge = Theme.CsvColor.SateItems.Get(_data.brand).GetTourStateStyle(_data.state, _data.lr_state);

			_tour_state_bg_gradient.SetColor(judge.Gradient1.GetOrDefault(s.BgGradient1), judge.Gradient2.GetOrDefault(s.BgGradient2));

			if (_tour_state_time_text1.IsAssigned()) {
				_tour_state_time_text1.color = judge.StateText.GetOrDefault(s.TextColorState);
			}

			_tour_state_time_text2.color = judge.TimeText.GetOrDefault(s.TextColorTime);
		}

		public void SetData(lcs._s_open_tour_info data)
		{
			_data = data;
		}

		public void SetDisp()
		{
			_isNormalBrand = GlobalTourManager.IsNormalBrandPrefab(_data);

			if (_data == null)
			{
				SetLoading();
				return;
			}

			SetEligibleText();
			
			SetGamePrize();

			_sng_hide_obj.SetActive(ModuleGameType.IsSng(_data.si_no) == false);
			_pinObj.SetActive(_data.is_pin_top);

			DispState ();

			if( _tour_player_count_text.IsAssigned() )
			{
				if (ModuleGameType.IsSng(_data.si_no))
				{
					_tour_player_count_text.text = string.Format(
						"{0}/{1}",
						GlobalFunction.DisplayNumerical(_data.reg_players),
						GlobalFunction.DisplayNumerical(_data.max_players));
				}
				else
				{
					_tour_player_count_text.text = GlobalFunction.DisplayNumerical(_data.reg_players);
				}
			}

			if (ModuleGameType.IsSng(_data.si_no))
			{
				if (_data.state >= tour._e_state.end)
				{
					ShowStateText_End();
				}
				else if (_data.state == tour._e_state.play)
				{
					ShowStateText_Play();
				}
				else
				{
					ShowStateText_Registering();
				}
			}
			else
			{
				if (_data.state >= tour._e_state.end)
				{
					ShowStateText_End();
				}
				else if (_data.state == tour._e_state.play
					&& _data.lr_state != tour._e_lr_state.time
					&& _data.lr_state != tour._e_lr_state.standby)
				{
					ShowStateText_Play();
				}
				else
				{
					LR_TimeRoutine();
				}
			}

			var nameToSet = _data.name;

			UIUtil.SetTextWithEllipsis(_tour_title_text, nameToSet);

			_tour_title_text.color = Theme.CsvColor.SateItems.Get(_data.brand).TitleText.GetOrDefault(GlobalFunction.GetColor(_data.name_color, "#000000FF"));

			SetDateTour (_data.time_start);

			bool isShowMyTournament = false;

			GameObject satellitePanel = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetCurrentSatellitePanel();

			if (null != satellitePanel)
			{
				SatellitePanel panel = satellitePanel.GetComponent<SatellitePanel>();

				isShowMyTournament = panel.IsMyTournamentFilterOn();
			}

			// 아이템 썸네일에 마이 토너먼트 표시.
			if (null != _my_tournament_obj)
			{
				bool enableMyBtn = isShowMyTournament || LazySingleton<TournamentManager>.Instance.IsRegistTournament(_data.tour_no, false);
				if (_data.state >= tour._e_state.end)
				{
					enableMyBtn = false;
				}

				_my_tournament_obj.SetActive(enableMyBtn);
			}
		}

		void SetGamePrize()
		{
			if( _data.award_ty == tour._e_award_type.pub_multiple_currency )
			{
				_multi_currency.SetMultiPrize( _data.multi_prize_list, _data.total_prize_amount, _data.total_prize_name, _data.total_prize_is_same_all, _data.brand, is_normal_brand_: _isNormalBrand );
				return;
			}

			_multi_currency.SetNormalCurrency(_data.award_ty, _data.first_prize_ty, _data.total_prize_amount, _data.total_prize_name, _data.total_prize_is_same_all, _data.brand, is_normal_brand_: _isNormalBrand);
		}

		/// <summary>
		/// 참가 자격 블루킨
		/// 타이틀 - 백그라운드 이미지 설정
		/// </summary>
		void SetEligibleText()
		{
			if(_tab_image.IsAssigned())
			{
				Sprite tabSprite = null;

				if (false == string.IsNullOrEmpty(_data.brand))
				{
					tabSprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetAssetBundleSprite(_data.brand, $"Label_OnlineSatellite_{_data.brand}");
				}

				if (null != tabSprite)
				{
					_tab_image.sprite = tabSprite;
					_tab_image.gameObject.SetActive(true);
				}
				else
				{
					_tab_image.gameObject.SetActive(false);
				}
			}

			if (_logo_image.IsAssigned())
			{
				Sprite logoSprite = null;
				if (false == string.IsNullOrEmpty(_data.brand))
				{
					logoSprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetAssetBundleSprite(_data.brand, $"Logo_OnlineSatellite_{_data.brand}");
				}

				if( null != logoSprite )
				{
					_logo_image.sprite = logoSprite;
					_logo_image.color = Color.white;
					_logo_image.SetNativeSize();
				}
				else
				{
					_logo_image.color = Color.clear;
					_logo_image.GetComponent<RectTransform>().sizeDelta = new Vector2(40f, 40f);
				}
			}

			var judge = Theme.CsvColor.SateItems.Get(_data.brand);

			var styles = GetStyles(_isNormalBrand);

			_tour_eligible_title_text.color = judge.EligibleTitleText.GetOrDefault(styles.EligibleTitle);
			
			if (_tour_eligible_text.IsAssigned())
			{
				_tour_eligible_text.color = judge.EligibleContentText.GetOrDefault(styles.EligibleContent);

				if (_data.venue_event_yn)
				{
					_tour_eligible_text.text = ModuleTournament.TryGetEligibleText(_data.brand, out var text)
						? text
						: _data.buyin_txt;
				}
				else
				{
					_tour_eligible_text.text = _data.buyin_txt;
				}
			}

			_tour_game_time_image.color = judge.StartTimeImage.GetOrDefault(styles.StartTimeImage);
			_tour_start_text.color = judge.StarTimeText.GetOrDefault(styles.StartTimeText);
			_tour_game_player_image.color = judge.PlayerImage.GetOrDefault(styles.PlayerImage);
			_tour_player_count_text.color = judge.PlayerText.GetOrDefault(styles.PlayerText);

			// 최종 이미지 변경.
			if (null != _final_tour_bg_image)
			{
				Sprite bgSprite = null;

				if (false == string.IsNullOrEmpty(_data.brand))
				{
					bgSprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetAssetBundleSprite(_data.brand, $"BG_OnlineSatellite_{_data.brand}");
				}

				if( null != bgSprite)
				{
					_final_tour_bg_image.sprite = bgSprite;
				}
				else
				{
					var spriteName = _data.venue_event_yn ? "BG_Venue_default" : "BG_OnlineSatellite_default";
					GetBrandSprite(spriteName, _final_tour_bg_image);
				}
			}
		}

		void GetBrandSprite(string spriteName, Image image)
		{

			if (LazySingleton<AddressableManager>.Instance.AddLoaderSprite(spriteName, image, () => {
				image.gameObject.SetActive(true);
			}))
			{
				image.gameObject.SetActive(false);
			}
		}

		void OnEnable()
		{

			Set_Signal_Manager(true);
		}

		void OnDisable()
		{
			Set_Signal_Manager(false);
		}

		void SetLoading()
		{
			_my_tournament_obj.SetActive(false);
		}

		public void SetTourGameItem(_e_si_no siNo_)
		{

		}

		//대회 날짜.
		void SetDateTour(long time_)
		{
			if (_tour_start_text != null)
			{
				if (ModuleGameType.IsSng(_data.si_no))
				{
					// 0,000
					_tour_start_text.text = string.Format(
						LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_autostart_players"),
						GlobalFunction.DisplayNumerical(_data.max_players));
				}
				else
				{
					_tour_start_text.text = string.Format(
						"{0}, {1}",
						GlobalTimeManager.GetTimeStringTournamentResultDate_ShortMonthAndDay(time_),
						GlobalTimeManager.GetTimeStringTournamentResultDate_HourAndMin(time_));
				}
			}
		}

		void Set_Signal_Manager(bool init_)
		{
			FSSignalService.Connect(init_, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
		}

		public void OnSignalNoticeTimeChange(HSVariant vParam)
		{
			LR_TimeRoutine();
		}

		//"레이트 레지스트레이션(13초전)" "플레이중(등록인원 20명)" "오픈(_Dm_ _Dd_) 티켓 판매중" "SNG(0000명 모이면 시작)"
		void ShowStateText_Registering()
		{
			string str1 = "";
			string str2 = "";
			string str3 = "";
			GlobalTourManager.StateString_Reg(_data.si_no, _data.time_start, _data.reg_players, _data.max_players, ref str1, ref str2, ref str3);

			if (ModuleGameType.IsSng(_data.si_no))
			{
				_tour_state_time_text2.text = str2;
			}
			else
			{
				if (_isNormalBrand)
				{
					_tour_state_time_text2.text = string.Format("{0} {1}", str1, str2);
				}
				else
				{
					_tour_state_time_text1.text = str1;
					_tour_state_time_text2.text = str2;
				}
			}

			DispState();
		}

		void ShowStateText_End()
		{
			string str1 = "";
			string str2 = "";
			string str3 = "";
			if (_data.venue_event_yn)
			{
				GlobalTourManager.StateString_EndShort(_data.time_end, ref str1, ref str2, ref str3, false);
			}
			else
			{
				GlobalTourManager.StateString_End(_data.time_end, ref str1, ref str2, ref str3, false);
			}

			if (_isNormalBrand)
			{
				_tour_state_time_text2.text = string.Format("{0} {1}", str1, str2);
			}
			else
			{
				_tour_state_time_text1.text = str1;
				_tour_state_time_text2.text = str2;
			}

			DispState();
		}

		//"레이트 레지스트레이션(13초전)" "플레이중(등록인원 20명)" "오픈(_Dm_ _Dd_) 티켓 판매중" "SNG(0000명 모이면 시작)"
		void ShowStateText_Play()
		{
			string str1 = "";
			string str2 = "";
			string str3 = "";
			if (_data.lr_state == tour._e_lr_state.time)
			{
				GlobalTourManager.StateString_Lr(_data.lr_end_time, ref str1, ref str2, ref str3);
			}
			else if (_data.lr_state == tour._e_lr_state.standby)
			{
				GlobalTourManager.StateString_StandBy(_data.standby_end_time, ref str1, ref str2, ref str3, false);
			}
			else
			{
				GlobalTourManager.StateString_Play_Remain(_data.remain_players, _data.reg_players, ref str1, ref str2, ref str3);
			}
			
			_tour_state_time_text2.text = str2;

			DispState();
		}

		void LR_TimeRoutine()
		{
			if (_data == null)
			{
				return;
			}

			if (_data.state == tour._e_state.view)
			{
				string str1 = "";
				string str2 = "";
				string str3 = "";
				GlobalTourManager.StateString_View(_data.time_start_reg, ref str1, ref str2, ref str3);
				if (_isNormalBrand)
				{
					_tour_state_time_text2.text = string.Format("{0} {1}", str1, str2);
				}
				else
				{
					_tour_state_time_text1.text = str1;
					_tour_state_time_text2.text = str2;
				}
			}
			else if (_data.state == tour._e_state.reg)
			{
				ShowStateText_Registering();
			}
			else if (_data.lr_state == tour._e_lr_state.time)
			{
				string str1 = "";
				string str2 = "";
				string str3 = "";
				GlobalTourManager.StateString_Lr(_data.lr_end_time, ref str1, ref str2, ref str3);
				if (_isNormalBrand)
				{
					_tour_state_time_text2.text = string.Format("{0} {1}", str1, str2);
				}
				else
				{
					_tour_state_time_text1.text = str1;
					_tour_state_time_text2.text = str2;
				}
			}
			else if (_data.lr_state == tour._e_lr_state.standby)
			{
				string str1 = "";
				string str2 = "";
				string str3 = "";
				GlobalTourManager.StateString_StandBy(_data.standby_end_time, ref str1, ref str2, ref str3, false);
				if (_isNormalBrand)
				{
					_tour_state_time_text2.text = string.Format("{0} {1}", str1, str2);
				}
				else
				{
					_tour_state_time_text1.text = str1;
					_tour_state_time_text2.text = str2;
				}
			}

			DispState();
		}

		public void OnClickEnter()
		{
			if (_data != null)
			{
				FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Public(-1, _data.tour_no, _data.name, _data.time_start, _data.si_no, _data.name_color, _data.buyin_txt, _data.satellite_group, _data.satellite_stage);
			}
		}
	}
}
