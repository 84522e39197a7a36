/*
 * Inserts the looked-up string into _format as {0}, so "Lv. {0}" with "5" shows "Lv. 5". A missing
 * key leaves the text unchanged.
 */
using UnityEngine;
using RALVEREL;

namespace Localization
{
	public class UILocalizationFormat : UILocalization
	{
		public string _format = "";

		public override void Localize ()
		{
			if (LazySingleton<LocalizationService>.Instance.ContainsKey(Key) == false)
				return ;

            if (_textObject != null)
            {
                SetTextValue(string.Format(_format, LazySingleton<LocalizationService>.Instance.GetTextByKey(Key)));
            }
        }
    }
}
