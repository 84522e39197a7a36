/*
 * Holds per-brand satellite item colors looked up from the CSV library: title, eligibility,
 * player, start time, prize, ldollar, plus symbol and popup background. It also holds six
 * tournament-state groups. Every key is the brand put in front of a fixed suffix, so one
 * construction does 37 lookups, 13 direct ones and four for each state group. GetTourStateStyle
 * picks the state group for a tournament's main and late-registration states.
 */
using System;
using UnityEngine;

namespace RALVEREL
{
    [Serializable]
    public class SateItemColors
    {
        private const string FormatTitleText = "{0}_sate_item_title_text_color";

        private const string FormatEligibleTitleText = "{0}_sate_item_eligibility_title_text_color";
        private const string FormatEligibleContentText = "{0}_sate_item_eligibility_buyin_text_color";

        private const string FormatPlayerImage = "{0}_sate_item_player_image_color";
        private const string FormatPlayerText = "{0}_sate_item_player_text_color";
        private const string FormatStartTimeImage = "{0}_sate_item_start_time_image_color";
        private const string FormatStarTimeText = "{0}_sate_item_start_time_text_color";
        private const string FormatPrizeImage = "{0}_sate_item_prize_image_color";
        private const string FormatPrizeText = "{0}_sate_item_prize_text_color";
        private const string FormatLDollarImage = "{0}_sate_item_ldollar_image_color";
        private const string FormatLDollarText = "{0}_sate_item_ldollar_text_color";
        private const string FormatPrizePlusSymbol = "{0}_sate_item_prize_plus_color";
        
        /// <summary>
        /// Each tournament state has four keys, for state text, time text and two gradient stops,
        /// and they feed one TourStateColors.
        /// </summary>
        private const string FormatRunningStateText = "{0}_sate_item_state_running_text_color";
        private const string FormatRunningTimeText = "{0}_sate_item_state_running_time_color";
        private const string FormatRunningGradient1 = "{0}_sate_item_state_running_gradient_1_color";
        private const string FormatRunningGradient2 = "{0}_sate_item_state_running_gradient_2_color";
        
        private const string FormatRegStateText = "{0}_sate_item_state_reg_text_color";
        private const string FormatRegTimeText = "{0}_sate_item_state_reg_time_color";
        private const string FormatRegGradient1 = "{0}_sate_item_state_reg_gradient_1_color";
        private const string FormatRegGradient2 = "{0}_sate_item_state_reg_gradient_2_color";
        
        private const string FormatLateRegStateText = "{0}_sate_item_state_latereg_text_color";
        private const string FormatLateRegTimeText = "{0}_sate_item_state_latereg_time_color";
        private const string FormatLateRegGradient1 = "{0}_sate_item_state_latereg_gradient_1_color";
        private const string FormatLateRegGradient2 = "{0}_sate_item_state_latereg_gradient_2_color";
        
        private const string FormatStandByStateText = "{0}_sate_item_state_standby_text_color";
        private const string FormatStandByTimeText = "{0}_sate_item_state_standby_time_color";
        private const string FormatStandByGradient1 = "{0}_sate_item_state_standby_gradient_1_color";
        private const string FormatStandByGradient2 = "{0}_sate_item_state_standby_gradient_2_color";
        
        private const string FormatAnnouncedStateText = "{0}_sate_item_state_announced_text_color";
        private const string FormatAnnouncedTimeText = "{0}_sate_item_state_announced_time_color";
        private const string FormatAnnouncedGradient1 = "{0}_sate_item_state_announced_gradient_1_color";
        private const string FormatAnnouncedGradient2 = "{0}_sate_item_state_announced_gradient_2_color";
        
        private const string FormatEndedStateText = "{0}_sate_item_state_ended_text_color";
        private const string FormatEndedTimeText = "{0}_sate_item_state_ended_time_color";
        private const string FormatEndedGradient1 = "{0}_sate_item_state_ended_gradient_1_color";
        private const string FormatEndedGradient2 = "{0}_sate_item_state_ended_gradient_2_color";
        
