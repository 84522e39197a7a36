// Stand-in for the OneSignal Unity SDK 3.x (OneSignalSDK, OneSignal.Default): settings are recorded; no push service, so no notification or subscription ever arrives.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace OneSignalSDK
{
    public enum LogLevel
    {
        None,
        Fatal,
        Error,
        Warn,
        Info,
        Debug,
        Verbose,
    }

    public enum NotificationPermission
    {
        NotDetermined,
        Denied,
        Authorized,
        Provisional,
        Ephemeral,
    }

    public class Notification
    {
        public Dictionary<string, object> additionalData;
    }

    public class NotificationOpenedResult
    {
        public Notification notification;
    }

    public class PushSubscriptionState
    {
        public string userId;
    }

    public abstract class OneSignal
    {
        public delegate void NotificationOpenedDelegate(NotificationOpenedResult result);
        public delegate Notification NotificationWillShowDelegate(Notification notification);
        public delegate void StateChangeDelegate<TState>(TState current, TState previous);

        private static OneSignal _default;

        public static OneSignal Default => _default ??= new StandInOneSignal();

        public abstract event NotificationOpenedDelegate NotificationOpened;
        public abstract event NotificationWillShowDelegate NotificationWillShow;
        public abstract event StateChangeDelegate<PushSubscriptionState> PushSubscriptionStateChanged;
        public abstract event StateChangeDelegate<NotificationPermission> NotificationPermissionChanged;

        public abstract LogLevel LogLevel { get; set; }
        public abstract LogLevel AlertLevel { get; set; }
        public abstract bool RequiresPrivacyConsent { get; set; }
        public abstract bool PrivacyConsent { get; set; }
        public abstract bool ShareLocation { get; set; }
        public abstract NotificationPermission NotificationPermission { get; }

        public abstract void SetLaunchURLsInApp(bool launchInApp);
        public abstract void Initialize(string appId);
        public abstract Task<NotificationPermission> PromptForPushNotificationsWithUserResponse();
    }

    internal sealed class StandInOneSignal : OneSignal
    {
        public override event NotificationOpenedDelegate NotificationOpened;
        public override event NotificationWillShowDelegate NotificationWillShow;
        public override event StateChangeDelegate<PushSubscriptionState> PushSubscriptionStateChanged;
        public override event StateChangeDelegate<NotificationPermission> NotificationPermissionChanged;

        public override LogLevel LogLevel { get; set; } = LogLevel.Warn;
        public override LogLevel AlertLevel { get; set; } = LogLevel.None;
        public override bool RequiresPrivacyConsent { get; set; }
        public override bool PrivacyConsent { get; set; }
        public override bool ShareLocation { get; set; }
        public override NotificationPermission NotificationPermission => _permission;

        public string AppId { get; private set; }
        public bool LaunchURLsInApp { get; private set; }
        private NotificationPermission _permission = NotificationPermission.NotDetermined;

        public override void SetLaunchURLsInApp(bool launchInApp) => LaunchURLsInApp = launchInApp;

        public override void Initialize(string appId) => AppId = appId;

        /// <summary>The player has no notification system, so the answer is a denial.</summary>
        public override Task<NotificationPermission> PromptForPushNotificationsWithUserResponse()
        {
            NotificationPermission previous = _permission;
            // Unlike the real SDK, which shows the system permission prompt and returns the
            // player's answer, this stub asks no one and sets Denied, so
            // NotificationPermissionChanged fires only on the first call.
            _permission = NotificationPermission.Denied;
            if (previous != _permission)
                NotificationPermissionChanged?.Invoke(_permission, previous);
            return Task.FromResult(_permission);
        }
    }
}
