/*
 * Plays server broadcast messages as a scrolling banner. `PlayMessage` queues each packet and, if
 * the banner is inactive, starts the show animation. After 1.5 seconds the loop dequeues the
 * messages and scrolls each one `repeat_cnt` times. Once the queue is empty the show animation
 * plays in reverse and the banner hides, and it reopens if more messages arrived meanwhile.
 * `RemoveMessage` drops queued matches and closes the banner when the message on screen is
 * cancelled.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace RALVEREL
{
    public class Wide_Message_Popup : UIMonoBehaviour
    {
        private const string AnimKeyStart = "WideMSGStart";
        /// <summary>
        /// Scroll speed in UI units per second: duration is distance divided by 200, e.g. 800 of
        /// content plus 1200 of parent gives 10 seconds.
        /// </summary>
        private const float ContentSpeed = 200.0f;
        [SerializeField]
        private Animation _anim;
        [SerializeField]
        private RectTransform _contentParent;
        [SerializeField]
        private RectTransform _content;
        [SerializeField]
        private Text _contentLabel;
        private lcs_msg.P_SYS_WIDE_MSG_INFO _currentMessage;
        private List<lcs_msg.P_SYS_WIDE_MSG_INFO> _messages = new List<lcs_msg.P_SYS_WIDE_MSG_INFO>();
        public void PlayMessage(lcs_msg.P_SYS_WIDE_MSG_INFO pk)
        {
            RectTransform root_trans = transform.GetComponent<RectTransform>();
            if (root_trans != null)
            {
                UIUtil.SetOffsets(root_trans, 0.0f, 0.0f, 0.0f, 0.0f);
            }
            _messages.Add(pk);
            // Only a message arriving while inactive starts the chain; messages added while active
            // are taken by the running loop or by the close routine.
            if (!gameObject.activeSelf)
            {
                SetActive(true);
                StartCoroutine(StartAniShow());
            }
        }
        public void RemoveMessage(lcs_msg.P_SYS_WIDE_MSG_CANCEL_INFO pk)
        {
            _messages.RemoveAll(i => i.msg_no == pk.msg_no);
            // The current message is already off the queue, so cancelling it means closing the
            // banner early; with none shown yet there is nothing to close.
            if (_currentMessage != null && _currentMessage.msg_no == pk.msg_no)
            {
                StartCoroutine(ClosePopupAniRoutine());
            }
        }
        private IEnumerator StartAniShow()
        {
            SetActive(true);
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.Notification_Top_Toast);
            // Speed 1 restores forward playback after the close routine has set it to -1.
            _anim[AnimKeyStart].speed = 1;
            _anim.Rewind(AnimKeyStart);
            yield return new WaitForSeconds(1.5f);
            StartCoroutine(LoopAniRoutine());
        }
        private IEnumerator LoopAniRoutine()
        {
            while (_messages.Count > 0)
            {
                _currentMessage = _messages[0];
                _messages.RemoveAt(0);
                // A `repeat_cnt` of zero or less skips the message entirely.
                for (int i = _currentMessage.repeat_cnt; i > 0; i--)
                {
                    // Stops any leftover tween on the content before repositioning it.
                    _content.DOKill();
                    _contentLabel.text = _currentMessage.msg;
                    UIUtil.ResizeTextByStringLength(_contentLabel, 18);
                    // Starts the content offset by its own width plus the parent's width, then
                    // tweens linearly to 0.
                    _content.anchoredPosition = new Vector2(_content.sizeDelta.x + _contentParent.sizeDelta.x, _content.anchoredPosition.y);
                    yield return _content.DOAnchorPosX(0, (_content.sizeDelta.x+ _contentParent.sizeDelta.x) / ContentSpeed).SetEase(Ease.Linear).WaitForCompletion();
                }
            }
            StartCoroutine(ClosePopupAniRoutine());
        }
        private IEnumerator ClosePopupAniRoutine()
        {
            _anim[AnimKeyStart].speed = -1;
            // With speed -1 and time set to the clip length, the clip plays from its end back to
            // its start.
            _anim[AnimKeyStart].time = _anim[AnimKeyStart].length;
            _anim.Play(AnimKeyStart);
            yield return new WaitForSeconds(1.0f);
            SetActive(false);
            // Messages that arrived during the close wait found the banner still active and
            // started nothing, so the show cycle is restarted here.
            if (_messages.Count> 0)
            {
                SetActive(true);
                StartCoroutine(StartAniShow());
            }
        }
    }
}
