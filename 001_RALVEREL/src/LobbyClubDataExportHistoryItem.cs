/*
 * Shows one entry of a club's data-export history: the search period, the last send time, the
 * requester's nickname with club ID, and a bulleted list of the data categories that were
 * selected. It also lets the user resend the export to an editable email address. SetDisp loads
 * the record and runs Update at once. Update then repaints the resend button each frame during a
 * 30-minute cooldown after last_send_time, showing the remaining time, and stops polling through
 * _needUpdateTime when the cooldown ends. OnClickReSend sends the request, stamps a new local send
 * time and restarts the countdown.
 */
using static RALVEREL.lcs;
using Localization;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubDataExportHistoryItem : MonoBehaviour
    {
        /// <summary>
        /// Each selected category becomes one line in this form, a dash and then the localized
        /// label.
        /// </summary>
        private const string historyContentFormat = "- {0}";

        [SerializeField] private Text _dateText;
        [SerializeField] private Text _expandDateTimeText;
        [SerializeField] private Text _expandNicknameText;
        [SerializeField] private Text _expandContentText;
        [SerializeField] private Button _resendButton;
        [SerializeField] private Text _resendText;
        [SerializeField] private InputField _emailInput;

        private int _clubNo;
        private P_Export_History _history;

        /// <summary>
        /// The cooldown in minutes; Update multiplies it by 60 to get seconds.
        /// </summary>
        private const int ResendAbleMinute = 30;

        /// <summary>
        /// Update does nothing while this is false, so the per-frame countdown only runs after
        /// SetDisp or a resend sets it.
        /// </summary>
        private bool _needUpdateTime = true;

        private void Start()
        {
            _resendButton.onClick.AddListener(OnClickReSend);
            _emailInput.onValueChanged.AddListener(OnChangeEmail);
        }

        public void SetDisp(LobbyClubDataExportHistoryScroll.ModelData modelData)
        {
            if (modelData == null)
                return;

            _clubNo = modelData.clubNo;
            _history = modelData.data;

            _emailInput.text = _history.email;
            // Called directly so the loaded address is trimmed and the button's enabled state
            // matches it right away.
            OnChangeEmail(_emailInput.text);

            _dateText.text = _history.search_period;

            _expandDateTimeText.text = GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ToLocalTime(_history.last_send_time, true));
            // The club ID is appended in smaller gray rich text after the nickname.
            UIUtil.SetTextWithEllipsis(_expandNicknameText, _history.request_nickname + "  <size=24><color=#8c9098>" + GlobalFunction.GetClubIDString(_history.request_user_id, null) + "</color></size>");

            _expandContentText.text = GetContentText();

            // Rebuilds at once so the multi-line content is measured with its new text in this
            // frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(_expandContentText.rectTransform);

            // Re-arms polling and runs one update now, so the button label is right before the
            // next frame.
            _needUpdateTime = true;
            Update();
        }

        /// <summary>
        /// Adds one line per true selection flag, in fixed order. Trim drops the newline after the
        /// last line, and no flags gives an empty string.
        /// </summary>
        private string GetContentText()
        {
            StringBuilder contentStringBuilder = new StringBuilder();

            if (_history.sel_union_data)
                contentStringBuilder.AppendLine(string.Format(historyContentFormat, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_union_data")));
            if (_history.sel_club_data)
                contentStringBuilder.AppendLine(string.Format(historyContentFormat, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_club_data")));
            if (_history.sel_super_agent_data)
                contentStringBuilder.AppendLine(string.Format(historyContentFormat, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_sa_data")));
            if (_history.sel_agent_data)
                contentStringBuilder.AppendLine(string.Format(historyContentFormat, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_agent_data")));
            if (_history.sel_union_member_balance)
                contentStringBuilder.AppendLine(string.Format(historyContentFormat, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_union_member_balance")));
            if (_history.sel_club_member_balance)
                contentStringBuilder.AppendLine(string.Format(historyContentFormat, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_club_member_balance")));
            if (_history.sel_downline_member_balance)
                contentStringBuilder.AppendLine(string.Format(historyContentFormat, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_downline_member_balance")));
            if (_history.sel_trade_record)
                contentStringBuilder.AppendLine(string.Format(historyContentFormat, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_trade_record")));
            if (_history.sel_diamond_statement)
                contentStringBuilder.AppendLine(string.Format(historyContentFormat, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_diamond_statement")));
            if (_history.sel_leaderboard_result)
                contentStringBuilder.AppendLine(string.Format(historyContentFormat, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_leaderboard_result")));

            return contentStringBuilder.ToString().Trim();
        }

        private void Update()
        {
            if (_history == null)
                return;
            if (_needUpdateTime == false)
                return;

            // Remaining seconds until last_send_time plus 1800 (30 × 60), capped at 1800. For
            // example, a send 10 minutes ago leaves about 1200 seconds, so the button shows that
            // time and stays disabled.
            var diff = Math.Min(ResendAbleMinute * 60, GlobalTimeManager.GetSVRemainSecs(DateTime.Now, GlobalTimeManager.ToLocalTime(_history.last_send_time + ResendAbleMinute * 60, false)));
            // A record whose last_send_time still equals request_time has never been resent, so no
            // cooldown applies to it.
            if (_history.last_send_time != _history.request_time && 0 < diff)
            {
                SetOkBtn(GlobalTimeManager.GetTimeStringMinute(diff, true), false);
                return;
            }

            // Cooldown over: shows the resend label, enables the button only for a valid email,
            // and stops the polling.
            SetOkBtn(LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_re_send"));
            _needUpdateTime = false;
        }

        private void SetOkBtn(string msg, bool enable = true)
        {
            // The button is clickable only when the caller allows it and the current field text is
            // a valid email.
            _resendButton.interactable = enable && GlobalFunction.IsValidEmail(_emailInput.text);
            _resendText.text = msg;
        }

        /// <summary>
        /// Uses the same rule as Update: true while a resent record is within 30 minutes of its
        /// last send, in local time.
        /// </summary>
        private bool CheckNeedUpdateTime()
        {
            if (_history.request_time == _history.last_send_time)
                return false;

            var sendDateTime = GlobalTimeManager.ToLocalTime(_history.last_send_time, true);
            sendDateTime = sendDateTime.AddMinutes(ResendAbleMinute);

            return DateTime.Now < sendDateTime;
        }

        private void OnClickReSend()
        {
            var email = _emailInput.text.Trim('\u200B');            // 보이지 않는 문자(ZWSP)가 붙는 경우 제거
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Data_Export_History_Resend_REQ(_clubNo, _history.export_no, email);

            // Stamps the current time plus two seconds, converted to server time, so the countdown
            // starts without waiting for a server reply.
            _history.last_send_time = GlobalTimeManager.ToSVTime(DateTime.Now.AddSeconds(2), false);
            _expandDateTimeText.text = GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ToLocalTime(_history.last_send_time, true));

            // Polling restarts only if the new stamp puts the record inside the cooldown.
            _needUpdateTime = CheckNeedUpdateTime();
        }

        private void OnChangeEmail(string email)
        {
            // Writes the trimmed text back, but validity is checked on the argument as received.
            // The cooldown is ignored here, and Update resets the button on its next run while
            // polling is on.
            _emailInput.text = email.Trim();

            _resendButton.interactable = GlobalFunction.IsValidEmail(email);
        }
    }
}
