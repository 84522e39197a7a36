/*
 * MonoBehaviour with only an empty constructor and no behaviour of its own.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;


namespace RALVEREL
{
	public class EditModeHHController : MonoBehaviour	
	{
	        public EditModeHHController()
	        {
	
	        }
	}
}
