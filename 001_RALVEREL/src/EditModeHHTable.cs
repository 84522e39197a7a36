/*
 * Serializable EditMode subclass with only an empty constructor and no state.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;


namespace RALVEREL
{
	[System.Serializable]		
	public class EditModeHHTable : EditMode
	{
		public EditModeHHTable()
		{

		}
	}	
}
