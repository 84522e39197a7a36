/*
 * Shows a connection message with a wifi icon; the disconnected flag picks which of two named
 * sprites from the Load atlas and which of two tints is used.
 */
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

public class InGame_Hand_History_disconnect_item : MonoBehaviour
{
	[SerializeField] private Text _msg_text;
	[SerializeField] private Image _wifi_img;

	public void ShowInfo(string msg_, bool disconnect_yn_)
	{
		_msg_text.text = msg_;

		if (disconnect_yn_)
		{
			_wifi_img.sprite = SpriteAtlasUGUIManager.Instance.GetNAtlasSprite("Load", "ggi_Icn_Wifi2");
			_wifi_img.color = new Color(0.8980392f, 0.25882354f, 0.25882354f, 1);
		}
		else
		{
			_wifi_img.sprite = SpriteAtlasUGUIManager.Instance.GetNAtlasSprite("Load", "ggi_Icn_Wifi1");
			_wifi_img.color = new Color(0.25882354f, 0.5882353f, 0.8980392f, 1);
		}
	}
}
