// Stand-in for the NativeShare plug-in (global NativeShare): the player has no share sheet, so a share reports NotShared.
public class NativeShare
{
    public enum ShareResult
    {
        Unknown = 0,
        Shared = 1,
        NotShared = 2,
    }

    public delegate void ShareResultCallback(ShareResult result, string shareTarget);

    private string _text = string.Empty;
    private string _url = string.Empty;
    private ShareResultCallback _callback;

    public NativeShare SetText(string text)
    {
        _text = text ?? string.Empty;
        return this;
    }

    public NativeShare SetUrl(string url)
    {
        _url = url ?? string.Empty;
        return this;
    }

    public NativeShare SetCallback(ShareResultCallback callback)
    {
        _callback = callback;
        return this;
    }

    public void Share()
    {
        UnityEngine.Debug.Log("[NativeShare] no share sheet on this player: " + _text + " " + _url);
        // Calls the callback at once, from inside Share, with a null share target; the plug-in
        // calls it only after its share sheet closes.
        _callback?.Invoke(ShareResult.NotShared, null);
    }
}
