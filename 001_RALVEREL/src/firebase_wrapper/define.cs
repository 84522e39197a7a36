namespace firebase_wrapper {
	/// <summary>Analytics events the wrapper sends; function.to_string gives each its event name.</summary>
	public enum e_event {
		_close_app_start_scene_,
		_close_app_login_scene_,
		_close_app_lobby_scene_,
	}

	/// <summary>Parameter names attached to an analytics event.</summary>
	public enum e_parameter {
		_call_stack_,
		_is_success_,
		_is_failed_,
		_error_code_,
		_time_,

		_signup_,
		_id_,

		_platform_,
	}

	/// <summary>How the account was signed up.</summary>
	public enum e_signup {
		_guest_,
		_facebook_,
		_google_,
		_user_id_,
		_unknown_,
	}

	/// <summary>Platform the event comes from.</summary>
	public enum e_platform {
		_android_,
		_ios_,
		_standalone_,
	}
}
