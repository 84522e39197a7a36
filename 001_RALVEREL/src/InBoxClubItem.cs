/*
 * Fills one club inbox row from a scroll model. The sender type decides which visual shows: club
 * image, a fixed system icon, the union logo, or a player avatar. It then sets the sender name,
 * the local send time, and the title and body text. Title and body change only when
 * GlobalFunction.TryGetInBoxString succeeds; otherwise they keep whatever they held before.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;


namespace RALVEREL {
    public class InBoxClubItem : MonoBehaviour {
        [SerializeField]
        GameObject _unionLogo = null;
        [SerializeField]
        GameObject _club_obj = null;
        [SerializeField]
        ClubImage _club_img = null;        
        [SerializeField]
        GameObject _avata_obj = null;
        [SerializeField]
        UIAvatar _avatarUi = null;
        [SerializeField]
        Text _from_text = null;
        [SerializeField]
        Text _date_text = null;
        [SerializeField]
        Text _title_text = null;
        [SerializeField]
        Text _msg_text = null;

        /// <summary>
        /// A null model returns early and leaves every field of the row untouched.
        /// </summary>
        public void SetDisp(InBoxClubScroll.ModelData modelData) {
            if (null == modelData)
                return;

            var data = modelData.data;

            // Each branch turns on at most one of the club, avatar and union visuals and hides the
            // others; the union branch shows only the logo.
            if (_e_inbox_sender.club == data.sender_ty) {
                _club_obj.SetActive(true);
                _avata_obj.SetActive(false);
                _unionLogo.SetActive(false);
                // IsAssigned guards keep a missing image component from stopping the rest of the
                // row from being filled.
                if (_club_img.IsAssigned())
                    _club_img.SetClubImage(0, data.img);
                _from_text.text = data.name;
            }
            else if (_e_inbox_sender.system == data.sender_ty) {
                _club_obj.SetActive(false);
                _avata_obj.SetActive(true);
                _unionLogo.SetActive(false);
                if (_avatarUi.IsAssigned())
                    _avatarUi.SetSprite(SpriteAtlasUGUIManager.Instance.GetNAtlasSprite("Load", "ggi_alrano_inbox_icon"));
                // System messages get a fixed sender name and an atlas icon instead of data from
                // the record.
                _from_text.text = "AlraNo";
            }
            else if (_e_inbox_sender.send_union == data.sender_ty) {
                _club_obj.SetActive(false);
                _avata_obj.SetActive(false);
                _unionLogo.SetActive(true);
                _from_text.text = data.name;
            }
            else {
                // Every other sender type is drawn as a player avatar with membership.
                _club_obj.SetActive(false);
                _avata_obj.SetActive(true);
                _unionLogo.SetActive(false);
                if (_avatarUi.IsAssigned())
                    _avatarUi.SetAvatar(data.name, data.img, data.user_membership);
                _from_text.text = data.name;
            }

            _date_text.text = GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ToLocalTime(data.time, true));

            string title, contents;
            if (GlobalFunction.TryGetInBoxString(data, out title, out contents)) {
                _title_text.text = title;
                switch ((InBoxContents)data.string_code) {
                    // When the body has three or more lines, only the third line is shortened with
                    // "..." to fit one line of _msg_text; shorter bodies are shown whole. The
                    // split and rejoin both use Environment.NewLine.
                    case InBoxContents.PromotionWillExpire:
                        var promotionWillExpire = contents.Split(System.Environment.NewLine);
                        if (promotionWillExpire.Length < 3)
                            _msg_text.text = contents;
                        else {
                            promotionWillExpire[2] = UIUtil.GetTextWithEllipsis_NoBestFit_SingleLine(_msg_text, promotionWillExpire[2], "...");
                            _msg_text.text = string.Join(System.Environment.NewLine, promotionWillExpire);
                        }
                        break;
                    case InBoxContents.PromotionFinished:
                        var promotionFinished = contents.Split(System.Environment.NewLine);
                        if (promotionFinished.Length < 3)
                            _msg_text.text = contents;
                        else {
                            promotionFinished[2] = UIUtil.GetTextWithEllipsis_NoBestFit_SingleLine(_msg_text, promotionFinished[2], "...");
                            _msg_text.text = string.Join(System.Environment.NewLine, promotionFinished);
                        }
                        break;
                    default:
                        _msg_text.text = contents;
                        break;
                }
                // Rebuilds the layout now so the row's size matches the new text in this frame.
                LayoutRebuilder.ForceRebuildLayoutImmediate(_msg_text.rectTransform);
            }
        }
    }
}
