/*
 * Bottom popup that confirms a membership purchase by comparing the club's current membership with
 * the offered one. ShowPopup loads the offer from the popup parameters and fills both columns,
 * then UpdateBuyBtn and UpdateDisp set the day-step buttons and the summary. The step buttons
 * change the bought days and the diamond cost in 30-day units. The confirm button checks the
 * diamond balance before sending the purchase request. _buy_days, _add_days and _used_diamond are
 * the state these methods share.
 */
using Localization;
using Util;
using Button = UnityEngine.UI.Button;
using Text = UnityEngine.UI.Text;
using UnityEngine;

namespace RALVEREL
{
    public class MemberShipPurchaseConfirm_Popup : BottomPopupMonoBehaviour
    {
        // 구분선 이후 10px
        // 서브 기준
        [SerializeField] private UIClub _clubImgCur; // 클럽이미지
        [SerializeField] private Text _cur_club_name_text; // 클럽명
        [SerializeField] private Text _cur_club_no_club_id_text;  // 클럽ID
        [SerializeField] private Text _cur_membership_user_cnt_text;
        [SerializeField] private Text _cur_remain_days_text;

        // 24U 마진
        // 서브 기준
        [SpaceAttribute(24f)] 
        [SerializeField] private UIClub _clubImgNext;       // 클럽이미지
        [SerializeField] private Text _next_club_name_text; // 클럽명
        [SerializeField] private Text _next_club_no_club_id_text;  // 클럽ID
        [SerializeField] private Text _next_membership_user_cnt_text;
        [SerializeField] private Text _next_buy_days_text;
        [SerializeField] private TorlaNia _buy_days_l_btn;
        [SerializeField] private TorlaNia _buy_days_r_btn;
        
        // 24U 마진
        [SpaceAttribute(24f)]
        [SerializeField] private Text _summary_text;
        [SerializeField] private Text _diamond_text;
        [SerializeField] private Button _confirmButton;

        private int _club_no = 0;
        /// <summary>
        /// Days being bought, changed in steps of 30 by the buttons; UpdateBuyBtn disables a step
        /// button at 30 days and at 90 days.
        /// </summary>
        private int _buy_days = 0; // 적용 기준 변경 가능
        private int _add_days = 0; // 추가 기간
        /// <summary>
        /// Total diamond cost for _buy_days; it starts at need_diamond for the initial day count.
        /// </summary>
        private int _used_diamond = 0;
        
        public MemberShipPurchaseConfirm_Popup() : base(PopupController.PopupType.MemberShip_Purchase_Confirm)
        {
        }
        protected override void Start()
        {
            base.Start();
            
            // The left button lowers the bought days and the right button raises them.
            _buy_days_l_btn.onClick.AddListener(() => OnClickBuyBtn(false));
            _buy_days_r_btn.onClick.AddListener(() => OnClickBuyBtn(true));
            _confirmButton.onClick.AddListener(OnClickConfirm);
        }

        /// <summary>
        /// The member limits and remaining days are drawn only when ClubManager has the club. The
        /// day buttons and summary are refreshed either way.
        /// </summary>
        public override bool ShowPopup()
        {
            var rect = transform.GetComponent<RectTransform>();
            if (rect != null)
                rect.SetOffsets(0, 0, 0, 0);

            _club_no = _vParam.GetInt("club_no");
            _used_diamond = _vParam.GetInt("need_diamond");
            _buy_days = _vParam.GetInt("day");
            _add_days = _vParam.GetInt("add_day");
            var clubInfo = ClubManager.Instance.GetClubInfoByClubNo(_club_no);
            
            if (null != clubInfo)
            {
                // 클럽
                if (_clubImgCur.IsAssigned())
                {
                    _clubImgCur.SetClubImg(clubInfo.club_no, clubInfo.club_img);
                    _clubImgCur.SetMembershipGrade(ClubManager.Instance.GetMemberShipLevel(_club_no));
                }
                
                if (_clubImgNext.IsAssigned())
                {
                    _clubImgNext.SetClubImg(clubInfo.club_no, clubInfo.club_img);
                    // The next image shows the offered level from the parameters, while the
                    // current image shows the level ClubManager holds.
                    _clubImgNext.SetMembershipGrade(_vParam.GetInt("level"));
                }

                // 서브
                if (_cur_club_name_text != null)
                    _cur_club_name_text.text = clubInfo.club_name;
                if (_cur_club_no_club_id_text != null)
                    _cur_club_no_club_id_text.text = GlobalFunction.GetClubIDString(clubInfo.club_id);

                var curMemberLimit = _vParam.GetInt("member_limit");
                // A current member limit of 0 is displayed as 100.
                switch (curMemberLimit)
                {
                    case 0:
                        _cur_membership_user_cnt_text.text = GlobalFunction.DisplayNumerical(100);
                        break;
                    default:
                        _cur_membership_user_cnt_text.text = GlobalFunction.DisplayNumerical(curMemberLimit);
                        break;
                }

                var remainDay = _vParam.GetInt("remain_day");
                // Zero remaining days shows the unlimited label instead of a day count.
                switch (remainDay)
                {
                    case 0:
                        _cur_remain_days_text.text = LocalizationService.Instance.GetTextByKey("label_club_chip_unlimited");
                        break;
                    default:
                        _cur_remain_days_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_purchase_days"), GlobalFunction.DisplayNumerical(remainDay));
                        break;
                }

                if (_next_club_name_text != null)
                    _next_club_name_text.text = clubInfo.club_name;
                if (_next_club_no_club_id_text != null)
                    _next_club_no_club_id_text.text = GlobalFunction.GetClubIDString(clubInfo.club_id);

                _next_membership_user_cnt_text.text =
                    GlobalFunction.DisplayNumerical(_vParam.GetInt("new_member_limit"));
            }

            UpdateBuyBtn();
            
            UpdateDisp();

            return true;
        }

