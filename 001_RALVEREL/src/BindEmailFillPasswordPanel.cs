/*
 * Password step of the bind-email popup, adding nothing to its base.
 */
namespace RALVEREL
{
    public class BindEmailFillPasswordPanel : AccountFillPasswordPanel
	{
    }
}
