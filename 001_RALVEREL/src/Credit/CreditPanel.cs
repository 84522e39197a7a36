/*
 * Shows credit rows: a single row uses a fixed single-item view, and two or more rows are cloned
 * into a scroll view. Selection queries read the rows currently kept in _itemList. With exactly
 * two rows the content is pinned to the top and scrolling is turned off; the saved layout is
 * restored once a later call brings three or more rows.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL.Credit
{
    public class CreditPanel : MonoBehaviour
    {
        [SerializeField]
        GameObject _goItem;

        [SerializeField]
        CreditItem _singleItem;

        [SerializeField]
        ScrollRect _scrollView;

        /// <summary>
        /// Rows currently shown; it can hold _singleItem, which is reused rather than destroyed.
        /// </summary>
        readonly IList<CreditItem> _itemList = new List<CreditItem>();

        /// <summary>
        /// _isContentPinned marks that the content's original pivot and anchors are saved in the
        /// three fields below and still have to be restored.
        /// </summary>
        bool _isContentPinned;
        Vector2 _contentPivot;
        Vector2 _contentAnchorMin;
        Vector2 _contentAnchorMax;

        public void SetData(IList<CreditItem.ItemData> itemList, UnityAction itemSelectAction)
        {
            // A null or empty list returns early and leaves the previous rows and their selection
            // on screen.
            if (itemList == null || itemList.Count == 0)
                return;

            // Only cloned rows are destroyed; the single-item view is a fixed object that is
            // hidden or reused.
            foreach (var item in _itemList)
            {
                if (_singleItem != item)
                    Destroy(item.gameObject);
            }
            _itemList.Clear();

            //item count = 1
            if (1 == itemList.Count)
            {
                //accept item group
                _singleItem.gameObject.SetActive(true);
                _scrollView.transform.parent.gameObject.SetActive(false);

                _singleItem.SetData(itemList[0], itemSelectAction);
                _itemList.Add(_singleItem);
            }
            //item count = 2~
            else
            {
                //accept item group
                _singleItem.gameObject.SetActive(false);
                _scrollView.transform.parent.gameObject.SetActive(true);

                //create item
                foreach (var item in itemList)
                {
                    // Clones are parented to the scroll content and activated, since the template
                    // may be inactive.
                    var clone = Instantiate(_goItem, _scrollView.content);
                    clone.SetActive(true);

                    var itemComponent = clone.GetComponent<CreditItem>();
                    itemComponent.SetData(item, itemSelectAction);
                    _itemList.Add(itemComponent);
                }

                // Exactly two rows are pinned to the top of the content and scrolling is turned
                // off. These changes are undone when a later call brings more rows.
                if (2 == itemList.Count)
                {
                    var content = _scrollView.content;
                    // The original layout is saved only on the first pin, so repeated two-row
                    // calls don't overwrite it with the pinned values.
                    if (!_isContentPinned)
                    {
                        _contentPivot = content.pivot;
                        _contentAnchorMin = content.anchorMin;
                        _contentAnchorMax = content.anchorMax;
                        _isContentPinned = true;
                    }
                    // Pivot at bottom-centre, anchors at top-centre.
                    content.pivot = new Vector2(0.5f, 0);
                    content.anchorMin = new Vector2(0.5f, 1);
                    content.anchorMax = new Vector2(0.5f, 1);
                    _scrollView.enabled = false;
                }
                else if (_isContentPinned)
                {
                    var content = _scrollView.content;
                    content.pivot = _contentPivot;
                    content.anchorMin = _contentAnchorMin;
                    content.anchorMax = _contentAnchorMax;
                    _scrollView.enabled = true;
                    _isContentPinned = false;
                }
            }
        }

        public int GetSelectItemCount()
        {
            return _itemList.Where(x => x.IsSelect).Count();
        }

        public List<long> GetSelectItemList()
        {
            // Distinct ids of the checked rows, in row order.
            return _itemList.Where(x => x.IsSelect).Select(x => x.Id).Distinct().ToList();
        }

        public long GetPlayerChipSum()
        {
            // Sum of the chip amounts of the checked rows; 0 when none are checked.
            return _itemList.Where(x => x.IsSelect).Sum(x => x.UserChip);
        }
        public long GetPlayerChipMin()
        {
            // With no checked rows, Enumerable.Min over longs throws InvalidOperationException, so
            // at least one row must be selected.
            return _itemList.Where(x => x.IsSelect).Min(x => x.UserChip);
        }
    }
}
