/*
 * One row of the tour list, bound by the scroll's views holders. SetDisp fills title, start date,
 * venue and buy-in from a P_Live_Tour_Item, picks a brand background, marks the row if the parent
 * panel's set holds its tour number, and colors the texts from the brand's theme entry. Tapping
 * the row asks the server for that tour's details.
 */
using static RALVEREL.lcs;
using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
	public class PassportPanel_ListItem : MonoBehaviour
	{
		/// <summary>
		/// Source of registration state; IsRegisteredTour is read each time the row is bound.
		/// </summary>
		[SerializeField] private PassportPanel _parent;
		
		[SerializeField] private GameObject			_panel_obj;
		[SerializeField] private Image					_bg_img;
		[SerializeField] private Text						_live_title_text;
		[SerializeField] private Text						_list_start_time_head_text;
		[SerializeField] private Text						_list_venue_head_text;
		[SerializeField] private Text						_list_buyin_head_text;
		[SerializeField] private Text						_list_start_time_text;
		[SerializeField] private Text						_list_venue_text;
		[SerializeField] private Text						_list_buyin_text;
		[SerializeField] private GameObject			_registered_obj;
		/// <summary>
		/// Last bound tour; stays null until data arrives, and while null a tap does nothing.
		/// </summary>
		private lcs.P_Live_Tour_Item						_info;

		#region MonoBehavior
		public void SetDisp(P_Live_Tour_Item data_, bool last_one_)
		{
			// The panel hides for the last row; a null item then returns early, leaving the
			// previous _info and texts as they were.
			_panel_obj.SetActive(!last_one_);
			if (null == data_)
			{
				return;
			}
			
			_info = data_;
			// The background sprite is looked up in the asset bundle named after the brand; when
			// it is absent, the default sprite is loaded instead.
			Sprite sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetAssetBundleSprite(data_.brand_2, $"BG_Eventlist_{_info.brand_2}");
			if (null != sprite)
			{
				_bg_img.sprite = sprite;
			}
			else
			{
				GetBrandSprite("BG_Eventlist_default", _bg_img);
			}
			
			_live_title_text.text		= _info.name;
			_list_start_time_text.text	= GlobalTimeManager.GetLiveEventStartDate(_info.start_time);
			_list_venue_text.text		= _info.venue;
			// Rows that cannot be registered show a localized label in place of the buy-in amount.
			if (_info.enable_register)
			{
				_list_buyin_text.text	= GlobalFunction.DisplayTDollorNumerical(_info.buyin);
			}
			else
			{
				_list_buyin_text.text	= LazySingleton<LocalizationService>.Instance.GetTextByKey("label_pre_reg_not");
			}
			
			_registered_obj.SetActive(_parent.IsRegisteredTour(_info.live_tour_no));

			DispTextColor();
		}

		private void GetBrandSprite(string spriteName, Image image)
		{
			// When the loader reports a pending load, the image hides until the completion
			// callback shows it again; otherwise its visibility is left alone.
			var isLoading = LazySingleton<AddressableManager>.Instance.AddLoaderSprite(spriteName,image,()=>
			{
				image.gameObject.SetActive(true);
			});

			if (isLoading)
			{
				image.gameObject.SetActive(false);
			}
		}

		private void DispTextColor()
		{
			// Each color uses the brand's theme value and falls back to a fixed hex when the entry
			// has none; a buy-in on a non-registerable row always uses one fixed color regardless
			// of brand.
			PassportPanelColors info = Theme.CsvColor.PassportPanels.Get(_info.brand_2);
			
			_live_title_text.color				= info.TitleText.GetOrDefault("#FFFFFF");
			_list_start_time_head_text.color	= info.StartDateTitleText.GetOrDefault("#CBC5B6");
			_list_start_time_text.color			= info.StartDateContentText.GetOrDefault("#E4E4E5");
			_list_venue_head_text.color			= info.VenueTitleText.GetOrDefault("#CBC5B6");
			_list_venue_text.color				= info.VenueContentText.GetOrDefault("#E4E4E5");
			_list_buyin_head_text.color			= info.EligibleTitleText.GetOrDefault("#CBC5B6");
			if (_info.enable_register)
			{
				_list_buyin_text.color	= info.EligibleValueText.GetOrDefault("#EFC442");
			}
			else
			{
				_list_buyin_text.color	= GlobalFunction.GetColor("#FF6B11");
			}
		}

		#endregion MonoBehavior
		
		#region button event
		public void OnClickLiveTournamentPopup()
		{
			if (null == _info)
			{
				return;
			}

			LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Live_Tour_List_Detail_REQ(_info.live_tour_no);
		}
		#endregion button event
	}
}
