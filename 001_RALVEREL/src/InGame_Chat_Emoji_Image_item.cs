using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using RALVEREL;

namespace RALVEREL
{
public class InGame_Chat_Emoji_Image_item : MonoBehaviour
{
	#region Instance
    [SerializeField] private Image _emoji_img = null;
    [SerializeField] private Text _time_text = null;
	#endregion

	#region Class Override Public
    /// <summary>
    /// Shows the emoji sprite looked up by its key in the sprite atlas manager, and the server time
    /// formatted for chat display.
    /// </summary>
    public void ShowInfo(string emoji_ , long sv_time_)
    {
        _emoji_img.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetEmojiSprite(emoji_);

        _time_text.text = GlobalTimeManager.GetTimeStringChat(sv_time_);
    }

    #endregion
}
}
