/*
 * Abstract serializable base for the edit-mode classes; it declares no members.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;


namespace RALVEREL
{
	[System.Serializable]
	public abstract class EditMode
	{

	}
}
