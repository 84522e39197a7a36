/*
 * Builds and manages the game-table panels of a SimpleScrollSnap. Awake sets the panel spacing
 * from the DisplayInfo table, or turns the scroll off in horizontal layout. TryCreate adds one
 * panel per call and ties it to a TableInfo row. Destroy removes a panel, GoTo jumps to one, and
 * OnPanelChanged reports the current panel to the page UI.
 */
namespace RALVEREL
{
	using DanielLochner.Assets.SimpleScrollSnap;
	using UnityEngine;

    public class GameTableMonoFactory : MonoBehaviour
    {
		/// <summary>
		/// _obj[0] is the panel prefab for vertical layout and _obj[1] for horizontal layout.
		/// </summary>
		[SerializeField]
		private GameObject[] _obj;

		[SerializeField]
		private SimpleScrollSnap _scroll;

		public void Awake()
        {
            DataManager.DisplayInfo displayInfo = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
            if (displayInfo != null)
            {
                // In horizontal layout the spacing is zeroed and the scroll is disabled, so the
                // spacing formula is never reached.
                if (App.IsHorizontal())
                {
                    _scroll.automaticLayoutSpacing = 0;
                    _scroll.enabled = false;
                    return;
                }
                
                float tableScale = displayInfo.GetTableScale(App.IsHorizontal());
                // Worked example: with tableScale 1 and _adjustedWidth 740, the spacing is 1 *
                // 1480 / 740 - 1 = 1. With a width of 1480 it is 0.
                _scroll.automaticLayoutSpacing = tableScale * 1480 / displayInfo._adjustedWidth - 1;
            }
		}

		public bool TryCreate()
        {
			// The next table index is the number of panels already in Content. Tables are
			// therefore created in order 0, 1, 2, and a null row ends the sequence.
			int index = _scroll.Content.GetComponent<Transform>().childCount;

			TableInfo infoRow = LazySingleton<TableInfoManager>.Instance.GetTableInfo(index);
			if (infoRow == null)
			{
				return false;
			}

            _scroll.AddToBack(App.IsHorizontal() ? _obj[1] : _obj[0]);

			// AddToBack appends the panel, so the new panel is the child at the old count.
			Transform child = _scroll.Content.GetChild(index);
			if (null == child)
			{
				return false;
			}

			GameTable tableObject = child.GetComponent<GameTable>();
			
            tableObject.Initialize(infoRow);
			// The row keeps a back-reference to its table object.
			infoRow.SetGameTable(tableObject);

			return true;
        }

		public void Destroy(int gc_index_)
        {
            if (_scroll.NumberOfPanels == 0)
            {
                return;
            }

			_scroll.Remove(gc_index_);
		}

        public void GoTo(int index) 
        {
            _scroll.GoToPanel(index, false);
        }

		public void OnPanelChanged()
        {
            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().SetGCPanel(_scroll.CurrentPanel);
        }
	}
}