        /// <summary>
        /// Writes the bought days, a summary of bought plus added days with the total inside a
        /// rich-text green colour tag, and the diamond cost. For 30 bought days and 5 added days,
        /// the summary reads 30 + 5 = 35, each number in the localized days format.
        /// </summary>
        private void UpdateDisp()
        {
            _next_buy_days_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_purchase_days"), _buy_days);
            _summary_text.text = string.Format("{0} + {1} = <color=#13F381>{2} </color>", 
                string.Format(LocalizationService.Instance.GetTextByKey("label_purchase_days"), GlobalFunction.DisplayNumerical(_buy_days)),
                string.Format(LocalizationService.Instance.GetTextByKey("label_purchase_days"), GlobalFunction.DisplayNumerical(_add_days)),
                string.Format(LocalizationService.Instance.GetTextByKey("label_purchase_days"), GlobalFunction.DisplayNumerical((_buy_days + _add_days)))   
            );
            _diamond_text.text = GlobalFunction.DisplayNumerical(_used_diamond);
        }

        /// <summary>
        /// The left button is disabled at exactly 30 days and the right button at exactly 90.
        /// Starting from 30, the buttons therefore allow only 30, 60 and 90 days.
        /// </summary>
        private void UpdateBuyBtn()
        {
            var check_l = 30 == _buy_days;
            var check_r = 90 == _buy_days;
            
            _buy_days_l_btn.interactable = !check_l;
            _buy_days_r_btn.interactable = !check_r;
        }

        /// <summary>
        /// Shows the network-wait indicator first. It is hidden here only when diamonds are short
        /// or an exception is thrown; after the request is sent it is left shown. When the balance
        /// is below _used_diamond, a yes/no notice is shown whose callback opens the diamond shop,
        /// and no request is sent. The request carries the bought days and the level narrowed to a
        /// byte.
        /// </summary>
        public void OnClickConfirm()
        {
            try
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);

                SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
                if (AccountManager.Instance.GetDiamond() < _used_diamond)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                                E_MESSAGEBOX_TYPE.YESNO,
                                LocalizationService.Instance.GetTextByKey("title_notice_popup"),
                                LocalizationService.Instance.GetTextByKey("msg_insufficient_diamonds_popup").ParceNewLine(),
                                LocalizationService.Instance.GetTextByKey("btn_confirm"),
                                LocalizationService.Instance.GetTextByKey("btn_cancel"),
                                FSMonoSingleton<PopupManager>.Instance.callback_DiamondShop
                            );
                
                   FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
                
                    return;
                }
            
                SocketManager.Instance.Sender.lcs_club_P_Club_Membership_Purchase_REQ(_club_no, (byte)_vParam.GetInt("level"), _buy_days, _vParam.GetInt("new_member_limit"));
            }
            catch (System.Exception)
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
            }
        }

        // true 증가 false 감소
        public void OnClickBuyBtn(bool add_yn_)
        {
            var used_diamond = _vParam.GetInt("need_diamond");
            var addOrMinus = add_yn_ ? 1 : -1;

            _buy_days += addOrMinus * 30;
            _used_diamond += addOrMinus * used_diamond;

            UpdateBuyBtn();
            UpdateDisp();
        }
    }
}
