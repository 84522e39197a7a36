/*
 * None is 0, then Http, Socket, InApp and Popup take 1 to 4.
 */
namespace RALVEREL.Rum
{
    public enum Major
    {
        None,
        Http,
        Socket,
        InApp,
        Popup
    }
}
