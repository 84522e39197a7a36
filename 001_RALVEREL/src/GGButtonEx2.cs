/*
 * Button that raises one UnityEvent for each selection state (normal, highlighted, pressed,
 * selected, disabled) after the base Selectable has applied its own visuals for a transition.
 */
using UnityEngine;
using UnityEngine.UI;


[UnityEngine.AddComponentMenu("UI/GGButtonEx2")]
public class GGButtonEx2 : Button
{
	protected override void DoStateTransition(SelectionState state, bool instant) {
		base.DoStateTransition(state, instant);

		// Instant transitions return early, so listeners hear only non-instant state changes.
		if(instant)
			return;

		// The branch reads currentSelectionState rather than the state argument, and at most one
		// event fires for each transition.
		if (currentSelectionState == SelectionState.Normal)
		{
			if(null != mOnNormal)
				mOnNormal.Invoke();
		}
		else if (SelectionState.Highlighted == currentSelectionState)
		{
			if(null != mOnHighlighted)
				mOnHighlighted.Invoke();
		}
		else if (SelectionState.Pressed == currentSelectionState)
		{
			if(null != mOnPressed)
				mOnPressed.Invoke();
		}
		else if (SelectionState.Selected == currentSelectionState)
		{
			if(null != mOnSelected)
				mOnSelected.Invoke();
		}
		else if (SelectionState.Disabled == currentSelectionState)
		{
			if(null != mOnDisabled)
				mOnDisabled.Invoke();
		}
	}

	public UnityEngine.Events.UnityEvent mOnNormal = new UnityEngine.Events.UnityEvent();
	public UnityEngine.Events.UnityEvent mOnHighlighted = new UnityEngine.Events.UnityEvent();
	public UnityEngine.Events.UnityEvent mOnPressed = new UnityEngine.Events.UnityEvent();
	public UnityEngine.Events.UnityEvent mOnSelected = new UnityEngine.Events.UnityEvent();
	public UnityEngine.Events.UnityEvent mOnDisabled = new UnityEngine.Events.UnityEvent();
}
