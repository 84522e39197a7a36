/*
 * On Start, puts the sprite named "pb_lobby_icon_02" from the serialized atlas into the serialized
 * Image.
 */
using UnityEngine;
using UnityEngine.U2D;
using RALVEREL;
using UnityEngine.UI;

public class Test_AtlasTestCode : MonoBehaviour
{
	[SerializeField]
	private Image _testRenderer;
	
	[SerializeField]
	private SpriteAtlas _sprite_atlas_ugui;

	private void Start()
	{
		_testRenderer.sprite = _sprite_atlas_ugui.GetSprite("pb_lobby_icon_02");
	}
}
