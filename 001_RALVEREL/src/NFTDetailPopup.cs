/*
 * Shows details of a user's NFT. ShowPopup shows a loading indicator and starts an API request for
 * the user ID given in the parameters. The outcome is emitted as a signal, which reaches
 * OnSignalNftDetailInfo only while the popup is enabled, because OnEnable and OnDisable connect
 * and disconnect the handler. On success the handler fills the text fields, keeps the permalink
 * and starts a second request for the image. On failure it closes the popup and shows a toast.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace RALVEREL
{
    public class NFTDetailPopup : CenterHorizonPopupMonoBehaviour
    {
        [SerializeField] private TableWaitPopup _loading;
        [SerializeField] private Text _title_text;
        [SerializeField] private Text _owned_by_text;
        [SerializeField] private Text _price_text;
        [SerializeField] private Text _create_by_text;
        [SerializeField] private Image _image;

        private long _gc_key;
        /// <summary>
        /// Stays empty until a successful response arrives; OnShowMoreDetail passes this value on.
        /// </summary>
        private string _permalink = "";
        
        public NFTDetailPopup() : base(PopupController.PopupType.NFTDetailPopup) { }
        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            _gc_key = _vParam.GetLong("gc_key");
            _loading.ShowPopup();
            // Forget runs the request without awaiting it, so ShowPopup returns while the loading
            // indicator is still visible.
            GetProfileNftAsync(_vParam.GetString("user_id")).Forget();
            
            
            // async func(); warning CS4014 제거
            return true;
        }

        private async UniTaskVoid GetProfileNftAsync(string userId)
        {
            Api.ApiResultJson<Api.GetProfileNft.Response> resp =
                await Api.GetProfileNft.PostAsync(userId, false);
            // The result is delivered through the signal service, so it is only handled while this
            // popup is enabled and connected; a request that did not complete is sent as a failure.
            FSSignalService.Emit(FSSignalKeys.NftDetailInfo, new HSVariant().AppendBool("api_succeeded", (resp.IsDone && resp.Resp.result == 0)).AppendObject("result", resp.Resp));
        }

        private void OnEnable()
        {
            Set_Signal_Manager(true);
        }

        private void OnDisable()
        {
            Set_Signal_Manager(false);
        }

        /// <summary>
        /// True connects the handler to the NftDetailInfo key and false disconnects it, so a
        /// pairing with OnEnable and OnDisable is needed to avoid a stale handler.
        /// </summary>
        private void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.NftDetailInfo, OnSignalNftDetailInfo);
        }

        void OnSignalNftDetailInfo(HSVariant vParam)
        {
            bool api_succeeded = vParam.GetBool("api_succeeded");
            Api.GetProfileNft.Response response = vParam.GetObject<Api.GetProfileNft.Response>("result");
            // The loading indicator is hidden on both outcomes. A false success flag and a null
            // response are both treated as failure.
            _loading.HidePopup();
                
            if (!api_succeeded || response == null)
            {
                OnClickClose();
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_nft_failed_load_error"), false);
                return;
            }
            _title_text.text = response.name;
            _owned_by_text.text = response.owner;
            _price_text.text = response.price;
            _create_by_text.text = response.creator;
            _permalink = response.permalink;

            DownloadImageAsync(response.image_url).Forget();
        }
        
        private async UniTaskVoid DownloadImageAsync(string url)
        {
            // A download that did not finish, a null texture or a destroyed Image leaves the
            // current sprite unchanged. The Image check matters because the popup may close before
            // the download ends.
            Api.ApiResultTexture resp = await Api.PostTextureAsync(new Uri(url), null, false, true, "DownloadImageAsync");
            if (!resp.IsDone)
            {
                return;
            }

            Texture2D tex = resp.Tex;
            if (!tex || !_image)
            {
                return;
            }

            // The sprite covers the whole texture, with its pivot in the centre.
            _image.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            if(gameObject == null) {
                HSDebug.ErrLog("BuyInPopup", "ClosePopup - gameObject is null");
                return;
            }

            base.ClosePopup(auto_close_);
        }

        /// <summary>
        /// A button close plays the click sound before closing.
        /// </summary>
        public override void OnClickClose()
        {
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            ClosePopup();
        }

        public void OnShowMoreDetail()
        {
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // On PC the permalink opens through OpenBrowser; on other platforms it opens through
            // OpenUrl.
            if (App.IsPc())
            {
                Api.OpenBrowser(_permalink);
            }
            else
            {
                Api.OpenUrl(_permalink);
            }
        }
    }
}
