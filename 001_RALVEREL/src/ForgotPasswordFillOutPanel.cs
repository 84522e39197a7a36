/*
 * Email-entry step of the forgot-password popup, with no behavior of its own.
 */
namespace RALVEREL
{
    public class ForgotPasswordFillOutPanel : AccountFillOutPanel
	{
    }
}
