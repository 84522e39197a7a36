/*
 * Contact form popup that collects an email address, a message and up to three attachment files,
 * then submits them through the API manager. ShowPopup resets the form to its input step.
 * OnClicKSelectImage and test load a chosen file into one of the three slots of _upload_files, and
 * SetButton keeps the slot widgets matched to that array. OnClickSend validates the fields, puts
 * account and device details in front of the message and starts AskToContactUsAsync, which
 * switches to the completion step on success. A second press of the same button then closes the
 * popup.
 */
namespace RALVEREL
{
    using Localization;
    using SFB;
    using System;
    using System.Collections;
    using System.IO;
    using System.Reflection;
    using UnityEngine;
    using UnityEngine.UI;
    using static Api;
    using Cysharp.Threading.Tasks;

    public class ContactUsPopup : BasePopupMonoBehaviour
    {
        [SerializeField] private InputField _email = null;
        [SerializeField] private InputField _contents = null;

        /// <summary>
        /// _imgs, _upload_btns and _upload_imgs are indexed by the same slot number as
        /// _upload_files, so each needs at least three entries. _upload_objs, _step_objs and
        /// _confirm_btns are two-state pairs where index 0 is the empty or input state and index 1
        /// the filled or done state.
        /// </summary>
        [SerializeField] private UnityEngine.UI.Image[] _imgs = null;
        [SerializeField] private GameObject[] _upload_objs = null;
        [SerializeField] private GameObject[] _upload_btns = null;
        [SerializeField] private GameObject[] _upload_imgs = null;
        [SerializeField] private GameObject[] _step_objs = null;
        [SerializeField] private GameObject[] _confirm_btns = null;

        /// <summary>
        /// Shown in a slot instead of a thumbnail when SetUploadImg receives no texture.
        /// </summary>
        [SerializeField] private Sprite _video_img = null;

        /// <summary>
        /// One path per attachment slot; an empty string marks a free slot, and the whole array,
        /// empty slots included, is passed along with the inquiry.
        /// </summary>
        private string[] _upload_files = { "", "", "" };

        public ContactUsPopup() : base(PopupController.PopupType.ContactUs) { }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            RectTransform rt = transform.GetComponent<RectTransform>();
            if (null != (object)rt)
                UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);

            // Always reopens on the input step with the send button, even if an earlier submission
            // reached the completion step.
            _step_objs[0].SetActive(true);
            _step_objs[1].SetActive(false);
            _confirm_btns[0].SetActive(true);
            _confirm_btns[1].SetActive(false);

            // Only accounts of type UserID get their login ID copied into the email field; other
            // account types leave the field as it was.
            if (AccountManager.AccountType.UserID == FSMonoSingleton<AccountManager>.Instance.GetAccountType())
            {
                _email.text = FSMonoSingleton<AccountManager>.Instance.GetLoginID();
            }

