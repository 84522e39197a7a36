/*
 * Each level method stamps the record's level through SetLevel before handing it to the RumManager
 * singleton; a null record is dropped without reaching the singleton at all.
 */
namespace RALVEREL.Rum
{
    /// <summary>Writes a RUM record at a level through RumManager.</summary>
    public static class RumHelper
    {
        public static void WriteInfo(RumLogData data) => Write(data, LogLevel.INFO);
        public static void WriteWarning(RumLogData data) => Write(data, LogLevel.WARNING);
        public static void WriteError(RumLogData data) => Write(data, LogLevel.ERROR);

        private static void Write(RumLogData data, LogLevel level)
        {
            if (data == null)
                return;

            FSMonoSingleton<RumManager>.Instance.Write(data.SetLevel(level));
        }
    }
}
