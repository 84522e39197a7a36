/*
 * Popup with three panels: credit trade, record and player record. Two tab buttons switch between
 * the first two. ShowPopup inits all three with "club_no", opens credit trade for a union master
 * club and player record for any other, and connects the ClubGetBalance signal, which ClosePopup
 * disconnects. Responses go to the active panel, and a send-out or claim-back response switches
 * back to credit trade.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.FSSignalKeys;

namespace RALVEREL
{
public class LobbyClubUnionGrantCreditPopup : FullPopupMonoBehaviour
{
    [SerializeField] private LobbyClubUnionGrantCreditTradePanel _creditPanel = null;
    [SerializeField] private LobbyClubUnionGrantCreditRecodePanel _recodePanel = null;
    [SerializeField] private LobbyClubUnionGrantCreditRecodePanel _recodePlayerPanel = null;
    [SerializeField] private Text _titleText = null;

    /// <summary>
    /// Tab buttons: index 0 opens the credit panel and index 1 the record panel.
    /// </summary>
    [SerializeField] private TorlaNia[] _buttons = null;

    /// <summary>
    /// Active panel, null until the first OnChangePanel; ResDataInfo uses it without a check, so
    /// ShowPopup must have run first.
    /// </summary>
    private BasePanel _panel;
    private int _panelIdx;

    protected LobbyClubUnionGrantCreditPopup() : base(PopupController.PopupType.Union_Grant_Credit) { }

    protected override void Start()
    {
        base.Start();

        _buttons[0].onClick.AddListener(() => OnChangePanel(0));
        _buttons[1].onClick.AddListener(() => OnChangePanel(1));
    }

    public override bool ShowPopup()
    {
        var rt = GetComponent<RectTransform>();
        if (rt != null)
        {
            UIUtil.SetOffsets(rt);
        }

        var clubNo = _vParam.GetInt("club_no");
        _creditPanel.Init(clubNo);
        _recodePanel.Init(clubNo);
        _recodePlayerPanel.Init(clubNo);

        // The parameter must hold a bool: unboxing a missing or null entry throws.
        bool isUnionMasterClub = (bool)_vParam.GetObject("is_union_master_club");
        OnChangePanel(isUnionMasterClub ? 0 : 2);

        FSSignalService.Connect(true, ClubGetBalance, OnSignalClubGetBalance);
       
        return true;
    }

    public override void ResDataInfo(hs_network.pk_encoder pk)
    {
        base.ResDataInfo(pk);
        _panel.ResDataInfo(pk);


        // Switching calls Enter on the credit panel again, after it has already seen this
        // response.
        if (pk is lcs_club.P_Club_Union_Send_Out_RES
            || pk is lcs_club.P_Club_Union_Claim_Back_RES)
        {
            OnChangePanel(0);
        }
    }

    /// <summary>
    /// Hides the previous panel and shows the new one. Any index other than 1 or 2 picks the credit
    /// panel, and Enter runs even when the same panel is chosen again.
    /// </summary>
    private void OnChangePanel(int idx)
    {
        if (_panel != null)
        {
            _panel.gameObject.SetActive(false);
        }

        switch (idx)
        {
        default:
            _panel = _creditPanel;
            _titleText.text = LocalizationService.Instance.GetTextByKey("title_union_credit_grant");
            break;

        case 1:
            _panel = _recodePanel;
            _titleText.text = LocalizationService.Instance.GetTextByKey("title_union_credit_grant");
            break;

        case 2:
            _panel = _recodePlayerPanel;
            _titleText.text = LocalizationService.Instance.GetTextByKey("title_union_trade_record");
            break;
        }

        _panel.gameObject.SetActive(true);
        _panel.Enter();
    }



    public override void ClosePopup(bool auto_close_ = false)
    {
        base.ClosePopup(auto_close_);
        FSSignalService.Connect(false, ClubGetBalance, OnSignalClubGetBalance);
    }

    /// <summary>
    /// The payload is read from "data". Passing it through ResDataInfo lets both the base handler
    /// and the active panel see it.
    /// </summary>
    private void OnSignalClubGetBalance(HSVariant vParam)
    {
        lcs_club.P_Club_Get_Balance_RES res = (lcs_club.P_Club_Get_Balance_RES)vParam.GetObject("data");
        if (null == res)
        {
            return;
        }

        ResDataInfo(res);
    }
}

}
