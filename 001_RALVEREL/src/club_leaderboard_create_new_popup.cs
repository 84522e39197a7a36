/*
 * Full-screen popup that opens the leaderboard form in one of three modes taken from its
 * parameters: editing an existing leaderboard response, a new form filled from a template, or a
 * blank form. It holds the club number, leaderboard number and edit and announced flags that the
 * panel reads back. It forwards time picker and club chooser results to the panel. Closing plays a
 * click, clears the template and waits for a slide-out animation when one is attached.
 */
using System.Collections;
using System.Collections.Generic;
using RALVEREL;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class club_leaderboard_create_new_popup : BasePopupMonoBehaviour
    {
        [SerializeField] Text _title;
        [SerializeField] club_leaderboard_create_new_panel _panel;

        /// <summary>
        /// Stays 0 unless the popup is opened in edit mode; the panel treats 0 as creating a new
        /// leaderboard.
        /// </summary>
        public int lb_no { get; private set; }
        /// <summary>
        /// -1 until ShowPopup reads the club_no parameter.
        /// </summary>
        public int club_no { get; private set; } = -1;
        public bool Edit_yn { get; private set; }         //수정 여부
        /// <summary>
        /// Overwritten from the parameters in ShowPopup before the panel is set up.
        /// </summary>
        public bool Announce_yn { get; private set; } = true;           //진행중(공지됨) 상태 유무
        public lcs.P_Club_TLB_Template _template_info;

        public club_leaderboard_create_new_popup() : base(PopupController.PopupType.ClubLeaderBoardCreateNew) { }

        public override long onGetGCKey()
        {
            return 0;
        }

        /// <summary>
        /// The flags are read before any panel call, because the panel reads them back through its
        /// parent during setup.
        /// </summary>
        public override bool ShowPopup()
        {
            RectTransform rt = this.transform.GetComponent<RectTransform>();
            if (rt != null)
            {
                UIUtil.SetOffsets(rt, 0, 0, 0, 0);
            }

            club_no = _vParam.GetInt("club_no");
            Edit_yn = _vParam.GetBool("edit_yn");
            Announce_yn = _vParam.GetBool("announce_yn");

            _title.text = Edit_yn ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_edit_leaderboard") : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_leaderboard_create");

            if (Edit_yn)
            {
                _template_info = null; //템플릿 대상이 "수정하기"일 경우 "수정하기"를 우선한다.

                lcs_club.P_Club_TLB_Manage_View_RES res = (lcs_club.P_Club_TLB_Manage_View_RES)_vParam.GetObject("edit");
                lb_no = res.lb_no;
                _panel.EditDisplay(ref res);
            }
            else
            {
                _template_info = (lcs.P_Club_TLB_Template)_vParam.GetObject("template");

                if (_template_info == null)
                    _panel.InitialSetting();
                else
                    _panel.TempleteLoadDisplay(_template_info);
            }

            return true;
        }

        /// <summary>
        /// True only while a template is held; edit mode and OnClickClose both set it to null.
        /// </summary>
        public bool LoadTemplete()
        {
            if (_template_info != null)
            {
                return true;
            }

            return false;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        #region 이벤트 함수 - 시간 선택, 대상 채팅방 선택

        public void OnTimePickerConfirm(long start_dt_, long reg_dt_)
        {
            _panel.SetTime(start_dt_, reg_dt_);
        }


        public void OnChooseTheClubsConfirm(bool select_all_, string selected_club_name_ ,ref List<int> clubs_)
        {
            _panel.callbackChooseTheClubsConfirm(select_all_, selected_club_name_, ref clubs_);
        }
        #endregion

        #region 클로즈 버튼
        /// <summary>
        /// Waits for the slide-out coroutine when an animator is attached; otherwise it closes at
        /// once.
        /// </summary>
        IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator anim = this.gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (anim != null)
            {
                yield return StartCoroutine(anim.MoveOutFullScreen());
            }
            ClosePopup();
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            _template_info = null;
            StartCoroutine(ClosePopupRoutine());
        }
        #endregion
    }
}
