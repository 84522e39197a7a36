/*
 * Expired step of the forgot-password popup, keeping the base resend behavior.
 */
namespace RALVEREL
{
    public class ForgotPasswordExpiredPanel : AccountExpiredPanel 
	{
    }
}
