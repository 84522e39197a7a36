/*
 * Turns a bool callback, such as a toggle's value change, into one of two inspector-set events:
 * _onValueTrue for true and _onValueFalse for false.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
    public class OnValueChangedBoolListener : MonoBehaviour
    {
        [SerializeField]
        private UnityEvent _onValueTrue;

        [SerializeField]
        private UnityEvent _onValueFalse;

        public void OnValueChanged(bool isOn)
        {
            if (isOn)
            {
                _onValueTrue?.Invoke();
            }
            else
            {
                _onValueFalse?.Invoke();
            }
        }
    }
}
