/*
 * Groups HTTP Event kinds and Minor categories as nested enums, each starting at None with value 0
 * and counting up implicitly.
 */
namespace RALVEREL.Rum
{
    /// <summary>
    /// Http 관련
    /// </summary>
    public static class Http
    {
        public enum Event
        {
            None,
            LookUp,
            Get,
            Post,
        }
        public enum Minor
        {
            None,
            GOOGLE,
            RUM,
            GROUP_TEST,
            TEST_VA,
            TEST_FF,
            TEST_VA_SYS,
            TEST_FF_SYS
        }
    }
}
