/*
 * Whenever the object is enabled, sets the ToggleEffect on the same object from _used_by_on, and
 * calls DisplayInfo when that flag is on.
 */
using UnityEngine;

namespace RALVEREL
{
    public class Lobby_Create_Game_Toggle_Switch : MonoBehaviour
    {
        #region Parameters
        public  bool        _used_by_on            = true;
        #endregion

        #region Unity events
        private void OnEnable()
        {
            InitDisplay();
        }
        #endregion

        #region Trigger Events

        #endregion

        #region UI Event
        public void InitDisplay()
        {
            // Needs a ToggleEffect on this same GameObject.
            this.transform.GetComponent<ToggleEffect>().SetSelect(_used_by_on);
            if( _used_by_on == true )
            {
                DisplayInfo();
            }
        }

        public void DisplayInfo()
        {

        }
        #endregion
    }
}
