// Stand-in for UnityEngine.Debug (console log), the engine's exceptions, and the Assertions/Diagnostics namespaces.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Debug
    {
        private static readonly object s_Lock = new object();

        private static void Write(LogType type, string text)
        {
            lock (s_Lock)
            {
                if (type == LogType.Log) Console.Out.WriteLine(text);
                else Console.Error.WriteLine("[" + type + "] " + text);
            }
        }

        private static string Str(object message) => message == null ? "Null" : message.ToString();

        public static void Log(object message) => Write(LogType.Log, Str(message));
        /// <summary>
        /// The context object is ignored in this stub. In Unity, it chooses the object that the
        /// editor console highlights when the entry is selected.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, Str(message));
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, Str(message));
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, Str(message));
        public static void LogError(object message) => Write(LogType.Error, Str(message));
        public static void LogError(object message, Object context) => Write(LogType.Error, Str(message));
        public static void LogException(Exception exception) => Write(LogType.Exception, exception?.ToString() ?? "Null");
        public static void LogException(Exception exception, Object context) => LogException(exception);

        public static void Assert(bool condition)
        {
            if (!condition) Write(LogType.Assert, "Assertion failed");
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition) Write(LogType.Assert, Str(message));
        }

        /// <summary>
        /// This stub only writes a log line, where Unity pauses the editor.
        /// </summary>
        public static void Break() => Write(LogType.Log, "Debug.Break");
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
        public UnityException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException() { }
        public MissingReferenceException(string message) : base(message) { }
    }
}

namespace UnityEngine.Assertions
{
    // The code imports the namespace; nothing in it is called.
    public static class Assert
    {
    }
}

namespace UnityEngine.Diagnostics
{
    public enum ForcedCrashCategory
    {
        AccessViolation = 0,
        FatalError = 1,
        Abort = 2,
        PureVirtualFunction = 3,
        MonoAbort = 4
    }

    public static class Utils
    {
        // A player can't be crashed on purpose here: the request is logged.
        public static void ForceCrash(ForcedCrashCategory crashCategory) => Debug.LogError("Utils.ForceCrash(" + crashCategory + ")");
    }
}
