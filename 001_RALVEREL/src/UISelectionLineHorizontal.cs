/*
 * Positions and rounds a horizontal bar so it spans _fromX to _toX along the rect's x axis. A
 * rounded end gets a corner radius of half the bar's height and extends past its point by that
 * half. A square end extends by half the height plus _marginX. The bar's height comes from the
 * current sizeDelta and is not changed here.
 */
using MPUIKIT;
using System;
using UnityEngine;
using Util;

namespace RALVEREL
{
    [RequireComponent(typeof(MPUIKIT.MPImage))]
    public class UISelectionLineHorizontal : UIMonoBehaviour
    {
        [SerializeField] private float _fromX = 0;
        [SerializeField] private float _toX = 0;
        [SerializeField] private bool _leftRound = false;
        [SerializeField] private bool _rightRound = false;

        [SerializeField] private float _marginX = 0;

        private MPImage _mpImage;
        protected MPImage mpImage
        {
            get
            {
                // The MPImage is looked up on first use and cached. RequireComponent keeps one on
                // the object.
                if (_mpImage.IsAssigned())
                {
                    return _mpImage;
                }
                _mpImage = GetComponent<MPImage>();
                return _mpImage;
            }
        }

        public void SetDisp(float fromX, float toX, bool leftRound, bool rightRound)
        {
            _fromX = fromX;
            _toX = toX;
            _leftRound = leftRound;
            _rightRound = rightRound;
            SetDisp();
        }

        public void SetDisp()
        {
            // The swap keeps _fromX as the smaller value, so x is always the left edge.
            if (_fromX > _toX)
            {
                var t = _toX;
                var f = _fromX;
                _fromX = t;
                _toX = f;
            }

            var y = rectTransform.sizeDelta.y;

            var half = y * 0.5f;
            var rect = mpImage.Rectangle;
            rect.CornerRadius = new Vector4(_leftRound ? half : 0f, _rightRound ? half : 0f, _rightRound ? half : 0f, _leftRound ? half : 0f);
            mpImage.Rectangle = rect;

            // Example: height 20, from 100, to 200, left end rounded, right end square, margin 5.
            // Half is 10, so x = 100 - 10 = 90 and width = 100 + 20 + 5 = 125.
            var x = _leftRound ? _fromX - half : _fromX - half - _marginX;
            var width = Math.Abs(_toX - _fromX) + half * 2;
            if (!_leftRound) width += _marginX;
            if (!_rightRound) width += _marginX;
            UIUtil.SetAnchoredPosX(rectTransform, x);
            UIUtil.SetSizeDeltaX(rectTransform, width);
        }
    }
}
