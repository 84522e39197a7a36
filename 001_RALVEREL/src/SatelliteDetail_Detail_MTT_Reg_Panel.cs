/*
 * Fills a tournament detail panel from two server packets: the fixed detail data and the changing
 * update data. SetDisplay stores both packets. It then draws the state and time through the parent
 * panel, the prize block, the stage stamp, the scrolling info list, the buy-in, the entry count
 * and the memo, and finally starts a layout resize. While the panel is enabled, a once-per-second
 * signal redraws only the state and time, handing the parent the same text and image targets.
 * StateStepCheck and TotalPrize read the stored packets, so SetDisplay must have run before them.
 */
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.lcs;
using Localization;

namespace RALVEREL
{
    /// <summary>
    /// 위성투어 상세정보 - <!Begine> , 컨텐츠 클래스 </!Begine>
    /// </summary>
    public class SatelliteDetail_Detail_MTT_Reg_Panel : MonoBehaviour
    {
        /// <summary>
        /// Parent panel that owns the state and time formatting; this panel only passes it its own
        /// text and image targets.
        /// </summary>
        [SerializeField] private SatelliteDetailPanel       _parent              = null;

        [SerializeField] private Text                       _state_text          = null;
        [SerializeField] private Image                      _state_image         = null;
        [SerializeField] private Text                       _time_head_text      = null;
        [SerializeField] private Text                       _time_text           = null;
        [SerializeField] private Text                       _buyin_text          = null;
        [SerializeField] private Text                       _entries_text        = null;

        [SerializeField] private GameObject                 _stage_group_obj     = null;

        [SerializeField] private GameObject                 _memo_obj            = null;
        [SerializeField] private Text                       _memo_text           = null;

        P_MTT_Lobby_Detail_Update_Data                      _detailChangeInfo    = null;                                           // 추출: 변동정보
        P_MTT_Lobby_Detail_Data                             _detailInfo          = null;                                           // 추출: 상세정보

        [SerializeField]     private GGLayoutGroupChild     _detail_obj          = null;
        [SerializeField]     private GGMultiCurrency3       _multi_currency      = null;

        [SerializeField]     private SatelliteDetail_Detail_MTT_Reg_Scroll _sub_info = null;

        #region 시그널 관리

        void OnEnable()
        {
            Set_Signal_Manager(true);
        }

        void OnDisable()
        {
            Set_Signal_Manager(false);
        }

        /// <summary>
        /// Connects the handler when passed true and disconnects it when passed false, so the
        /// per-second refresh runs only while the panel is enabled.
        /// </summary>
        private void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
        }

        public void OnSignalNoticeTimeChange(HSVariant vParam)
        {
            _parent.SetDPTourState(_state_text, _state_image, _time_head_text, _time_text);
        }

        #endregion

        #region Display

        /// <summary>
        /// 상세 패널 표시
        /// </summary>
        public void SetDisplay(P_MTT_Lobby_Detail_Update_Data detail_update_pk_, P_MTT_Lobby_Detail_Data detail_pk_)
        {
            _detailChangeInfo = detail_update_pk_;
            _detailInfo = detail_pk_;

            _parent.SetDPTourState(_state_text, _state_image, _time_head_text, _time_text);
            TotalPrize();

            StateStepCheck();

            _sub_info.SetDisp(detail_pk_);
            // A venue event whose brand has an eligibility text shows that text in place of the
            // buy-in; the list row at index 3 in the scroll makes the same choice.
            if (_detailInfo.venue_event_yn && 
                ModuleTournament.TryGetEligibleText(_detailInfo.brand, out var eligibilityText))
            {
                UIUtil.SetTextWithEllipsis(_buyin_text, eligibilityText);
            }
            else
            {
                UIUtil.SetTextWithEllipsis(_buyin_text, _detailInfo.buyin_txt);
            }
            // The entry count is the current joined-user count from the update packet, wrapped in
            // a rich-text color tag.
            _entries_text.text= string.Format("<color=#6dca1b>{0}</color>", GlobalFunction.DisplayNumerical(_detailChangeInfo.join_user_cnt));

            // 메모
            if (null != _memo_obj)
            {
                // The memo block is shown only when the memo is non-empty.
                _memo_obj.SetActive(false == string.IsNullOrEmpty(_detailInfo.memo));
                // The text and position are rewritten only when the memo differs from what is
                // shown, so repeated refreshes with the same memo leave it untouched.
                if (_memo_obj.activeSelf && 0 != _memo_text.text.CompareTo(_detailInfo.memo))
                {
                    _memo_text.text = _detailInfo.memo;
                    RectTransform rect = _memo_text.GetComponent<RectTransform>();
                    // Integer math on the font's lineHeight; for example, a lineHeight of 30 gives
                    // y = -(64*30)/2 = -960.
                    rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, -((64 * _memo_text.font.lineHeight) / 2));     // 64는 고정 사이즈값. 수정요청이 있다면 추가
                }
            }

            // The resize runs after all texts are set, so the new content heights are picked up.
            StartCoroutine(_detail_obj?.VResize());
        }

        /// <summary>
        /// 차수 구분 스템프 체크 및 표시
        /// </summary>
        public void StateStepCheck()
        {
            // A group of 0 means no stage stamp, so the whole group object is hidden.
            if (0 == _detailInfo.satellite_group)
            {
                _stage_group_obj.SetActive(false);
                return;
            }

            _stage_group_obj.SetActive(true);
            // The child is found by a name built from group and stage; for example, group 2 and
            // stage 3 look up "2Stage3Act".
            _stage_group_obj.transform.Find(((int)(byte)_detailInfo.satellite_group) + string.Format("Stage{0}Act", (int)(byte)_detailInfo.satellite_stage)).gameObject.SetActive(true);
        }

        /// <summary>
        /// 총상금
        /// </summary>
        public void TotalPrize()
        {
            Debug.Log("_detailInfo total_prize_name = " + _detailInfo.total_prize_name);
            Debug.Log("_detailInfo award_ty = " + (int)_detailInfo.award_ty);
            Debug.Log("_detailChangeInfo total_prize_amount = " + _detailChangeInfo.total_prize_amount);

            // Multi-currency awards pass the per-currency prize list, and other award types pass
            // the award and first-prize types instead; both paths use the total amount from the
            // update packet and the name and same-for-all flag from the detail packet.
            if (tour._e_award_type.pub_multiple_currency == _detailInfo.award_ty)
            {
                _multi_currency.SetMultiPrize(_detailInfo.multi_prize_list,
                    _detailChangeInfo.total_prize_amount,
                    _detailInfo.total_prize_name,
                    _detailInfo.total_prize_is_same_all);
            }
            else
            {
                _multi_currency.SetNormalCurrency(_detailInfo.award_ty,
                    _detailInfo.first_prize_ty,
                    _detailChangeInfo.total_prize_amount,
                    _detailInfo.total_prize_name,
                    _detailInfo.total_prize_is_same_all);
            }
        }

        #endregion
    }
}
//  RALVEREL<End>
