/*
 * Serializable class with only an empty constructor; it does not derive from EditMode.
 */
using System;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;


namespace RALVEREL
{
	[System.Serializable]		
	public class EditModeSetting
	{	
		public EditModeSetting()
		{

		}
	}	
}
