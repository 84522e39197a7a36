/*
 * Owns the app's text logs under persistentDataPath/Log: a current log, the previous run's log,
 * and day-stamped packet and insight logs. Initialize runs once per instance and rotates the
 * current log into the previous slot, so each session starts a fresh log while keeping one earlier
 * run. TryCompressLogs packs those two logs into an in-memory zip.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;
using RALVEREL;

public class LogWriter : LazySingleton<LogWriter>
{
    public static string Root
    {
        get
        {
            // Computed on first use and then cached; the directory is created if it is missing.
            if (!string.IsNullOrWhiteSpace(_root))
                return _root;

            _root = Application.persistentDataPath + "/Log";
            if (false == Directory.Exists(_root))
                Directory.CreateDirectory(_root);

            return _root;
        }
    }

    public void Initialize()
    {
        if (_initialized)
            return;

        _initialized = true;

        string postfix = string.Empty;
        // Multi-game sessions add "_" plus the position index to every file name. With an invalid
        // index it returns with no files set up, and because _initialized is already true, later
        // calls also return early.
        if (App.IsMultiGame())
        {
            if (App.GcPositionIndex == App.InvalidGcPositionIndex)
            {
                return;
            }

            postfix = "_" + App.GcPositionIndex;
        }

        // The old previous-run file is deleted first so its path is free for the current log to be
        // moved onto.
        _logPrev.Initialize(Root + "/prevAlraNoLog" + postfix + ".txt", Encoding.Unicode);
        _logPrev.Delete();

        _log.Initialize(Root + "/AlraNoLog" + postfix + ".txt", Encoding.Unicode);
        _log.MoveTo(_logPrev.Path);

        _logPk.Initialize(Root + "/ClubGGPKLog" + postfix + "_" + DateTime.Now.ToString("yyyyMMdd") + ".txt", Encoding.UTF8);

        _logInsight.Initialize(Root + "/AlraNoInsightLog" + postfix + "_" + DateTime.Now.ToString("yyyyMMdd") + ".txt", Encoding.UTF8);


        string screenshot_path = Application.persistentDataPath + "/TestScreenshot";
        if (false == Directory.Exists(screenshot_path))
            Directory.CreateDirectory(screenshot_path);
    }

    public bool TryCompressLogs(out MemoryStream memoryStream)
    {
        string zipPath = _log.Path + ".zip";

        memoryStream = null;
        try
        {
            if (FileUtils.CompressToZip(new string[] { _logPrev.Path, _log.Path }, zipPath))
            {
                var zipFileInfo = new FileInfo(zipPath);
                if (zipFileInfo.Exists)
                {
                    using (var fileStream = File.Open(zipPath, FileMode.Open))
                    {
                        // The caller owns the returned stream; CopyTo leaves its Position at the
                        // end, so it must be rewound before reading.
                        memoryStream = new MemoryStream();
                        fileStream.CopyTo(memoryStream);
                    }
                    return true;
                }
            }
        }
        catch (Exception e)
        {
            HSDebug.ErrLog(nameof(LogWriter), "Failed to TryCompressLogs. ec:" + e.Message);
        }

        return false;
    }

    public void Wirte(string log)
    {
        _log.WriteLine(log);
    }

    public void WirtePK(string log)
    {
        _logPk.WriteLine(log);
    }

    public void WirteInsight(string log)
    {
        _logInsight.WriteLine(log);
    }

    private bool _initialized = false;

    private static string _root;

    private TextFile _log = new TextFile();
    private TextFile _logPrev = new TextFile();
    private TextFile _logPk = new TextFile();
    private TextFile _logInsight = new TextFile();
}
