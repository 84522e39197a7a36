/*
 * Sets up OneSignal push in Start and reacts to notifications. A received or opened notification's
 * additionalData may carry table_no and tour_no; these are stored and used to find an open table
 * and switch the page view to it. Subscription changes save the push user id to PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using OneSignalSDK;

namespace RALVEREL
{
    public class OneSignalPushManager : FSMonoSingleton<OneSignalPushManager>
    {
        /// <summary>
        /// These values persist across notifications and start at 0. A notification that lacks one
        /// key keeps the earlier value for it.
        /// </summary>
        private int _table_no = 0;
        private int _tour_no = 0;
        void SetTableNo(int table_no)
        {
            _table_no = table_no;
        }

        public int GetTableNo()
        {
            return _table_no;
        }

        void SetTourNo(int tour_no)
        {
            _tour_no = tour_no;
        }

        public int GetTourNo()
        {
            return _tour_no;
        }

        void Start()
        {
            try
            {
                // SDK logging and alerts are silenced, consent is required and then granted at
                // once, and location sharing is turned off, all before Initialize.
                OneSignalSDK.OneSignal.Default.LogLevel = OneSignalSDK.LogLevel.None;
                OneSignalSDK.OneSignal.Default.AlertLevel = OneSignalSDK.LogLevel.None;

                OneSignalSDK.OneSignal.Default.RequiresPrivacyConsent = true;
                OneSignalSDK.OneSignal.Default.PrivacyConsent = true;

                OneSignalSDK.OneSignal.Default.ShareLocation = false;

                // Method to display in-app alert for iOS.
                OneSignalSDK.OneSignal.Default.NotificationOpened += HandleNotificationOpened;

                OneSignalSDK.OneSignal.Default.NotificationWillShow += HandleNotificationReceived;
                OneSignalSDK.OneSignal.Default.PushSubscriptionStateChanged += HandlePushSubscriptionStateChanged;
                OneSignalSDK.OneSignal.Default.NotificationPermissionChanged += HandleNotificationPermissionChanged;

                OneSignalSDK.OneSignal.Default.SetLaunchURLsInApp(false);

                OneSignalSDK.OneSignal.Default.Initialize("YOUR_ONESIGNAL_APP_ID");

                // Permission is requested only when the user has not yet decided, so users who
                // have already answered are not prompted again here.
                if (OneSignalSDK.OneSignal.Default.NotificationPermission == OneSignalSDK.NotificationPermission.NotDetermined)
                {
                    OneSignalSDK.OneSignal.Default.PromptForPushNotificationsWithUserResponse();
                }

            }
            catch (Exception ex)
            {
                // Any failure during setup is only logged as a warning; handlers registered before
                // the failure stay attached.
                Debug.LogWarning(ex.ToString());
            }
        }

        private void HandleNotificationPermissionChanged(NotificationPermission current, NotificationPermission previous)
        {
        }

        private void HandlePushSubscriptionStateChanged(PushSubscriptionState current, PushSubscriptionState previous)
        {
            if(string.IsNullOrEmpty(current.userId))
                return;
            
            // An empty user id is ignored, so a stored id is not overwritten with nothing.
            PlayerPrefs.SetString("OneSignalUserID", current.userId);
        }

        Notification HandleNotificationReceived(Notification notification)
        {
            if (notification == null)
            {
                HSDebug.ErrLog("notifi", "NotificationReceived result null");
                return null;
            }
            return ProcessNotification(notification);
        }

        private void HandleNotificationOpened(NotificationOpenedResult result)
        {
            if (result == null)
            {
                HSDebug.ErrLog("notifi", "NotificationOpened result null");
                return;
            }

            ProcessNotification(result.notification);
        }

        private Notification ProcessNotification(Notification notification)
        {
            Dictionary<string, object> data = notification.additionalData;
            if (data == null || 0 == data.Count)
                return null;

            if (data.ContainsKey("table_no"))
                SetTableNo(int.Parse(data["table_no"].ToString()));

            if (data.ContainsKey("tour_no"))
                SetTourNo(int.Parse(data["tour_no"].ToString()));

            int gc_index_ = LazySingleton<TableInfoManager>.Instance.GetGCIndex(GetTourNo(), GetTableNo(), true);

            // -1 means no open table matches the stored numbers; in that case only the numbers are
            // updated.
            if (-1 != gc_index_)
            {
                // Skipped if no page controller has been registered yet.
                var page_ui = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();
                if (page_ui != null)
                    page_ui.MultiTableButtonClickChangeRoom(gc_index_);
            }
            // The notification is returned even when no table matched. Null is returned only when
            // additionalData is missing or empty.
            return notification;
        }
    }
}
