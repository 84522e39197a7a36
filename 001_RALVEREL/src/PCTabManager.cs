/*
 * Cycles keyboard focus through registered InputFields when Tab is pressed, in ascending tab-order
 * key. _tab_index is a position in the sorted value list, not a key.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class PCTabManager : FSMonoSingleton<PCTabManager>
    {
        private SortedDictionary<int, InputField> _inputs = new SortedDictionary<int, InputField>();

        private int _tab_index = -1;
        
        void Awake()
        {
        }
        
        public void Add(int tab_order_, InputField input_field_)
        {
            // Registering an order that already exists replaces its field.
            if (_inputs.ContainsKey(tab_order_))
            {
                _inputs.Remove(tab_order_);
            }
            _inputs.Add(tab_order_, input_field_);

            // Order 0 takes focus at once and resets the position to 0. Select runs only when the
            // field already has text, while ActivateInputField always runs.
            if (0 == tab_order_)
            {
                _tab_index = 0;
                if (false == string.IsNullOrEmpty(input_field_.text))
                    input_field_.Select();
                input_field_.ActivateInputField();            
            }
        }

        public void Del(int tab_order_, InputField input_field_)
        {
            // Removes by field identity and ignores tab_order_, so every entry holding that field
            // is removed.
            foreach (var item in _inputs.Where(kvp => kvp.Value == input_field_).ToList())
            {
                _inputs.Remove(item.Key);
            }

            // While entries remain, the position is kept and may now be past the end, which
            // IsMoveNext checks.
            if (0 == _inputs.Count)
                _tab_index = -1;
        }

        public void Selected(int tab_order_, InputField input_field_)
        {
            var list = _inputs.Values.ToList();
            // A field that is not registered yields -1, which disables Tab until a registered
            // field is selected.
            _tab_index = list.FindIndex(x => x == input_field_);
        }
        
        private void NextInputFiled()
        {
            if(_inputs.Count == 0)
                return;
            var list = _inputs.Values.ToList();

            // Wraps around: keys 0, 2 and 5 give positions 0 to 2, so from position 2 the next Tab
            // goes to position 0.
            _tab_index++;

            if (_tab_index >= list.Count)
            {
                _tab_index = 0;
            }
            if (false == string.IsNullOrEmpty(list[_tab_index].text))
                list[_tab_index].Select();
            list[_tab_index].ActivateInputField();        
        }


        private bool IsMoveNext()
        {
            if (0 > _tab_index)
            {
                return false;
            }

            var list = _inputs.Values.ToList();
            if(_tab_index >= list.Count)
            {
                return false;
            }

            // Tab moves focus only while the current field has focus.
            return list[_tab_index].isFocused;
        }

        public void Update()
        {
            if (Input.GetKeyDown(KeyCode.Tab))
            {
                if(!IsMoveNext())
                    return;

                NextInputFiled();
            }
        }
    }
}
