/*
 * Base for UI elements that switch between a normal style and an expanded style of type T. Expand
 * applies the chosen style through DoStyle, but only when the expanded state actually changes.
 * With forceSet, it always records the state and applies the style through SetStyle instead.
 */
using UnityEngine;

namespace RALVEREL
{
    public class UIExpandableStyle
    {

    }
    public abstract class UIExpandable<T> : UIMonoBehaviour where T : UIExpandableStyle
    {
        [SerializeField]
        protected T _styleNormal;

        [SerializeField]
        protected T _styleExpanded;

        private bool _isExpanded;

        protected abstract void DoStyle(T style);
        protected abstract void SetStyle(T style);

        #region private

        private T GetStyle(bool isExpand)
        {
            if (!isExpand)
                return _styleNormal;

            return _styleExpanded;
        }

        #endregion

        #region public

        public virtual void Expand(bool isExpand, bool forceSet = false)
        {
            if (forceSet)
            {
                _isExpanded = isExpand;
                SetStyle(this.GetStyle(isExpand));
                return;
            }

            // Without forceSet, asking for the current state again does nothing.
            if (_isExpanded == isExpand)
                return;

            _isExpanded = isExpand;

            DoStyle(this.GetStyle(isExpand));
        }

        #endregion
    }
}
