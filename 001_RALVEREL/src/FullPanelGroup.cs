/*
 * Keeps an inspector-serialized, ordered list of step/panel pairs and moves through them like a
 * stack of screens. MoveTo by step finds the first matching setting and delegates to MoveTo by
 * index. That method exits every panel after the target and unfocuses every panel before it. It
 * then enters, refocuses or refreshes the target, depending on whether the move goes forward or
 * back. The current index and step change only there. Before the first move the index is -1, so
 * MoveToNext opens panel 0.
 */
using System;
using UnityEngine;
using Util;

namespace RALVEREL
{
    [Serializable]
    public class FullPanelGroup<TStep, TPanel> where TPanel : FullPanelMonoBehaviour
    {
        private const int InvalidIndex = -1;

        private TStep _currentStep;
        private int _currentIndex = InvalidIndex;

        [SerializeField] private PanelSetting<TPanel, TStep>[] _settings;

        public TStep CurrentStep => _currentStep;
        public int CurrentIndex => _currentIndex;

        public PanelSetting<TPanel, TStep>[] All => _settings;

        public bool TryGetPanel<T>(TStep step, out T panel)
            where T : TPanel
        {
            // A step with no setting returns false with a null panel.
            panel = null;

            for (int i = 0, count = _settings.Length; i < count; ++i)
            {
                if (Equals(_settings[i].Step, step) == false)
                    continue;

                // If the panel is not of type T, the method returns false even though the step
                // matched. Later settings with the same step are not checked.
                var targetPanel = _settings[i].Panel as T;
                if (targetPanel == null)
                    return false;

                panel = targetPanel;
                return panel.IsAssigned();
            }

            return false;
        }

        public bool TryGetPanel(TStep step, out TPanel panel)
        {
            panel = null;

            for (int i = 0, count = _settings.Length; i < count; ++i)
            {
                if (Equals(_settings[i].Step, step) == false)
                    continue;

                panel = _settings[i].Panel;
                return panel.IsAssigned();
            }

            return false;
        }

        public void MoveTo(TStep step)
        {
            for (int i = 0, count = _settings.Length; i < count; ++i)
            {
                if (Equals(_settings[i].Step, step) == false)
                    continue;

                MoveTo(i);
                return;
            }
        }

        public void MoveTo(int index)
        {
            if (index < 0 || index >= _settings.Length)
                return;

            for (int i = 0, count = _settings.Length; i < count; ++i)
            {
                if (i > index)
                {
                    _settings[i].Panel.Exit();
                }
                else if (i < index)
                {
                    _settings[i].Panel.SetFocus(false);
                }
                else
                {
                    // When the move stays in place or goes back (current index at or past the
                    // target), the panel stays alive. It is refreshed if already focused and
                    // refocused if not. A forward move enters it. Example: current 3, target 1
                    // means panels 2 and 3 exit, panel 0 loses focus and panel 1 regains focus.
                    if (_currentIndex >= index)
                    {
                        if (_settings[i].Panel.Focused)
                            _settings[i].Panel.Refresh();
                        else
                            _settings[i].Panel.SetFocus(true);
                    }
                    else
                    {
                        _settings[i].Panel.Enter();
                    }
                }
            }

            _currentIndex = index;
            _currentStep = _settings[index].Step;
        }

        public void MoveToFirst() => MoveTo(0);
        /// <summary>
        /// From the last panel the next index is out of range, so nothing changes.
        /// </summary>
        public void MoveToNext() => MoveTo(_currentIndex + 1);
        public void MoveToLast() => MoveTo(_settings.Length - 1);
    }
}
