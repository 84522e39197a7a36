/*
 * Queues popups per game key so that at most one reserved popup per key is on screen at a time.
 * Reserve writes the key and an in-game flag into the popup's variant and appends the request to
 * that key's first-in, first-out list. TryShow takes the head of the list only while no popup for
 * the key is recorded as current. NotifyClose reads the key back from a closing popup's variant,
 * clears the current slot and pulls the next request. The two dictionaries are the shared state:
 * pending lists per key and the one shown entry per key.
 */
using System;
using System.Collections.Generic;

namespace RALVEREL
{
	public partial class PopupManager
	{
		public class SequenceReservation
		{
			/// <summary>
			/// Variant key under which Reserve stores the game key. NotifyClose reads it back to
			/// find which queue to advance, so the popup's variant has to keep this entry until the
			/// popup closes.
			/// </summary>
			public const string HSVariantKeySeqPopup = "seq_popup";
			/// <summary>
			/// Variant key holding true for table popups and false for the system queue under key
			/// -1. TryShow branches on it to pick the opener.
			/// </summary>
			public const string HSVariantKeyIngamePopup = "ingame_popup";

			/// <summary>
			/// Pending requests per key, in arrival order. Entries are taken from index 0, so the
			/// first one reserved is the first one shown. A key is removed from this dictionary
			/// once its last entry is taken.
			/// </summary>
			private Dictionary<long, List<Reservation>> _reservDict = new Dictionary<long, List<Reservation>>();

			/// <summary>
			/// Request currently on screen per key, or null after a close. A non-null entry blocks
			/// TryShow for that key.
			/// </summary>
			private Dictionary<long, Reservation> _currentData = new Dictionary<long, Reservation>();

			// HSVariant를 생성한 후 Reserve를 호출하면 됩니다.
			/// <summary>
			/// 팝업 출력 예약,
			/// gcKey가 -1일 경우 시스템 팝업으로 처리합니다.
			/// gcKey가 -1이 아닌 경우 gcKey 기준으로 처리된다.
			/// </summary>
			/// <param name="gcKey"></param>
			/// <param name="hsVariant"></param>
			/// <param name="depth"></param>
			/// <param name="closeCallback"></param>
			public void Reserve(long gcKey, HSVariant hsVariant, EPopupDepth depth = EPopupDepth.Normal, Action closeCallback = null)
			{
				// The key is written before any check so that the popup built from this variant
				// can hand the key back through NotifyClose.
				hsVariant.AppendLong(HSVariantKeySeqPopup, gcKey);
				int gcIndex = -1;

				// A key of -1 selects the system queue. For that key the flag is false, and
				// TryShow then uses OpenSystemPopup instead of a table controller.
				hsVariant.AppendBool(HSVariantKeyIngamePopup, !(gcKey == -1));
				if (gcKey != -1)
				{
					// For an unknown table key the request is dropped before it is queued, and the
					// caller is not told.
					var tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(gcKey);
					if (tableInfo == null)
						return;
					gcIndex = tableInfo.GetGCIndex();
				}

				Add(gcKey, new Reservation(hsVariant, depth, closeCallback));
				// A table request is tried at once only when its table is the active page;
				// otherwise it waits until something calls TryShow for the key. For -1, gcIndex
				// stays -1, so the immediate try happens only when ActivatedGCIndex is also -1.
				if (gcIndex == GameUIManager.Instance.GetPageUI().ActivatedGCIndex)
				{
					TryShow(gcKey);
				}
			}

			private void Add(long gcKey, Reservation reservation)
			{
				if (!_reservDict.ContainsKey(gcKey))
					_reservDict.Add(gcKey, new List<Reservation>());

				_reservDict[gcKey].Add(reservation);
			}

			public bool TryShow(long gcKey, Action closeCallback = null)
			{
				// Returns false and dequeues nothing when the key has no list or a popup for the
				// key is still current.
				if (
					false == _reservDict.ContainsKey(gcKey)                             // 예약데이터 없음
					|| _currentData.ContainsKey(gcKey) && _currentData[gcKey] != null   // 현재 출력중인 팝업 있음
				)
				{
					return false;
				}

				var repository = _reservDict[gcKey];

				// A list can exist but be empty after Clear, which empties it without removing the
				// key.
				if (repository.Count <= 0)
					return false;

				// The head is removed before the open attempt. A request whose table controller is
				// missing, or whose open fails, is therefore dropped and not retried.
				Reservation reservationData = repository[0];
				repository.RemoveAt(0);
				if (repository.Count == 0)
					_reservDict.Remove(gcKey);

				bool isSuccess = false;
				if (reservationData.Variant.GetBool(HSVariantKeyIngamePopup)) // 인게임 팝업
				{
					var controller = TableCommonFuction.GetTablePopupControllerByGCKey(gcKey);
					if (controller == null)
						return false;
					isSuccess = controller.OpenPopup(reservationData.Variant, reservationData.Depth, reservationData.CloseCallback);
				}
				else // 시스템 팝업
				{
					// Counts as opened when OpenSystemPopup returns a popup; that method returns
					// null for duplicates and for most creation failures.
					isSuccess = PopupManager.Instance.OpenSystemPopup(reservationData.Variant, reservationData.Depth, reservationData.CloseCallback) != null;
				}

				// Only a success fills the current slot. After a failure the slot stays empty, so
				// the next TryShow goes straight to the following entry.
				if (isSuccess)
					_currentData[gcKey] = reservationData;
				return isSuccess;
			}

			public void NotifyClose(HSVariant hsVariant)
			{
				// Clears the slot for the key stored by Reserve and then tries the next entry, so
				// closing one queued popup brings up the next one in line.
				long gcKey = hsVariant.GetLong(HSVariantKeySeqPopup);
				if (_currentData.ContainsKey(gcKey))
				{
					_currentData[gcKey] = null;
				}
				TryShow(gcKey);
			}

			/// <summary>
			/// Clears the current slot without opening the next request, so a later TryShow or
			/// NotifyClose is needed to resume the queue.
			/// </summary>
			public void ClearCurrent_AllDepth(long gcKey)
			{
				if (_currentData.ContainsKey(gcKey))
				{
					_currentData[gcKey] = null;
				}
			}

			public void TryShow_AllDepth(long gcKey)
			{
				TryShow(gcKey);
			}

			/// <summary>
			/// Drops pending entries but keeps the current slot and the now empty list, so a popup
			/// already on screen is unaffected.
			/// </summary>
			public void Clear(long gcKey)
			{
				if (!_reservDict.ContainsKey(gcKey))
					return;

				_reservDict[gcKey].Clear();
			}

			/// <summary>
			/// One queued request: the variant, depth and close callback given to Reserve, handed
			/// unchanged to the opener.
			/// </summary>
			class Reservation
			{
				public EPopupDepth Depth;
				public HSVariant Variant;
				public Action CloseCallback;

				public Reservation(HSVariant variant, EPopupDepth depth, Action closeCallback = null)
				{
					Variant = variant;
					Depth = depth;
					CloseCallback = closeCallback;
				}
			}

			EPopupDepth[] _popupDepths = { EPopupDepth.Bottom, EPopupDepth.Normal, EPopupDepth.TopMost };
		}
	}
}
