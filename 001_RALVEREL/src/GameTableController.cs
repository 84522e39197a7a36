/*
 * Declares an empty MonoBehaviour with no fields or methods of its own.
 */
using UnityEngine;
using DG.Tweening;
using LitJson;

namespace RALVEREL
{
	public class GameTableController : MonoBehaviour
	{
	}

}
