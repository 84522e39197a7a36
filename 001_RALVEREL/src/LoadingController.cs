/*
 * Controls whether a loading overlay is visible. Each frame, Update asks check_loading whether the
 * overlay should show and sets the GameObject's active state to match. Update only runs while the
 * object is active, so that polling can hide the overlay, but showing it goes through show or
 * show_manual. show_manual also sets the manual flag and can start a timeout coroutine that raises
 * a connection-failed yes/no box, where No quits the app. Each open and close is written to RUM
 * logging.
 */
using DG.Tweening;

using RALVEREL.Rum;

using Localization;

using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LoadingController : MonoBehaviour
    {
        private bool _manual_show = false;
        private bool _show_loading = false;

        private Coroutine _coroutine = null;

        private void Awake()
        {
    		GlobalFunction.SetTransform(transform);
    	}

        private void OnEnable()
        {
            RumHelper.WriteInfo(RumLogData.Create_Popup("LoadingController", Popup.Event.Open, EventState.Succeeded));
    	}

    	private void OnDisable()
    	{
    		// Clearing the flag means the next activation starts from hidden, and Update sets it
    		// again on the first frame where check_loading is true.
    		_show_loading = false;

    		RumHelper.WriteInfo(RumLogData.Create_Popup("LoadingController", Popup.Event.Close, EventState.Succeeded));
    	}

        System.Collections.IEnumerator doConnectionFailed(string msg_, float delayTime)
        {
            // With the default delay, the box appears after 11 seconds. msg_ travels as the box's
            // callback data and is not displayed.
            yield return Yielders.WaitForSeconds(delayTime);

            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                E_MESSAGEBOX_TYPE.YESNO,
                LocalizationService.Instance.GetTextByKey("title_notice"),
                LocalizationService.Instance.GetTextByKey("msg_connection_failed").ParceNewLine(),
                LocalizationService.Instance.GetTextByKey("btn_confirm"),
                LocalizationService.Instance.GetTextByKey("btn_exit"),
                OnConfirmPopup,
                msg_);
        }

        public void OnConfirmPopup(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            // Only No quits, while Yes just dismisses the box and the overlay stays as it is.
            if (E_BUTTON_TYPE.No == returnCode)
            {
                App.ApplicationQuit();
            }
        }

        /// <summary> 굳이 interface 사용 안하는 loading은 이렇게 </summary>
        public void show_manual(bool show_, string msg_, bool check_timeout_yn_, float delayTime = 11f)
        {
            // The flag has to be set before show(), because outside the lobby check_loading
            // returns only this flag.
            _manual_show = show_;

            // Any earlier timeout is stopped, so repeated calls restart the timer. ClearCoroutine
            // also resets LogLevel to 0, and the show branch then sets it to -1.
            ClearCoroutine();

            if (show_)
            {
                show();
                HSDebug.LogLevel = -1;

                if (check_timeout_yn_)
                {
                    _coroutine = StartCoroutine(doConnectionFailed(msg_, delayTime));
                }
            }
            else
            {
                gameObject.SetActive(false);
            }

            
        }


        void ClearCoroutine()
        {
            HSDebug.LogLevel = 0;
            if (null != _coroutine)
                StopCoroutine(_coroutine);

            _coroutine = null;
        }

        public void show()
        {
            if (check_loading())
            {
                if (!gameObject.activeSelf)
                    gameObject.SetActive(true);
            }
        }

        /// <summary> 로딩 창 안꺼짐 방지용 로딩창 노출 조건 체크 </summary>
        public bool check_loading()
        {
            // Outside the lobby scene, only an explicit show_manual(true) keeps the overlay up.
            if (!LazySingleton<SceneSystem>.Instance.Is(E_SCENE_TYPE.Lobby))
            {
                return _manual_show;
            }

            // In the lobby the result is true only when the socket is enabled and the user is
            // either not logged in or has a manual show pending. With the socket disabled it is
            // false even if the manual flag is set.
            if (LazySingleton<SocketManager>.Instance.Enabled)
            {
    			bool lobby_layout_active = false;
    			PageController pageUI = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();
    			if (null != pageUI)
    			{
    				lobby_layout_active = !pageUI.ISLobbyLayoutActive() ? true : false;
    			}

    			if (lobby_layout_active)
    			{
    				if (LazySingleton<SocketManager>.Instance.IsLogined() == false || _manual_show)
    				{
    					return true;
    				}
    			}

    			if (LazySingleton<SocketManager>.Instance.IsLogined() == false || _manual_show)
    			{
    				return true;
    			}
    		}

            return false;
        }

        void UpdateLoading()
        {
            if (_show_loading != gameObject.activeSelf)
            {
                gameObject.SetActive(_show_loading);
            }
        }

        private void Update()
        {
            bool show = false;

            show = check_loading();
            // A false result is written and applied every frame, so the overlay hides at once. A
            // true result is applied only when it differs from the stored flag.
            if (show == false)
            {
                _show_loading = show;
                UpdateLoading();
                return;
            }


            if (_show_loading != show)
            {
                _show_loading = show;
                UpdateLoading();
            }
        }
    }
}
