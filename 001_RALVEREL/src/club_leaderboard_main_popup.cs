/*
 * Full-screen popup hosting two leaderboard panels for one club. ShowPopup reads the club number
 * and shows the first panel, and the toggle group switches between panels. Every network response
 * is forwarded to each panel, while list updates are routed by their tab flag: create-tab packets
 * to panel 0, others to panel 1. Closing plays a click sound and waits for the slide-out animation
 * before the popup is closed.
 */
using RALVEREL;
using static RALVEREL.lcs_club;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.Networking;

namespace RALVEREL
{
    public class club_leaderboard_main_popup : BasePopupMonoBehaviour
    {
        /// <summary>
        /// Stays -1 until ShowPopup reads it from the popup parameters.
        /// </summary>
        public int club_no { get; private set; } = -1;

        [SerializeField]
        private club_leaderboard_main_panel[] _panels = null;
        [SerializeField]
        private GGToggleGroup _panel_tb = null;
        public club_leaderboard_main_popup() : base(PopupController.PopupType.ClubLeaderBoardMain)
        {
        }

        public override long onGetGCKey()
        {
            return 0; // onAwake gc key     
        }

        public override bool ShowPopup()
        {
            var m_rectTransform = gameObject.transform.GetComponent<RectTransform>();
            if (m_rectTransform != null)
                m_rectTransform.SetOffsets(0, 0, 0, 0);

            // Must be set before SetPanel, because the panel's first list request sends this club
            // number.
            this.club_no = _vParam.GetInt("club_no");

            SetPanel(0);
            return true;
        }

        protected override void Awake()
        {
            base.Awake();

            // Starting with every panel hidden lets SetPanel's active check treat panel 0 as new
            // and initialize it.
            for (int i = 0; i < _panels.Length; ++i)
            {
                _panels[i].gameObject.SetActive(false);
            }
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);

            foreach (var panel in _panels)
            {
                panel.ResDataInfo(pk);
            }
        }

        private IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator ani = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (ani != null)
            {
                // Without the animator component the popup closes at once.
                yield return StartCoroutine(ani.MoveOutFullScreen());
            }

            ClosePopup();
        }

        #region Socket Event
        public void Draw_P_Club_TLB_Manage_List_Start_RES(P_Club_TLB_Manage_List_Start_RES pk_)
        {

        }

        public void Draw_P_Club_TLB_Manage_List_Update_INFO(P_Club_TLB_Manage_List_Update_INFO pk_)
        {
            if (pk_.is_create_tab == true)
            {
                _panels[0].Draw_P_Club_TLB_Manage_List_Update_INFO(pk_);
            }
            else if(pk_.is_create_tab == false)
            {
                _panels[1].Draw_P_Club_TLB_Manage_List_Update_INFO(pk_);
            }
        }
        #endregion

        private void SetPanel(int selected_idx_)
        {
            // Selecting the panel already shown does nothing, so its list is not reset or
            // re-requested.
            if (_panels[selected_idx_].gameObject.activeSelf)
                return;

            for (int i = 0; i < _panels.Length; ++i)
            {
                _panels[i].gameObject.SetActive(i == selected_idx_);
            }

            // Called after activation so the panel and its scroll are enabled when the first
            // request goes out.
            _panels[selected_idx_].InitPanel();
        }

        public void OnCreateListUpdate()
        {
            // A hidden create panel is skipped; it requests fresh data when SetPanel shows it
            // again.
            if (_panels[0].gameObject.activeSelf == false)
                return;

            _panels[0].RefreshCurrentView();
        }

        public void ShowTempletePanel(int clubNo)
        {
            // Requests for a different club than the one this popup shows are ignored.
            if (clubNo != this.club_no)
            {
                return;
            }

            FSMonoSingleton<PopupManager>.Instance.ShowAdminLeaderBoardTempleteList(this.club_no);
        }

        #region ButtonEvent
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }

        public void OnClickPanel()
        {
            SetPanel(_panel_tb.GetSelect());
        }
        #endregion

    }
}
