/*
 * Lets the user pick three options: an item type, an order and a period. Each option is one toggle
 * among the children of a ToggleGroup, and its value is the child index. ShowPopup reads the three
 * starting indices and a completion callback from the popup parameters and switches on the
 * matching children. OnClickConfirm maps each group's active toggle back to its child index and
 * passes all three to the callback before closing. The confirm listener is attached once in Start
 * rather than on every show.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    public class FilterTradeCreditPopup : BottomPopupMonoBehaviour
    {
        [SerializeField]
        Button _completeButton;

        [SerializeField]
        ToggleGroup _typeGroup;
        [SerializeField]
        ToggleGroup _orderGroup;
        [SerializeField]
        ToggleGroup _periodGroup;

        UnityAction<int, int, int> _onComplete;

        public FilterTradeCreditPopup() : base(PopupController.PopupType.FilterTradeCredit) {}

        protected override void Start()
        {
            base.Start();
            _completeButton.onClick.AddListener(OnClickConfirm);
        }

        public override bool ShowPopup()
        {
            var rectTransform = transform.GetComponent<RectTransform>();
            rectTransform?.SetOffsets(0, 0, 0, 0);

            _onComplete = _vParam.GetObject("onComplete") as UnityAction<int, int, int>;

            int type = _vParam.GetInt("type");
            int order = _vParam.GetInt("order");
            int period = _vParam.GetInt("period");

            // Each index must be below its group's child count, or GetChild throws, and every
            // child must carry a Toggle component.
            _typeGroup.transform.GetChild(type).GetComponent<Toggle>().isOn = true;
            _orderGroup.transform.GetChild(order).GetComponent<Toggle>().isOn = true;
            _periodGroup.transform.GetChild(period).GetComponent<Toggle>().isOn = true;
            return true;
        }

        void OnClickConfirm()
        {
            int itemType = 0;
            int orderType = 0;
            int period = 0;

            var selectedToggle = _typeGroup.GetFirstActiveToggle();
            for (int i = 0; i < _typeGroup.transform.childCount; i++)
            {
                // The index stays 0 unless the active toggle is a direct child of the group.
                if (_typeGroup.transform.GetChild(i) == selectedToggle.transform) itemType = i;
            }

            selectedToggle = _orderGroup.GetFirstActiveToggle();
            for (int i = 0; i < _orderGroup.transform.childCount; i++)
            {
                if (_orderGroup.transform.GetChild(i) == selectedToggle.transform) orderType = i;
            }

            selectedToggle = _periodGroup.GetFirstActiveToggle();
            for (int i = 0; i < _periodGroup.transform.childCount; i++)
            {
                if (_periodGroup.transform.GetChild(i) == selectedToggle.transform) period = i;
            }

            // Arguments go in the order type, order, period, matching the parameter names read in
            // ShowPopup.
            _onComplete.Invoke(itemType, orderType, period);
            ClosePopup();
        }


    }
}
