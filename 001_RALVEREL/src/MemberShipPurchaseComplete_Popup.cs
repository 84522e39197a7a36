/*
 * Bottom popup confirming a completed membership purchase. ShowPopup reads club_no and shows the
 * club's image, name and ID, plus the membership level and end date from ClubManager. It also
 * shows the member limit taken from the popup parameters. The confirm button only closes the
 * popup.
 */
using Util;
using Button = UnityEngine.UI.Button;
using Text = UnityEngine.UI.Text;
using UnityEngine;

namespace RALVEREL
{
    public class MemberShipPurchaseComplete_Popup : BottomPopupMonoBehaviour
    {
        [SerializeField] private UIClub _clubImg;
        [SerializeField] private Text _club_name_text;
        [SerializeField] private Text _club_no_club_id_text;
        [SerializeField] private Text _membership_user_cnt_text;
        [SerializeField] private Text _membership_expire_date_text;

        [SerializeField] private Button _confirmButton;
        
        private int _club_no = 0;
        public MemberShipPurchaseComplete_Popup() : base(PopupController.PopupType.MemberShip_Purchase_Complete)
        {
        }

        /// <summary>
        /// The listener is added in Start rather than in ShowPopup, so showing the popup again does
        /// not add another handler.
        /// </summary>
        protected override void Start()
        {
            base.Start();
            _confirmButton.onClick.AddListener(OnClickClose);
        }

        public override bool ShowPopup()
        {
            var rect = transform.GetComponent<RectTransform>();
            if(rect != null)
                rect.SetOffsets(0, 0, 0, 0);

            _club_no = _vParam.GetInt("club_no");

            // When ClubManager has no info for the club, every text keeps its previous value, but
            // the popup still opens.
            var clubInfo = ClubManager.Instance.GetClubInfoByClubNo(_club_no);
            if (clubInfo != null)
            {
                
                // 클럽
                if(_clubImg.IsAssigned())
                {
                    _clubImg.SetClubImg(clubInfo.club_no, clubInfo.club_img);

                    _clubImg.SetMembershipGrade(ClubManager.Instance.GetMemberShipLevel(_club_no));

                }
                if (_club_name_text != null)
                    _club_name_text.text = clubInfo.club_name;
                if (_club_no_club_id_text != null)
                    _club_no_club_id_text.text = GlobalFunction.GetClubIDString(clubInfo.club_id);

                _membership_user_cnt_text.text = GlobalFunction.DisplayNumerical(_vParam.GetInt("member_limit"));
                // The end date comes from ClubManager rather than from the popup parameters, so it
                // reflects whatever ClubManager holds at the time the popup is shown.
                _membership_expire_date_text.text = GlobalTimeManager.GetTimeString(GlobalTimeManager.ToLocalTime(ClubManager.Instance.GetMemberShipEndDate(_club_no)));
            }
            
            return true;
        }
        
        
    }
}
