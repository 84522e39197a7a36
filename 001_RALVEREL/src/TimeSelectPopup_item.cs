/*
 * Displays one picker row. ShowInfo records the row's list index in _value, sets the text and
 * colour, and shows the dot only for non-empty text. ChangeColoer repeats the colour rule: white
 * when selected, grey (79/255 per channel) otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class TimeSelectPopup_item : MonoBehaviour
	{
		[SerializeField] private Text _msg_text;
		[SerializeField] private GameObject _dot_obj;
		public int _value;
		private void Awake(){}

		public void ShowInfo(bool selected_, string msg_, int idx_)
		{
			_value = idx_;
			_msg_text.text = msg_;
			if (selected_ == false)
				_msg_text.color = new Color(79.0f / 255.0f, 79.0f / 255.0f, 79.0f / 255.0f, 1.0f);
			else
				_msg_text.color = Color.white;
			
			if (null != _dot_obj)
			{
				_dot_obj.SetActive(string.IsNullOrEmpty(msg_) == false);
			}
		}

		public void ChangeColoer(bool selected_)
		{
			if (selected_ == false)
				_msg_text.color = new Color(79.0f / 255.0f, 79.0f / 255.0f, 79.0f / 255.0f, 1.0f);
			else
				_msg_text.color = Color.white;
		}
	}
}
