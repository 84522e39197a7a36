/*
 * Holds inspector-set text and button references for one day row, with no logic.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class MultiDayTourUI : MonoBehaviour
    {
        public Text _dayText;
        public Text _timeText;
        public Button _timeButton;
        public Button _deleteButton;
    }
}
