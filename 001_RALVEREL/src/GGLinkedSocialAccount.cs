/*
 * Shows a linked social account as an icon and an email label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
public class GGLinkedSocialAccount : UIMonoBehaviour 
{
	[SerializeField]
	private Image	_iconImage	= null;

	[SerializeField]
	private Text	_emailLabel	= null;

	public void UpdateUI(_e_account accountType, string email)
	{
		// Only facebook, google and apple set an icon from the "Load" atlas; any other type keeps
		// the current sprite.
		switch (accountType)
		{
			case _e_account.facebook:
			{
				_iconImage.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_icon_field_social_facebook_Re");
			}
			break;
			case _e_account.google:
			{
				_iconImage.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_icon_field_social_google_Re");
			}
			break;
			case _e_account.apple:
			{
				_iconImage.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_icon_field_social_apple_Re");
			}
			break;			
		}
		// The email is shown with an ellipsis.
		UIUtil.SetTextWithEllipsis_NoBestFit(_emailLabel, email);
	}
}
}
