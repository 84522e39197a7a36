/*
 * Binds a plain center popup to the EmulatorAttention popup type.
 */
namespace RALVEREL
{
	public class EmulatorAttentionPopup : RALVEREL.CenterPopupMonoBehaviour
	{
		public EmulatorAttentionPopup ()
			: base (PopupController.PopupType.EmulatorAttention)
		{
		}
	}
}
