/*
 * Fills a sit-and-go registration detail panel from two lobby packets: an update packet with
 * state, end time, entrant count and prize amount, and a detail packet with the fixed settings.
 * SetDisplay stores both packets in fields first, because TotalPrize and StateStepCheck read those
 * fields and take no arguments, so neither may run before SetDisplay. It then sets the status
 * line, prize widget, satellite stage marker, scroll list, buy-in, entries and memo. Last, it
 * starts a resize coroutine on the layout child.
 */
using static RALVEREL.lcs;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class SatelliteDetail_Detail_SNG_Reg_Panel : MonoBehaviour
    {
        private const int NODE_HEIGHT_LINE = 64;

        [SerializeField] private Text _state_text = null;
        [SerializeField] private Image _state_image = null;
        [SerializeField] private Text _sng_info_text = null;
        [SerializeField] private Text _buyin_text = null;
        [SerializeField] private Text _entries_text = null;

        [SerializeField] private GameObject _stage_group_obj = null;

        [SerializeField] private GameObject _memo_obj = null;
        [SerializeField] private Text _memo_text = null;

        /// <summary>
        /// Set only by SetDisplay and null until then; the public TotalPrize and StateStepCheck
        /// read these fields.
        /// </summary>
        private P_MTT_Lobby_Detail_Update_Data _detailChangeInfo = null;
        private P_MTT_Lobby_Detail_Data _detailInfo = null;

        [SerializeField]
        private GGLayoutGroupChild _detail_obj = null;

        [SerializeField]
        private SatelliteDetail_Detail_SNG_Reg_Scroll _sub_info = null;

        [SerializeField]
        private GGMultiCurrency3 _multi_currency = null;

        // 弛籵黍
        public void SetDisplay(P_MTT_Lobby_Detail_Update_Data detail_update_pk_, P_MTT_Lobby_Detail_Data detail_pk_)
        {
            _detailChangeInfo = detail_update_pk_;
            _detailInfo = detail_pk_;

            //		MTT 魁脤攫酩滦
            //  0 : 等    
            //  1 : 等    
            //  2 : 等    д
            //  3 : 等   (辦軛)
            //  4 : 等   
            if (4 <= (byte)_detailChangeInfo.state)
            {
                // A state byte of 4 or more shows the ended status with the end time; any lower
                // value, such as 3, falls to the registering branch.
                _state_text.text = LocalizationService.Instance.GetTextByKey("label_mtt_info_status_ended");
                _state_image.color = GlobalFunction.GetColor("#A5AAB1", "#000000FF");

                _sng_info_text.color = GlobalFunction.GetColor("#35373A", "#000000FF");
                _sng_info_text.text = string.Format("{0} <size=45><b><color=#6DCA1B>{1}</color></b></size>", LocalizationService.Instance.GetTextByKey("label_mtt_ended_at"), GlobalTimeManager.GetTimeString_monthDD_hhmmss(_detailChangeInfo.end_time, true));
            }
            else
            {
                _state_text.text = LocalizationService.Instance.GetTextByKey("label_mtt_info_status_registering");
                _state_image.color = GlobalFunction.GetColor("#56B72B", "#000000FF");

                _sng_info_text.color = GlobalFunction.GetColor("#35373A", "#000000FF");
                // The localized template gets the highlight colour as {0} and the maximum player
                // count as {1}, after ParceNewLine is applied to the template.
                _sng_info_text.text = string.Format(LocalizationService.Instance.GetTextByKey("msg_sng_register").ParceNewLine(), "#6DCA1B", _detailInfo.max_player);
            }

            // Runs after the field assignments above, because both methods read the stored
            // packets.
            TotalPrize();
            StateStepCheck();

            // The scroll keeps the packet and draws only once it is active and initialized, so an
            // inactive list fills later from OnEnable.
            _sub_info.SetDisp(detail_pk_);

            // 『·笈攫
            if (true == _detailInfo.venue_event_yn
                && true == ModuleTournament.TryGetEligibleText(_detailInfo.brand, out var buyInText))
            {
                // Eligibility text is used only for venue events whose brand yields one; otherwise
                // the packet's buy-in text is used, the same rule as the scroll's buy-in row.
                UIUtil.SetTextWithEllipsis(_buyin_text, buyInText);
            }
            else
            {
                UIUtil.SetTextWithEllipsis(_buyin_text, _detailInfo.buyin_txt);
            }

            // 薑錳滛Register
            _entries_text.text = string.Format("<color=#6dca1b>{0}</color> / {1}", GlobalFunction.DisplayNumerical(_detailChangeInfo.join_user_cnt), GlobalFunction.DisplayNumerical(_detailInfo.max_player));

            if (null != _memo_obj)
            {
                // The memo object is shown only for a non-empty memo.
                _memo_obj.SetActive(false == string.IsNullOrEmpty(_detailInfo.memo));
                if (_memo_obj.activeSelf)
                {
                    // Text and position change only when the memo differs from the shown text, so
                    // repeated updates with the same memo skip the reposition.
                    if (0 != _memo_text.text.CompareTo(_detailInfo.memo))
                    {
                        _memo_text.text = _detailInfo.memo;

                        // ル衛 幗 斜綠 斜綠
                        var memoTrans = _memo_text.GetComponent<RectTransform>();
                        // The y offset is minus half of 64 times the font line height, so a line
                        // height of 30 gives -960.
                        memoTrans.anchoredPosition = new Vector2(memoTrans.anchoredPosition.x, -((NODE_HEIGHT_LINE * _memo_text.font.lineHeight) / 2));
                    }
                }
            }

            // Started last so the resize measures the texts set above.
            StartCoroutine(_detail_obj?.VResize());
        }

        public void StateStepCheck()
        {
            // A satellite group of 0 hides the stage marker.
            if (0 == _detailInfo.satellite_group)
            {
                _stage_group_obj.SetActive(false);
                return;
            }

            _stage_group_obj.SetActive(true);
            // The child is found by a name built from group and stage, so group 2, stage 1 looks
            // for "2Stage1Act"; only that child is switched on and other children keep their
            // state.
            _stage_group_obj.transform.Find($"{(int)(byte)_detailInfo.satellite_group}Stage{(int)(byte)_detailInfo.satellite_stage}Act").gameObject.SetActive(true);
        }

        public void TotalPrize()
        {
            // Multiple-currency awards use the prize list; any other award type passes the award
            // and first-prize types. Both paths take the total amount from the update packet.
            if (tour._e_award_type.pub_multiple_currency == _detailInfo.award_ty)
            {
                _multi_currency.SetMultiPrize(_detailInfo.multi_prize_list, _detailChangeInfo.total_prize_amount, _detailInfo.total_prize_name, _detailInfo.total_prize_is_same_all);
            }
            else
            {
                _multi_currency.SetNormalCurrency(_detailInfo.award_ty, _detailInfo.first_prize_ty, _detailChangeInfo.total_prize_amount, _detailInfo.total_prize_name, _detailInfo.total_prize_is_same_all);
            }
        }
    }
}
