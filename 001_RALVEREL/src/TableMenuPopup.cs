/*
 * Binds the shared TableMenuPopupBase behaviour to the TableMenu popup type.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class TableMenuPopup : TableMenuPopupBase
	{
        public TableMenuPopup() : base(PopupController.PopupType.TableMenu) { }
	}
}
