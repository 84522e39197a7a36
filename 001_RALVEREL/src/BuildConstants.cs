/*
 * Holds fixed build settings: a version string, a build timestamp, and the release type, platform,
 * architecture and distribution chosen for this build, each from its own enum.
 */
using System;

public static class BuildConstants
{
    // 릴리즈 버전
    public const string version = "2.1.800";

    //빌드되는 디바이스 버전
    public enum ReleaseType {
        None,
        pc_build,
        apk,
        webapk,
        aab
    }
    /// <summary>
    /// Built from a raw tick count, so the value is set in source and does not change when the app
    /// runs.
    /// </summary>
    public static readonly DateTime buildDate = new DateTime(638418810034935365L);

    public const ReleaseType releaseType = ReleaseType.pc_build;

    public enum Platform {
        None,
        PC,
        Android
    }
    public const Platform platform = Platform.PC;

    public enum Architecture {
        None,
        Windows_x86,
        Android
    }
    public const Architecture architecture = Architecture.Windows_x86;

    public enum Distribution {
        None
    }
    public const Distribution distribution = Distribution.None;
}
