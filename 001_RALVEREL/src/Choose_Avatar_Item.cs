/*
 * One basic-avatar cell: InitData loads its sprite and sets the highlight, and a click reports the
 * cell's index to the parent popup, which then moves the highlight with SetActiveSelect.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Cysharp.Threading.Tasks;
using Lean.Gui;
using Util;
using Newtonsoft.Json;

namespace RALVEREL
{
	public class Choose_Avatar_Item : MonoBehaviour
	{
		[SerializeField] 
		private Choose_Avatar_Popup _parent;
		[SerializeField] 
		private Image _avatarImg;
		[SerializeField]
		private GameObject _selectObj;

		private int _itemIdx;

		private void Awake()
		{
			transform.GetComponent<Button>().onClick
				.AddListener(() =>
				{
					OnClick();
				});
		}
		
        public void InitData(string nameAvatar, int itemIdx, bool selectImg)
        {
			GetAvatarSprite(nameAvatar, _avatarImg);
			_selectObj.SetActive(selectImg);
			this._itemIdx = itemIdx;
		}

		private void GetAvatarSprite(string spriteName, Image image)
		{
			// The sprite key is ggi_ plus the avatar name; when the loader returns true the image
			// stays hidden until the load callback shows it.
			bool is_skip = LazySingleton<AddressableManager>.Instance.AddLoaderSprite("ggi_" + spriteName, image, () =>
			{
				image.gameObject.SetActive(true);
			});
			if(is_skip == true)
			{
				image.gameObject.SetActive(false);
			}
		}

		public void SetActiveSelect(bool selectYn)
        {
			_selectObj.SetActive(selectYn);
		}

		private void OnClick()
        {
			// A cell that is already highlighted ignores clicks, so clicking the current avatar
			// again sends nothing to the parent.
			if (_selectObj.activeSelf)
			{
				return;
			}
			_parent.callbackClickBasicAvatar(_itemIdx);
		}
	}
}
