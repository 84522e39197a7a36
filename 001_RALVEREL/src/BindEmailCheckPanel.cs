/*
 * Check-email step of the bind-email popup, inheriting all behavior.
 */
namespace RALVEREL
{
    public class BindEmailCheckPanel : AccountCheckPanel
	{
    }
}
