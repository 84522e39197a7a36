using UnityEngine.UI;

namespace RALVEREL.UI
{
    /// <summary>Text that may hold right-to-left script (Hebrew, Arabic and the like).</summary>
    public class GGText_Rtl : Text
    {
        /// <summary>True when the text holds any right-to-left character.</summary>
        public static bool IsRtl(string text_)
        {
            if (string.IsNullOrEmpty(text_)) return false;
            foreach (char ch in text_)
            {
                if ((ch >= '\u0590' && ch <= '\u08FF') || (ch >= '\uFB1D' && ch <= '\uFDFF') || (ch >= '\uFE70' && ch <= '\uFEFF'))
                    return true;
            }
            return false;
        }
    }
}
