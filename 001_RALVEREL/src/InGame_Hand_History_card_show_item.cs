/*
 * Shows revealed cards, one image per slot; a slot's object is deactivated when it has no card or
 * its value is 53.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

public class InGame_Hand_History_card_show_item : MonoBehaviour
{
    [SerializeField] private Image[] _cards_img;

    public void ShowInfo(List<ushort> cards_)
    {
        for (int i = 0; i < _cards_img.Length; ++i)
        {
            var enable = false;
            if (i < cards_.Count && cards_[i] != 53)
            {
                var card = new Card(cards_[i]);
                _cards_img[i].sprite = SpriteAtlasUGUIManager.Instance.GetCardSprite(card.ToHHImageFileName());
                enable = true;
            }
			_cards_img[i].gameObject.SetActive(enable);
        }
    }
}
