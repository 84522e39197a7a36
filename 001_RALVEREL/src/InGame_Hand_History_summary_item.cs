/*
 * Fills one win summary row: an optional board label, a win label with money, and five card
 * images. Cards that made the hand are raised and fully lit, and the rest are dimmed. The layout
 * group is rebuilt at the end so the new padding applies at once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

public class InGame_Hand_History_summary_item : UIMonoBehaviour
{
    [SerializeField] private Text _boardIndexText;
    [SerializeField] private Text _winTypeText;
    [SerializeField] private Text _moneyText;
    [SerializeField] private HorizontalLayoutGroup _cardGroup;
    [SerializeField] private Image[] _cards_img;

    private const string WinsTextFormat = "{0} {1}";
    private const string WinsTextFormat_HiLo = "{0} ({1})";
    
    public RectTransform RectTransform => transform as RectTransform;

    public void ShowInfo(string money, int winType, int boardIndex, List<ushort> cards, List<bool> cardIndexes)
    {
        if (_boardIndexText.IsAssigned())
        {
            // Boards 1 and 2 get localized labels; any other index, such as the 0 used for scoops,
            // clears the label.
            switch (boardIndex)
            {
                case 1:
                    _boardIndexText.text = Localization.LocalizationService.Instance.GetTextByKey("label_db_board_1");
                    break;
                case 2:
                    _boardIndexText.text = Localization.LocalizationService.Instance.GetTextByKey("label_db_board_2");
                    break;
                default:
                    _boardIndexText.text = string.Empty;
                    break;
            }
        }

        // A high or low result shows the separate money row and moves the win label up to y 32;
        // otherwise the money row is hidden and the label sits at the origin.
        _moneyText.transform.parent.gameObject.SetActive(winType != _DEFINE.pokerResult._PokerResultNull);
        _winTypeText.transform.localPosition = winType != _DEFINE.pokerResult._PokerResultNull ? new Vector3(0, 32) : Vector3.zero;

        switch (winType)
        {
            case _DEFINE.pokerResult._PokerResultHigh:
                _winTypeText.text = Localization.LocalizationService.Instance.GetTextByKey("lable_hh_high_wins");
                _moneyText.text = money;
                break;

            case _DEFINE.pokerResult._PokerResultLow:
                _winTypeText.text = Localization.LocalizationService.Instance.GetTextByKey("lable_hh_low_wins");
                _moneyText.text = money;
                break;

            // Any win type other than high or low folds the money into the win label through
            // WinsTextFormat, joining the localized wins text and the money with a space.
            default:
            case _DEFINE.pokerResult._PokerResultNull:
                _winTypeText.text = string.Format(WinsTextFormat, Localization.LocalizationService.Instance.GetTextByKey("lable_hh_wins"), money);
                break;
        }

        const int CountOfCards = 5;
        for (int i = 0; i < CountOfCards; ++i)
        {
            var enable = false;
            if (i < cards.Count)
            {
                var card = new Card(cards[i]);
                _cards_img[i].sprite = SpriteAtlasUGUIManager.Instance.GetCardSprite(card.ToHHImageFileName());
                enable = true;
            }
            // cardIndexes needs five entries; a true entry marks a card used in the hand, which is
            // left untinted and lifted by 15.
            _cards_img[i].color = cardIndexes[i] ? Color.white : new Color(.76f, .76f, .76f);
            _cards_img[i].GetComponent<RectTransform>().localPosition = new Vector3(0, cardIndexes[i] ? 15 : 0);
            _cards_img[i].enabled = enable;
        }
        // A top padding of 20 goes with the 15 lift when any card is marked; with none marked, the
        // padding is 0.
        _cardGroup.padding.top = cardIndexes.IndexOf(true) == -1 ? 0 : 20;
        UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(_cardGroup.transform as RectTransform);
    }
}
