/*
 * One outs card cell in the insurance grid. SetItem binds the index, callback, sprite and tie or
 * force markers once per enable. UpdateItem shows selection and dims deselected cards. OnClickCard
 * asks the popup's callback before flipping the look.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class item_AllinInsurance_CardInfo : MonoBehaviour
    {
        [SerializeField] private Image _card_img;
        [SerializeField] private GameObject _selected_obj = null;
        [SerializeField] private GameObject _force_selected_obj = null;
        [SerializeField] private GameObject _tie_obj = null;

        public delegate bool OnClickSelect(int idx_);

        private int _item_idx = -1;
        public bool IsInit()
        {
            return _init;
        }

        private bool _init = false;
        private void OnEnable()
        {
            // 오브젝트 풀링으로 인하여 새롭게 표시될 때마다 초기화
            _init = false;
        }

        private OnClickSelect _callback_click;
        private bool _force_selected;
        public void SetItem(int idx_, OnClickSelect callback_click_, string card_, bool tie_, bool force_selected_)
        {
            _item_idx = idx_;
            _callback_click = callback_click_;
            _force_selected = force_selected_;

            _card_img.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSprite(card_);
            _card_img.color = Color.white;

            _force_selected_obj.SetActive(force_selected_);
            SetSelect(true);

            _tie_obj.SetActive(tie_);
        }

        public void UpdateItem(bool selected_)
        {
            SetSelect(selected_);
            _card_img.color = selected_ ? Color.white : GlobalFunction.GetColor("#646464");
        }

        /// <summary>
        /// Force-selected cards show only the force marker, never the selection marker.
        /// </summary>
        private void SetSelect(bool select_)
        {
            _force_selected_obj.SetActive(_force_selected);
            _selected_obj.SetActive(_force_selected ? false : select_);
        }

        /// <summary>
        /// Locked cards ignore clicks. If the callback refuses the toggle, the look stays as it is;
        /// otherwise it flips based on the selection marker's current state.
        /// </summary>
        public void OnClickCard()
        {
            if (_force_selected)
            {
                return;
            }

            if (null != _callback_click)
            {
                if (false == _callback_click(_item_idx))
                {
                    return;
                }
            }
            UpdateItem(!_selected_obj.activeSelf);
        }
    }
}
