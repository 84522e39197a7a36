/*
 * Holds the per-brand live event amount text color from the CSV library.
 */
using System;
using UnityEngine;

namespace RALVEREL
{
    [Serializable]
    public class LiveEventColors
    {
        private const string FormatAmountText = "{0}_live_event_amount";
        
        public CsvColorData AmountText;

        public LiveEventColors(string brand)
        {
            AmountText = new CsvColorData(brand, FormatAmountText);
        }
    }
}
