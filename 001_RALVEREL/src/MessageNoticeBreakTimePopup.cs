/*
 * Shows a break-time notice that counts down the time left on a server timer and closes itself
 * once that timer has run out. ShowPopup reads an optional "time" parameter, and SetTime can
 * replace the timer later. FixedUpdate rewrites the text on every physics step, so all text
 * updates go through GetRemainTimeString. Start only adjusts layout: in portrait it offsets the
 * popup below the multi-tab bar unless the lobby layout is active, and in landscape it scales the
 * content to 0.8.
 */
using System;
using static RALVEREL.gcs_base;
using Localization;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class MessageNoticeBreakTimePopup: BasePopupMonoBehaviour
    {
        public MessageNoticeBreakTimePopup() : base(PopupController.PopupType.MessageNotice_BreakTime)
        {
        }

        [SerializeField]
        private Text _msgText;
        [SerializeField]
        private Transform _contentTrans;

        /// <summary>
        /// Timer the countdown is read from. While it is null the popup shows the fixed
        /// "msg_pre_break" text instead of a time.
        /// </summary>
        private _s_timer _time;

        public override long onGetGCKey()
        {
            return 0L;
        }
        
        private void Start()
        {
            PageController pageUI = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();
            if(pageUI != null)
            {
                if (!App.IsHorizontal())
                {
                    DataManager.DisplayInfo displayInfo = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
                    if (displayInfo != null)
                    {
                        RectTransform component = gameObject.transform.GetComponent<RectTransform>();
                        if (component == null)
                        {
                            return;
                        }
                        // The top offset is the negative multi-tab height when the lobby layout is
                        // inactive, and 0 when it is active. The other three offsets are always 0.
                        UIUtil.SetOffsets(component, 0, (!pageUI.ISLobbyLayoutActive()) ? -displayInfo._multi_tab_height : 0, 0, 0);
                    }
                }
            }

            if(App.IsHorizontal())
            {
                _contentTrans.localScale = 0.8f * Vector3.one;
            }
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            // The timer is optional. Without the key, _time keeps its previous value, which may be
            // null and then yields the pre-break message.
            if(_vParam.IsExistKey("time"))
            {
                _time = _vParam.GetObject("time") as _s_timer;
            }

            SetContents(GetRemainTimeString());

            return true;
        }
        
        private void SetContents(string msg_)
        {
            _msgText.text = msg_;
        }

        private string GetRemainTimeString()
        {
            if (_time == null)
            {
                return LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_pre_break"); 
            }
            int remainSecsByTimer = GlobalTimeManager.GetSVRemainSecsByTimer(_time);
            string timeStringMinute_str = GlobalTimeManager.GetTimeStringMinute_str(remainSecsByTimer, false);
            // Closing needs both conditions: the server-side remaining seconds must have reached
            // 0, and the local clock must be past the end time (converted to local time) plus 900
            // ms. A remaining count of 0 alone does not close it.
            if (remainSecsByTimer <= 0 && DateTime.Now >= GlobalTimeManager.ToLocalTime(_time.sv_time_end, true).AddMilliseconds(900.0))
            {
                ClosePopup(false);
            }
            // The localized "msg_break" text goes through ParceNewLine and receives the minutes
            // string as format argument {0}.
            return string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_break").ParceNewLine(), timeStringMinute_str);
        }

        public void SetTime(_s_timer time_)
        {
            _time = time_;
            SetContents(GetRemainTimeString());
        }

        /// <summary>
        /// Runs each fixed step, so this is also where the auto-close check in GetRemainTimeString
        /// happens while the popup is shown.
        /// </summary>
        private void FixedUpdate()
        {
            SetContents(GetRemainTimeString());
        }
    }
}
