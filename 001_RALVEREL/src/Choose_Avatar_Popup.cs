/*
 * Profile avatar picker with three panels: basic avatar rows chosen by a type tab, a custom image
 * upload, and an NFT view. ShowPopup works out the starting tab, panel and highlighted item from
 * the account's current image name. Clicks on basic items preview the choice in the open profile
 * edit popup, and OnClickSave sends it to the server. Custom and NFT images go through the gallery
 * cropper, are uploaded and saved to a local file, then are either sent as the new avatar or
 * handed to the NFT view. ClosePopup sets the profile preview back to the account's stored image.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using static RALVEREL.Api;
using Cysharp.Threading.Tasks;
using Lean.Gui;
using Util;
using System;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using Localization;

namespace RALVEREL
{
	public class Choose_Avatar_Popup : BasePopupMonoBehaviour
	{
		[SerializeField] 
		private LeanSnap _lean_snap;

		[SerializeField]
		private ScrollRect _scrollRectAvatar;
		[SerializeField]
		private GGToggleGroup _avatarTypeBtn;
		[SerializeField] 
		private ScrollRect _scrollRectType;
		[SerializeField] 
		private NftView _nftView;
		[SerializeField]
		GameObject[] _panels;
        
		[Header("Buttons")] 
		[SerializeField] 
		private Button _buttonCancel;
		[SerializeField] 
		private Button _buttonSave;
		[SerializeField] 
		private Button _buttonAddImage;
		[SerializeField]
		private Button _buttonGetMembership;
		[SerializeField] 
		private Button _buttonConnectWallet;
		[SerializeField]
		private Button _buttonCancelLink;
		[SerializeField]
		private Button _buttonRetry;
		[SerializeField]
		private Button _buttonDisconnectWallet;
		[SerializeField]
		private Button _buttonSearchNft;
		
		/// <summary>
		/// Item cells found under the avatar scroll content, inactive ones included; a cell's index
		/// matches the column index within the current _basicAvatar row.
		/// </summary>
		private Choose_Avatar_Item[] _basicAvatars;

		/// <summary>
		/// Type tab index: 0 to _basicAvatar.Length - 1 are basic rows, _basicAvatar.Length is the
		/// custom panel and _basicAvatar.Length + 1 is the NFT panel.
		/// </summary>
		private int _avatarType;
		/// <summary>
		/// Highlighted cell in the current row, or -1 when the previewed name is not in that row.
		/// </summary>
		private int _avatarSelectIdx;
		/// <summary>
		/// One row per type tab; the row index equals _avatarType, and each name is passed to a
		/// cell, which loads it with a ggi_ prefix.
		/// </summary>
		private string[][] _basicAvatar = new string[][]
		{
			new string[]{"avata_20", "avata_25", "avata_50", "avata_54", "avata_29", "avata_26", "avata_55", "avata_15", "avata_23", "avata_18", "avata_51", "avata_28", "avata_24"},	//시그네스 :13
			new string[]{"avata_76", "avata_77", "avata_78", "avata_79", "avata_80", "avata_81", "avata_82", "avata_83", "avata_84", "avata_85", "avata_86"},				//미러월드 :11
			new string[]{"avata_10", "avata_05", "avata_08", "avata_14", "avata_13", "avata_01", "avata_02", "avata_12", "avata_00", "avata_09", "avata_03", "avata_07", "avata_04", "avata_06", "avata_11"},		//굿샷 - 골프팡팡 :15
			new string[]{"avata_65", "avata_34", "avata_66", "avata_67", "avata_68", "avata_69", "avata_31", "avata_70", "avata_71", "avata_72", "avata_73", "avata_32", "avata_33", "avata_74", "avata_75"},		//PBA/BILLIARD PRO :15
			new string[]{"avata_57", "avata_59", "avata_63", "avata_53", "avata_61", "avata_56", "avata_62", "avata_64", "avata_60", "avata_58"}							//A Way Out :10
		};

		/// <summary>
		/// Name currently previewed: set from the account in ShowPopup, replaced by basic item
		/// clicks, and sent unchanged by OnClickSave.
		/// </summary>
		private string _prevAvataName = "";
		
		public Choose_Avatar_Popup() : base( PopupController.PopupType.ChooseAvatarPopup )
		{
		}

		protected override void Awake()
		{
			base.Awake();
			_basicAvatars = _scrollRectAvatar.content.GetComponentsInChildren<Choose_Avatar_Item>(true);
			// Every panel starts hidden; SetPanelActive later turns on the one for the chosen
			// type.
			for(int panelIdx = 0; panelIdx < _panels.Length; panelIdx++)
            {
                _panels[panelIdx].SetActive(false);
            }
		}

		public override long onGetGCKey()
		{
			return 0;
		}

		public override bool ShowPopup()
		{
			base.ShowPopup();
			var rt = transform.GetComponent<RectTransform>();
			if (null != rt)
			{
				rt.SetOffsets(0, 0, 0, 0);
			}

			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

			// Has to be read before GetFirstActivePanel, which matches this name against the rows.
			_prevAvataName = FSMonoSingleton<AccountManager>.Instance.GetImageName();
			var panelType = GetFirstActivePanel();
			SetPanelActive(panelType);
			if(panelType == _e_panel_type.normal)
            {
				SetBasicAvataPanel();
			}
			_avatarTypeBtn.SetSelect(_avatarType, false);
			return true;
		}

        /// <summary>
        /// Delays the first ScrollTo by three frames; ScrollTo reads button and content widths that
        /// Unity's layout groups fill in after the objects are built.
        /// </summary>
        private IEnumerator Start()
        {
			yield return null;
			yield return null;
			yield return null;
			ScrollTo(_avatarType);
		}

        /// <summary>
        /// Scrolls the type bar so tab avatarType starts at the left edge: the offset adds up the
        /// width plus layout spacing of each earlier tab, so tabs 200 wide with spacing 10 give 420
        /// for tab 2.
        /// </summary>
        private void ScrollTo(int avatarType)
        {
			var btns = _scrollRectType.content.GetComponentsInChildren<Button>(true);

			float spacing = 0;
			for (int i = 0; i < avatarType; i++)
			{
                spacing += btns[i].GetComponent<RectTransform>().sizeDelta.x;
				spacing += _scrollRectType.content.GetComponent<HorizontalLayoutGroup>().spacing;
			}
			// Clamped so the view cannot run past the end of the content: with content 900 and
			// viewport 600, an offset of 420 becomes 300.
			if (spacing + _scrollRectType.viewport.rect.width > _scrollRectType.content.rect.width)
			{
				spacing = _scrollRectType.content.rect.width - _scrollRectType.viewport.rect.width;
			}
			Debug.Log($"avatarType: {avatarType}     spacing: {spacing}");
			_scrollRectType.StopMovement();
			// The offset is applied as a negative x, which moves the content left; StopMovement
			// above drops any inertia that would override it.
			_scrollRectType.content.GetComponent<RectTransform>().anchoredPosition
				= new Vector2(-spacing,_scrollRectType.content.GetComponent<RectTransform>().anchoredPosition.y);
		}

        public override void ClosePopup(bool auto_close_ = false)
		{
			base.ClosePopup(auto_close_);
			// Sets the profile edit preview back to the stored account image, undoing any basic
			// avatar that was previewed but not saved.
			ChangeParentAvatar(FSMonoSingleton<AccountManager>.Instance.GetImageName());
		}

		/// <summary>
		/// Returns the panel for _prevAvataName and sets the tab to match: a name found in a basic
		/// row, such as avata_77 in row 1 at column 1, sets _avatarType 1 and _avatarSelectIdx 1.
		/// </summary>
		private _e_panel_type GetFirstActivePanel()
        {
			if (_prevAvataName.StartsWith("avata_"))
			{
				for (int itemType = 0, itemTypeCount = _basicAvatar.Length; itemType < itemTypeCount; itemType++)
				{
					for (int itemIdx = 0, itemIdxCount = _basicAvatar[itemType].Length; itemIdx < itemIdxCount; itemIdx++)
					{
						if (String.Equals(_prevAvataName, _basicAvatar[itemType][itemIdx]))
						{
							_avatarType = itemType;
							_avatarSelectIdx = itemIdx;
							return _e_panel_type.normal;
						}
					}
				}
				// A name with the avata_ prefix that is in no row still opens the basic panel,
				// keeping the previous _avatarType and _avatarSelectIdx.
				return _e_panel_type.normal;
			}
			else if(GlobalFunction.IsCustomAvatarImage(_prevAvataName))
            {
				_avatarType = _basicAvatar.Length;
				return _e_panel_type.custom;
			}
            else
            {
				// Any name that is neither basic nor a custom image is treated as NFT.
				_avatarType = _basicAvatar.Length + 1;
				return _e_panel_type.nft;
            }
		}

		/// <summary>
		/// Shows only the panel whose index equals the enum value, so _panels must be ordered
		/// normal, custom, nft. It also sets the bottom buttons for the basic and custom panels;
		/// for NFT the buttons come from OnChangeNftView.
		/// </summary>
		private void SetPanelActive(_e_panel_type panelType)
        {
			for (int i = 0, count = _panels.Length; i < count; i++)
			{
                bool showYn = panelType == (_e_panel_type)i;
                if (showYn != _panels[i].activeSelf)
				{
					_panels[i].SetActive(showYn);
				}
			}
			
			switch (panelType)
			{
				case _e_panel_type.normal:
					HideButtonAll();
					_buttonCancel.gameObject.SetActive(true);
					_buttonSave.gameObject.SetActive(true);
					break;

				case _e_panel_type.custom:
					HideButtonAll();
					_buttonCancel.gameObject.SetActive(true);
					_buttonAddImage.gameObject.SetActive(true);
					break;

				case _e_panel_type.nft:
					//nft view
					break;
			}
		}

		private void HideButtonAll()
        {
			_buttonCancel.gameObject.SetActive(false);
			_buttonSave.gameObject.SetActive(false);
			_buttonAddImage.gameObject.SetActive(false);

			_buttonGetMembership.gameObject.SetActive(false);
			_buttonConnectWallet.gameObject.SetActive(false);
			_buttonCancelLink.gameObject.SetActive(false);
			_buttonRetry.gameObject.SetActive(false);
			_buttonDisconnectWallet.gameObject.SetActive(false);
			_buttonSearchNft.gameObject.SetActive(false);
		}

		/// <summary>
		/// Fills cells from the current row and hides the rest: row 1 has 11 names, so with 15
		/// cells, cells 0 to 10 are filled and 11 to 14 are hidden. The content is then reset to y
		/// 0.
		/// </summary>
		private void SetBasicAvataPanel()
        {
			int avatarLen = _basicAvatar[_avatarType].Length;
			for (int idx = 0, idxLen = _basicAvatars.Length; idx < idxLen; idx++)
			{
				if (avatarLen > idx)
				{
					_basicAvatars[idx].gameObject.SetActive(true);
					_basicAvatars[idx].InitData(_basicAvatar[_avatarType][idx], idx, _avatarSelectIdx == idx);
				}
				else
				{
					_basicAvatars[idx].gameObject.SetActive(false);
				}
			}
			_scrollRectAvatar.content.GetComponent<RectTransform>().anchoredPosition
				= new Vector2(_scrollRectAvatar.content.GetComponent<RectTransform>().anchoredPosition.x, 0);
		}

		/// <summary>
		/// Entry point for an NFT search result; it starts the download without awaiting it.
		/// </summary>
		public void Draw_P_Profile_Avatar_Nft_Search_RES(string img_url_)
		{
			DownloadImageAsync(img_url_).Forget();
		}

		private async UniTaskVoid DownloadImageAsync(string url)
		{
			var response = await Api.PostTextureAsync(
				new Uri(url),
				null,
				showLoading: true);

			// 호출자 측 실패시 로직
			if (!response.IsDone || response.Tex == null)
			{
				// A failed request or a missing texture shows a toast and clears the NFT view's
				// linked state, and nothing is cropped.
				FSMonoSingleton<PopupManager>.Instance.ShowToastMessage( LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_nft_failed_load_error") ); 

				if (Util.UnityObjectExtensions.IsAssigned(_nftView))
				{
					_nftView.ClearLinkedView();
				}

				return;
			}

			//크로퍼 시작
			LazySingleton<SystemManager>.Instance.Gallery.procDownloadedAndCrop(
				1,
				url,
				response.IsDone? response.Tex : null,
				CallbackNftCropComplete);
		}

		/// <summary>
		/// Moves the highlight to the clicked cell and previews that name in the profile edit
		/// popup; clicking the highlighted cell returns early. Nothing is saved here, OnClickSave
		/// does that.
		/// </summary>
		public void callbackClickBasicAvatar(int itemIdx)
		{
			if (_avatarSelectIdx == itemIdx)
			{
				return;
			}
			// -1 means no cell in this row was highlighted, so there is nothing to clear.
			if (-1 != _avatarSelectIdx)
			{
				_basicAvatars[_avatarSelectIdx].SetActiveSelect(false);
			}
			_basicAvatars[itemIdx].SetActiveSelect(true);
			_avatarSelectIdx = itemIdx;
			_prevAvataName = _basicAvatar[_avatarType][itemIdx];
			ChangeParentAvatar(_prevAvataName);
		}

        /// <summary>
        /// A nonzero crop result counts as failure and nothing is uploaded.
        /// </summary>
        private void CallbackCropComplete(int result_, string name_, Texture2D texture_)
        {
            if (result_ != 0)
            {
                return;
            }
			UserImageUploadAsync(DeviceGalleryImage._e_type.user_avatar, texture_).Forget();
		}

		/// <summary>
		/// Uploads the cropped bytes. A request that does not complete returns silently, and a
		/// nonzero server result goes to the error helper. On success the bytes are saved under the
		/// returned file name, which then becomes the avatar change request or goes to the NFT
		/// view, depending on type.
		/// </summary>
		private async UniTaskVoid UserImageUploadAsync(DeviceGalleryImage._e_type type, Texture2D texture)
        {
			byte[] data = LazySingleton<SystemManager>.Instance.Gallery.GetTextureBytes(texture, true);

			ApiResultJson<Api.Image.AvatarImageUpload.Response> response = await LazySingleton<ApiManager>.Instance.AvatarImageUploadAsync(type, data);
			if (!response.IsDone)
            {
				return;
            }

			if(response.Resp.result != 0)
            {
				ErrorCodeHelper.HandleLocalize(response.Resp.result, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return;
			}
			FileManager.WriteFile(FileManager.GetCustomAvatarPath(response.Resp.filenm, true), data, data.Length);	//이미지 로컬 저장
			switch (type)
			{
				case DeviceGalleryImage._e_type.user_avatar:
					LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_Avatar_Change_REQ(response.Resp.filenm, "", "");
					break;

				case DeviceGalleryImage._e_type.user_nft:
					_nftView.ImageCropComplete(response.Resp.filenm);
					break;
			}
		}

		/// <summary>
		/// NFT crop path: success uploads as user_nft, and failure clears the NFT view's linked
		/// state in the same way a failed download does.
		/// </summary>
		private void CallbackNftCropComplete(int result_, string name_, Texture2D texture_)
		{
			if (result_ == 0)
			{
				UserImageUploadAsync(DeviceGalleryImage._e_type.user_nft, texture_).Forget();
			}
            else
            {
                if (Util.UnityObjectExtensions.IsAssigned(_nftView))
                {
					_nftView.ClearLinkedView();
				}
			}
		}
		
		private void ChangeParentAvatar(string avatarName)
		{
			// Looks up the open profile edit popup by type and key -1, and updates nothing when it
			// is not open. Nickname and membership come from the account; only the avatar name
			// varies.
			Lobby_Profile_Edit_User_Info_Popup profile_Edit_User_Info_Popup = (Lobby_Profile_Edit_User_Info_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey( PopupController.PopupType.User_NickName_Avatar, -1L );
			if (null != profile_Edit_User_Info_Popup)
			{
				profile_Edit_User_Info_Popup.DisplayAvata(FSMonoSingleton<AccountManager>.Instance.GetNickName(), avatarName, FSMonoSingleton<AccountManager>.Instance.get_membership());
			}
		}

		public void MovePanel(NftAvatarViewType viewType)
        {
			_nftView.SetPanel(viewType);
		}

		public override void OnClickClose()
		{
			// Plays the click sound and ends the swipe on the snap component instead of calling
			// ClosePopup here.
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			_lean_snap.OnSwipeEnd();
		}
		
		public void OnClickSave()
        {
			// Sends whatever name was last previewed, even if it matches the stored one.
			LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_Avatar_Change_REQ(_prevAvataName, "", "");
		}

		public void OnClickAddImage()
        {
            // Users without a membership get the membership notice, and the picker is dismissed
            // instead of opening the gallery.
            if ( FSMonoSingleton<AccountManager>.Instance.get_membership() == (byte)_e_user_membership.none )
			{
				FSMonoSingleton<PopupManager>.Instance.ShowNoMembershipPopup(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_notice"));
				OnClickClose();
				return;
			}
			LazySingleton<SystemManager>.Instance.Gallery.GetDeviceGalleryImage(DeviceGalleryImage._e_type.user_avatar, 1, CallbackCropComplete);
		}

		public void OnClickGetMembership()
        {
			FSMonoSingleton<PopupManager>.Instance.ShowMembershipShopPopup();
			OnClickClose();
		}

		public void OnClickConnectWallet()
        {
			_nftView.OnSelectWallet(new NFTWallet());
		}

        public void OnClickChangeType()
        {
			// Reads the tab chosen in the toggle group, then picks the panel using the index
			// ranges described on _avatarType.
			_avatarType = _avatarTypeBtn.GetSelect();
			ScrollTo(_avatarType);

			int basicCount = _basicAvatar.Length;
            if (basicCount > _avatarType)
            {
				SetPanelActive(_e_panel_type.normal);

				// The highlight is worked out again for the new row: it stays -1 unless
				// _prevAvataName is one of the row's names.
				_avatarSelectIdx = -1;
				for (int itemIdx = 0, itemIdxCount = _basicAvatar[_avatarType].Length; itemIdx < itemIdxCount; itemIdx++)
				{
					if (String.Equals(_prevAvataName, _basicAvatar[_avatarType][itemIdx]))
					{
						_avatarSelectIdx = itemIdx;
					}
				}

				SetBasicAvataPanel();
			}
            else if(basicCount == (_avatarType))
            {
				SetPanelActive(_e_panel_type.custom);
			}
            else if (basicCount + 1 == (_avatarType))
            {
				SetPanelActive(_e_panel_type.nft);
			}
		}
		
		public void OnCancelLink()
        {
			MovePanel(NftAvatarViewType.Explorer);
		}

		public void OnRetryLink()
        {
			_nftView.RetryLink();
		}
		
		public void OnDisconnectWallet()
        {
			// The wallet is disconnected only after the user confirms with Yes in the dialog.
			FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO,
				LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_disconnect_wallet"),
				LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_disconnect_wallet").ParceNewLine(),
				LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"),
				LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_cancel"),
				callback_: delegate (E_BUTTON_TYPE code, object data)
				{
					if (E_BUTTON_TYPE.Yes == code)
					{
						_nftView.DisconnectWallet();
					}
				});
		}

		public void OnSearchNft()
        {
			_nftView.SearchNft();
		}

        public void OnChangeNftView(NftAvatarViewType viewType)
        {
			// All buttons are hidden first, then each NFT view state shows its own set.
			HideButtonAll();
			switch (viewType)
            {
                case NftAvatarViewType.GetMembership:
					_buttonGetMembership.gameObject.SetActive(true);

					break;

                case NftAvatarViewType.Explorer:
					_buttonConnectWallet.gameObject.SetActive(true);
					break;

                case NftAvatarViewType.AwaitingLinkQR:
					_buttonCancelLink.gameObject.SetActive(true);
					_buttonRetry.gameObject.SetActive(true);
					break;

                case NftAvatarViewType.AwaitingLinkAppLink:
					_buttonCancelLink.gameObject.SetActive(true);
					break;

                case NftAvatarViewType.Linked:
					_buttonDisconnectWallet.gameObject.SetActive(true);
					_buttonSearchNft.gameObject.SetActive(true);
					// Search starts disabled in the linked state and is turned on through
					// OnChangeNftLinkedView.
					_buttonSearchNft.interactable = false;

					break;
			}
		}

        public void OnChangeNftLinkedView(bool enableBtn_)
        {
			_buttonSearchNft.interactable = enableBtn_;
		}
		/// <summary>
		/// 열려있어야할 페널 enum
		/// </summary>
		private enum _e_panel_type
        {
			/// <summary>
			/// The values double as indexes into _panels.
			/// </summary>
			normal,
			custom,
			nft
		}
	}
}
