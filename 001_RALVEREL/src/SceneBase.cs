/*
 * Base for the scene scripts. On each Update it polls _noticeTimer, and when the timer is ready it
 * resets it and emits TimeSecondChanged with no payload.
 */
using UnityEngine;

namespace RALVEREL
{
	public class SceneBase : MonoBehaviour
    {
	    #region Unity Messages

	    /// <summary>
	    /// Subclasses that override Update must call this base method, or the signal stops.
	    /// </summary>
	    protected virtual void Update()
	    {
		    if (!_noticeTimer.IsReady())
		    {
			    return;
		    }

		    _noticeTimer.SetNow();
		    FSSignalService.Emit(FSSignalKeys.TimeSecondChanged, null);
	    }

	    #endregion

	    #region private

	    private RALVEREL.DateTimer _noticeTimer = new RALVEREL.DateTimer(1f, true, true);

	    #endregion
    }
}
