/*
 * Looks up a brand's eligibility text under the key brandName followed by _eligible, such as
 * abc_eligible. A blank brand or a missing key returns false with an empty text.
 */
using Localization;

namespace RALVEREL
{
    public static class ModuleTournament
    {
        public static bool TryGetEligibleText(string brandName, out string eligibleText)
        {
            eligibleText = string.Empty;
            if (string.IsNullOrWhiteSpace(brandName)
                || false == LazySingleton<LocalizationService>.Instance.ContainsKey($"{brandName}_eligible"))
                return false;

            eligibleText = LazySingleton<LocalizationService>.Instance.GetTextByKey($"{brandName}_eligible");
            return true;
        }
    }
}
