/*
 * Queues messages and shows them one at a time as a banner that slides down, waits, then slides
 * back. Add enqueues a message and activates the object. When idle, FixedUpdate takes the next
 * message and sizes the text and banner from the DisplayInfo table. It then steps the state
 * through down_drawing, wait and up_drawing, moving _Speed units per second. The object
 * deactivates once the last queued message has slid away.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class TopUpMessageController : MonoBehaviour
	{
		[SerializeField] private Text _msg_text;
		
		private List<_s_data> _infos = new List<_s_data>();

		/// <summary>
		/// Slide speed in anchored units per second. A 200-unit banner takes 0.5 s each way.
		/// </summary>
		private float _Speed = 400.0f;

		private _e_state _state = _e_state.none;

		private _s_data _current_data;

		public struct _s_data
		{
			public string msg;

			public float waitSecs;

			public int height;

			public _s_data(string msg_, float waitSecs_)
			{
				msg = msg_;
				waitSecs = waitSecs_;
				height = 0;
			}
		}

		enum _e_state
		{
			// 노출 상태
			none,

			// 드로잉 중
			down_drawing,

			// 대기 중
			wait,

			// 사라짐 중
			up_drawing,
		}

		//==============================================================================
		private void Awake()
		{
			DataManager.DisplayInfo info = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
			if (null != info)
			{
				var rt = _msg_text.GetComponent<RectTransform>();
				rt.sizeDelta = new Vector2(info._adjustedWidth, rt.rect.height);
			}
		}

		// Use this for initialization
		private void Start()
		{
		}

		//==============================================================================
		public void Add(string msg_, float waitSecs_)
		{
			_infos.Add(new _s_data(msg_, waitSecs_));

			// The text stays hidden until FixedUpdate dequeues and fills it.
			if (false == gameObject.activeSelf)
			{
				gameObject.SetActive(true);
				_msg_text.gameObject.SetActive(false);
			}
		}

		private void FixedUpdate()
		{
			if ((_state == _e_state.none) && (_infos.Count == 0))
				return;

			if (_state == _e_state.none)
			{
				// Messages are dequeued in first-in, first-out order.
				_current_data = _infos[0];
				_infos.RemoveAt(0);
				_state = _e_state.down_drawing;
				
				_msg_text.text = _current_data.msg;
				_msg_text.gameObject.SetActive(true);

				DataManager.DisplayInfo info = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
				if (null != info)
				{
					_msg_text.GetComponent<RectTransform>().sizeDelta = new Vector2(info._adjustedWidth, _msg_text.preferredHeight);
					// The height is the text height plus the multi-tab height, and the banner
					// starts offset by it. Without DisplayInfo the height stays 0, so both slides
					// end at once.
					_current_data.height = (int)_msg_text.preferredHeight + info._multi_tab_height;
					
					var rt = gameObject.GetComponent<RectTransform>();
					rt.sizeDelta = new Vector2(info._adjustedWidth, _msg_text.preferredHeight + info._multi_tab_height);
					rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, _current_data.height);
				}
			}
			if ((_state == _e_state.down_drawing) || (_state == _e_state.up_drawing))
			{
				RectTransform rt = gameObject.GetComponent<RectTransform>();
				// Down steps subtract from y and up steps add to it.
				var pos = rt.anchoredPosition.y + _Speed * Time.deltaTime * (_state == _e_state.down_drawing ? -1 : 1);
				if (_state == _e_state.down_drawing)
				{
					if (0.0f < pos)
					{
						rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, pos);
					}
					else
					{
						rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, 0.0f);
						_state = _e_state.wait;
					}
				}
				else
				{
					if (_current_data.height > pos)
					{
						rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, pos);
					}
					else
					{
						rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, _current_data.height);
						_state = _e_state.none;
						if (_infos.Count == 0)
						{
							gameObject.SetActive(false);
						}
					}
				}
			}
			else if (_state == _e_state.wait)
			{
				// waitSecs counts down in place on the current copy, and the state flips once it
				// drops below zero.
				if (0.0f > (_current_data.waitSecs-= Time.deltaTime))
				{
					_state = _e_state.up_drawing;
				}
			}
		}
	}
}
