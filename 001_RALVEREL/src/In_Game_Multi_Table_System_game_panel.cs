/*
 * Wraps a SatellitePanel so that it follows this panel's enable state, and forwards the two MTT
 * list packets to it.
 */
using static RALVEREL.lcs_mtt;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class In_Game_Multi_Table_System_Game_Panel : MonoBehaviour
    {
        [SerializeField] private SatellitePanel _panel;

        private void Start()
        {
        }

        /// <summary>
        /// Enabling or disabling this panel, for example through the popup's tab switch, turns the
        /// SatellitePanel on or off with it.
        /// </summary>
        void OnEnable()
        {
            _panel.SetActivePanel(true);

        }

        private void OnDisable()
        {
            _panel.SetActivePanel(false);
        }

        // MTT LLM, LSSS 처리
        public void Draw_P_MTT_Lists_Update_INFO(P_MTT_Lists_Update_INFO pk_)
        {
            _panel.Draw_P_MTT_Lists_Update_INFO(pk_);
        }

        public void Draw_P_MTT_Lists_Start_RES(P_MTT_Lists_Start_RES pk_)
        {
            _panel.Draw_P_MTT_Lists_Start_RES(pk_);
        }
    }
}
