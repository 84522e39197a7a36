/*
 * Panel of commands that trigger splash effects by hand. Each button method picks an item index
 * and whether the local seat throws, and _Play builds a random sender and target set. A throw from
 * the local seat goes through ReadyLaunch and then AimTargets, while one from another seat goes
 * straight to Play with the chosen sender. Indices 0..3 are turned back into raw ids with
 * ItemIdConverter.Revert, and Awake starts the panel shrunk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RALVEREL.Splash
{
	public class SplashCommands : MonoBehaviour
	{
		[SerializeField]
		private SplashSystemBehaviour system;
		[SerializeField]
		private GameObject nodeShrinked;
		[SerializeField]
		private GameObject nodeExpanded;

		private void Awake()
		{
			Shrink();
		}

		public void Expand()
		{
			nodeShrinked.SetActive(false);
			nodeExpanded.SetActive(true);
		}

		public void Shrink()
		{
			nodeShrinked.SetActive(true);
			nodeExpanded.SetActive(false);
		}

		public void Bucket_FromMe()
		{
			_Play(0, true);
		}

		public void Bucket_FromElse()
		{
			_Play(0, false);
		}

		public void Egg_FromMe()
		{
			_Play(1, true);
		}

		public void Egg_FromElse()
		{
			_Play(1, false);
		}

		public void Cigar_FromMe()
		{
			_Play(2, true);
		}

		public void Cigar_FromElse()
		{
			_Play(2, false);
		}

		public void Punch_FromMe()
		{
			_Play(3, true);
		}

		public void Punch_FromElse()
		{
			_Play(3, false);
		}

		public void StopAll()
		{
			system.OnTerminate();
		}

		private void _Play(int itemId, bool fromMe)
		{
			// The fromMe path reads MySeatId.Value and the other path compares against it, so
			// nothing plays without a local seat.
			if (!system.TargetController.MySeatId.HasValue)
			{
				Debug.LogError($"MySeatId is not exist");
				return;
			}

			// Random.Range's int upper bound is exclusive, so the requested count is 2 to 5.
			OutTargetRandomTargets(out var from, out var to, UnityEngine.Random.Range(2, 6), fromMe);
			if (!from.HasValue || to == null)
			{
				return;
			}

			if (fromMe)
			{
				system.ReadyLaunch(system.ItemIdConverter.Revert(itemId));
				system.AimTargets(to);
			}
			else
			{
				system.Play(system.ItemIdConverter.Revert(itemId), from.Value, to);
			}
		}

		private void OutTargetRandomTargets(out sbyte? from, out List<sbyte> to, int targetCount, bool fromMe)
		{
			int seatCount = system.TargetController.SeatCount;
			if (seatCount <= 1)
			{
				from = null;
				to = null;
				return;
			}

			// Clamps the count to the range 2 to seatCount; for example, 5 requested with 3 seats
			// gives 3. Slot 0 is the sender, so that yields targetCount-1 targets, here 2.
			targetCount = Math.Min(seatCount, Math.Max(2, targetCount));

			sbyte[] array = new sbyte[seatCount];
			for (sbyte b = 0; b < seatCount; b = (sbyte)(b + 1))
			{
				array[b] = b;
			}
			Util.Shuffle(array, 3);

			sbyte? mySeatId = system.TargetController.MySeatId;
			if (fromMe)
			{
				bool flag = false;
				// The search starts at 1 because a local seat already in slot 0 needs no swap.
				for (int i = 1; i < array.Length; i++)
				{
					if (mySeatId == array[i])
					{
						flag = true;
						(array[0], array[i]) = (array[i], array[0]);
						break;
					}
				}

				// Not found means the local seat is already in slot 0 (a no-op write) or lies
				// outside 0..seatCount-1, in which case it overwrites slot 0's seat.
				if (!flag)
				{
					array[0] = mySeatId.Value;
				}
			}
			else if (array[0] == mySeatId)
			{
				// For another sender, the local seat moves from slot 0 to slot 1, so the sender is
				// someone else while the local seat stays among the targets.
				var temp = array[0];
				array[0] = array[1];
				array[1] = temp;
			}

			from = array[0];
			if (targetCount == 0)
			{
				to = null;
				return;
			}

			List<sbyte> list = new List<sbyte>();
			// Targets are slots 1 to targetCount-1; for example, targetCount 3 gives array[1] and
			// array[2].
			for (int j = 1; j < targetCount; j++)
			{
				list.Add(array[j]);
			}
			to = list;
		}
	}
}