        /// <summary>
        /// The popup background key uses a sate_popup prefix, unlike the sate_item keys above.
        /// </summary>
        private const string FormatPopupImage = "{0}_sate_popup_bg_color";
        
        public CsvColorData TitleText;
        
        public CsvColorData EligibleTitleText;
        public CsvColorData EligibleContentText;
        
        public CsvColorData PlayerImage;
        public CsvColorData PlayerText;
        public CsvColorData StartTimeImage;
        public CsvColorData StarTimeText;
        public CsvColorData PrizeImage;
        public CsvColorData PrizeText;
        public CsvColorData LDollarImage;
        public CsvColorData LDollarText;
        public CsvColorData PrizePlusSymbol;
        public CsvColorData PopupImage;
        
        public TourStateColors Running;
        public TourStateColors Reg;
        public TourStateColors LateReg;
        public TourStateColors StandBy;
        public TourStateColors Announced;
        public TourStateColors Ended;

        /// <summary>
        /// Lookups happen here, so the colors reflect whatever library was loaded when
        /// CsvColorsTable first created this brand's entry.
        /// </summary>
        public SateItemColors(string brand)
        {
            TitleText = new CsvColorData(brand, FormatTitleText);
            
            EligibleTitleText = new CsvColorData(brand, FormatEligibleTitleText);
            EligibleContentText = new CsvColorData(brand, FormatEligibleContentText);
            
            PlayerImage = new CsvColorData(brand, FormatPlayerImage);
            PlayerText = new CsvColorData(brand, FormatPlayerText);
            StartTimeImage = new CsvColorData(brand, FormatStartTimeImage);
            StarTimeText = new CsvColorData(brand, FormatStarTimeText);
            PrizeImage = new CsvColorData(brand, FormatPrizeImage);
            PrizeText = new CsvColorData(brand, FormatPrizeText);
            LDollarImage = new CsvColorData(brand, FormatLDollarImage);
            LDollarText = new CsvColorData(brand, FormatLDollarText);
            PrizePlusSymbol = new CsvColorData(brand, FormatPrizePlusSymbol);
            PopupImage = new CsvColorData(brand, FormatPopupImage);
            
            Running = new TourStateColors(brand, FormatRunningStateText, FormatRunningTimeText, FormatRunningGradient1, FormatRunningGradient2);
            Reg = new TourStateColors(brand, FormatRegStateText, FormatRegTimeText, FormatRegGradient1, FormatRegGradient2);
            LateReg = new TourStateColors(brand, FormatLateRegStateText, FormatLateRegTimeText, FormatLateRegGradient1, FormatLateRegGradient2);
            StandBy = new TourStateColors(brand, FormatStandByStateText, FormatStandByTimeText, FormatStandByGradient1, FormatStandByGradient2);
            Announced = new TourStateColors(brand, FormatAnnouncedStateText, FormatAnnouncedTimeText, FormatAnnouncedGradient1, FormatAnnouncedGradient2);
            Ended = new TourStateColors(brand, FormatEndedStateText, FormatEndedTimeText, FormatEndedGradient1, FormatEndedGradient2);
        }

        /// <summary>
        /// The main state decides first: view, reg and end map directly to Announced, Reg and
        /// Ended. Any other state falls to the late-registration state, where time gives LateReg,
        /// standby gives StandBy, and anything else gives Running.
        /// </summary>
        public TourStateColors GetTourStateStyle(tour._e_state state, tour._e_lr_state lrState)
        {
            switch (state)
            {
                case tour._e_state.view:
                    return Announced;
                case tour._e_state.reg:
                    return Reg;
                case tour._e_state.end:
                    return Ended;
                default:
                    switch (lrState)
                    {
                        case tour._e_lr_state.time:
                            return LateReg;
                        case tour._e_lr_state.standby:
                            return StandBy;
                        default:
                            return Running;
                    }
            }
        }
    }
}
