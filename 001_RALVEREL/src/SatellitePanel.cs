/*
 * Lobby panel that lists online satellite tournaments for one selected stage, optionally narrowed
 * by the "my tournament" check button. Each Refresh allocates a new _view_uid and asks the scroll
 * to reload. List requests sent through SendOnlineSatelliteList carry the stage, the filter and
 * that uid. Incoming update packets are shown only when their uid matches. Deactivating the panel
 * or disabling the object sends the matching list-end request. The panel also keeps the
 * invite-earn button in step with DataManager's event state, on enable and on each
 * EventParadiseReferer signal.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class SatellitePanel : MonoBehaviour, ILobbyPanel
	{
		/// <summary>
		/// Starts at stage_1. InitPanel and the stage buttons change it, and it is sent with every
		/// list request.
		/// </summary>
		tour._e_satellite_stage	_satellite_stage = tour._e_satellite_stage.stage_1;

		[SerializeField]
		SatelliteScroll _scroll = null;

		[SerializeField]
		GGCheckButton _my_tournament = null;

		/// <summary>
		/// Indexed 0, 1, 2 for stage_1, stage_2 and stage_final by SetStageImg, so at least three
		/// entries are needed.
		/// </summary>
		[SerializeField]
		GameObject[]	_stage_objs = null;

		/// <summary>
		/// Index 0 is disabled at stage_1 and index 1 at stage_final, so at least two entries are
		/// needed when the array is non-empty.
		/// </summary>
		[SerializeField]
		Button[]		_stage_change_btns_ = null;

		[SerializeField]
		private Button _inviteEarnButton;
		[SerializeField]
		private GameObject _inviteEarnAlert;
		[SerializeField]
		private Image _inviteEarnIconImage;

		/// <summary>
		/// Tags the current list subscription. Replies carrying any other value are ignored, and
		/// the same value is used to end the subscription.
		/// </summary>
		int _view_uid = 0;

		public bool IsMyTournamentFilterOn()
		{
			return _my_tournament.IsCheck();
		}
		
		void Start()
		{
			if (_inviteEarnButton.IsAssigned())
			{
				_inviteEarnButton.onClick.AddListener(OnClickParadise);
			}
		}

		void SetStageImg()
		{
			_stage_objs[0].SetActive(tour._e_satellite_stage.stage_1 == _satellite_stage);
			_stage_objs[1].SetActive(tour._e_satellite_stage.stage_2 == _satellite_stage);
			_stage_objs[2].SetActive(tour._e_satellite_stage.stage_final == _satellite_stage);
		}

		public void InitPanel(int pane_idx_)
		{
			// Pane indexes 2, 3 and 4 map to the three stages. Any other index keeps the current
			// stage, but the images are still redrawn.
			if (pane_idx_ == 2)
			{
				_satellite_stage = tour._e_satellite_stage.stage_1;
			}
			else if (pane_idx_ == 3)
			{
				_satellite_stage = tour._e_satellite_stage.stage_2;
			}
			else if (pane_idx_ == 4)
			{
				_satellite_stage = tour._e_satellite_stage.stage_final;
			}

			SetStageImg();
		}
		
		public void SendOnlineSatelliteList(int s_idx_, int page_size_, bool is_reg_view_list_)
		{
			// Reads the stage and filter at send time, so a change to either applies only from the
			// next request.
			LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Lists_Start_REQ(s_idx_, page_size_, _satellite_stage, _my_tournament.IsCheck(), is_reg_view_list_, _view_uid);
		}

		void OnEnable()
		{
			FSSignalService.Connect(true, FSSignalKeys.EventParadiseReferer, OnSignalParadiseAlert);
			// Called once directly so the button matches the current state without waiting for a
			// signal.
			OnSignalParadiseAlert(null);
		}

		void OnDisable()
		{
			LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Lists_End_REQ(_view_uid);
			FSSignalService.Connect(false, FSSignalKeys.EventParadiseReferer, OnSignalParadiseAlert);
		}

		void OnSignalParadiseAlert(HSVariant vParam)
		{
			UpdateUI_InviteEarn();
		}

		void UpdateUI_InviteEarn()
		{
			if (false == _inviteEarnButton.IsAssigned())
			{
				return;
			}

			if (_inviteEarnAlert.IsAssigned())
			{
				_inviteEarnAlert.SetActive(FSMonoSingleton<DataManager>.Instance.InviteEarnInfo.IsAlert);
			}

			// If the brand icon is not loaded yet, a background brand download starts and the old
			// icon stays until a later update.
			if (FSMonoSingleton<DataManager>.Instance.InviteEarnInfo.IsRunEvent)
			{
				if (false == _inviteEarnButton.gameObject.activeSelf)
				{
					_inviteEarnButton.gameObject.SetActive(true);
				}

				var assetbundleSprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetAssetBundleSprite(
					FSMonoSingleton<DataManager>.Instance.InviteEarnInfo.BrandName, 
					$"Icon_{FSMonoSingleton<DataManager>.Instance.InviteEarnInfo.BrandName}");
				
				if( null != assetbundleSprite )
				{
					_inviteEarnIconImage.sprite = assetbundleSprite;
					_inviteEarnIconImage.SetNativeSize();

					return;
				}

				FSMonoSingleton<AssetBundleManager>.Instance.SetBackground_download(true);
				FSMonoSingleton<AssetBundleManager>.Instance.GetBrandInfoListAsync(true).Forget();
			}
			else
			{
				_inviteEarnButton.gameObject.SetActive(false);
			}
		}

		public void SetActivePanel(bool active_yn_)
		{
			if (active_yn_)
			{
				_scroll.InitScroll();
				Refresh(true);

				DispStageBtns();

				if (FSMonoSingleton<DataManager>.Instance.InviteEarnInfo.IsRunEvent)
				{
					LazySingleton<SocketManager>.Instance.Sender.lcs_P_Notification_REQ(0);
				}

				LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsPanel(GetType()));
			}
			else
			{
				// Stops animations and inertia before the 0.5-second scroll back to the top, then
				// ends the list subscription.
				if (_scroll.IsAnyAnimationRunning())
				{
					_scroll.CancelAllAnimations();
				}

				if (_scroll.Velocity.magnitude > 0f)
				{
					_scroll.StopMovement();
				}

				if (_scroll.GetItemCnt() > 0)
					_scroll.ScrollTo(0, 0.5f, 0);

				_scroll.SetCheckScroll(false);
				LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Lists_End_REQ(_view_uid);
			}
		}

		public void ChangeFilter()
		{
			Refresh(true);
		}
		
		public void Refresh(bool isReloadScroll = true)
		{
			if (isReloadScroll)
			{
				// Replacing the key makes replies to earlier requests stale, so
				// Draw_P_MTT_Lists_Update_INFO drops them.
				_view_uid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
				_scroll.SendUpdate( true, true );
			}
		}

		public void MyTournamentFilterUpdate ()
		{
			// Reloads only when the filter is on.
			if( _my_tournament.IsCheck() ) { Refresh (true); }
		}

		public void Draw_P_MTT_Lists_Update_INFO( lcs_mtt.P_MTT_Lists_Update_INFO pk_ )
		{
			if( pk_.view_uid != _view_uid ) { return; }
			_scroll.SetDisp( _view_uid, pk_.total_cnt, pk_.s_idx, pk_.datas );
		}

		public void Draw_P_MTT_Lists_Start_RES( lcs_mtt.P_MTT_Lists_Start_RES pk_ )
		{
			if( pk_.view_uid != _view_uid ) { return; }
		}

		void DispStageBtns()
		{
			if(_stage_change_btns_ == null || _stage_change_btns_.Length == 0)
			{
				return;
			}

            _stage_change_btns_[0].interactable = tour._e_satellite_stage.stage_1 != _satellite_stage;
			_stage_change_btns_[1].interactable = tour._e_satellite_stage.stage_final != _satellite_stage;

			SetStageImg();
		}

		public void OnClickStageChangeBtn( bool increase_yn_ )
		{
			var o = _satellite_stage;

		    // Steps one stage and clamps at the ends. For example, stage_2 with increase gives
		    // stage_final, while stage_final with increase stays stage_final.
		    switch (_satellite_stage)
		    {
		        case tour._e_satellite_stage.stage_1:
		            _satellite_stage = increase_yn_ ? tour._e_satellite_stage.stage_2 : tour._e_satellite_stage.stage_1;
		            break;
		        case tour._e_satellite_stage.stage_2:
                    _satellite_stage = increase_yn_ ? tour._e_satellite_stage.stage_final : tour._e_satellite_stage.stage_1;
                    break;
		        case tour._e_satellite_stage.stage_final:
		            _satellite_stage = increase_yn_ ? tour._e_satellite_stage.stage_final : tour._e_satellite_stage.stage_2;
		            break;
		    }

		    // Refetches only when the stage actually changed, but the buttons are redrawn either
		    // way.
		    if (o != _satellite_stage)
            {
                ChangeFilter();
            }

            DispStageBtns();
		}

		public void OnClickToggleMyTournamentFilter()
		{
			ChangeFilter();
		}

		public void OnClickMyTicket()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowMyTicketPopup();
		}

		void OnClickParadise()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowEventParadise();
		}
	}
}
