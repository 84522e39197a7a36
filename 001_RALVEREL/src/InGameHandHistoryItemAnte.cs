/*
 * Writes a title and an amount into the holder's first two common texts.
 */
namespace RALVEREL
{
    public class InGameHandHistoryItemAnte : InGameHandHistoryInfoItem
    {
        public void SetItem(string title, string amount)
        {
            _holder._commonTexts[0].text = title;
            _holder._commonTexts[1].text = amount;
        }
    }
}
