/*
 * Sets an action label and an optional amount label; the amount is hidden when null or empty and
 * skipped when no amount text is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGame_Hand_History_action_item : MonoBehaviour
{
    [SerializeField] private Text _action_text;
	[SerializeField] private Text _amount_text;

    public void ShowInfo(string action_, string amount_)
    {
        _action_text.text = action_;
		if (null != _amount_text)
		{
			_amount_text.gameObject.SetActive((string.IsNullOrEmpty(amount_)) ? false : true);
			_amount_text.text = amount_;
		}
    }
}
