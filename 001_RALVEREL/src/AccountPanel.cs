/*
 * Base step panel holding the shared popup Model assigned through SetModel.
 */
namespace RALVEREL
{
	public abstract class AccountPanel : FullPanelMonoBehaviour
	{
		protected AccountPopup.Model _model;

		public void SetModel(AccountPopup.Model model) => _model = model;
	}
}
