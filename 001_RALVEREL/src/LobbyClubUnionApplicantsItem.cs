/*
 * Shows one club that has applied to join a union and lets the viewer approve or deny it. SetDisp
 * copies the viewing club number and the applicant's club number from the row model into fields,
 * then fills whichever image and text references are assigned. The two button handlers send the
 * same approve request with those stored numbers and differ only in the final flag.
 */
using static RALVEREL.lcs;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubUnionApplicantsItem : MonoBehaviour
    {
        [SerializeField] private Button _deniedButton;
        [SerializeField] private Button _approveButton;
        [SerializeField] private UIClub _clubImg;
        [SerializeField] private Text _clubNameText;
        [SerializeField] private Text _clubIdText;
        [SerializeField] private Text _clubMasterNameText;
        [SerializeField] private Text _clubUserCountText;

        /// <summary>
        /// _clubNo is the viewing club taken from the model, and _targetClubNo is the applicant's
        /// club_no. Both stay 0 until SetDisp runs.
        /// </summary>
        private int _clubNo;
        private int _targetClubNo;

        private void Start()
        {
            _deniedButton.onClick.AddListener(OnClickDenied);
            _approveButton.onClick.AddListener(OnClickApprove);
        }

        public void SetDisp(LobbyClubUnionApplicantsScroll.ModelData modelData)
        {
            // A null model returns before anything is written, so a reused row keeps showing the
            // club it had before.
            if (modelData == null)
            {
                return;
            }

            _clubNo = modelData.clubNo;
            _targetClubNo = modelData.data.club_no;
            P_Union_Applicant_Club data = modelData.data;

            if (_clubImg.IsAssigned())
            {
                _clubImg.SetClubImg(data.club_no, data.club_img);
                _clubImg.SetMembershipGrade(data.membership_level);
            }
            if (_clubNameText)
            {
                _clubNameText.text = data.club_name;
            }
            if (_clubIdText)
            {
                _clubIdText.text = GlobalFunction.GetClubIDString(data.club_id);
            }
            if (_clubMasterNameText)
            {
                // The nickname comes first, followed by the master user id in smaller grey rich
                // text, formatted the same way as a club id.
                _clubMasterNameText.text = string.Format("{0} <size=20><color=#7f8084>{1}</color></size>", data.master_nickname, GlobalFunction.GetClubIDString(data.master_user_id));
            }
            if (_clubUserCountText)
            {
                _clubUserCountText.text = GlobalFunction.DisplayNumerical(data.member_cnt);
            }
        }

        private void OnClickDenied()
        {
            // The false flag marks a denial. The panel reloads the whole list when the approve
            // response arrives.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Applicant_Approve_REQ(_clubNo, _targetClubNo, false);
        }

        private void OnClickApprove()
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Applicant_Approve_REQ(_clubNo, _targetClubNo, true);
        }
    }
}
