/*
 * Expired step for sign-up, keeping the base resend behavior.
 */
namespace RALVEREL
{
    public class SignUpExpiredPanel : AccountExpiredPanel 
	{
    }
}
