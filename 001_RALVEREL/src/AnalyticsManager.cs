/*
 * Builds analytics event records and posts them one by one through Api.Bi.Send.PostAsync. Each
 * AnalyticsEvent subclass sets its type and stores its argument as a string. Field initializers
 * capture time, device, platform and version when the object is created. AddEvent fills in user
 * and device_s, enqueues the event, and starts a single send loop if none is running. That loop
 * drains the queue sequentially, awaiting each post. Collection stays enabled only while the
 * PlayerPrefs key was absent at construction, and only during the first SEND_PERIOD seconds since
 * startup.
 */
#define RALVEREL_ANALYTICS
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace RALVEREL
{
    public class AnalyticsEvent
    {
        public enum AnalyticsType
        {
            Start, CreateAccount, Login, Scene, Popup, Panel, Game
        }

        public string device_s;
        public string user;
        /// <summary>
        /// Field initializers run at construction, so this is the creation time, not the send time.
        /// </summary>
        public string time = GlobalTimeManager.GetTime_ISO8601();
        public string device = GlobalFunction.GetDeviceCID();
        public _e_platform platform = GlobalFunction.GetPlatform();
        public string version = Application.version;

        public AnalyticsType type;
        public string param;

        /// <summary>
        /// Yields nothing and ends at once.
        /// </summary>
        public System.Collections.IEnumerator Run()
        {
            yield break;
        }
    }

    public class AnalyticsStart : AnalyticsEvent
    {
        public AnalyticsStart()
        {
            type = AnalyticsType.Start;
        }
    }

    public class AnalyticsCreateAccount : AnalyticsEvent {
        /// <summary>
        /// Values start at 1; only the member name is sent, because param is stored through
        /// ToString, e.g. close becomes "close".
        /// </summary>
        public enum Type
        {
            sign_up_btn = 1,
            show_popup,
            sign_up2_btn,
            password_not_match,
            get_code,
            terms_privacy,
            send,
            close,
            validation_email,
            change_code,
            change_password,
        }

        public string msg;

        /// <summary>
        /// param must be non-null since ToString is called on it; a null msg leaves msg unset.
        /// </summary>
        public AnalyticsCreateAccount(object param, object msg = null)
        {
            type = AnalyticsType.CreateAccount;
            this.param = param.ToString();
            if (msg != null)
            {
                this.msg = msg.ToString();
            }
        }
    }

    public class AnalyticsLogin : AnalyticsEvent
    {
        public enum Type {
            sign_up_btn = 1,
            email_pw_login_btn,
            facebook_login_btn,
            google_login_btn,
            forgot_password_btn,
            apple_login_btn,
            facebook_login_return_success,
            google_login_return_success,
            apple_login_return_success,
            check_maintenance_3_close,
            check_maintenance_3_cancel,
            set_Login_Init,
            set_Login_Stand_By,
            set_LS_Connect_Wait,
            set_LS_LS_Connect_Check,
            set_LS_Connect_Api,
            set_LS_Connect,
            set_LS_SendData,
            set_LS_Login,
            set_Login_Complete,
            try_connect,
            api_call_conf1,
            call_error,
            check_app_version,
            check_maintenance_1,
            maintenance,
            api_complete_1,
            check_maintenance_2,
            api_complete_failed,
        }

        public string msg;

        public AnalyticsLogin(Type param, object msg = null)
        {
            type = AnalyticsType.Login;
            this.param = param.ToString();
            if (msg != null)
            {
                this.msg = msg.ToString();
            }
        }
    }

    public class AnalyticsScene : AnalyticsEvent
    {
        public enum Type
        {
            load = 1,
            start,
            destory
        }

        public string msg;

        /// <summary>
        /// Unlike the other constructors, msg has no default and must be passed, although null is
        /// accepted.
        /// </summary>
        public AnalyticsScene(Type param, object msg)
        {
            type = AnalyticsType.Scene;
            this.param = param.ToString();
            if (msg != null)
            {
                this.msg = msg.ToString();
            }
        }
    }

    public class AnalyticsPopup : AnalyticsEvent
    {
        public AnalyticsPopup(string param)
        {
            type = AnalyticsType.Popup;
            this.param = param.ToString();
        }
    }

    public class AnalyticsPanel : AnalyticsEvent
    {
        public AnalyticsPanel(Type param)
        {
            type = AnalyticsType.Panel;
            this.param = param.ToString();
        }
    }

    public class AnalyticsGame : AnalyticsEvent
    {
        public AnalyticsGame(string param)
        {
            type = AnalyticsType.Game;
            this.param = param.ToString();
        }
    }

    public class AnalyticsManager : LazySingleton<AnalyticsManager>
    {
        private const string PREFS_KEY = "RALVEREL_ANALYTICS";
        /// <summary>
        /// 1800 seconds of Time.realtimeSinceStartup, i.e. 30 minutes; after that AddEvent drops
        /// events and SendAsync clears the queue.
        /// </summary>
        private const float SEND_PERIOD = 1800;

        public AnalyticsManager()
        {
            // Enabled only when the key is not yet stored; the constructor then writes it, so an
            // instance that finds the key stays disabled.
            _enabled = !PlayerPrefs.HasKey(PREFS_KEY);
            if (_enabled)
            {
                PlayerPrefs.SetInt(PREFS_KEY, 1);
            }
            // The start event passes the same checks as any other, so it is also dropped when
            // disabled.
            AddEvent(new AnalyticsStart());
        }

        public void SetUserId(string userId)
        {
            _userId = userId;
        }


        /// <summary>
        /// When RALVEREL_ANALYTICS is not defined, calls to this method are removed at the call
        /// site. Argument expressions, such as new event objects, are then not evaluated either.
        /// </summary>
        [System.Diagnostics.Conditional("RALVEREL_ANALYTICS")]
        public void AddEvent(AnalyticsEvent analyticsEvent) {
            // Checked before enqueuing: at 1800.5 seconds the event is discarded and nothing is
            // queued.
            if (_enabled == false || (SEND_PERIOD < Time.realtimeSinceStartup))
            {
                return;
            }

            // Null until SetUserId has been called.
            analyticsEvent.user = _userId;
            analyticsEvent.device_s = GlobalFunction.GetDeviceSCID();

            _queue.Enqueue(analyticsEvent);
            TrySend();
        }

        private bool TrySend()
        {
            // An event just enqueued is still sent, because the running loop re-reads _queue.Count
            // after each await.
            if (_onSending == true)
            {
                return false;
            }
            SendAsync().Forget();
            return true;
        }

        private async UniTask SendAsync()
        {
            // Set before the first await, so an AddEvent arriving mid-loop does not start a second
            // loop.
            _onSending = true;

            while (_queue.Count > 0)
            {
                // Checked again on every pass because time moves on across awaits; once expired,
                // all remaining events are discarded.
                if (_enabled == false || (SEND_PERIOD < Time.realtimeSinceStartup))
                { 
                    _queue.Clear();
                    break;
                }
                var analyticsEvent = _queue.Dequeue();
                if (analyticsEvent == null)
                {
                    continue;
                }

                // Awaited one at a time, so events are posted in enqueue order.
                await Api.Bi.Send.PostAsync(analyticsEvent);
            }

            _onSending = false;
        }

        private string _userId;

        private bool _enabled;
        private bool _onSending;

        private readonly Queue<AnalyticsEvent> _queue = new Queue<AnalyticsEvent>();
    }
}
