/*
 * Guide popup that shows one of two guide panels, picked by the "player_yn" parameter, and plays
 * the popup sound when shown. The close button closes nothing itself; it ends the LeanSnap swipe
 * instead.
 */
using Lean.Gui;
using UnityEngine;

namespace RALVEREL
{
    public class club_leaderboard_guide_popup : BasePopupMonoBehaviour
    {
        [SerializeField] private LeanSnap _lean_snap = null;
        [SerializeField] private GameObject[] _panels = null;

        public club_leaderboard_guide_popup() : base(PopupController.PopupType.ClubLeaderBoardGuide)
        {
        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            {
                RectTransform rt = transform.GetComponent<RectTransform>();
                if (!(rt == null))
                {
                    // Zeroes all offsets so the popup stretches over its parent.
                    rt.SetOffsets(0f, 0f, 0f, 0f);
                }
            }

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

            // player_yn false shows the first panel and true shows the second.
            var type = _vParam.GetBool("player_yn");
            _panels[0].SetActive(type == false);
            _panels[1].SetActive(type == true);

            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            // Instead of calling ClosePopup, this triggers the snap component's swipe end.
            _lean_snap.OnSwipeEnd();
        }
    }
}
