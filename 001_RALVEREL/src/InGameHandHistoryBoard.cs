/*
 * Drives one board row of the hand history, made of child card images, each with its first child
 * used as a rabbit-hunt marker. Reset wires both arrays from the children. Display fills or hides
 * five slots. DisplayRabbit then overwrites slots from a street offset and lights their markers,
 * so it runs after Display for the same hand.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

public class InGameHandHistoryBoard : UIMonoBehaviour
{
    [SerializeField]
    Image[] _cards;
    public Image this[int i] { get { return _cards[i]; } }

    [SerializeField]
    GameObject[] _rabbitHunts;

    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor; every child needs an
    /// Image and at least one child of its own.
    /// </summary>
    private void Reset()
    {
        var childCount = transform.childCount;
        _cards = new Image[childCount];
        _rabbitHunts = new GameObject[childCount];
        for (int i = 0, len = childCount; i < len; ++i)
        {
            var child = transform.GetChild(i);
            _cards[i] = child.GetComponent<Image>();
            _rabbitHunts[i] = child.GetChild(0).gameObject;
        }
    }

    public void Display(List<ushort> cards, CardDefine.Category category, int duplicatedCardCount, bool hideDuplicatedCard)
    {
        // 최대 카드 갯수 5
        for (int i = 0; i < 5; ++i)
        {
            var card = _cards[i];
            // A slot is hidden when it has no card, or when duplicate hiding is on and the slot
            // falls in the leading duplicated range; e.g. duplicatedCardCount 3 hides slots 0 to 2
            // and shows 3 and 4.
            if (i >= cards.Count || (0 < duplicatedCardCount && hideDuplicatedCard && i < duplicatedCardCount))
            {
                card.enabled = false;
                continue;
            }

            var cardValue = new Card(cards[i]);
            card.sprite = SpriteAtlasUGUIManager.Instance.GetCardSprite(cardValue.ToImageFileName(category));
            card.enabled = true;
        }
    }

    // 투트랙 베팅 레빗헌트시 보드 카드 display
    public void DisplayRabbit(List<ushort> cards, CardDefine.Category category, DataManager.Street streetState)
    {
        // Markers are cleared before the empty-input return, so a null or empty list still removes
        // markers from an earlier hand.
        foreach (var rabbitHunt in _rabbitHunts)
        {
            rabbitHunt.SetActive(false);
        }

        if (cards == null || cards.Count == 0)
            return;

        // 0: preflop, 3: flop, 4: turn
        var cardIndex = -1;
        switch(streetState)
        {
            case DataManager.Street.None:
            case DataManager.Street.PreFlop: cardIndex = 0; break;
            case DataManager.Street.Flop: cardIndex = 3; break;
            case DataManager.Street.Turn: cardIndex = 4; break;
        }

        if (cardIndex == -1)
            return;

        // Cards fill consecutive slots from the street offset; on the flop, two rabbit cards land
        // in slots 3 and 4 and light both markers.
        for (int i = 0, len = cards.Count; i < len; ++i, ++cardIndex)
        {
            var image = _cards[cardIndex];
            image.sprite = SpriteAtlasUGUIManager.Instance.GetCardSprite(new Card(cards[i]).ToImageFileName(category));
            image.enabled = true;

            _rabbitHunts[cardIndex].SetActive(true);
        }
    }
}
