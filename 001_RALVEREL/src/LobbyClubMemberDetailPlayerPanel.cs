/*
 * Sets the member detail panel's Role code to "R"; everything else is inherited.
 */
namespace RALVEREL
{
    public class LobbyClubMemberDetailPlayerPanel : LobbyClubMemberDetailPanel
    {
        protected override string Role => "R";
    }
}
