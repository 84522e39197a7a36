/*
 * Hosts the chat panel in a popup that slides in from off-screen. ShowPopup reads the club number
 * and table key from the popup parameters, then initialises and enters the panel. Incoming packets
 * for other tables are dropped. A successful emoji send closes the popup, and every accepted
 * packet is passed on to the panel. Closing plays a click sound and slides the popup back out
 * before ClosePopup runs.
 */
using RALVEREL.gcd;
using RALVEREL.gs;
using Localization;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace RALVEREL
{
    public class InGameChatEmojiPopup : BasePopupMonoBehaviour
    {
        protected InGameChatEmojiPopup() : base(PopupController.PopupType.InGameChatEmoji)
        {
        }

        [SerializeField]
        private InGameChatEmojiPanel _panel = null;

        [SerializeField]
        private RectTransform _slideMove = null;

        [SerializeField]
        private Button _dimButton = null;

        void Start()
        {
            _dimButton.onClick.AddListener(OnClickClose);
        }

        long _user_no;
        /// <summary>
        /// Stays -1 until ShowPopup reads the real key. Until then, only packets keyed -1 get past
        /// the filter.
        /// </summary>
        long _gc_key = -1;
        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            if (RALVEREL.App.IsHorizontal())
            {
                // In horizontal layouts the anchored X slides from -1200 to 0. Otherwise the local
                // X goes from 1620 to 540. Both take about 0.17 s.
                _slideMove.localPosition = new Vector3(-1200, 0);
                _slideMove.DOAnchorPosX(0, 0.17493f).SetEase(Ease.OutQuad);
            }
            else
            {
                _slideMove.localPosition = new Vector3(1620, -62);
                _slideMove.DOLocalMoveX(540, 0.17493f).SetEase(Ease.OutQuad);
            }

            int clubNo = _vParam.GetInt("club_no");
            _gc_key = _vParam.GetLong("gcKey");

            _user_no = FSMonoSingleton<AccountManager>.Instance.GetUserNo();

            // The panel gets the same key the packet filter checks, so both work on the same
            // table.
            _panel.Init(clubNo, _gc_key);
            _panel.Enter();
            return true;
        }

        public override void ResDataInfo(hs_network.pk_encoder pk, long gcKey)
        {
            if (_gc_key != gcKey)
                return;
            base.ResDataInfo(pk, gcKey);

            if (pk is gcs_play.P_Chat_RES resChat)
            {
                ResChat(resChat);
            }

            _panel.ResDataInfo(pk);
        }

        void ResChat(gcs_play.P_Chat_RES res)
        {
            if (res.err_cd != _e_err_t.no_error)
                return;

            // Only a successful emoji send closes the popup; text sends leave it open. The panel
            // still receives this packet afterwards.
            if (res.type == _e_chat.emoji)
            {
                OnClickClose();
            }
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            if (App.IsHorizontal())
            {
                // ClosePopup runs only once the 0.5 s slide-out has finished, moving back to the
                // same off-screen X used when showing.
                _slideMove.DOAnchorPosX(-1200, 0.5f).SetEase(Ease.OutQuad).OnComplete(() => { ClosePopup(); });
            }
            else
            {
                _slideMove.DOLocalMoveX(1620, 0.5f).SetEase(Ease.OutQuad).OnComplete(() => { ClosePopup(); });
            }
        }
    }
}
