/*
 * Holds the per-brand passport panel text colors from the CSV library: a title, then label and
 * value pairs for start date, venue and eligibility.
 */
using System;
using UnityEngine;

namespace RALVEREL
{
    [Serializable]
    public class PassportPanelColors
    {
        /// <summary>
        /// Each format string puts the brand in front of a fixed suffix to form a library key.
        /// </summary>
        private const string FormatTitleText = "{0}_live_event_title";
        private const string FormatStartDateTitleText = "{0}_start_date_label";
        private const string FormatStartDateContentText = "{0}_start_date_value";
        private const string FormatVenueTitleText = "{0}_venue_label";
        private const string FormatVenueContentText = "{0}_venue_value";
        private const string FormatEligibleTitleText = "{0}_eligible_label";
        private const string FormatEligibleValueText = "{0}_eligible_value";
        
        public CsvColorData TitleText;
        public CsvColorData StartDateTitleText;
        public CsvColorData StartDateContentText;
        public CsvColorData VenueTitleText;
        public CsvColorData VenueContentText;
        public CsvColorData EligibleTitleText;
        public CsvColorData EligibleValueText;

        /// <summary>
        /// Builds seven colors, one library lookup each; keys missing from the library stay
        /// unloaded, and callers use the CsvColorData fallbacks.
        /// </summary>
        public PassportPanelColors(string brand)
        {
            TitleText = new CsvColorData(brand, FormatTitleText);
            StartDateTitleText = new CsvColorData(brand, FormatStartDateTitleText);
            StartDateContentText = new CsvColorData(brand, FormatStartDateContentText);
            VenueTitleText = new CsvColorData(brand, FormatVenueTitleText);
            VenueContentText = new CsvColorData(brand, FormatVenueContentText);
            EligibleTitleText = new CsvColorData(brand, FormatEligibleTitleText);
            EligibleValueText = new CsvColorData(brand, FormatEligibleValueText);
        }
    }
}
