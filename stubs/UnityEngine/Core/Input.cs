// Stand-in for Unity's Input (a headless player: no keys, buttons or pointer), location service, KeyCode and the IMGUI Event.
using System;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276
    }

    public static class Input
    {
        public static Vector3 mousePosition => Vector3.zero;
        public static Vector2 mouseScrollDelta => Vector2.zero;
        public static bool multiTouchEnabled { get; set; } = true;
        public static LocationService location { get; } = new LocationService();

        public static bool GetKeyDown(KeyCode key) => false;
        public static bool GetMouseButton(int button) => false;
        public static float GetAxis(string axisName) => 0f;
    }

    public enum LocationServiceStatus
    {
        Stopped = 0,
        Initializing = 1,
        Running = 2,
        Failed = 3
    }

    public struct LocationInfo
    {
        public float latitude { get; internal set; }
        public float longitude { get; internal set; }
    }

    // A PC has no location service the user could enable.
    public class LocationService
    {
        public bool isEnabledByUser => false;
        public LocationServiceStatus status { get; private set; } = LocationServiceStatus.Stopped;
        public LocationInfo lastData => default;
        public void Start() => status = LocationServiceStatus.Failed;
    }

    [Flags]
    public enum EventModifiers
    {
        None = 0,
        Shift = 1,
        Control = 2,
        Alt = 4,
        Command = 8
    }

    public enum EventType
    {
        MouseDown = 0,
        MouseUp = 1,
        KeyDown = 4,
        KeyUp = 5,
        Layout = 8,
        ValidateCommand = 13,
        ExecuteCommand = 14
    }

    // IMGUI event, as uGUI's InputField reads keys; nothing produces events in a headless player.
    public sealed class Event
    {
        public EventType type { get; set; }
        public EventType rawType => type;
        public EventModifiers modifiers { get; set; }
        public KeyCode keyCode { get; set; }
        public char character { get; set; }
        public string commandName { get; set; } = "";

        public static Event current { get; set; }
        public static bool PopEvent(Event outEvent) => false;
    }

    // IMGUI layout, drawn by nothing in a headless player: the calls keep their values.
    public static class GUILayout
    {
        public static Vector2 BeginScrollView(Vector2 scrollPosition) => scrollPosition;
        public static void EndScrollView() { }
        public static void Label(string text) { }
    }
}
