/*
 * Holds references, set in the inspector, to the keypad, the row panel and the texts and toggle
 * that the credit popups read and write.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL.Credit
{
    public class CreditPopupHolder : MonoBehaviour
    {
        public UISimpleKeyPad_Number _keypad;
        public CreditPanel _panel;

        public Text _selectCountText;
        public Text _totalChipText;

        public GameObject _clubManagerChipGo;
        public Text _clubManagerChipText;
        public Text _minChipText;
        public Text _minChip2Text;

        public ToggleEffect2 _allToggle;
    }
}
