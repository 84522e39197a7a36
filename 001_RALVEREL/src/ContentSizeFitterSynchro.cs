/*
 * Sizes its own RectTransform along each axis to the min or preferred layout size plus a margin,
 * within optional bounds, then passes the final size to OnSizeChanged and to each assigned
 * SynchroTarget. The layout system calls SetLayoutHorizontal before SetLayoutVertical, and only
 * the first clears the tracker, so both axes are registered on each pass. Fit-mode changes,
 * enabling and size changes mark this rect and every non-null target for rebuild.
 * ContentSizeFitterLayoutProperty gives each bound either as a fixed value or as a width or height
 * read from another RectTransform.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using Util;

namespace RALVEREL
{
    [ExecuteAlways]
    [RequireComponent(typeof(RectTransform))]
    [DisallowMultipleComponent]
    public class ContentSizeFitterSynchro : UIBehaviour, ILayoutSelfController
    {
        [NonSerialized]
        private RectTransform m_Rect;

        /// <summary>
        /// Records the properties this component drives so the inspector locks them. It is cleared
        /// on disable and at the start of each horizontal pass.
        /// </summary>
        private DrivenRectTransformTracker m_Tracker;

        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }

        [SerializeField]
        protected FitMode m_HorizontalFit;
        [SerializeField]
        protected FitMode m_VerticalFit;
        
        public FitMode horizontalFit
        {
            get { return m_HorizontalFit; }
            // SetStruct returns true only on a real change, so assigning the current mode triggers
            // no rebuild.
            set { if (SetStruct(ref m_HorizontalFit, value)) SetDirty(); }
        }
        
        public FitMode verticalFit
        {
            get { return m_VerticalFit; }
            set { if (SetStruct(ref m_VerticalFit, value)) SetDirty(); }
        }

        [Space]
        [SerializeField]
        protected ContentSizeFitterLayoutProperty _minWidth;
        [SerializeField]
        protected ContentSizeFitterLayoutProperty _minHeight;
        [SerializeField]
        protected ContentSizeFitterLayoutProperty _maxWidth;
        [SerializeField]
        protected ContentSizeFitterLayoutProperty _maxHeight;
        /// <summary>
        /// Added to the measured size before the bounds are applied.
        /// </summary>
        [SerializeField]
        protected float _marginWidth;
        [SerializeField]
        protected float _marginHeight;

        public float MinWidth => _minWidth.Value;
        public float MinHeight => _minHeight.Value;
        public float MaxWidth => _maxWidth.Value;
        public float MaxHeight => _maxHeight.Value;

        private static bool SetStruct<T>(ref T currentValue, T newValue) where T : struct
        {
            if (EqualityComparer<T>.Default.Equals(currentValue, newValue))
                return false;

            currentValue = newValue;
            return true;
        }

        private RectTransform rectTransform
        {
            get
            {
                if (m_Rect == null)
                    m_Rect = GetComponent<RectTransform>();
                return m_Rect;
            }
        }

        /// <summary>
        /// Each target gets every size this component applies; unassigned entries are skipped.
        /// </summary>
        [Space]
        [SerializeField]
        private System.Collections.Generic.List<SynchroTarget> synchros = new System.Collections.Generic.List<SynchroTarget>();
        
        /// <summary>
        /// Raised once per fitted axis with the final size, and never for an Unconstrained axis.
        /// </summary>
        [Space]
        public UnityEvent<RectTransform.Axis, float> OnSizeChanged;

        protected ContentSizeFitterSynchro()
        {}

        protected override void OnEnable()
        {
            base.OnEnable();
            SetDirty();
        }

        /// <summary>
        /// Clearing the tracker hands size control back to the rect. Marking this rect and each
        /// target for rebuild lets them lay out again without this driver.
        /// </summary>
        protected override void OnDisable()
        {
            m_Tracker.Clear();
            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
            
            foreach (var synchro in synchros)
            {
                if( synchro != null )
                {
                    LayoutRebuilder.MarkLayoutForRebuild(synchro.RectTransform);
                }
            }
                
            base.OnDisable();
        }
        
        protected override void OnRectTransformDimensionsChange()
        {
            SetDirty();
        }

        private void HandleSelfFittingAlongAxis(int axis)
        {
            FitMode fitting = (axis == 0 ? horizontalFit : verticalFit);
            if (fitting == FitMode.Unconstrained)
            {
                // Keep a reference to the tracked transform, but don't control its properties:
                m_Tracker.Add(this, rectTransform, DrivenTransformProperties.None);
                return;
            }

            // Only the sizeDelta of the fitted axis is driven, so the other axis stays editable.
            m_Tracker.Add(this, rectTransform, (axis == 0 ? DrivenTransformProperties.SizeDeltaX : DrivenTransformProperties.SizeDeltaY));

            // Set size to min or preferred size
            if (fitting == FitMode.MinSize)
            {
                // m_Rect is already set here because rectTransform was read on the tracker line
                // above. The clamped size is applied with the current anchors, then sent to the
                // event and to each assigned target.
                var size = ClampSize(LayoutUtility.GetMinSize(m_Rect, axis), axis);
                rectTransform.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, size);
                
                OnSizeChanged?.Invoke( (RectTransform.Axis)axis, size);

                foreach (var synchro in synchros)
                {
                    if (synchro.IsAssigned())
                    {
                        synchro.Synchro((RectTransform.Axis)axis, size);
                    }
                }
            }
            else
            {
                // Same steps as MinSize, starting from the preferred size instead.
                var size = ClampSize(LayoutUtility.GetPreferredSize(m_Rect, axis), axis);
                rectTransform.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, size);
                
                OnSizeChanged?.Invoke( (RectTransform.Axis)axis, size);
                
                foreach (var synchro in synchros)
                {
                    if (synchro.IsAssigned())
                    {
                        synchro.Synchro((RectTransform.Axis)axis, size);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the axis margin, then bounds the result. Example: a preferred width of 180 with
        /// margin 20 gives 200, and with min 100 and max 150 enabled the result is 150. If both
        /// bounds are on and min exceeds max, the width branch returns max and the height branch
        /// returns min, skipping the clamp. With one bound, only that side applies; with none, size
        /// plus margin is returned.
        /// </summary>
        private float ClampSize(float size, int axis)
        {
            if (axis == 0)
            {
                size += _marginWidth;
                
                if( _maxWidth.IsEnable && _minWidth.IsEnable ) 
                {
                    if( _minWidth.Value > _maxWidth.Value) 
                    {
                        return _maxWidth.Value;
                    }

                    size = Math.Clamp(size, _minWidth.Value, _maxWidth.Value);
                }
                else if( _maxWidth.IsEnable ) 
                {
                    size = Math.Min(size, _maxWidth.Value);
                }
                else if( _minWidth.IsEnable ) 
                {
                    size = Math.Max(size, _minWidth.Value);
                }
            }
            else
            {
                size += _marginHeight;
                
                if( _maxHeight.IsEnable && _minHeight.IsEnable )
                {
                    if( _minHeight.Value > _maxHeight.Value) 
                    {
                        return _minHeight.Value;
                    }

                    size = Math.Clamp(size, _minHeight.Value, _maxHeight.Value);
                }
                else if( _maxHeight.IsEnable ) 
                {
                    size = Math.Min(size, _maxHeight.Value);
                }
                else if( _minHeight.IsEnable ) 
                {
                    size = Math.Max(size, _minHeight.Value);
                }
            }

            return size;
        }

        /// <summary>
        /// The tracker is cleared only here. The layout system runs this before SetLayoutVertical,
        /// so the vertical entry is added after the clear and both stay registered until the next
        /// pass.
        /// </summary>
        public virtual void SetLayoutHorizontal()
        {
            m_Tracker.Clear();
            HandleSelfFittingAlongAxis(0);
        }

        public virtual void SetLayoutVertical()
        {
            HandleSelfFittingAlongAxis(1);
        }

        /// <summary>
        /// Skipped while inactive or disabled. Otherwise it queues a rebuild for this rect and each
        /// non-null target so they resize together.
        /// </summary>
        protected void SetDirty()
        {
            if (!IsActive())
                return;

            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
            
            foreach (var synchro in synchros)
            {
                if( synchro != null )
                {
                    LayoutRebuilder.MarkLayoutForRebuild(synchro.RectTransform);
                }
            }
        }
    }
    
    /// <summary>
    /// One bound: off when its type is None, otherwise a fixed number or a measurement of another
    /// RectTransform.
    /// </summary>
    [Serializable]
    public class ContentSizeFitterLayoutProperty 
    {
        public bool IsEnable => _type != EClampSizeType.None;

        [SerializeField]
        private EClampSizeType _type;
        
        [SerializeField]
        private RectTransform _target;
        
        [SerializeField]
        private float _value;
        
        /// <summary>
        /// Evaluated on every read, so a target's current width or height is used at clamping time.
        /// Returns 0 for None or for an unassigned target.
        /// </summary>
        public float Value
        {
            get
            {
                switch (_type)
                {
                    case EClampSizeType.Value:
                        return _value;

                    case EClampSizeType.TargetWidth:
                    {
                        if (_target.IsAssigned()) return _target.rect.width;
                        break;
                    }

                    case EClampSizeType.TargetHeight:
                    {
                        if (_target.IsAssigned()) return _target.rect.height;
                        break;
                    }
                }

                return 0;
            }
        }
    }
}
