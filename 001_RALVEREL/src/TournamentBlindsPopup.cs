/*
 * Bottom popup that hosts the blind panel. It reads club, speed and game type from its parameters,
 * then calls Init before Enter, because Enter's request uses the stored game type. Network packets
 * are passed on to the panel.
 */
using UnityEngine;

namespace RALVEREL
{
    public class TournamentBlindsPopup : BottomPopupMonoBehaviour
    {
        [SerializeField]
        private TournamentBlindsPanel _panel;

        public TournamentBlindsPopup() : base(PopupController.PopupType.Tournament_Blinds) { }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            var rectTransform = transform.GetComponent<RectTransform>();
            if (rectTransform != null)
                rectTransform.SetOffsets(0, 0, 0, 0);

            int club_no_ = _vParam.GetInt("club_no");
            // These are unboxing casts, so the parameters must hold these exact enum types.
            _e_bliend_up_speed blind_speed_ = (_e_bliend_up_speed)_vParam.GetObject("Blind_Set_Speed");
            _e_si_no si_no_ = (_e_si_no)_vParam.GetObject("si_no");

            _panel.Init(club_no_, si_no_, blind_speed_);
            _panel.Enter();

            return true;
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);
            _panel.ResDataInfo(pk);
        }
    }
}
