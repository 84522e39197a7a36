/*
 * Holds inspector-assigned references to a seat's dealer mark, betting and gain pots, player seat,
 * tooltip, and straddle bubble and label objects.
 */
using UnityEngine;

namespace RALVEREL
{
	public class SeatOriginSetting : MonoBehaviour
	{
		[SerializeField] public GameObject DealerMark;
		[SerializeField] public GameObject BettingPot;
		[SerializeField] public GameObject PlayerSeat;
		[SerializeField] public GameObject GainPot;
		[SerializeField] public GameObject ToolTip;
		[SerializeField] public GameObject StraddleBubble;
		[SerializeField] public GameObject StraddleLabel;
	}

}
