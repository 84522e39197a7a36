/*
 * Shows a guide popup whose title and description lines come from localization keys passed in the
 * popup parameters, with one prefab copy per description key. Closing goes through LeanSnap when
 * one is assigned: OnClickClose starts the swipe end, and the OnMoveEnded listener added in Start
 * closes the popup once the movement stops.
 */
using System.Collections.Generic;
using Lean.Gui;
using Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class GuidePopup : BasePopupMonoBehaviour
    {
        [SerializeField] private LeanSnap _leanSnap;
        [SerializeField] private Text _titleText;
        [SerializeField] private Transform _descParentTrans;
        [SerializeField] private GameObject _prefab;

        private long _gc_key = 0;
        
        public GuidePopup() : base(PopupController.PopupType.Guide)
        {
            
        }

        /// <summary>
        /// Returns the gc_key read in ShowPopup, or 0 before ShowPopup has run.
        /// </summary>
        public override long onGetGCKey()
        {
            return _gc_key;
        }
        
        private void Start()
        {
            if (_leanSnap.IsAssigned())
            {
                _leanSnap.OnMoveEnded.AddListener(_ => { ClosePopup(); });
            }
        }
        
        public override bool ShowPopup()
        {
            base.ShowPopup();
            
            _gc_key = _vParam.GetLong("gc_key");
            _titleText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey(_vParam.GetString("title"));

            // desc must hold a List<string>; any other object gives null from as, and the loop
            // then throws.
            var descList = _vParam.GetObject("desc") as List<string>;
            foreach (var desc in descList)
            {
                // Rows are appended under _descParentTrans on each call; existing children are
                // left in place.
                GameObject go = Instantiate(_prefab, _descParentTrans);
                go.SetActive(true);
                var txt = go.GetComponentInChildren<Text>();
                txt.text = LazySingleton<LocalizationService>.Instance.GetTextByKey(desc);
            }

            return true;
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1L);

            // Without a LeanSnap the popup closes at once; otherwise closing waits for the snap
            // movement to end.
            if (null == _leanSnap)
            {
                ClosePopup(false);
                return;
            }

            _leanSnap.OnSwipeEnd();
        }
    }
}
