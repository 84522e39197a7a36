/*
 * Fills one club header row in the lock-list popup. A public game shows a localized label and the
 * built-in logo, with the ID text hidden. A club game shows its name, its formatted ID and its own
 * image. The last image name is remembered so the image is requested again only when it changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
public class LockListPopup_item_club : MonoBehaviour
{
    //==================================================================================
    [SerializeField] private Text _name_text;
    [SerializeField] private Text _id_text;
    [SerializeField] ClubImage _club_image;
    [SerializeField] private Image _clubImage;
    [SerializeField] private Sprite _gg_logo;

    //==================================================================================
    int _club_no = -1;
    string _img_name = "";
    //==================================================================================
    public void ShowInfo(int club_no_, string image_, string image_prev_, string name_, string club_id_)
    {
        _club_no = club_no_;
        // The ID text is hidden for public games and shown for club games.
        _id_text.gameObject.SetActive(false == GlobalFunction.IsPublicGame(club_no_));
        //home game이 아니라면 이름만
        if (GlobalFunction.IsPublicGame(club_no_) == true)
        {
            _name_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_online_sat");
            // Clearing the remembered name makes the next club shown in this row reload its image,
            // even if the name matches one shown earlier.
            _img_name = "";

            if (_club_image.IsAssigned())
            {
                // The logo goes onto _clubImage only when _club_image reports it is assigned.
                _clubImage.sprite = _gg_logo;
            }
        }
        else
        {
            _name_text.text = name_;
            _id_text.text = GlobalFunction.GetClubIDString(club_id_);

            // The list reuses rows, so this skips a reload when the same image comes in again; for
            // example, redrawing a header for the same club keeps the first load.
            if (_img_name != image_)
            {
                _img_name = image_;

                if (_club_image.IsAssigned())
                {
                    _club_image.SetClubImage(club_no_, image_);
                }
            }
        }
    }
}
}
