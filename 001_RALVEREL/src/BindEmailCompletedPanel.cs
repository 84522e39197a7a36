/*
 * Final bind-email step; its confirm button only raises onClickConfirm, which the popup wires to
 * closing itself.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class BindEmailCompletedPanel : AccountPanel
	{
		[SerializeField] private Button _confirmButton;

		public UnityEngine.Events.UnityEvent onClickConfirm = new UnityEngine.Events.UnityEvent();

        protected override void Awake()
        {
			base.Awake();

			_confirmButton.onClick.AddListener(OnClickConfirm);
		}

		private void OnClickConfirm()
		{
			onClickConfirm?.Invoke();
		}
	}
}
