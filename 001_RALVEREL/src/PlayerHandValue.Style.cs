/*
 * Holds one serializable height that PlayerHandValue applies to its rect.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public partial class PlayerHandValue
    {
	    [Serializable]
	    public class Style
	    {
		    [SerializeField] public float Height;
	    }
    }
}
