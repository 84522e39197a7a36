/*
 * Formats debug messages as "[HH:mm:ss.fff] prefix::text" lines and sends them to the LogWriter
 * singleton, with Warn and Err markers for warnings and errors. log_base gives any log record JSON
 * serialization, and log_packet is the record LogPacket writes for each packet. Methods marked
 * Conditional on _D_TEST_WRITE_LOG only take effect where that symbol is defined; without it,
 * their calls are dropped.
 */
using hs_network;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using RALVEREL;

public class log_base
{
    /// <summary>
    /// Serializes the object's public members with Json.NET; on failure it logs the error and
    /// returns an empty string.
    /// </summary>
    public string to_json()
    {
        try
        {
            return JsonConvert.SerializeObject(this);
        }
        catch (Exception e)
        {
            HSDebug.ErrLog("base_log", e.Message);
        }

        return "";
    }
}

public class log_packet : log_base
{
    public string date { get; set; } = string.Empty;
    public string name { get; set; } = string.Empty;
    public bool sendYn { get; set; } = false;
    public long gcKey { get; set; } = 0;
    public int site { get; set; } = 0;
    public long bytes { get; set; } = 0;

    public log_packet(string date_, string name_, bool sendYn_, long gcKey_ , int site_, long bytes_)
    {
        date = date_;
        name = name_;
        sendYn = sendYn_;
        gcKey = gcKey_;
        site = site_;
        bytes = bytes_;
    }
}

public class HSDebug
{
    private const string CarriageReturnNewLine = "\r\n";
    private const string TimeFormat = "HH:mm:ss.fff";
    private const string LogFormat = "[{0}] {1}::{2}";
    private const string WarnFormat = "[{0}] {1}::<Warn>{2}";
    private const string ErrorFormat = "[{0}] {1}::<Err>{2}";

    public static int LogLevel { get; set; } = 0;

    private static void UnityDeviceLog(string log_)
    {
        UnityEngine.Debug.Log(log_);
    }

    private static void UnityDeviceLogWarning(string log_)
    {
    }

    private static void UnityDeviceLogError(string log_)
    {
    }

    public static bool ErrLog(string prefix, string format, params object[] args)
    {
        // string.Format runs only when arguments are given, so a message that contains literal
        // braces but has no arguments is written unchanged instead of throwing.
        string sedFormat = "";
        if (null != args && args.Length > 0)
            sedFormat = string.Format(format, args);
        else
            sedFormat = format;

        var sb = new StringBuilder();
        // Example: ErrLog("Net", "code {0}", 5) at 12:03:04.567 gives "[12:03:04.567]
        // Net::<Err>code 5"; unlike Log, no CRLF is appended here.
        sb.AppendFormat(ErrorFormat, DateTime.Now.ToString(TimeFormat), prefix, sedFormat);

        LazySingleton<LogWriter>.Instance.Wirte(sb.ToString());
        // Always returns false.
        return false;
    }

    public static bool WarnLog(string prefix, string format, params object[] args)
    {
        string sedFormat = "";
        if (null != args && args.Length > 0)
            sedFormat = string.Format(format, args);
        else
            sedFormat = format;

        var sb = new StringBuilder();
        sb.AppendFormat(WarnFormat, DateTime.Now.ToString(TimeFormat), prefix, sedFormat);

        LazySingleton<LogWriter>.Instance.Wirte(sb.ToString());
        return false;
    }

    public static bool Log(string prefix, string format, params object[] args)
    {
        string sedFormat = args == null || args.Length == 0 ? format : string.Format(format, args);

        var sb = new StringBuilder();
        sb.AppendFormat(LogFormat, DateTime.Now.ToString(TimeFormat), prefix, sedFormat).Append(CarriageReturnNewLine);
        
        LazySingleton<LogWriter>.Instance.Wirte(sb.ToString());
        return false;
    }

    [Conditional("_D_TEST_WRITE_LOG")]
    public static void TestLog(string prefix, string format, params object[] args)
    {
    }
    
    public static bool NErrLog(string prefix, string log_, [CallerLineNumber] int lineNumber = 0, [CallerMemberName] string caller = null, [CallerFilePath] string path_ = null)
    {
        string sedFormat = log_ + " at line " + lineNumber + " (" + path_ + "." + caller + ")";

        var sb = new StringBuilder();
        sb.AppendFormat(ErrorFormat, DateTime.Now.ToString(TimeFormat), prefix, sedFormat).Append(CarriageReturnNewLine);

        UnityDeviceLogError(sb.ToString());
        return false;
    }

    /// <summary>
    /// Writes only when the condition is false, and uses the plain Log format rather than the error
    /// marker.
    /// </summary>
    public static void IsTrue(bool condition_, string prefix, string format, params object[] args)
    {
        if (condition_)
            return;

        string sedFormat = null != args && args.Length > 0 ? string.Format(format, args) : format;

        var sb = new StringBuilder();
        sb.AppendFormat(LogFormat, DateTime.Now.ToString(TimeFormat), prefix, sedFormat).Append(CarriageReturnNewLine);

        LazySingleton<LogWriter>.Instance.Wirte(sb.ToString());
    }

    [Conditional("_D_TEST_WRITE_LOG")]
    public static void LogPacket(pk_encoder pk_, bool sendYn_, long gcKey_ = -1)
    {
        // bytes is the character count of the packet's JSON text, and gcKey defaults to -1 when
        // the caller passes none.
        var date = GlobalTimeManager.GetTime_ISO8601();
        var json = JsonConvert.SerializeObject(pk_);
        log_packet log = new log_packet(date, pk_.GetType().Name, sendYn_, gcKey_, (int)App.CurrentSiteType, json.Length);
        LazySingleton<LogWriter>.Instance.WirtePK(log.to_json());
    }

    [Conditional("_D_TEST_WRITE_LOG")]
    public static void LogInsight(AnalyticsEvent analyticsEvent)
    {
        // The event is serialized whole as one line of the insight log.
        LazySingleton<LogWriter>.Instance.WirteInsight(JsonConvert.SerializeObject(analyticsEvent));
    }

    [Conditional("_D_TEST_WRITE_LOG")]
    public static void NTestLog(string prefix, string log_, [CallerLineNumber] int lineNumber = 0, [CallerMemberName] string caller = null, [CallerFilePath] string path_ = null)
    {
    }
}
