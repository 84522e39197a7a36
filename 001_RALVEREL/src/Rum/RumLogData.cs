using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RALVEREL.Rum
{
    /// <summary>
    /// One remote-user-monitoring record: what happened (major/minor/event), how it ended, when,
    /// and free properties (keys from RumConfig.Property). Made by the Create_* factories and
    /// written through RumHelper, which sets the level.
    /// </summary>
    public class RumLogData
    {
        public string Version = RumConfig.Version;
        public string Sender = RumConfig.Sender;
        public string Level;
        public string Major;
        public string Minor;
        public string Event;
        public string EventState;
        public string Time;
        public Dictionary<string, object> Properties = new Dictionary<string, object>();

        [JsonIgnore]
        public LogLevel LogLevel { get; private set; }

        private RumLogData(Major major, string minor, string evt, EventState eventState)
        {
            Major = major.ToString();
            Minor = minor;
            Event = evt;
            EventState = eventState.ToString();
            Time = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
            Properties[RumConfig.Property.EventState] = EventState;
        }

        public static RumLogData Create_Http(Http.Minor minor, Http.Event evt, EventState eventState)
            => new RumLogData(Rum.Major.Http, minor.ToString(), evt.ToString(), eventState);

        /// <summary>For an API request, whose short name is the minor.</summary>
        public static RumLogData Create_Http(string minor, Http.Event evt, EventState eventState)
            => new RumLogData(Rum.Major.Http, minor, evt.ToString(), eventState);

        public static RumLogData Create_Socket(Socket.Minor minor, Socket.Event evt, EventState eventState)
            => new RumLogData(Rum.Major.Socket, minor.ToString(), evt.ToString(), eventState);

        public static RumLogData Create_InApp(InApp.Minor minor, InApp.Event evt, EventState eventState)
            => new RumLogData(Rum.Major.InApp, minor.ToString(), evt.ToString(), eventState);

        /// <summary>The popup's name is the minor part.</summary>
        public static RumLogData Create_Popup(string popupName, Popup.Event evt, EventState eventState)
            => new RumLogData(Rum.Major.Popup, popupName, evt.ToString(), eventState);

        /// <summary>Sets a property (a later value for the same key replaces the earlier one).</summary>
        public RumLogData AddProperty(string key, object value)
        {
            if (!string.IsNullOrEmpty(key))
                Properties[key] = value;

            return this;
        }

        internal RumLogData SetLevel(LogLevel level)
        {
            LogLevel = level;
            Level = level.ToString();
            return this;
        }

        public override string ToString()
        {
            return $"[RUM] {Level} {Major}/{Minor}/{Event} {EventState} {JsonConvert.SerializeObject(Properties)}";
        }
    }
}
