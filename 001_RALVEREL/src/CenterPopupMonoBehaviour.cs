/*
 * Base for centered dialogs with cancel and confirm buttons. Start wires cancel to OnClickClose
 * and confirm to OnClickConfirm. Reset, which runs when the component is reset in the editor,
 * looks both buttons up by path under BG/Btn_Area. Confirm defaults to the same sound-and-close
 * path as cancel, so a subclass that does not override OnClickConfirm treats both buttons alike.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class CenterPopupMonoBehaviour : BasePopupMonoBehaviour
    {
        [SerializeField] protected Button _cancelButton;
        [SerializeField] protected Button _confirmButton;

        public CenterPopupMonoBehaviour(PopupController.PopupType type) : base(type)
        {
        }

        protected virtual void Start()
        {
            if (_cancelButton.IsRealNull() is false)
            {
                _cancelButton.onClick.AddListener(OnClickClose);
            }

            if (_confirmButton.IsRealNull() is false)
            {
                _confirmButton.onClick.AddListener(OnClickConfirm);
            }
        }

        protected virtual void Reset()
        {
            if (_cancelButton.IsRealNull())
            {
                _cancelButton = GameObject.Find("BG/Btn_Area/Btn_Cancel").GetComponent<Button>();
            }

            if (_confirmButton.IsRealNull())
            {
                _confirmButton = GameObject.Find("BG/Btn_Area/Btn_Confirm").GetComponent<Button>();
            }
        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            ClosePopup();
        }

        /// <summary>
        /// Virtual so subclasses can act on confirm. The default plays the click sound and closes.
        /// </summary>
        protected virtual void OnClickConfirm()
        {
            OnClickClose();
        }
    }
}
