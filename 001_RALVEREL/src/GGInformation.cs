/*
 * Fills a scrolling information panel. Each item text gets a localized message chosen by its
 * index, and then the ScrollRect content height is set to the summed heights of the _etc_objs and
 * the item objects. This runs on every enable, so the text and height are recomputed each time the
 * panel is shown.
 */
using RALVEREL;
using Localization;
using UnityEngine;
using UnityEngine.UI;


public class GGInformation : MonoBehaviour
{
	[SerializeField]	private GameObject[]						_etc_objs = null;

	[SerializeField]	private GameObject[]						_item_objs = null;
	[SerializeField]	private Text[]								_item_texts = null;

	public long _min_height = 58;

	public void Awake()
	{
	}

    private void OnEnable()
    {
		Disp();
	}
    
	public void Disp()
	{
		// Indices 0 to 6 map to fixed localization keys, and items past index 6 keep their text.
		// _item_texts needs an entry for each of those indices that _item_objs reaches.
		for ( int i = 0; i < _item_objs.Length; i++ )
		{
			switch(i)
			{
				case 0:
					UIUtil.TextResizeHeight(_item_objs[i], _item_texts[i], LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("platinum_membership_benefits_1").ParceNewLine(), 0, _min_height);
				break;
				case 1:
					UIUtil.TextResizeHeight(_item_objs[i], _item_texts[i], LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("platinum_membership_benefits_2").ParceNewLine(), 0, _min_height);
				break;
				case 2:
					UIUtil.TextResizeHeight(_item_objs[i], _item_texts[i], LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_loyalty_bonus").ParceNewLine(), 0, _min_height);
				break;
				case 3:
					UIUtil.TextResizeHeight(_item_objs[i], _item_texts[i], LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("platinum_membership_benefits_3").ParceNewLine(), 0, _min_height);
				break;
				case 4:
					UIUtil.TextResizeHeight(_item_objs[i], _item_texts[i], LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("platinum_membership_benefits_4").ParceNewLine(), 0, _min_height);
				break;
				case 5:
					UIUtil.TextResizeHeight(_item_objs[i], _item_texts[i], LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("platinum_membership_benefits_5").ParceNewLine(), 0, _min_height);
				break;
				case 6:
					UIUtil.TextResizeHeight(_item_objs[i], _item_texts[i], LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("membership_purchase_notes").ParceNewLine(), 0, _min_height);
				break;
			}
		}

		// The heights are summed after the text updates, so any height change made by
		// UIUtil.TextResizeHeight is counted. Example: etc objects of 100 and 40 plus three items
		// of 58 give 314.
		float context_height = 0.0f;
		if( null != _etc_objs )
		{
			for ( int i = 0; i < _etc_objs.Length; i++ )
				context_height += (_etc_objs[i].GetComponent<RectTransform>()).rect.height;
		}
		for ( int i = 0; i < _item_objs.Length; i++ )
			context_height += (_item_objs[i].GetComponent<RectTransform>()).rect.height;

		RectTransform context_rect = (gameObject.GetComponent<ScrollRect>().content).GetComponent<RectTransform>();
		// Only the content height changes; its width is kept.
		context_rect.sizeDelta = new Vector2(context_rect.sizeDelta.x, context_height);
	}
}
