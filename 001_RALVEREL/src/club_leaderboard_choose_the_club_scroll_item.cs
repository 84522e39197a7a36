/*
 * Displays one club row in the choose-clubs list: name, formatted ID, master nickname with user
 * ID, member count and club image. It forwards taps on its check button to the owning panel, which
 * updates both the row model and the popup's selected set.
 */
using Lean.Gui;
using static RALVEREL.lcs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RALVEREL
{
    public class club_leaderboard_choose_the_club_scroll_item : MonoBehaviour
    {
        [SerializeField]
        private club_leaderboard_choose_the_club_panel _parent;
        [SerializeField]
        private GGCheckButton _select_checkbtn;
        [SerializeField]
        private ClubImage _club_image;
        [SerializeField]
        private Text _main_text;
        [SerializeField]
        private Text _id_text;
        [SerializeField]
        private Text _sub_text;
        [SerializeField]
        private GGTextWithIcn _member_text;

        P_Club_TLB_SelectClub _data;
        public void SetDisp(P_Club_TLB_SelectClub data_ , bool selected_yn_)
        {
            // Placeholder rows with null data leave the previous content on screen.
            if (data_ == null)
                return;
            // The image is hidden when the row switches to a different club. It is shown for the
            // same club or the row's first club, before SetClubImage runs.
            if(_data != null && _data.club_no != data_.club_no)
            {
                _club_image.gameObject.SetActive(false);
            }
            else
            {
                _club_image.gameObject.SetActive(true);
            }

            _data = data_;
            
            _select_checkbtn.InitCheck(selected_yn_);
            _main_text.text = data_.club_name;
            _id_text.text = GlobalFunction.GetClubIDString(data_.club_id);
            _sub_text.text = data_.master_nickname + "(" + LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_id_semicolon") + data_.master_user_id + ")";
            _member_text.SetText(GlobalFunction.DisplayNumerical(data_.member_cnt), 150f, 62f);
            if (_club_image.IsAssigned())
            {
                _club_image.SetClubImage
                    (data_.club_no, data_.club_img);
             }
        }

        public void OnClickSelect()
        {
            // Reports the club last shown, together with the check button's current state.
            _parent.callbackChangeSelect(_data.club_no, _data.club_name, _select_checkbtn.IsCheck());
        }
    }
}
