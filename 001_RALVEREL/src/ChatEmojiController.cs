/*
 * Keeps one chat bubble per seat location and routes seat messages to them. Initialize scales each
 * location's bubble anchor by the table scale, creates a bubble under it and places them all.
 * _offset then rotates which location each bubble sits at, while GetDisplaySeatIdx undoes the same
 * rotation, so a seat's messages keep reaching the bubble now at its location. ConvertSeat must
 * follow each table rotation, and Clear destroys the bubbles so Initialize can rebuild them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
	public class ChatEmojiController : GameControllerBase
	{
		/// <summary>
		/// Rotation applied to the bubbles, kept within 0 to SeatCount - 1 by ConvertSeat.
		/// </summary>
		private int _offset;
		
		private List<PlayerSeat_ChatEmoji> _chatEmojis = new List<PlayerSeat_ChatEmoji>();

		public override void Initialize(GameTable gameTable)
		{
			base.Initialize(gameTable);

			for (int i = 0, cnt = SeatCount; i < cnt; i++)
			{
				var sl = _locationContainer.GetSeatLocation(i);
				DataManager.DisplayInfo info = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
				if (info != null)
				{
					float fscale = info.GetTableScale(App.IsHorizontal());
					// The anchor's x and y are multiplied in place by the scale, and z is set to
					// 0.
					sl.ChatEmoji.localPosition = new Vector3(sl.ChatEmoji.localPosition.x * fscale, sl.ChatEmoji.localPosition.y * fscale, 0);
				}

				var item = Instantiate<PlayerSeat_ChatEmoji>(_gamePrefab.ChatEmoji, sl.ChatEmoji,
					sl.ChatEmoji.position);
				item.SetActive(true);
				_chatEmojis.Add(item);
			}

			UpdatePosition();
		}

		private void UpdatePosition()
		{
			// offset 크기를 뺄 것이 아니라 더할 것.
			for (int i = 0, cnt = SeatCount; i < cnt; i++)
			{
				// Bubble i moves to location (i + _offset) % SeatCount. With 6 seats and _offset
				// 2, bubble 0 sits at location 2 and bubble 5 at location 1.
				int seat_idx = (i + _offset) % SeatCount;

				_chatEmojis[i].transform.SetParent(_locationContainer.GetSeatLocation(seat_idx).ChatEmoji);
				_chatEmojis[i].transform.localScale = Vector3.one;
				// Resetting scale and position snaps the bubble onto its new anchor.
				_chatEmojis[i].transform.localPosition = Vector3.zero;
				
				if (App.IsHorizontal())
				{
					// In horizontal layout only, the bubble points left or right at the listed
					// location indices for each seat count and otherwise stays center. Seat counts
					// outside 2 to 9 always stay center.
					var type = PlayerSeat_ChatEmoji._e_direction_type.center;

					switch (SeatCount)
					{
						case 2:
							if (1 == seat_idx)
							{
								type = PlayerSeat_ChatEmoji._e_direction_type.left;
							}
							break;
						case 3:
							if (0 == seat_idx)
							{
								type = PlayerSeat_ChatEmoji._e_direction_type.left;
							}
							else if (2 == seat_idx)
							{
								type = PlayerSeat_ChatEmoji._e_direction_type.right;
							}
							break;
						case 4:
							if (3 == seat_idx)
							{
								type = PlayerSeat_ChatEmoji._e_direction_type.left;
							}
							break;
						case 5:
							if (0 == seat_idx)
							{
								type = PlayerSeat_ChatEmoji._e_direction_type.left;
							}
							else if (4 == seat_idx)
							{
								type = PlayerSeat_ChatEmoji._e_direction_type.right;
							}
							break;
						case 6:
							if (5 == seat_idx)
							{
								type = PlayerSeat_ChatEmoji._e_direction_type.left;
							}
							break;
						case 7:
							if (5 == seat_idx)
							{
								type = PlayerSeat_ChatEmoji._e_direction_type.right;
							}
							else if (6 == seat_idx)
							{
								type = PlayerSeat_ChatEmoji._e_direction_type.right;
							}
							break;
						case 8:
							if (6 == seat_idx)
							{
								type = PlayerSeat_ChatEmoji._e_direction_type.right;
							}
							else if (7 == seat_idx)
							{
								type = PlayerSeat_ChatEmoji._e_direction_type.right;
							}
							break;
						case 9:
							if (0 == seat_idx)
							{
								type = PlayerSeat_ChatEmoji._e_direction_type.right;
							}
							else if (6 == seat_idx)
							{
								type = PlayerSeat_ChatEmoji._e_direction_type.right;
							}
							else if (7 == seat_idx)
							{
								type = PlayerSeat_ChatEmoji._e_direction_type.right;
							}
							else if (8 == seat_idx)
							{
								type = PlayerSeat_ChatEmoji._e_direction_type.right;
							}
							break;
					}

					_chatEmojis[i].SetDirectionType(type);
				}
			}
		}

		private int GetDisplaySeatIdx(int seat_idx_)
		{
			// Adding SeatCount keeps the sum non-negative before the modulo. With arrange seat 2,
			// seat 3, _offset 1 and 6 seats, (2 + 3 - 1 + 6) % 6 = 4, and bubble 4 sits at
			// location (4 + 1) % 6 = 5, which is the arrange seat plus the seat index.
			return (_tableInfo.GetArrangeSeat() + seat_idx_ - _offset + SeatCount) % SeatCount;
		}
		public void ShowMsg(sbyte seat_idx_, gcd._e_chat type_, string msg_)
		{
			int idx = GetDisplaySeatIdx(seat_idx_);
			_chatEmojis[idx].Display(type_, msg_);
		}

		public void SeatInShowMsg(gcs_play.P_Chat_INFO pk_)
		{
			int idx = GetDisplaySeatIdx(pk_.seat_idx);
			_chatEmojis[idx].SeatInDisplay(pk_);
		}

		public void ShowAIIMsg(int seat_idx_, int aii_type_)
		{
			int idx = GetDisplaySeatIdx(seat_idx_);

			// An out-of-range index or a destroyed bubble makes the call return quietly.
			PlayerSeat_ChatEmoji obj = idx < _chatEmojis.Count ? _chatEmojis[idx] : null;
			if (false == Util.UnityObjectExtensions.IsAssigned(obj))
			{
				return;
			}

			// aii_type_ 1 picks the msg_ai_insued text, and any other value picks the declined
			// text.
			obj.DisplayAIIMsg(1 == aii_type_ ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_ai_insued") : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_ai_declined"), aii_type_);
		}

		public void ShowRitMsg(int seat_idx_, string msg_, string icon_name_)
		{
			int idx = GetDisplaySeatIdx(seat_idx_);

			PlayerSeat_ChatEmoji obj = idx < _chatEmojis.Count ? _chatEmojis[idx] : null;
			if (false == Util.UnityObjectExtensions.IsAssigned(obj))
			{
				return;
			}

			obj.DisplayRITMsg(msg_, icon_name_);
		}

		public void HideRitMsg(int seat_idx_)
		{
			int idx = GetDisplaySeatIdx(seat_idx_);

			PlayerSeat_ChatEmoji obj = idx < _chatEmojis.Count ? _chatEmojis[idx] : null;
			if (false == Util.UnityObjectExtensions.IsAssigned(obj))
			{
				return;
			}

			obj.Hide();
		}

		public void HideAll()
		{
			foreach (var chatEmoji in _chatEmojis)
			{
				chatEmoji.Hide();
			}
		}

		/// <summary>
		/// offset_은 메인 플레이어가 left에 올 수 있도록 돌아가야 할 값
		/// </summary>
		/// <param name="prev_offset_"></param>
		/// <param name="offset_"></param>
		public void ConvertSeat(int prev_offset_, int offset_)
		{
			// Adds the forward distance between the two offsets. With prev 4, new 1 and 6 seats,
			// (1 - 4 + 6) % 6 = 3, so _offset grows by 3 and wraps.
			int sub = ((offset_ - prev_offset_) + SeatCount) % SeatCount;
			_offset = (_offset + sub) % SeatCount;
			UpdatePosition();
		}

		public override void Clear()
		{
			foreach (var chatEmoji in _chatEmojis)
			{
				UnityEngine.Object.Destroy(chatEmoji.gameObject);
			}
			// Emptying the list after destroying the bubbles keeps later calls from indexing
			// destroyed objects.
			_chatEmojis.Clear();
		}

		public override void Refresh(bool forDisplay = false)
		{
			
		}

		public override void ClearAllAni()
		{
		
		}

		public override void ClearStageEnd()
		{
			
		}
	}
} // namespace RALVEREL
