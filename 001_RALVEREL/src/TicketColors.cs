/*
 * Holds per-brand ticket text colors from the CSV library: a title and content pair for expiry and
 * another for eligibility.
 */
using System;
using UnityEngine;

namespace RALVEREL
{
    [Serializable]
    public class TicketColors
    {
        private const string FormatExpireTitleText = "{0}_ticket_expire_title_text_color";
        private const string FormatExpireContentText = "{0}_ticket_expire_content_text_color";
        private const string FormatEligibilityTitleText = "{0}_ticket_eligibility_title_text_color";
        private const string FormatEligibilityContentText = "{0}_ticket_eligibility_content_text_color";

        public CsvColorData ExpireTitleText;
        public CsvColorData ExpireContentText;
        public CsvColorData EligibilityTitleText;
        public CsvColorData EligibilityContentText;
        
        /// <summary>
        /// Builds four colors, one library lookup each; keys missing from the library stay
        /// unloaded.
        /// </summary>
        public TicketColors(string brand)
        {
            ExpireTitleText = new CsvColorData(brand, FormatExpireTitleText);
            ExpireContentText = new CsvColorData(brand, FormatExpireContentText);
            EligibilityTitleText = new CsvColorData(brand, FormatEligibilityTitleText);
            EligibilityContentText = new CsvColorData(brand, FormatEligibilityContentText);
        }
    }
}
