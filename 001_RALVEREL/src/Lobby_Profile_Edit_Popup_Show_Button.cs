/*
 * On Awake, hooks the Button on the same object, which RequireComponent guarantees, to open the
 * user info edit popup with false and an empty string.
 */
using RALVEREL;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    [RequireComponent(typeof(Button))]
    public class Lobby_Profile_Edit_Popup_Show_Button : MonoBehaviour
    {
        void Awake()
        {
            GetComponent<Button>().onClick.AddListener(() => FSMonoSingleton<PopupManager>.Instance.ShowUserEditUserInfo(false, ""));
        }
    }
}
