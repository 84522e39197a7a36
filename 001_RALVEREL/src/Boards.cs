/*
 * Holds the table's boards and positions their container vertically by how many boards are active.
 */
using System.Linq;
using UnityEngine;

namespace RALVEREL
{
    public class Boards : UIMonoBehaviour
    {
        [SerializeField]
        private Board[] _boards;

        [Header("Position")]
        [SerializeField]
        private float _posYDefault;
        [SerializeField]
        private float _posYDoubleBoard;

        #region perperty
        public Board this[int i] => _boards[i];

        public Board[] All => _boards;

        public int Length => _boards.Length;
        #endregion


        public void UpdateBoardPosition()
        {
            // Exactly two active boards use _posYDoubleBoard; any other count, for example 1 or 3,
            // uses _posYDefault.
            float add_pos =
                _boards
                .Count(x => x.gameObject.activeSelf)
                == 2 ? _posYDoubleBoard : _posYDefault;

            UIUtil.SetAnchoredPosY(rectTransform, add_pos);
        }
    }
}
