/*
 * Turns the endlessly cycling InfiniWheel into a bounded list: SetData clamps the selection and
 * blanks slots before the first entry, and UpdateContent refuses to scroll past the first or last
 * entry. Both work on itemCount items whose middle one is the selection.
 */
using UnityEngine;

/// <summary>
/// FiniWheel（InfiniWheelを有限っぽくしたやつ）
/// </summary>
public class FiniWheel : InfiniWheel
{
    public override void SetData(string[] choices)
    {
        itemData = choices;

        if (_items==null || _items.Count<=0)
        {
            Init(choices);
        }

        if (_curSelection >= choices.Length)
        {
            _curSelection = choices.Length - 1;
        }

        //UpdateContentはyの値でidxが増加したか判定しているので、ここで正しいidxのItemを生成しておかないといけない。
        int half = (itemCount - 1) / 2;
        // This fills slots from -half to +half around the selection. Slots before entry 0 are blanked.
        // With itemCount 5 and selection 0, slots 0 and 1 are blank and slots 2 to 4 hold selection, +1 and +2.
        for (int i = -half, er= (itemCount + 1) / 2; i < er; ++i)
        {
            int idx = getDataIndex(_curSelection + i);
            if (_curSelection + i >= 0)
            {
                _items[i - (-half)].Init(itemData[idx], idx);
            }
            else
            {
                _items[i - (-half)].Init("", -1);
            }
        }
    }

    public override void UpdateContent()
    {
        if (_items == null || _items.Count < itemCount)
        {
            return;
        }

        int halfIndex = (itemCount - 1) / 2;
        RectTransform r = _items[halfIndex].GetComponent<RectTransform>();

        // Offset of the middle item from the content origin; past half an item height the wheel
        // shifts one step and selects the new middle item.
        float y = contentRect.anchoredPosition.y + r.anchoredPosition.y;
        //降って来た時(idx++)
        if (y > prefabHeight * 0.5f)
        {
            int itemDataIndex = getDataIndex(_items[halfIndex].ItemIndex);
            if (itemDataIndex != itemData.Length - 1)
            {
                // Stops at the last entry. The flag is true when the current index lies within
                // halfIndex of the end; with 10 entries and itemCount 5 that is index 7 or more.
                ShiftWheelItems(true, (itemDataIndex >= itemData.Length - halfIndex - 1));
                Select(_items[halfIndex]);
            }
        }
        //上がって来た時(idx--)
        else if (y < -prefabHeight * 0.5f)
        {
            int itemDataIndex = getDataIndex(_items[halfIndex].ItemIndex);
            // Stops at the first entry; here the flag marks indices within halfIndex of the start.
            if (itemDataIndex != 0)
            {
                ShiftWheelItems(false, (itemDataIndex <= halfIndex));
                Select(_items[halfIndex]);
            }
        }
    }
}
