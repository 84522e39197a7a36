/*
 * Expired step of the bind-email popup, keeping the base resend behavior.
 */
namespace RALVEREL
{
    public class BindEmailExpiredPanel : AccountExpiredPanel
	{
    }
}
