using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// Check box on a button: a click flips the check mark and reports the new state through
    /// <see cref="_callback_click"/>.
    /// </summary>
    public class CheckButtonEffectEx : MonoBehaviour
    {
        [SerializeField] private Button _button;
        [SerializeField] private GameObject _check_obj;
        [SerializeField] private GameObject _uncheck_obj;

        private bool _is_check = false;

        public Action<bool> _callback_click;

        void Awake()
        {
            if (_button == null) _button = GetComponent<Button>();
            if (_button != null) _button.onClick.AddListener(OnClick);
            Display();
        }

        public void OnClick()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            SetCheck(!_is_check);
            _callback_click?.Invoke(_is_check);
        }

        public bool IsCheck() => _is_check;

        /// <summary>Sets the mark without reporting it.</summary>
        public void SetCheck(bool check_)
        {
            _is_check = check_;
            Display();
        }

        void Display()
        {
            if (_check_obj != null) _check_obj.SetActive(_is_check);
            if (_uncheck_obj != null) _uncheck_obj.SetActive(!_is_check);
        }
    }
}
