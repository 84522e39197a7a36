/*
 * Shows a row of suggested emoji beside a seat, fades them in one after another, and hides them
 * after a fixed time or once one is sent. Show stores the packet and game key and assigns each
 * image a sprite from the packet's datas. Enabling the object resets every assigned fade group to
 * transparent and starts FadeIn. OnClickSendEmoji sends the chosen entry through the socket sender
 * using the stored key.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class PlayerSeat_Recommand_Emoji : UIMonoBehaviour
    {
        [SerializeField]
        private Image[] _recommand_emoji_images;

        [SerializeField]
        private float _pos5CardX = 15.0f;
        [SerializeField]
        private float _pos6CardX = 30.0f;

        /// <summary>
        /// Matched by index to _recommand_emoji_images and read for every image index, so it must
        /// be at least as long; unassigned entries are skipped.
        /// </summary>
        [SerializeField] private CanvasGroup[] _emoji_group_fade_canvas;
        
        private gcs_play.P_Chat_Reco_Emoji_INFO _recommand_emoji_pck;

        protected long _gcKey;

        private void OnEnable()
        {
            for (int i = 0; i < _recommand_emoji_images.Length; ++i)
            {
                if (!_emoji_group_fade_canvas[i].IsAssigned()) 
                    continue;

                _emoji_group_fade_canvas[i].DOKill();
                _emoji_group_fade_canvas[i].alpha = 0;
            }

            StartCoroutine(FadeIn());
        }

        private IEnumerator FadeIn()
        {
            for (int i = 0; i < _recommand_emoji_images.Length; ++i)
            {
                if (!_emoji_group_fade_canvas[i].IsAssigned())
                    continue;

                // Waits accumulate, so groups 0 to 3 start fading at 0, 0.1, 0.3 and 0.6 seconds;
                // a skipped entry also skips its wait.
                yield return new WaitForSeconds(i * 0.1f);
                _emoji_group_fade_canvas[i].DOFade(1, 0.35f).SetEase(Ease.Linear);
            }

            // Counted from the start of the last fade, after which the whole row hides.
            yield return new WaitForSeconds(5.0f);
            Hide();
        }

        public void Reposition(Transform target, _e_game game)
        {
            byte cardCount = CardDefine.GetHoleCardCount(game);
            transform.position = target.position;
            // The shift is added after snapping to the target, so with 5 hole cards the row sits
            // 15 units right of the target by default; other card counts get no shift.
            switch (cardCount)
            {
                case 5:
                    UIUtil.SetAnchoredPosX(rectTransform,rectTransform.anchoredPosition.x + _pos5CardX);
                    break;
                case 6:
                    UIUtil.SetAnchoredPosX(rectTransform,rectTransform.anchoredPosition.x + _pos6CardX);
                    break;
            }
        }

        public void Show(long gcKey_, gcs_play.P_Chat_Reco_Emoji_INFO pk_)
        {
            SetActive(true);
            _recommand_emoji_pck = pk_;
            _gcKey = gcKey_;
            for (int i = 0; i < _recommand_emoji_images.Length; ++i)
            {
                // pk_.datas needs at least as many entries as there are images.
                _recommand_emoji_images[i].sprite = SpriteAtlasUGUIManager.Instance.GetEmojiSprite(_recommand_emoji_pck.datas[i].ToString());
            }
        }

        public void Hide()
        {
            for (int i = 0; i < _recommand_emoji_images.Length; ++i)
            {
                if (!_emoji_group_fade_canvas[i].IsAssigned()) 
                    continue;
                
                _emoji_group_fade_canvas[i].DOKill();
                _emoji_group_fade_canvas[i].alpha = 0;
            }
            SetActive(false);
        }

        public void OnClickSendEmoji(int idx_)
        {
            // If the send fails the row stays open; only a successful send hides it.
            if (!LazySingleton<SocketManager>.Instance.Sender.game_P_Chat_REQ(_gcKey, gcd._e_chat.emoji, _recommand_emoji_pck.datas[idx_].ToString()))
                return;

            Hide();
        }
    }
}
