/*
 * Full-screen popup for a club's player leaderboards, holding tab panels of which only one is
 * active at a time. ShowPopup reads club_no from the popup parameters and opens the first panel.
 * Update packets go to panel 0 when in progress and to panel 1 otherwise. Closing first waits for
 * the full-screen move-out animation when that component is present, then closes the popup.
 */
using System.Collections;
using UnityEngine;

namespace RALVEREL
{
	public class club_leaderboard_player_main_popup : BasePopupMonoBehaviour
	{
		[SerializeField]
		private club_leaderboard_player_main_panel[] _panels = null;

		public int club_no { get; private set; } = -1;
		public club_leaderboard_player_main_popup() : base(PopupController.PopupType.ClubLeaderBoardPlayerMain)
		{
		}

		public override long onGetGCKey()
		{
			return 0;
		}

		public override bool ShowPopup()
		{
			var obj = transform.GetComponent<RectTransform>();
			if (null != obj)
			{
				UIUtil.SetOffsets(obj, 0, 0, 0, 0);
			}

			club_no = _vParam.GetInt("club_no");
			SetPanel(0);

			return true;
		}

		protected override void Awake()
		{
			base.Awake();
			// All panels start hidden so the activeSelf check in SetPanel lets the first
			// SetPanel(0) activate and initialize panel 0.
			for (int i = 0; i < _panels.Length; i++)
			{
				_panels[i].gameObject.SetActive(false);
			}
		}

		public override void ClosePopup( bool auto_close_ = false)
		{
			base.ClosePopup(auto_close_);
		}

		private IEnumerator ClosePopupRoutine()
		{
			FullScreenPanelOpenAnimator anim = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
			if (anim != null)
			{
				yield return StartCoroutine(anim.MoveOutFullScreen());
			}

			ClosePopup(false);
		}

		public void OnDisable()
		{
		}

		public void Draw_P_Club_TLB_List_Start_RES(lcs_club.P_Club_TLB_List_Start_RES pk_)
		{
		}

		public void Draw_P_Club_TLB_List_Update_INFO(lcs_club.P_Club_TLB_List_Update_INFO pk_)
		{
			if ( pk_.is_in_progress )
			{
				_panels[0].Draw_P_Club_TLB_List_Update_INFO( pk_);
			}
			else if( !pk_.is_in_progress )
			{
				_panels[1].Draw_P_Club_TLB_List_Update_INFO( pk_);
			}
		}

		private void SetPanel(int selected_idx_)
		{
			// Choosing the tab already shown does nothing, so no new view uid or first-range
			// request is made.
			if (_panels[selected_idx_].gameObject.activeSelf)
			{
				return;
			}

			for (int i = 0; i < _panels.Length; i++)
			{
				_panels[i].gameObject.SetActive((i == selected_idx_) ? true : false);
			}

			_panels[selected_idx_].InitPanel();
		}

		public override void OnClickClose()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			StartCoroutine(ClosePopupRoutine());
		}

		public void OnClickPanel(int selected_idx_)
		{
			SetPanel(selected_idx_);
		}

		public void OnClickHelp()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowAdminLeaderBoardGuide(true);
		}
	}
}
