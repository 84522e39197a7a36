namespace Localization
{
    /// <summary>Looks a localization key up directly: "btn_confirm".GetText().</summary>
    public static class TextKeyExtension
    {
        public static string GetText(this string key_)
        {
            return RALVEREL.LazySingleton<LocalizationService>.Instance.GetTextByKey(key_);
        }
    }
}
