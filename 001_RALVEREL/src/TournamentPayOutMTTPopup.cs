/*
 * Shows a tournament payout structure. The satellite type only shows a formatted message and
 * stops. Other types store the payout type, adjust the layout and request the latest auto-payout
 * list. From that list the award set matching the payout type is found and its detail requested.
 * Detail responses are drawn only if they still match that set. The percent buttons change the
 * payout type, clear both panels and repeat the request chain.
 */
using hs_network;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
    public class TournamentPayOutMTTPopup : BottomPopupMonoBehaviour
    {
        [SerializeField]
        private GameObject _panel_obj;
        [SerializeField]
        private GameObject _buttons_obj;
        [SerializeField]
        private TournamentPayOutPopup_PanelPlacePaid _place_paid_panel;
        [SerializeField]
        private TournamentPayOutPopup_PanelPrize _prize_panel;

        // ai 대회 추가 사항
        [SerializeField]
        private GameObject _satellitePanel;
        [SerializeField]
        private Text _satelliteText;
        // ai 대회 추가 사항 End

        public TournamentPayOutMTTPopup() : base(PopupController.PopupType.Tournament_PayOut_MTT) { }

        public override long onGetGCKey()
        {
            return 0;
        }

        public enum _e_type
        {
            none, // PC 버젼
            player, // 일반 선수
            creator, // 방만든 사람.
            // ai 대회 추가 사항 "위닝 스테이지 배치 방식 보여주기용"
            satellite,
        }
        private _e_type _type = _e_type.none;
        private List<lcs.P_Auto_Payout_Pair> _lists;
        private RALVEREL.tour._e_auto_payout_type _payout_type;

        public override bool ShowPopup()
        {
            base.ShowPopup();

            _type = (_e_type)_vParam.GetInt("type");
            // The satellite view hides the button area's parent, fills in the tournament name and
            // buy-in in colour, and returns before any request is sent.
            if (_type == _e_type.satellite)
            {
                _buttons_obj.transform.parent.gameObject.SetActive(false);
                _satelliteText.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_sat_payout_structure"),
                    "<color=#FFD737>" + _vParam.GetString("tournament_name") + "</color>", "<color=#FFD737>" + _vParam.GetString("total_buyin") + "</color>").ParceNewLine();
                _satellitePanel.SetActive(true);
                return true;
            }

            _payout_type = (RALVEREL.tour._e_auto_payout_type)_vParam.GetInt("payout_type");

            // When the flag is set, the panel's vertical anchored position is halved.
            if ((bool)_vParam.GetObject("Is_Revision_Pos"))
            {
                _panel_obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(_panel_obj.GetComponent<RectTransform>().anchoredPosition.x,
                _panel_obj.GetComponent<RectTransform>().anchoredPosition.y / 2);
            }

            float h = _buttons_obj.GetComponent<RectTransform>().rect.height;
            // The height change applies only when the button visibility is about to change. For
            // example, with 120-high buttons still active and a player view, the panel shrinks by
            // 120. Opening the same view again changes nothing.
            if (_type == _e_type.player)
            {
                h = (_buttons_obj.activeSelf == true ? -_buttons_obj.GetComponent<RectTransform>().rect.height : 0);
            }
            else
            {
                h = _buttons_obj.activeSelf == true ? 0 : _buttons_obj.GetComponent<RectTransform>().rect.height;
            }
            _panel_obj.GetComponent<RectTransform>().sizeDelta = new Vector2(_panel_obj.GetComponent<RectTransform>().sizeDelta.x,
                _panel_obj.GetComponent<RectTransform>().sizeDelta.y + h);
            _buttons_obj.SetActive(_type == _e_type.player ? false : true);

            // The reply arrives in Draw_P_Tour_Auto_Payout_Latest_RES.
            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_Tour_Auto_Payout_Latest_REQ(false);

            return true;
        }

        public void Draw_P_Tour_Auto_Payout_Latest_RES(RALVEREL.lcs_mtt.P_Tour_Auto_Payout_Latest_RES pk_)
        {
            _lists = pk_.list;

            int awardSetNo = GetAwardSetNo();
            // Zero means no entry matched the payout type, so no detail is requested.
            if (awardSetNo == 0) return;
            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_Tour_Auto_Payout_Detail_REQ(awardSetNo);
        }

        /// <summary>
        /// 퍼센트 정보 요청을 위해 set no 가져옴.
        /// </summary>
        /// <returns></returns>
        private int GetAwardSetNo()
        {
            // The first entry with the matching payout type wins.
            foreach (var list in _lists)
            {
                if (_payout_type != list.payout_ty)
                    continue;

                return list.award_set_no;
            }
            return 0;
        }

        public void Draw_P_Tour_Auto_Payout_Detail_RES(lcs_mtt.P_Tour_Auto_Payout_Detail_RES pk_)
        {
            // Drops a detail for another set, such as a late reply after the percent selection
            // changed.
            if (GetAwardSetNo() != pk_.award_set_no) return;

            _place_paid_panel.Draw_P_Tour_Auto_Payout_Detail_RES(pk_);

            // With no prize rows drawn yet, the first place row is selected automatically.
            if (_prize_panel.GetListCount() == 0)
            {
                _place_paid_panel.OnClickSelectItem(0);
            }
        }
        public void Draw_P_Tour_Auto_Payout_Detail_Step2_RES(lcs_mtt.P_Tour_Auto_Payout_Detail_Step2_RES pk_)
        {
            if (GetAwardSetNo() != pk_.award_set_no) return;

            _prize_panel.Draw_P_Tour_Auto_Payout_Detail_RES(pk_);
        }

        public void OnClickPercent(int idx_)
        {
            // Indexes 0 to 3 map to 10, 12, 15 and 20 percent. Any other index keeps the current
            // type but still clears and re-requests.
            if (idx_ == 0)
            {
                _payout_type = tour._e_auto_payout_type.percent_10;
            }
            else if (idx_ == 1)
            {
                _payout_type = tour._e_auto_payout_type.percent_12;
            }
            else if (idx_ == 2)
            {
                _payout_type = tour._e_auto_payout_type.percent_15;
            }
            else if (idx_ == 3)
            {
                _payout_type = tour._e_auto_payout_type.percent_20;
            }
            _place_paid_panel.Clear();
            _prize_panel.Clear();
            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_Tour_Auto_Payout_Latest_REQ(false);
        }
    }
}
