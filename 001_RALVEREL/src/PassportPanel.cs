/*
 * Hosts the passport lobby panel, which shows either a paged list of live tours from the server
 * or, for some brands, a redeem subpanel. The selected brand string in _brand_2 drives everything:
 * SetPanel picks the redeem subpanel and the active child, DispHowTo picks the help text, and
 * every list request carries it. Each new list request takes a fresh _view_uid from DataManager,
 * and the response handlers drop any packet whose view_uid differs, so late replies to an older
 * request are ignored. Register and cancel replies update the local set of registered tours and
 * redraw the matching visible row.
 */
using static RALVEREL.lcs;
using UnityEngine;
using static RALVEREL.lcs_mtt;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using Localization;

namespace RALVEREL
{
	public class PassportPanel : MonoBehaviour, ILobbyPanel
	{
		[SerializeField] private PassportPanel_PassportScroll _scroll;
		[SerializeField] private PassportPanel_ListScroll _list_scroll;
		[SerializeField] private GGCheckButton _only_register_tour;
		/// <summary>
		/// Children toggled by SetPanel: element 0 when no redeem panel applies, 1 for the GalleVan
		/// panel, 2 for PassportPanel_Amazon and 3 for PassportPanel_Luxon.
		/// </summary>
		[SerializeField] private GameObject[] _panels;
		[SerializeField] private GGTextWithIcn _how_to;
		[SerializeField] private PassportPanel_GalleVan _galleVanPanel;
		[SerializeField] private PassportPanel_Luxon _luxonPanel;
		[SerializeField] private PassportPanel_Amazon _amazonPanel;

		public string Brand_2 => _brand_2;

		private PassportPanel_Redeem _currentRedeemPanel;

		public DictionaryHelper<string, Sprite> _passport_imgs = new DictionaryHelper<string, Sprite>();

		private string				_brand_2		= "";
		/// <summary>
		/// Tour numbers the player is registered in; replaced wholesale when a start response
		/// carries the list, then edited one tour at a time by ChangeRegisteredTour.
		/// </summary>
		private SortedSet<int>	_register_tour_list = new SortedSet<int>();

		/// <summary>
		/// Key of the most recent list request; responses carrying any other key are treated as
		/// stale.
		/// </summary>
		private int _view_uid;
		#region Mono Functions
		private void Awake()
		{
			SetPanel();
		}

		public void InitPanel(int pane_idx_)
		{

		}

		/// <summary>
		/// Brands are checked in order RALVEREL, Amazon, Luxon, and the first match wins; an
		/// unmatched brand clears _currentRedeemPanel and activates _panels[0]. If _panels has
		/// fewer entries than the chosen index, no child is active.
		/// </summary>
		private void SetPanel()
		{
			var index = 0;
			if (GlobalFunction.IsRALVERELBrand(_brand_2))
			{
				_currentRedeemPanel = _galleVanPanel;
				_currentRedeemPanel.Show();
				index = 1;
			}
			else if (GlobalFunction.IsAmazonBrand(_brand_2))
			{
				_currentRedeemPanel = _amazonPanel;
				_currentRedeemPanel.Show();
				index = 2;
			}
			else if (GlobalFunction.IsLuxonpayBrand(_brand_2))
			{
				_currentRedeemPanel = _luxonPanel;
				_currentRedeemPanel.Show();
				index = 3;
			}
			else
			{
				_currentRedeemPanel = null;
			}

			for (var i = 0; i < _panels.Length; i++)
			{
				_panels[i].SetActive(i == index);
			}
		}

		private void OnEnable()
		{
			DispHowTo();
		}

		/// <summary>
		/// Activation resets paging, takes a new view key and asks for the first window together
		/// with the brand filter list and the registered tours. Deactivation stops the scroll's
		/// once-per-second polling and tells the server the list is no longer viewed. In both cases
		/// the current redeem panel, if any, is shown again.
		/// </summary>
		public void SetActivePanel(bool active_yn_)
		{
			if (active_yn_)
			{
				_list_scroll.InitScroll();
				_view_uid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
				_list_scroll.SendUpdate(true, true, true, true);

				LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsPanel(GetType()));
			}
			else
			{
				_list_scroll.SetCheckScroll(false);
				LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Live_Tour_List_End_INFO();
			}

			if (_currentRedeemPanel != null)
			{
				_currentRedeemPanel.Show();
			}
		}

		public void OnDisable()
		{
			LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Live_Tour_List_End_INFO();
		}
		#endregion Mono Functions

		#region Public Functions
		public bool IsRegisteredTour(int tour_no_)
		{
			return _register_tour_list.Contains(tour_no_);
		}

		/// <summary>
		/// Called back by the scroll with a start index and size; the brand and the only-registered
		/// toggle are read at send time, so both must be set before the scroll asks.
		/// </summary>
		public void SendLiveEventList(int s_idx_, int page_size_, bool is_reg_view_list_, bool is_req_filter_brand_list_, bool is_req_register_tour_list_)
		{
			LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Live_Tour_List_Start_REQ(_view_uid, s_idx_, page_size_, _brand_2, is_reg_view_list_, is_req_filter_brand_list_, is_req_register_tour_list_, _only_register_tour.IsCheck());
		}

