/*
 * One selectable export option that shows its dia cost for the chosen number of days. Initialize
 * asks ModuleDataExport, for the given club state and role, whether the option is forced and
 * whether it is visible, plus its cost per day. SetSelect keeps forced options selected and
 * reports each real change through OnSelectChanged. UpdateUI redraws the value, the colors and the
 * selected and unselected object groups.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class LobbyClubDataExportDataItem : MonoBehaviour
    {
        [SerializeField] private Button _button;
        [SerializeField] private DataExportType _type;
        [SerializeField] private Text _headerText;
        [SerializeField] private Text _valueText;

        [Header("Style")] [SerializeField] private Style _selectedStyle;

        [SerializeField] private Style _unselectedStyle;

        [Header("Go Group")] [SerializeField] private GameObjectGroup _selectedGroup;

        [SerializeField] private GameObjectGroup _unselectedGroup;

        /// <summary>
        /// A forced item stays selected whatever SetSelect is asked to do.
        /// </summary>
        private bool _forced;
        private bool _visible;
        private int _dia;
        private bool _isSelected;

        public DataExportType ExportType => _type;
        public bool IsSelected => _isSelected;

        private int _day = 1;

        public int Day
        {
            get => _day;
            set
            {
                // Changing the day count redraws the value text with the new total.
                _day = value;
                UpdateUI();
            }
        }

        /// <summary>
        /// Cost per day times the day count, e.g. 5 per day over a 7-day range gives 35.
        /// </summary>
        public int TotalDia => _dia * _day;

        public Action<bool> OnSelectChanged { get; set; }

        private void Start()
        {
            _button.onClick.AddListener(OnClickSelf);
        }

        public void Initialize(EClubState clubState, string role, int day)
        {
            _forced = ModuleDataExport.ToForced(_type, clubState, role);
            _dia = ModuleDataExport.ToDiaPerDay(_type, clubState, role);
            _visible = ModuleDataExport.ToVisible(_type, clubState, role);
            _day = day;

            _headerText.text = ModuleDataExport.ToString_Header(_type, clubState, role);

            // A forced item is selected and returns early; if it was already selected, SetSelect
            // returns without redrawing.
            if (_forced)
            {
                SetSelect(true);
                return;
            }

            UpdateUI();
        }

        private void UpdateUI()
        {
            // Hidden items are deactivated and deselected so they add nothing to a total, except
            // forced ones, which SetSelect keeps selected.
            if (!_visible)
            {
                gameObject.SetActive(false);
                SetSelect(false);
                return;
            }

            _valueText.text = GlobalFunction.DisplayNumerical(TotalDia);

            var curStyle = _isSelected ? _selectedStyle : _unselectedStyle;
            _valueText.color = curStyle.TextColor;
            _headerText.color = curStyle.TextColor;

            _selectedGroup.SetActiveAll(_isSelected);
            _unselectedGroup.SetActiveAll(!_isSelected);
        }

        private void OnClickSelf()
        {
            SetSelect(!IsSelected);
        }

        public void SetSelect(bool select)
        {
            // Forced wins over the request, so SetSelect(false) leaves a forced item selected. The
            // early return on unchanged state also ends the call chain between UpdateUI and
            // SetSelect for hidden items.
            var newSelect = _forced || select;
            if (_isSelected == newSelect)
                return;

            _isSelected = newSelect;
            OnSelectChanged?.Invoke(_isSelected);
            UpdateUI();
        }

        [Serializable]
        public class Style
        {
            [SerializeField] public Color TextColor;
        }
    }
}
