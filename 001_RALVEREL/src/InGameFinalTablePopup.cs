/*
 * A popup that plays its panels in sequence for a final table. It reads the gc key, club number,
 * title and data from its parameters and initializes each final-table panel. A coroutine then
 * shows each panel for its delay and closes the popup after the last one, and closing stops that
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using static RALVEREL.gcs_tco;
using UnityEngine.Serialization;

namespace RALVEREL
{
    public class InGameFinalTablePopup : CenterHorizonPopupMonoBehaviour
    {
        [SerializeField] private BasePanel[] _panels;
        [SerializeField] private float[] _delayTimes;

        private long _gc_key = -1;
        
        public InGameFinalTablePopup() : base(PopupController.PopupType.InGameFinalTable)
        {

        }

        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            _gc_key = _vParam.GetLong("gc_key");
            int clubNo = _vParam.GetInt("club_no");
            string title = _vParam.GetString("title");
            var data = (P_TGM_Enter_Final_Table_INFO)_vParam.GetObject("data");

            // The middle delay is stretched to fill the server timer: remaining seconds minus the
            // first and third delays minus 2, at least 5. For example, 30 seconds remaining with
            // delays of 3 and 4 gives 21, while 10 remaining gives 1, raised to 5.
            if (data.timer.remain_secs != 0)
            {
                _delayTimes[1] = data.timer.remain_secs - _delayTimes[0] - _delayTimes[2] - 2f;
                _delayTimes[1] = System.Math.Max(5f, _delayTimes[1]);
            }

            foreach (var panel in _panels)
            {
                // Every panel starts hidden, so only the coroutine makes one visible at a time.
                panel.gameObject.SetActive(false);
                if (panel.IsAssigned())
                {
                    if (panel is InGameFinalTablePanel inGameFinalTablePanel)
                    {
                        inGameFinalTablePanel.Init(clubNo, title, data);
                    }
                }
            }

            StartCoroutine(ChangePanel());

            return true;
        }

        /// <summary>
        /// Panel i stays active for _delayTimes[i] seconds, so _delayTimes needs at least as many
        /// entries as _panels.
        /// </summary>
        private IEnumerator ChangePanel()
        {
            for (int i = 0; i < _panels.Length; i++)
            {
                _panels[i].gameObject.SetActive(true);
                
                _panels[i].Enter();
                yield return new WaitForSeconds(_delayTimes[i]);
                _panels[i].gameObject.SetActive(false);
            }

            OnClickClose();
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            // Stopping the coroutine keeps it from calling close a second time after the popup is
            // already closed.
            StopAllCoroutines();
            base.ClosePopup(auto_close_);
        }
    }
}
