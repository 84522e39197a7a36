/*
 * Serializable EditMode subclass with only an empty constructor and no state.
 */
using System;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using UnityEngine;

namespace RALVEREL
{
	[System.Serializable]
	public class EditModePot : EditMode
	{
        public EditModePot()
		{

		}
    }
}