		private void DispHowTo()
		{
			_how_to.gameObject.SetActive(!GlobalFunction.IsAmazonBrand(_brand_2));
			if (!GlobalFunction.IsRALVERELBrand(_brand_2))
			{
				_how_to.SetText(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_how_to_live_events"), 400f, 100f);
			}
			else
			{
				_how_to.SetText(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_how_to_ggpoer_t$"), 400f, 100f);
			}
		}

		public void SendTourListPacket(string brand_2_)
		{
			// A repeat of the current brand is a no-op, so it does not reset the list.
			if (string.Equals(_brand_2, brand_2_))
			{
				return;
			}

			_brand_2 = brand_2_;
			SetPanel();
			DispHowTo();
			// The RALVEREL brand shows its redeem panel instead of the tour list, so no list
			// request is made for it.
			if (!GlobalFunction.IsRALVERELBrand(_brand_2))
			{
				_view_uid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
				// Asks for the first window only, without the brand filter list or the registered
				// tours.
				_list_scroll.SendUpdate(true, true, false, false);
			}
		}

		public void Draw_P_Live_Tour_List_Start_RES(P_Live_Tour_List_Start_RES pk_)
		{
			// List packets are ignored while the RALVEREL redeem view is up.
			if (GlobalFunction.IsRALVERELBrand(_brand_2))
			{
				return;
			}

			if (pk_.view_uid != _view_uid)
			{
				return;
			}

			// Debug checks only; a mismatch is logged through HSDebug and the packet is still
			// used.
			HSDebug.IsTrue(string.Equals(pk_.brand_2, _brand_2), "Passport ticket List", "mismatch brand " + pk_.brand_2 + ":" + _brand_2);
			HSDebug.IsTrue(pk_.only_register_tour == _only_register_tour.IsCheck(), "Passport ticket List", string.Format("mismatch _only_register_tour {0}:{1}", pk_.only_register_tour, _only_register_tour.IsCheck()));

			if (pk_.is_req_register_tour_list)
			{
				// Copies the packet's list into a new set, so later local adds and removes work on
				// this panel's own set.
				_register_tour_list = new SortedSet<int>(pk_.register_tour_list);
			}

			if (pk_.is_req_filter_brand_list)
			{
				// Mutates the packet's list: an empty P_Live_Brand is put at position 0 ahead of
				// the server's brands, so the brand scroll's first entry is that blank brand.
				pk_.ft_brand_list.Insert(0, new P_Live_Brand());
				_scroll.SetDisp(pk_.ft_brand_list);
			}
		}

		private void ChangeRegisteredTour(int tour_no_, bool registed_yn_)
		{
			if (registed_yn_)
			{
				_register_tour_list.Add(tour_no_);
			}
			else
			{
				// Under the only-registered filter a cancelled tour must leave the list, so the
				// whole list is requested again under a new key.
				_register_tour_list.Remove(tour_no_);

				if (_only_register_tour.IsCheck())
				{
					_view_uid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
					_list_scroll.SendUpdate(true, true, false, false);
				}
			}

			// Either way, the visible row for this tour redraws to show or hide its registered
			// mark.
			_list_scroll.UpdateItemByTourNo(tour_no_);
		}

		public void Draw_P_Live_Tour_List_Update_INFO(P_Live_Tour_List_Update_INFO pk_)
		{
			if (GlobalFunction.IsRALVERELBrand(_brand_2))
			{
				return;
			}

			if (pk_.view_uid != _view_uid)
			{
				return;
			}

			HSDebug.IsTrue(string.Equals(pk_.brand_2, _brand_2), "Passport ticket List", "mismatch brand " + pk_.brand_2 + ":" + _brand_2);
			HSDebug.IsTrue(pk_.only_register_tour == _only_register_tour.IsCheck(), "Passport ticket List", string.Format("mismatch _only_register_tour {0}:{1}", pk_.only_register_tour, _only_register_tour.IsCheck()));

			// Hands the page to the scroll, which places datas at s_idx within a list sized from
			// total_cnt.
			_list_scroll.SetDisp(_view_uid, pk_.total_cnt, pk_.s_idx, pk_.datas);
		}
		
		public virtual void ResDataInfo(hs_network.pk_encoder pk)
		{
			// Register and cancel replies update the local set first; afterwards every packet,
			// these included, goes on to the active redeem panel if one exists.
			if (pk is P_Live_Tour_Register_RES reg_res)
			{
				ChangeRegisteredTour(reg_res.live_tour_no, true);
			}
			else if (pk is P_Live_Tour_Cancel_RES canceled_res)
			{
				ChangeRegisteredTour(canceled_res.live_tour_no, false);
			}

			if (_currentRedeemPanel != null)
			{
				_currentRedeemPanel.ResDataInfo(pk);
			}
		}

		public void OnClickHowToLiveEvents()
		{
			// The help link key splits by brand the same way as DispHowTo.
			if (!GlobalFunction.IsRALVERELBrand(_brand_2))
			{
				Api.OpenUrl(LazySingleton<LocalizationService>.Instance.GetTextByKey("link_how_to_live_event"));
			}
			else
			{
				Api.OpenUrl(LazySingleton<LocalizationService>.Instance.GetTextByKey("link_redeem_gallevan_t$"));
			}
		}

		public void OnClickPurchaseMembership()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowMembershipShopPopup();
		}
		#endregion Public Functions

		#region Button Event
		/// <summary>
		/// Toggling the filter restarts the list from the top under a new key; the toggle's new
		/// state is read inside SendLiveEventList.
		/// </summary>
		public void OnClick_only_register_tour()
		{
			_view_uid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
			_list_scroll.SendUpdate(true, true, false, false);
		}
		#endregion Button Event
	}
}
