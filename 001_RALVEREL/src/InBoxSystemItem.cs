/*
 * One row in the system inbox list. SetDisp, called from the scroll's view holder, stores the
 * message sequence and detail callback from the model and shows the title and local date; clicking
 * the row passes the stored sequence to that callback.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InBoxSystemItem : MonoBehaviour
    {
        [SerializeField] private Button _detailButton = null;
        [SerializeField] private Text _titleText = null;
        [SerializeField] private Text _dateText = null;

        /// <summary>
        /// Before SetDisp runs the callback is still null, so a click does nothing.
        /// </summary>
        private int _inboxSeq = -1;
        private UnityEngine.Events.UnityAction<int> _onShowDetail;

        private void Start()
        {
            _detailButton.onClick.AddListener(OnClick);
        }

        public void SetDisp(InBoxSystemScroll.ModelData modelData)
        {
            // A null model leaves the row showing whatever values it held before.
            if (modelData == null)
            {
                return;
            }

            _inboxSeq = modelData.data.inbox_seq;
            _onShowDetail = modelData.onShowDetail;

            _titleText.text = modelData.data.title;
            _dateText.text =
                GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(
                    GlobalTimeManager.ToLocalTime(
                        modelData.data.time, true));
        }

        private void OnClick()
        {
            _onShowDetail?.Invoke(_inboxSeq);
        }
    }
}
