/*
 * Maps a game language value to a .NET CultureInfo through an extension method, so number and date
 * formatting can follow the chosen language.
 */
using RALVEREL;
using System.Globalization;

namespace Localization
{
    public static class ModuleLocalization
    {
        public static CultureInfo ToCultureInfo(this _e_language language)
        {
            switch (language)
            {
                case _e_language.spanish:            return CultureInfo.CreateSpecificCulture("es-ES");
                case _e_language.russian:            return CultureInfo.CreateSpecificCulture("ru-RU");
                case _e_language.portuguese:         return CultureInfo.CreateSpecificCulture("pt-PT");
                case _e_language.german:             return CultureInfo.CreateSpecificCulture("de-DE");
                // The two Chinese cases use script-based names rather than a country code.
                case _e_language.chinese_traditional: return CultureInfo.CreateSpecificCulture("zh-Hant");
                case _e_language.chinese_simplified: return CultureInfo.CreateSpecificCulture("zh-Hans");
                case _e_language.japanese:           return CultureInfo.CreateSpecificCulture("ja-JP");
                // English and any language without its own case fall back to en-US.
                case _e_language.english:
                default:                             return CultureInfo.CreateSpecificCulture("en-US");
            }
        }
    }
}
