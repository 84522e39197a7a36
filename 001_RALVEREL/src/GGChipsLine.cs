/*
 * Shows one row of chip images at numbered slots. GetChip grows the image pool on demand by
 * cloning _origin. ShowChip activates the row and fills one slot. Hide deactivates the row, the
 * gradient and every pooled image.
 */
namespace RALVEREL
{
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;

	public class GGChipsLine : MonoBehaviour
	{
		[SerializeField] private GameObject _origin;
		[SerializeField] private Transform _chipParent;
		[SerializeField] private List<Image> _chipImages;
		[SerializeField] private GameObject _gradientObj;

		[SerializeField] int _showGradientThreshold = 4;
		Image GetChip(int index)
		{
			// Clones are added until the requested index exists; each clone copies the template's
			// scale and size and starts inactive until ShowChip turns it on.
			while (_chipImages.Count <= index)
			{
				var obj = Instantiate(_origin);
				var tf = obj.transform;
				tf.SetParent(_chipParent);
				tf.localScale = _origin.transform.localScale;
				tf.localPosition = Vector3.zero;
				tf.GetComponent<RectTransform>().sizeDelta = _origin.GetComponent<RectTransform>().sizeDelta;

				var img = tf.GetComponent<Image>();
				obj.SetActive(false);
				_chipImages.Add(img);
			}
			return _chipImages[index];
		}

		public void ShowChip(int index, Sprite sprite)
		{
			if (false == gameObject.activeSelf)
				gameObject.SetActive(true);

			var chipImg = GetChip(index);
			chipImg.sprite = sprite;
			chipImg.gameObject.SetActive(true);

			// 4개 초과
            if (_showGradientThreshold <= index)
            {
				// With the default threshold of 4, the fifth chip (index 4) is the first to turn
				// the gradient on.
				if (false == _gradientObj.activeSelf)
					_gradientObj.SetActive(true);
			}
		}

		public void Hide()
		{
			gameObject.SetActive(false);
			_gradientObj.SetActive(false);
			foreach (var chip in _chipImages)
				chip.gameObject.SetActive(false);
		}
	}
}
