using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// One hand of the real-time result list: the hand number, a showdown mark and one
    /// InGameRealTimeResultItem row per winner. Rows are copied from the first row under _itemRoot
    /// (or _itemTemplate) as needed and reused; unused rows are hidden.
    /// </summary>
    public class InGameRealTimeResultGroup : MonoBehaviour
    {
        [SerializeField] private Text _stage_no_text;
        [SerializeField] private GameObject _showdownObj;
        [SerializeField] private Transform _itemRoot;
        [SerializeField] private InGameRealTimeResultItem _itemTemplate;

        private readonly List<InGameRealTimeResultItem> _items = new List<InGameRealTimeResultItem>();

        public void SetDisp(InGameRealTimeResultScroll.ModelData model_)
        {
            var hand = model_?.data;
            if (hand == null)
            {
                _stage_no_text.text = string.Empty;
                _showdownObj.SetActive(false);
                ShowRows(0);
                return;
            }

            _stage_no_text.text = string.Format("#{0}", hand.stage_no);
            _showdownObj.SetActive(hand.is_showdown);

            int count = hand.winners.Count;
            ShowRows(count);
            for (int i = 0; i < count; i++)
            {
                _items[i].SetDisp(model_._clubNo, model_._siNo, model_._isTour, hand.winners[i]);
            }
        }

        private void ShowRows(int count_)
        {
            if (_items.Count == 0)
            {
                _itemRoot.GetComponentsInChildren(true, _items);
                if (_items.Count == 0 && _itemTemplate != null)
                    _items.Add(_itemTemplate);
            }

            while (_items.Count < count_ && _items.Count > 0)
            {
                var row = Instantiate(_items[0], _itemRoot);
                _items.Add(row);
            }

            for (int i = 0; i < _items.Count; i++)
                _items[i].gameObject.SetActive(i < count_);
        }
    }
}
