/*
 * Serializable EditMode subclass with only an empty constructor and no state.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;


namespace RALVEREL
{
	[System.Serializable]		
	public class EditModeRit : EditMode
	{
		public EditModeRit()
		{

		}
	}	
}
