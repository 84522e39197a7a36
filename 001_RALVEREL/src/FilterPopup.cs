/*
 * Builds a single-choice list popup. ShowPopup reads a preselected index, a completion callback
 * and a FilterInfo from the popup parameters, then creates one FilterItem row per data entry under
 * the scroll content. FilterItem.SetUI fills a row's texts, optional sprite and sort arrows from
 * one entry. Each row's toggle records its index as the selection. The content is sized to fit
 * every row, the scroll snaps to the selected row, and the complete button hands the selected
 * index to the callback before closing.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    public class FilterItem : MonoBehaviour
    {
        [SerializeField]
        Toggle _toggle;
        [SerializeField]
        Text[] _fieldTexts;
        [SerializeField]
        GameObject[] _upArrows;
        [SerializeField]
        GameObject[] _downArrows;
        [SerializeField]
        Image[] _images;

        public void SetUI(bool isOn, FilterInfo.Data data, UnityAction<bool> onChange)
        {
            // The listener is attached before isOn is set, so the initial assignment can already
            // call onChange if it changes the toggle state. Each call to SetUI adds one more
            // listener.
            _toggle.onValueChanged.AddListener(onChange);
            _toggle.isOn = isOn;
            foreach (var item in _fieldTexts)
            {
                item.text = data.field;
            }
            foreach (var item in _images)
            {
                // A row without a sprite hides every image. Otherwise each image takes the
                // sprite's native size and is then scaled uniformly by spriteScale.
                if (data.sprite == null)
                {
                    item.gameObject.SetActive(false);
                }
                else
                {
                    item.gameObject.SetActive(true);
                    item.sprite = data.sprite;
                    item.SetNativeSize();
                    item.rectTransform.localScale = Vector3.one * data.spriteScale;
                    item.rectTransform.UpdateHeightConsumeScale();
                    item.rectTransform.UpdateWidthConsumeScale();
                }
            }
            foreach (var item in _upArrows)
            {
                // An order of 1 shows the up arrows and 2 shows the down arrows; any other value,
                // such as 0, hides both.
                item.SetActive(data.order == 1);            
            }
            foreach (var item in _downArrows)
            {
                item.SetActive(data.order == 2);
            }
        }
    }

    public class FilterPopup : BottomPopupMonoBehaviour
    {
        [SerializeField]
        GameObject _prefab;
        [SerializeField]
        ScrollRect _scroll;
        [SerializeField]
        Button _completeButton;
        [SerializeField]
        Text _titleText;

        UnityAction<int> _onComplete;        

        /// <summary>
        /// -1 means no row is selected until ShowPopup overwrites it from the parameters.
        /// </summary>
        int _selectIdx = -1;

        public FilterPopup() : base(PopupController.PopupType.Filter) { }

        public override bool ShowPopup()
        {
            var rectTransform = transform.GetComponent<RectTransform>();
            rectTransform?.SetOffsets(0, 0, 0, 0);

            _selectIdx = _vParam.GetInt("selectIdx");
            _onComplete = _vParam.GetObject("onComplete") as UnityAction<int>;
            var filterInfo = _vParam.GetObject("filterInfo") as FilterInfo;
           
            _titleText.text = filterInfo.title;

            for (int i = 0; i < filterInfo.data.Length; i++)
            {
                // A per-iteration copy, so each lambda keeps its own row index; capturing i
                // directly would give every lambda the value i has after the loop ends.
                var idx = i;
                var itemGo =  Instantiate(_prefab, _scroll.content);
                itemGo.SetActive(true);
                var item = itemGo.GetComponent<FilterItem>();
                item.SetUI(_selectIdx == idx, filterInfo.data[i], isOn =>
                {
                    // Turning a toggle off leaves _selectIdx unchanged, so it always holds the
                    // last row switched on, or the passed-in index if none was.
                    if (isOn)
                    {
                        _selectIdx = idx;
                    }
                });
            }

            var vGroup = _scroll.content.GetComponent<VerticalLayoutGroup>();
            // Height is rows × (row height + spacing) minus one spacing, because spacing only sits
            // between rows. For example, 3 rows of 100 with spacing 10 give 3×110−10 = 320. Zero
            // rows give −spacing, which is clamped to 0.
            _scroll.content.SetSizeDeltaY(Mathf.Max(0, (_prefab.GetComponent<RectTransform>().sizeDelta.y + vGroup.spacing) * filterInfo.data.Length - vGroup.spacing));
            _scroll.Snap(_selectIdx, filterInfo.data.Length, 1, 0.5f);

            _completeButton.onClick.AddListener(() =>
            {
                _onComplete.Invoke(_selectIdx);
                OnClickClose();
            });

            return true;
        }       
    }
}
