/*
 * Full-screen popup that stretches itself to its parent, plays the open sound, reads "club_no"
 * from its parameters, and then initialises and enters the tournament panel. Each packet it
 * receives goes to its base class and then to the panel, which acts only on the two response types
 * it knows.
 */
using UnityEngine;

namespace RALVEREL
{
    public class MePanelMyTournamentPopup : FullPopupMonoBehaviour
    {
        [SerializeField] private MePanelMyTournamentPanel _panel;


        protected MePanelMyTournamentPopup() : base(PopupController.PopupType.My_Tournament_Popup)
        {
        }

        #region override , 상속

        public override bool ShowPopup()
        {
            RectTransform p_rect = transform.GetComponent<RectTransform>();
            if (object.ReferenceEquals(p_rect, null))
            { }
            else
            {
                UIUtil.SetOffsets(p_rect, 0, 0, 0, 0);
            }

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

            int clubNo = _vParam.GetInt("club_no");
            _panel.Init(clubNo);
            _panel.Enter();

            return true;
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);
            _panel.ResDataInfo(pk);
        }

        #endregion
    }
}
