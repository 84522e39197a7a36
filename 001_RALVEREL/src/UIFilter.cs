/*
 * Shows a filter entry's field text and toggles two optional indicator objects based on the
 * entry's order value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class UIFilter : MonoBehaviour
    {
        [SerializeField]
        public Button _button;
        [SerializeField]
        private GameObject _upGo;
        [SerializeField]
        private GameObject _downGo;
        [SerializeField]
        private Text _text;

        public void SetFilterData(FilterInfo.Data data)
        {
            _text.text = data.field;
            if (_upGo != null)
            {
                // Order 1 shows only _upGo, order 2 shows only _downGo, and any other value hides
                // both.
                _upGo.SetActive(data.order == 1);
            }
            if (_downGo != null)
            {
                _downGo.SetActive(data.order == 2);
            }
        }
    }
}
