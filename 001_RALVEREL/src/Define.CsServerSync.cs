/*
 * 서버, 파트 동기화를 위해서 변수명, 타입, 갯수 변경 시 서버와 반드시 상의해주시기 바랍니다.
 */
public enum BuildPlatform
{
    /// <summary>
    /// Each number is shared with the server, so existing values must stay fixed.
    /// </summary>
    WebPlayer = 0,
    Standalones = 1,
    IOS = 2,
    Android = 3,
    WP8 = 4,
    WebGL = 5,
    WinStoreApp = 6,
};
public enum UnderLineType
{
    Bottom = 0,
    Center = 1,
};
