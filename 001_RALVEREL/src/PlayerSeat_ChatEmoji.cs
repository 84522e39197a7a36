/*
 * Shows a seat's chat bubble or emoji and hides it after a delay. SeatInDisplay, Display and
 * DisplayAIIMsg each cancel the running hide timer and start a new one, so only the latest
 * message's timeout applies. DisplayRITMsg shows text and emoji together with no timer and sets
 * _show_RIT. While _show_RIT is set, the three ordinary paths return early, until Hide or
 * OnDisable clears it. The text bubble used is picked from _chat_script by the direction last set
 * through SetDirectionType.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// Player의 말주머니 표시 클래스
    /// </summary>
    public class PlayerSeat_ChatEmoji : UIMonoBehaviour
    {
        /// <summary>
        /// One bubble per direction, indexed by the integer value of _e_direction_type (center 0,
        /// left 1, right 2), so it needs at least three entries in that order.
        /// </summary>
        [SerializeField]private PlayerSeat_ChatEmoji_Text[]       _chat_script;      //말주머니 
        [SerializeField] private PlayerSeat_ChatEmoji_Image       _image_script;      //이모지
        public enum _e_direction_type : int
        {
            center = 0,
            left,
            right,
        };

        private _e_direction_type _direct_type; //말주머니 방향

        /// <summary>
        /// True while a RIT message is up; it makes the ordinary display methods return early and
        /// has no timer of its own.
        /// </summary>
        private bool _show_RIT;

        private PlayerSeat_ChatEmoji_Text GetText()
        {
            // Casts the direction to an index, e.g. right gives 2, so the array must hold at least
            // that many entries plus one.
            int idx_ = (int)_direct_type;
            return _chat_script[idx_];
        }

        /// <summary>
        /// 방향전환
        /// </summary>
        public void SetDirectionType(_e_direction_type type_)
        {
            // Turns off every bubble so one from the old direction cannot stay visible; the bubble
            // for the new direction appears only on the next display call.
            for (int i = 0; i < _chat_script.Length; i++)
            {
                _chat_script[i].gameObject.SetActive(false);
            }
            _direct_type = type_;
        }

        private void OnDisable()
        {
            _show_RIT = false;
            StopAllCoroutines();
        }

        /// <summary>
        /// Seat Display
        /// </summary>
        public void SeatInDisplay(gcs_play.P_Chat_INFO pk_)
        {
            if (_show_RIT)
                return;

            // Cancels the pending hide so each message gets its full time: a message 3 seconds
            // after another is hidden at 7.5 s, not at 4.5 s.
            StopAllCoroutines();

            // Unlike Display, this leaves the other element's active state as it was; the timed
            // Hide turns both off.
            if (gcd._e_chat.chat_bubble == pk_.type)
            {
                PlayerSeat_ChatEmoji_Text scr_ = GetText();
                scr_.gameObject.SetActive(true);
                scr_.ShowInfo(pk_.msg, false, 0);
            }
            else
            {
                _image_script.gameObject.SetActive(true);
                _image_script.ShowInfo(pk_.msg);
            }

            StartCoroutine(HideObject(4.5f));
        }
        /// <summary>
        /// 표시
        /// </summary>
        public void Display(gcd._e_chat type_, string msg_)
        {
            if (_show_RIT)
                return;

            StopAllCoroutines();

            PlayerSeat_ChatEmoji_Text scr_ = GetText();
            if (gcd._e_chat.chat_bubble== type_)
            {
                scr_.gameObject.SetActive(true);
                _image_script.gameObject.SetActive(false);

                scr_.ShowInfo(msg_, false, 0);
            }
            else
            {
                scr_.gameObject.SetActive(false);
                _image_script.gameObject.SetActive(true);

                _image_script.ShowInfo(msg_);   
            }

            StartCoroutine(HideObject(4.5f));
        }

        /// <summary>
        /// Rit 메세지 표시
        /// </summary>
        public void DisplayRITMsg(string chat_, string img_)
        {
            // There is no _show_RIT check here, so a RIT message replaces whatever is shown and
            // starts no hide timer; it stays until Hide or disable.
            StopAllCoroutines();
            _show_RIT = true;

            PlayerSeat_ChatEmoji_Text scr_ = GetText();
            scr_.gameObject.SetActive(true);
            _image_script.gameObject.SetActive(true);

            scr_.ShowInfo(chat_, true, 0);          
            _image_script.ShowInfo(img_);
        }

        /// <summary>
        /// AIISTRAND 문자열 표시
        /// </summary>
        public void DisplayAIIMsg(string msg_, int aii_type_)
        {
            if (_show_RIT)
                return;

            StopAllCoroutines();

            PlayerSeat_ChatEmoji_Text scr_ = GetText();
            scr_.gameObject.SetActive(true);
            _image_script.gameObject.SetActive(false);

            // aii_type_ picks the bubble color in PlayerSeat_ChatEmoji_Text.ShowInfo; this path
            // uses a shorter 3-second timeout.
            scr_.ShowInfo(msg_, false, aii_type_);

            StartCoroutine(HideObject(3f));
        }

        /// <summary>
        /// 숨김
        /// </summary>
        public void Hide()
        {
            _show_RIT = false;
            // Only the bubble for the current direction is turned off; SetDirectionType is what
            // turns off the others.
            GetText().gameObject.SetActive(false);
            _image_script.gameObject.SetActive(false);

            // When reached from HideObject this also ends that coroutine; when called directly it
            // cancels any pending timer.
            StopAllCoroutines();
        }

        private IEnumerator HideObject(float time_)
        {
            yield return new WaitForSeconds(time_);
            Hide();
        }
    }


    /// <summary>
    /// player의 이모지 칼럼
    /// </summary>
    public class PlayerSeat_ChatEmoji_Image : MonoBehaviour
    {
        [SerializeField]
        private Image                     _emoji_image;

        /// <summary>
        /// 값설정
        /// </summary>
        public void ShowInfo(string image_)
        {
            // The message string is used as the emoji sprite key in the shared sprite atlas
            // manager.
            _emoji_image.sprite = SpriteAtlasUGUIManager.Instance.GetEmojiSprite(image_);
        }
    }
}
