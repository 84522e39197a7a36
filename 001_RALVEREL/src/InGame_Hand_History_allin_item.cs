/*
 * Writes two strings into the action and amount texts, without any empty-value handling.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGame_Hand_History_allin_item : MonoBehaviour
{
	[SerializeField] private Text _action_text;
	[SerializeField] private Text _amount_text;

	public void ShowInfo(string action1_, string action2_)
	{
		_action_text.text = action1_;
		_amount_text.text = action2_;
	}
}
