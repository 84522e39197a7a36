/*
 * Full-screen popup for union data: on show it fits its RectTransform, reads "club_no" from its
 * parameters, and then inits and enters the panel. Each response goes to the base handler and then
 * to the panel.
 */
using UnityEngine;

namespace RALVEREL
{
public class LobbyClubUnionDataPopup : FullPopupMonoBehaviour
{
    [SerializeField] private LobbyClubUnionDataPanel _panel = null;

    protected LobbyClubUnionDataPopup() : base(PopupController.PopupType.Union_Data) { }

    public override bool ShowPopup()
    {
        var rt = GetComponent<RectTransform>();
        if (rt != null)
        {
            UIUtil.SetOffsets(rt);
        }

        var clubNo = _vParam.GetInt("club_no");
        _panel.Init(clubNo);
        _panel.Enter();

        return true;
    }

    public override void ResDataInfo(hs_network.pk_encoder pk)
    {
        base.ResDataInfo(pk);
        _panel.ResDataInfo(pk);
    }
}

}
