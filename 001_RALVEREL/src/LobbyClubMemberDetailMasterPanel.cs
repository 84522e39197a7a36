/*
 * Sets the member detail panel's Role code to "S"; everything else is inherited.
 */
namespace RALVEREL
{
    public class LobbyClubMemberDetailMasterPanel : LobbyClubMemberDetailPanel
    {
        protected override string Role => "S";
    }
}
