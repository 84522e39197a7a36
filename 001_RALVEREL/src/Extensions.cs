namespace RALVEREL
{
    /// <summary>
    /// Display helpers on the tournament step enums: which day a multi-day step is, and the
    /// short label shown on game badges.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Day number of a multi-day step: 0 for none, 1 for every first-day flight (1A to 1J),
        /// then 2, 3 and 4; the final day counts as 5.
        /// </summary>
        public static int GetDay(this tour._e_multiday_step step_)
        {
            if (step_ == tour._e_multiday_step.none) return 0;
            if (step_ >= tour._e_multiday_step.day_1_first && step_ <= tour._e_multiday_step.day_1_last) return 1;
            switch (step_)
            {
                case tour._e_multiday_step.day_2: return 2;
                case tour._e_multiday_step.day_3: return 3;
                case tour._e_multiday_step.day_4: return 4;
                case tour._e_multiday_step.day_final: return 5;
            }
            return 0;
        }

        /// <summary>Badge text of a multi-day step: "Day 1A", "Day 2", "Final Day"; empty for none.</summary>
        public static string ConvertString(this tour._e_multiday_step step_)
        {
            if (step_ == tour._e_multiday_step.none) return string.Empty;
            if (step_ >= tour._e_multiday_step.day_1_first && step_ <= tour._e_multiday_step.day_1_last)
                return $"Day 1{(char)('A' + ((int)step_ - (int)tour._e_multiday_step.day_1_first))}";
            if (step_ == tour._e_multiday_step.day_final) return "Final Day";
            return $"Day {step_.GetDay()}";
        }

        /// <summary>Badge text of a satellite stage: "Stage 1" to "Stage 4", "Final"; empty for none.</summary>
        public static string ConvertString(this tour._e_satellite_stage stage_)
        {
            switch (stage_)
            {
                case tour._e_satellite_stage.stage_1: return "Stage 1";
                case tour._e_satellite_stage.stage_2: return "Stage 2";
                case tour._e_satellite_stage.stage_3: return "Stage 3";
                case tour._e_satellite_stage.stage_4: return "Stage 4";
                case tour._e_satellite_stage.stage_final: return "Final";
            }
            return string.Empty;
        }
    }
}
