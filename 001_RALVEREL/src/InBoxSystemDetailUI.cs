/*
 * Shows one system inbox message: Show activates the view and fills title, body and a date
 * converted from server time to local time, and the close button only deactivates the object
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InBoxSystemDetailUI : MonoBehaviour
    {
        [SerializeField] private Text _titleText = null;
        [SerializeField] private Text _dateText = null;
        [SerializeField] private Text _bodyText = null;
        [SerializeField] private Button _closeButton = null;

        private void Start()
        {
            _closeButton.onClick.AddListener(() => gameObject.SetActive(false));
        }

        public void Show(lcs_sys.P_Inbox_System_Detail_RES detailRes)
        {
            gameObject.SetActive(true);

            _titleText.text = detailRes.title;
            _bodyText.text = detailRes.body;
            _dateText.text =
                GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(
                    GlobalTimeManager.ToLocalTime(
                        detailRes.time, 
                        true));
        }
    }
}
