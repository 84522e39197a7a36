/*
 * Writes the given message into its single text label.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGame_Hand_History_timebank_item : MonoBehaviour
{
	[SerializeField] private Text _msg_text;

	public void ShowInfo(string msg_)
	{
		_msg_text.text = msg_;
	}
}
