/*
 * Sends one Firebase Analytics event when the application quits, naming the scene the player
 * closed from. Also supplies the string names used for events and parameters. Quit logging is
 * skipped in the editor. The event carries the platform, a UTC timestamp and a caller description
 * built from the compiler-supplied member, file and line.
 */
namespace firebase_wrapper {
	public class analytics : RALVEREL.FSMonoSingleton<analytics> {
		void OnApplicationQuit() {
			loging_close_app_type ();
		}

		/// <summary>
		/// The compiler fills the caller attributes at the call site, so the call from
		/// OnApplicationQuit passes its own member name, source path and line.
		/// </summary>
		void loging_close_app_type([System.Runtime.CompilerServices.CallerMemberName] string member_name_ = "", [System.Runtime.CompilerServices.CallerFilePath] string file_ = "", [System.Runtime.CompilerServices.CallerLineNumber] int line_ = 0) {
			if (RALVEREL.App.IsEditor ()) {
				return;
			}

            RALVEREL.E_SCENE_TYPE scene_type = RALVEREL.LazySingleton<RALVEREL.SceneSystem>.Instance.CurrentType;
			// Every scene other than Login or Lobby reports the start-scene event.
			e_event event_ = e_event._close_app_start_scene_;
			if (scene_type == RALVEREL.E_SCENE_TYPE.Login) {
				event_ = e_event._close_app_login_scene_;
			} else if (scene_type == RALVEREL.E_SCENE_TYPE.Lobby) {
				event_ = e_event._close_app_lobby_scene_;
			}

			string event_str = function.to_string (event_);
			if (string.IsNullOrEmpty (event_str)) {
				return;
			}

			// An exception from LogEvent is caught and written to HSDebug.ErrLog instead of
			// propagating out of the quit handler.
			try {

				Firebase.Analytics.FirebaseAnalytics.LogEvent (event_str,
					new Firebase.Analytics.Parameter(function.to_string(e_parameter._platform_), function.to_string(function.to_platform())),
					new Firebase.Analytics.Parameter(function.to_string(e_parameter._time_), function.time_stamp()),
					new Firebase.Analytics.Parameter(function.to_string(e_parameter._call_stack_), function.make_call_stack(member_name_, file_, line_))
				);
			}
			catch (System.Exception e) {
				HSDebug.ErrLog (GetType ().Name, string.Format ("not_login_closed : {0} {1} {2} {3}", e.Message, member_name_, file_, line_));
			}
		}
	}

	public static class function {
		public static string make_call_stack (string member_name_, string file_, int line_) {
			// Only backslash separators are stripped, so "C:\src\analytics.cs" gives
			// "analytics.cs" while a path using forward slashes is kept whole. The output looks
			// like "OnApplicationQuit : analytics.cs ( 12 )".
			string path_delimiter = @"\";
			int last_index_of_ = file_.LastIndexOfAny (path_delimiter.ToCharArray ());
			if (-1 != last_index_of_) {
				return string.Format ("{0} : {1} ( {2} )", member_name_, file_.Substring(last_index_of_ + 1), line_);
			}

			return string.Format ("{0} : {1} ( {2} )", member_name_, file_, line_);

		}
		public static e_platform to_platform() {
			// Reports standalone whatever platform is actually running.
			return e_platform._standalone_;
		}
		public static string time_stamp () {
			// Formats UTC time with a 24-hour clock as year/month/day hour:minute:second.
			return System.DateTime.UtcNow.ToString ("yyyy/MM/dd HH:mm:ss");
		}
		public static string to_string (e_event event_) {
			switch (event_) {
			case e_event._close_app_start_scene_: return "gg_close_app_start_scene";
			case e_event._close_app_login_scene_: return "gg_close_app_login_scene";
			case e_event._close_app_lobby_scene_: return "gg_close_app_lobby_scene";
			}

			// Any value outside the switch maps to a fixed fallback name rather than an empty
			// string. The other to_string overloads follow the same pattern.
			return "event_unknown";
		}
		public static string to_string (e_parameter parameter_) {
			switch (parameter_) {
			case e_parameter._call_stack_: return "call_stack";
			case e_parameter._is_success_: return "is_success";
			case e_parameter._is_failed_: return "is_failed";
			case e_parameter._error_code_: return "error_code";
			case e_parameter._time_: return "time";

			case e_parameter._signup_: return "signup";
			case e_parameter._id_: return "id";

			case e_parameter._platform_: return "platform";
			}

			return "parameter_unknown";
		}
		public static string to_string (e_signup signup_) {
			switch (signup_) {
			case e_signup._guest_:		return "guest";
			case e_signup._facebook_:	return "facebook";
			case e_signup._google_:		return "google";
			case e_signup._user_id_:	return "user_id";
			case e_signup._unknown_:	return "unknown";
			}

			return "signup_unknown";
		}
		public static string to_string(e_platform platform_) {
			switch (platform_) {
			case e_platform._android_: return "android";
			case e_platform._ios_: return "ios";
			case e_platform._standalone_: return "standalone";
			}

			return "platform_unknown";
		}
	}
}
