/*
 * Shows a preview of one card style as four ace images, one per suit. ShowInfo gets the style for
 * each suit from CardDefine.GetCardStyle with the given index, builds the Basic front image name
 * for an ace, and loads that sprite into _cards_img slots 0 to 3 in the order spade, heart,
 * diamond, clover.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.TheFallenGames.OSA.Core;

namespace RALVEREL
{
public class InGame_Card_Style : MonoBehaviour {

    /// <summary>
    /// At least four images must be assigned, since ShowInfo writes slots 0 to 3.
    /// </summary>
    [SerializeField] UnityEngine.UI.Image[] _cards_img;

    private void Awake()
    {



    }
    private string CardString(int idx_, CardDefine.Suit suit_, CardDefine.Category category)
    {
        return CardDefine.GetCardFrontImageFileName(suit_, CardDefine.Number._A, CardDefine.GetCardStyle(idx_, suit_), category);
    }
    public void ShowInfo(int idx_,string img_)
    {
        _cards_img[0].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSprite(CardString(idx_,CardDefine.Suit.Spade,CardDefine.Category.Basic));
        _cards_img[1].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSprite(CardString(idx_,CardDefine.Suit.Heart,CardDefine.Category.Basic));
        _cards_img[2].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSprite(CardString(idx_,CardDefine.Suit.Dia,CardDefine.Category.Basic));
        _cards_img[3].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSprite(CardString(idx_,CardDefine.Suit.Clover,CardDefine.Category.Basic));
    }

}
}
