/*
 * Wires a button that calls ChangeChipsInBB on the shared settings and then reloads game settings
 * according to the process mode. A multi-game process sends a reload request keyed by App.GcKey,
 * other multiprocess instances reload locally and broadcast a reload notice to all processes, and
 * a single-process run only reloads locally.
 */
using UnityEngine;
using static RALVEREL.local_sys;
using UnityEngine.UI;

namespace RALVEREL
{
    public class PlayerSeat_DisplayBBSetting : MonoBehaviour
    {
        [SerializeField]
        private Button _button;

        void Start()
        {
            _button.onClick.AddListener(OnClickChangeBB);
        }

        void OnClickChangeBB()
        {
            LazySingleton<SystemManager>.Instance.Setting.ChangeChipsInBB();
            
            if( App.IsMultiProcess() )
            {
                if(App.IsMultiGame())
                {                
                    MultiProcessHelper.WriteAndSend(App.GcKey, new P_Reload_GameSetting_Req());
                }
                    
                else
                {
                    LazySingleton<SystemManager>.Instance.Setting.ReloadGameSetting();
                    MultiProcessHelper.SendAll(new P_Reload_GameSetting_Info());
                }
                
            }
            else
            {
                LazySingleton<SystemManager>.Instance.Setting.ReloadGameSetting();
            }
                
        }
    }
}
