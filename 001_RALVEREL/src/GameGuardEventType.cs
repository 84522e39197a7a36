/// <summary>
/// Holds integer codes for detection events, authentication results and regions, written both as
/// constants in nested classes and as enums with the same values.
/// </summary>
public class GameGuardEventType
{
	/// <summary>
	/// Holds only code 21, which matches EDetect.DETECT_RUNNING_BAD_APPLICATION.
	/// </summary>
	public class Detect
	{
		public const int DETECT_RUNNING_BAD_APPLICATION = 21;
	}

	public class S2Auth
	{
		public const int S2AUTH_RESULT_SUCCESS = 1;

		public const int S2AUTH_RESULT_RETRY = 2;

		public const int S2AUTH_RESULT_FAIL = 3;
	}

	public class S2AuthRegion
	{
		public const int KOREA = 0;

		public const int JAPAN = 1;

		public const int CHINA = 2;
	}

	/// <summary>
	/// The numbering has gaps (2, 5, 7, 8 and others have no name), so casting such an integer
	/// gives an unnamed value.
	/// </summary>
	public enum EDetect
	{
		/// <summary>
		/// Zero is the only value meaning nothing was detected.
		/// </summary>
		DETECT_NOTHING = 0,
		DETECT_WEIRD_ROOT_PROCESS = 1,
		DETECT_INVALID_APK_SIGN = 3,
		DETECT_INVALID_ODEX_FILE = 4,
		DETECT_INVALID_CORE_SYSTEM_LIBRARY = 6,
		DETECT_INVALID_APPLIB_LIBRARY = 9,
		DETECT_INVALID_SECURITY_ENGINE = 10,
		DETECT_DEBUGGING = 11,
		DETECT_MEMORY_TAMPERING = 12,
		DETECT_INVALID_FRAMEWORK_FILES = 13,
		DETECT_INVALID_LICENSE_USES = 14,
		DETECT_INVALID_UNITY_ASSEMBLY = 17,
		DETECT_MEMORY_SCANNING = 18,
		DETECT_INVALID_SYSTEMAPP_FILES = 20,
		DETECT_RUNNING_BAD_APPLICATION = 21,
		DETECT_NATIVE_DEBUGGING = 22,
		DETECT_MEMORY_DUMPING = 23,
		DETECT_RUNNING_BAD_PROCESS = 25,
		DETECT_MACRO_SUSPICIOUS = 28,
		DETECT_EMULATOR = 32,
		DETECT_INSTALLED_BAD_APPLICATION = 33,
		DETECT_ROOTING_ENVIRONMENT = 34,
		DETECT_SPEEDHACK = 35,
		DETECT_CUSTOMROM = 37,
		DETECT_USBDEBUGGING_FLAG = 38,
		DETECT_INVALID_LOCAL_HASH = 39,
		DETECT_PROXY = 41
	}

	public enum ES2Auth
	{
		SUCCESS = 1,
		/// <summary>
		/// RETRY and FAIL take 2 and 3 implicitly, matching the S2Auth constants.
		/// </summary>
		RETRY,
		FAIL
	}

	public enum ES2AuthRegion
	{
		/// <summary>
		/// Implicit numbering from zero gives KOREA 0, JAPAN 1 and CHINA 2, matching S2AuthRegion.
		/// </summary>
		KOREA,
		JAPAN,
		CHINA
	}
}
