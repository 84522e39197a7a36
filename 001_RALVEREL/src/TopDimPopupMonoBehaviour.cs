/*
 * Adds a dim area to the full-screen popup. Start runs the base close-button wiring, then logs and
 * stops if no dim button is set. In portrait with a page UI, the dim first stops catching clicks.
 * Only outside the lobby layout, with display info available, is the rect shifted by the multi-tab
 * height and the dim made a click-to-close target again.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class TopDimPopupMonoBehaviour : FullPopupMonoBehaviour
    {
        [SerializeField] protected Button _dimButton;

        protected TopDimPopupMonoBehaviour(PopupController.PopupType type) : base(type)
        {
        }

        protected override void Start()
        {
            base.Start();

            if (_dimButton.IsRealNull())
            {
                HSDebug.NErrLog("Popup Miss", "dimButton null " + name);
                return;
            }

            var pageUI = GameUIManager.Instance.GetPageUI();
            if (pageUI != null && !App.IsHorizontal())
            {
                // Turned off first so that, if the lobby check below fails, clicks pass through
                // the dim.
                _dimButton.GetComponent<Image>().raycastTarget = false;

                if (DataManager.Instance.GetTable("DisplayInfo") is DataManager.DisplayInfo displayInfo
                    && pageUI.ISLobbyLayoutActive() == false)
                {
                    var rectTransform = transform.GetComponent<RectTransform>();
                    if (!(rectTransform is null))
                    {
                        UIUtil.SetOffsets(rectTransform,
                                          0,
                                          -displayInfo._multi_tab_height,
                                          0,
                                          0);
                    }

                    _dimButton.GetComponent<Image>().raycastTarget = true;
                    _dimButton.onClick.AddListener(OnClickClose);
                }
            }
        }

        protected override void Reset()
        {
            base.Reset();

            if (_dimButton.IsRealNull())
            {
                _dimButton = GameObject.Find("Dim").GetComponent<Button>();
            }
        }
    }
}
