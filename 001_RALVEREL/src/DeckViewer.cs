/*
 * Fills a grid with every card image variant so they can be checked by eye. It shows front images
 * through two file-name builders, in normal and HH form, for each style index and category, then
 * squeeze images, then card backs. GetCard grows a pool of copies of _origin on demand, so each
 * Refresh reuses the Images it made before.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;
using static RALVEREL.CardDefine;


public class DeckViewer : MonoBehaviour
{
	[SerializeField]
	private GameObject _origin;

	[SerializeField]
	private GridLayoutGroup _gridLayout;
	
	[SerializeField]
	private Category[] _categories = new Category[] { Category.Basic, Category.SmallNumber };
	[SerializeField]
	private ushort[] _styleIdxes;

	private const int CardCount = 52;

	private List<Image> _cards = new List<Image>();
	void Start()
	{
		Refresh();
	}

	public void Refresh()
	{
		EnumerateDeck();
	}

	Image GetCard(int index)
	{
		// The pool only grows. New copies are parented to the grid at unit scale and left inactive
		// until a Show method switches them on.
		while (_cards.Count <= index)
		{
			var go = Instantiate(_origin);
			var tr = go.transform;
			tr.SetParent(_gridLayout.transform);
			tr.localScale = Vector3.one;
			var img = go.GetComponent<Image>();
			go.SetActive(false);
			_cards.Add(img);
		}

		return _cards[index];
	}
	void ShowCard(int index, ushort cardValue, ushort styleIdx, Category category, bool isHH = false)
	{
		var suit = GetCardSuit(cardValue); 
		var point = GetCardNumber(cardValue);
		
		var img = GetCard(index);
		img.gameObject.SetActive(true);

		// The file name comes from the static CardDefine helpers. ShowCard2 builds the same kinds
		// of names through Card methods, so both naming paths get rendered.
		var fileName = isHH ? GetCardHHFrontImageFileName(suit, point, GetCardStyle(styleIdx, suit)) : GetCardFrontImageFileName(suit, point, GetCardStyle(styleIdx, suit), category);
        img.sprite = LoadAndCheckSprite(fileName);
	}


	private void ShowCard2(int index, Number number, Suit suits, ushort styleIdx, Category category, bool isHH = false)
	{
		var style = GetCardStyle(styleIdx, suits);

		var img = GetCard(index);
		img.gameObject.SetActive(true);
		var card = new Card(number, suits);

		img.sprite = LoadAndCheckSprite(isHH ? card.ToHHImageFileName(style) : card.ToImageFileName(style, category));
	}

	private void ShowSqueezeCard(int index, ushort cardValue)
	{
		var suit = GetCardSuit(cardValue); 
		var point = GetCardNumber(cardValue);
		
		var img = GetCard(index);
		img.gameObject.SetActive(true);

		var fileName = GetCardSqueezeImageFileName(suit, point);
		img.sprite = LoadAndCheckSprite_Squeeze(fileName);
	}
	
	
	private Sprite LoadAndCheckSprite(string fileName) {
		var loadedSprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSprite(fileName);
		// When the manager has no sprite for the name, this logs the name and returns null, which
		// leaves that Image blank.
		if (loadedSprite == null) {
			Debug.LogError("Failed to load sprite : " + fileName);
		}
		return loadedSprite;
	}
	
	private Sprite LoadAndCheckSprite_Squeeze(string fileName) {
		var loadedSprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSqueezeSprite(fileName);
		if (loadedSprite == null) {
			Debug.LogError("Failed to load sprite : " + fileName);
		}
		return loadedSprite;
	}

	void EnumerateDeck()
	{
		// One running index places every image in order. With the defaults of two categories and
		// one style index, that is 2·1·2·52=208 fronts, 208 more from ShowCard2, 52 squeeze images
		// and 2·1·2=4 backs, for 472 in all.
		int index = 0;
		foreach (var isHH in new[] { false, true })
		{
			foreach (var styleIdx in _styleIdxes)
			{
				foreach (var category in _categories)
				{
					for (ushort i = 0; i < CardCount; i++)
					{
						ShowCard(index++, i, styleIdx, category, isHH);
					}
				}
			}
		}

		foreach (var isHH in new[] { false, true })
		{
			foreach (var styleIdx in _styleIdxes)
			{
				foreach (var category in _categories)
				{
					for (ushort i = 0; i < CardCount; i++)
					{
						ShowCard2(index++, GetCardNumber(i), GetCardSuit(i), styleIdx, category, isHH);
					}
				}
			}
		}
		
		for (ushort i = 0; i < CardCount; i++)
		{
			ShowSqueezeCard(index++, i);
		}
		
		foreach (var isHH in new[] { false, true })
		{
			foreach (var styleIdx in _styleIdxes)
			{
				foreach (var category in _categories)
				{
					// Backs use Number.Back and Suit.Back, so there is one image per HH flag,
					// style and category and not 52.
					ShowCard2(index++, Number.Back, Suit.Back, styleIdx, category, isHH);
				}
			}
		}
	}
}
