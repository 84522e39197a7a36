/*
 * Groups the four colors for one tournament state (state text, time text and two gradient stops).
 * Each one is looked up from the brand and its own format string.
 */
using System;
using UnityEngine;

namespace RALVEREL
{
    [Serializable]
    public class TourStateColors
    {
        public CsvColorData StateText;
        public CsvColorData TimeText;
        public CsvColorData Gradient1;
        public CsvColorData Gradient2;

        /// <summary>
        /// The caller supplies the format strings, so one class serves all six states in
        /// SateItemColors.
        /// </summary>
        public TourStateColors(string brand, 
            string formatStateText, string formatTimeText, string formatGradient1, string formatGradient2)
        {
            StateText = new CsvColorData(brand, formatStateText);
            TimeText = new CsvColorData(brand, formatTimeText);
            Gradient1 = new CsvColorData(brand, formatGradient1);
            Gradient2 = new CsvColorData(brand, formatGradient2);
        }
    }
}
