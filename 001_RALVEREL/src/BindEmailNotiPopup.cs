/*
 * Bottom popup whose one button opens the bind-email popup through PopupManager and then closes
 * this notice.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class BindEmailNotiPopup : BottomPopupMonoBehaviour
    {
        [SerializeField] private Button bindEmailbutton;
        public BindEmailNotiPopup() : base(PopupController.PopupType.BindEmailNoti) { }

		protected override void Awake()
		{
			base.Awake();

            bindEmailbutton.onClick.AddListener(OnClickBindEmail);
		}

        void OnClickBindEmail()
        {
            // The bind popup is requested before this notice closes.
            FSMonoSingleton<PopupManager>.Instance.ShowBindEmailPopup();
            OnClickClose();
        }
    }
}
