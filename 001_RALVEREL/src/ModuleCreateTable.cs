/*
 * Supplies default values for a new table's settings by game and tour type; only the table size
 * actually depends on them.
 */
using UnityEngine;

namespace RALVEREL
{
    public static class ModuleCreateTable
    {
        /// <summary>
        /// Tournaments (sng_game, mtt_game) seat 9 for Holdem and unlisted games and 6 for the
        /// listed Omaha and SixPlusHo variants; every other tour type seats 6, except SixPlusHo at
        /// 5. E.g. SixPlusHo in an mtt gives 6, outside tournaments 5.
        /// </summary>
        public static int GetDefault_TableSize(_e_game game, _e_tour_type tourType)
        {
            if (tourType == _e_tour_type.sng_game || tourType == _e_tour_type.mtt_game)
            {
                switch (game)
                {
                    case _e_game.Holdem: return 9;
                    case _e_game.Omaha5:     return 6;
                    case _e_game.SixPlusHo:   return 6;
                    case _e_game.Omaha6:     return 6;
                    case _e_game.Omaha5HL:     return 6;
                    case _e_game.Omaha6HL:     return 6;
                    default: return 9;
                }
            }
            
			if (game == _e_game.SixPlusHo)  return 5;
			
            return 6;
        }

        /// <summary>
        /// Like the remaining getters, ignores its arguments and returns a constant.
        /// </summary>
        public static int GetDefault_ActionTimeSec(_e_game game, _e_tour_type tourType)
        {
            return 15;
        }

        public static int GetDefault_TimeBankStart(_e_game game, _e_tour_type tourType)
        {
            return 30;
        }

        public static int GetDefault_TimeBankAddSec(_e_game game, _e_tour_type tourType)
        {
            return 30;
        }

        public static int GetDefault_TimeBankAddHand(_e_game game, _e_tour_type tourType)
        {
            return 30;
        }

        public static int GetDefault_BuyIn(_e_game game, _e_tour_type tourType)
        {
            return 9000;
        }

        public static int GetDefault_Fee(_e_game game, _e_tour_type tourType)
        {
            return 1000;
        }

        public static int GetDefault_StartingChip(_e_game game, _e_tour_type tourType)
        {
            return 1000;
        }

        /// <summary>
        /// Takes no arguments and always returns 10.
        /// </summary>
        public static int GetDefault_LvUpMinute()
        {
            return 10;
        }
    }
}
