/*
 * Sets the attached RectTransform's vertical offsets once, in Awake. The bottom offset becomes 0,
 * and the top is 0 when the lobby layout is active or minus the multi-tab height otherwise.
 * Horizontal offsets are kept, and unlike the final-table popup there is no special case for
 * horizontal orientation.
 */
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.DataManager;

namespace RALVEREL
{
    public class InGame_Popup_Resize_Panel : MonoBehaviour
    {
        private void Awake()
        {
            PageController page = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();
            if (page != null)
            {
                bool layout_active = page.ISLobbyLayoutActive();
                DisplayInfo display_info = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DisplayInfo;
                if (display_info != null)
                {
                    float _yoffset = layout_active ? 0 : -display_info._multi_tab_height;

                    transform.GetComponent<RectTransform>().offsetMax = new Vector2(transform.GetComponent<RectTransform>().offsetMax.x, _yoffset);
                    transform.GetComponent<RectTransform>().offsetMin = new Vector2(transform.GetComponent<RectTransform>().offsetMin.x, 0f);
                }
            }
        }
    }
}
