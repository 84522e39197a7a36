/*
 * Activates the popup but reveals its inner object only after a 0.6 second delay; disabling the
 * popup cancels any pending delay and hides that object again.
 */
using System.Collections;
using UnityEngine;

namespace RALVEREL
{
	/// <summary>
	/// Class: TableWaitPopup
	/// </summary>
	public class TableWaitPopup : MonoBehaviour
	{
		#region Field.Public
		[SerializeField]
		private GameObject _show_obj;
		#endregion
		#region Field.Private
		private Coroutine _coroutine_obj = null;
		#endregion
		#region MonoBehaviour
		private void OnDisable()
		{
			Clear();
		}
		#endregion
		#region Method.Private
		private void StopCoroutine()
		{
			if (_coroutine_obj != null)
			{
				base.StopCoroutine(_coroutine_obj);
				// Clearing the handle lets the next ShowPopup start a new delay.
				_coroutine_obj = null;
			}
		}
		
		#endregion
		#region Method.Public

		public bool ShowPopup()
		{
			if (!base.gameObject.activeSelf)
			{
				base.gameObject.SetActive(true);
			}

			// Cancelling first makes repeated calls restart the wait instead of running several
			// delays.
			StopCoroutine();
			if (_coroutine_obj == null)
			{
				_coroutine_obj = base.StartCoroutine(OnCoroutine());
			}
			return true;
		}

		public void HidePopup()
		{
			base.gameObject.SetActive(false);
		}

		public void Clear()
		{
			StopCoroutine();
			// The popup object itself stays active; only the delayed inner object is hidden.
			_show_obj.SetActive(false);
			
		}
		#endregion
		#region Coroutine
		private IEnumerator OnCoroutine()
		{
			 yield return new WaitForSeconds(0.6f);
			 _show_obj.SetActive(true);
		}

		#endregion
	}
}
