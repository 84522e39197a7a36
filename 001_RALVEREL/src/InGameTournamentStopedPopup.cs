/*
 * Centered popup that activates itself and shows the "msg" parameter as its only text; it adds no
 * close handling of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameTournamentStopedPopup : CenterHorizonPopupMonoBehaviour
    {
        [SerializeField] private Text _msg_text = null;

        public InGameTournamentStopedPopup() : base(PopupController.PopupType.InGameTournamentStoped)
        {

        }
        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();
            this.gameObject.SetActive(true);

            _msg_text.text = _vParam.GetString("msg");
            return true;
        }
    }
}
