using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// Tab strip of toggles of which one is on. Turning a toggle on selects its index and raises
    /// onChange; SetSelect does the same from code, raising onChange only when asked.
    /// </summary>
    public class GGToggleGroup : MonoBehaviour
    {
        [SerializeField] private Toggle[] _toggles = new Toggle[0];
        [SerializeField] private int _select = 0;
        [SerializeField] private UnityEvent _onChange = new UnityEvent();

        public UnityEvent onChange => _onChange;

        private bool _setting;

        void Awake()
        {
            for (int i = 0; i < _toggles.Length; i++)
            {
                int idx = i;
                if (_toggles[i] == null) continue;
                _toggles[i].onValueChanged.AddListener(on =>
                {
                    if (_setting) return;
                    if (on) SetSelect(idx, true);
                    else if (idx == _select) Display(); // the selected tab stays on
                });
            }
            Display();
        }

        public int GetSelect() => _select;

        public void SetSelect(int idx_, bool notify_ = true)
        {
            _select = idx_;
            Display();
            if (notify_) _onChange?.Invoke();
        }

        void Display()
        {
            _setting = true;
            for (int i = 0; i < _toggles.Length; i++)
                if (_toggles[i] != null) _toggles[i].isOn = i == _select;
            _setting = false;
        }
    }
}
