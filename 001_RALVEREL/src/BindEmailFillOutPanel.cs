/*
 * Email-entry step of the bind-email popup, with no behavior of its own.
 */
namespace RALVEREL
{
    public class BindEmailFillOutPanel : AccountFillOutPanel
    {
    }
}