            SetButton();

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup, -1);

            return base.ShowPopup();
        }

        private IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator anim = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            // Waits for the slide-out animation when the animator component exists; otherwise it
            // closes at once.
            if (anim != null) yield return StartCoroutine(anim.MoveOutFullScreen());
            ClosePopup(false);
        }

        private void SetButton()
        {
            int cnt = 0;
            for (int i = 0; i < _upload_files.Length; i++)
            {
                if (!string.IsNullOrEmpty(_upload_files[i]))
                {
                    cnt++;
                }
            }

            // Index 0 is the empty-state view and index 1 the attachment list; with no files there
            // is nothing per slot to update, so the method returns early.
            _upload_objs[0].SetActive(cnt == 0);
            _upload_objs[1].SetActive(cnt != 0);

            if (cnt == 0)
                return;

            for (int i = 0; i < _upload_files.Length; i++)
            {
                // A free slot shows its upload button, and a filled one shows its preview.
                _upload_btns[i].SetActive(string.IsNullOrEmpty(_upload_files[i]));
                _upload_imgs[i].SetActive(!string.IsNullOrEmpty(_upload_files[i]));
            }
        }

        bool CheckSameUploadFile(string img_)
        {
            for (int i = 0; i < _upload_files.Length; i++)
            {
                // Exact ordinal comparison of full path strings against every slot.
                if (img_ == _upload_files[i])
                    return true;
            }

            return false;
        }

        bool IsVideoFile(string path_)
        {
            string mimeType = "";

            MimeTypes.MimeTypeMap.TryGetMimeType(path_, out mimeType);

            // Only MP4, QuickTime and AVI types count as video; every other type goes down the
            // image path.
            if ("video/mp4" == mimeType || "video/quicktime" == mimeType || "video/x-msvideo" == mimeType)
                return true;

            return false;
        }

        void SetUploadImg(int idx_, string path_, Texture2D texture_)
        {
            // Size limits in bytes are 10,240,000 for images and 51,200,000 for videos, so a
            // 20,000,000-byte MP4 passes while a JPEG of the same size is rejected.
            long max_size = 10240000;
            if (IsVideoFile(path_))
            {
                max_size = 51200000;
            }

            // FileInfo.Length throws FileNotFoundException for a missing file, and test catches
            // that exception.
            System.IO.FileInfo fi = new System.IO.FileInfo(path_);
            long file_size = fi.Length;

            // An oversized file leaves the slot untouched and only shows a toast.
            if (max_size < file_size)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_files_error2").ParceNewLine());
                return;
            }

            // The path is stored and the widgets are refreshed before the preview is set, so the
            // slot counts as filled even when no texture was loaded.
            _upload_files[idx_] = path_;

            SetButton();

            // Casting to object tests for a plain null reference instead of Unity's
            // destroyed-object check; a null texture gets the placeholder video sprite at its
            // native size.
            if (null == (object)texture_)
            {
                _imgs[idx_].sprite = _video_img;
                _imgs[idx_].SetNativeSize();
                return;
            }

            // The sprite covers the whole texture with a centred pivot and is shown in a fixed 170
            // by 170 box, matching the 170 size passed when loading.
            Rect m_Rect = new Rect(0, 0, texture_.width, texture_.height);
            _imgs[idx_].sprite = Sprite.Create(texture_, m_Rect, new Vector2(0.5f, 0.5f));
            _imgs[idx_].GetComponent<RectTransform>().sizeDelta = new Vector2(170, 170);
        }

        bool CheckSendEnable()
        {
            // Checks run in order and stop at the first failure, so only one toast appears:
            // missing email, then malformed email, then empty message.
            if (string.IsNullOrEmpty(_email.text))
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_empty_email").ParceNewLine());
                return false;
            }
            else if (!GlobalFunction.IsValidEmail(_email.text))
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_incorrect_email").ParceNewLine());
                return false;
            }
            else if (string.IsNullOrEmpty(_contents.text))
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_empty_inquiry").ParceNewLine());
                return false;
            }

            return true;
        }

        public void OnClickSend()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // An active _step_objs[0] means the form is still on its input step; after a
            // successful send the same button closes the popup instead.
            if (_step_objs[0].activeSelf) //문의하기
            {
                if (!CheckSendEnable()) return;

                // The body starts with nickname, user ID, OS type, app version, device model and
                // OS string, one per line, followed by two blank lines before the user's text.
                string content = string.Format("NickName:{0}\n", FSMonoSingleton<AccountManager>.Instance.GetNickName());
                content += string.Format("ID:{0}\n", FSMonoSingleton<AccountManager>.Instance.GetUserID());
                content += string.Format("OS Type:{0}\n", GlobalFunction.GetOSType());
                content += string.Format("Version:{0}\n", Application.version);
                content += string.Format("Device Model:{0}\n", SystemInfo.deviceModel);
                content += string.Format("Device OV Ver:{0}\n", SystemInfo.operatingSystem);
                content += "\n\n";

                content = string.Format(content, Array.Empty<object>());
                content += _contents.text;

                // Every newline, in the header and in the user's text, becomes an HTML line break
                // before sending.
                content = content.Replace("\n", "<br />");

                // The request runs without being awaited, and the popup stays on the input step
                // until the response arrives.
                AskToContactUsAsync(string.Empty, _email.text, content, _upload_files).Forget();
            }
            else
            {
                OnClickClose();
            }
        }
        async UniTaskVoid AskToContactUsAsync(string md5Guid, string email, string contents, string[] uploadFiles)
        {
            // The md5Guid argument arrives as an empty string from OnClickSend.
            ApiResultJson<Api.ContactUs.Ask.Response> result = await LazySingleton<ApiManager>.Instance.AskToContactUsAsync(md5Guid, email, contents, uploadFiles);
            // A request that did not complete is reported with code -1, and a completed one with a
            // nonzero result reports the server's code. Both leave the form on its input step, so
            // the user can send again.
            if (result.IsDone == false)
            {
                ErrorCodeHelper.HandleLocalize(-1, MethodBase.GetCurrentMethod().Name);
                return;
            }
            else if (result.Resp.result != 0)
            {
                ErrorCodeHelper.HandleLocalize(result.Resp.result, MethodBase.GetCurrentMethod().Name);
                return;
            }

            // Switches to the completion step, where OnClickSend closes the popup.
            _step_objs[0].SetActive(false);
            _step_objs[1].SetActive(true);
            _confirm_btns[0].SetActive(false);
            _confirm_btns[1].SetActive(true);
        }

        public void OnClicKSelectImage(int img_idx_)
        {
            // Filters offered in the native dialog; the All Files entry lets any file through, and
            // IsVideoFile then decides how it is loaded.
            ExtensionFilter[] extensions = new[] {
             new ExtensionFilter("Image Files", "png", "jpg", "jpeg" ),
             new ExtensionFilter("Video Files", "mp4", "mov", "wav", "avi" ),
             new ExtensionFilter("All Files", "*" ),
            };

            // Multiselect is off, and a null result changes nothing.
            var paths = StandaloneFileBrowser.OpenFilePanel("Open File", "", extensions, false);

            if (null != paths)
            {
                for (int i = 0; i < paths.Length; i++)
                {
                    test(img_idx_, paths[i]);
                }
            }
        }

        /// <summary>
        /// Loads a preview capped at 170 pixels for the chosen file and places it in slot img_idx_,
        /// replacing any path that slot held.
        /// </summary>
        void test(int img_idx_, string path_)
        {
            if (null != path_)
            {
                try
                {
                    Texture2D texture = null;
                    if (IsVideoFile(path_))
                    {
                        texture = NativeGallery.GetVideoThumbnail(path_, 170);
                    }
                    else
                    {
                        texture = NativeGallery.LoadImageAtPath(path_, 170);
                    }

                    // The duplicate check runs after the preview has loaded; a path already held
                    // by any slot, the target slot included, is refused with a toast.
                    if (CheckSameUploadFile(path_))
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_files_error4").ParceNewLine());
                        return;
                    }

                    SetUploadImg(img_idx_, path_, texture);
                }
                catch (FileNotFoundException)
                {
                    // A file that cannot be found is dropped without a message, and the slot stays
                    // as it was.
                    return;
                }
            }
        }

        public void OnConfirmAppSettings(E_BUTTON_TYPE returnCode, object callback_data_)
        {

        }

        public void OnClickCloseUploadImg(int idx_)
        {
            // Only the path is cleared; the old sprite stays assigned until the slot is filled
            // again.
            _upload_files[idx_] = "";

            SetButton();
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // Closing goes through ClosePopupRoutine so that the slide-out animation finishes
            // first.
            StartCoroutine(ClosePopupRoutine());
        }
    }
}
