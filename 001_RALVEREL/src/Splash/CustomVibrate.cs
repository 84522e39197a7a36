/*
 * Forwards a vibration setting's strength and duration to the system vibration service on the
 * table's GetGCIndex channel, with a fixed 1f as the last argument.
 */
namespace RALVEREL.Splash
{
	public class CustomVibrate : IVibrate
	{
		private TableInfo _tableInfo;

		public CustomVibrate(TableInfo tableInfo)
		{
			this._tableInfo = tableInfo;
		}

		public void Vibrate(VibrationSetting vibrationSetting)
		{
			LazySingleton<SystemManager>.Instance.Vibration.Vibrate(
				_tableInfo.GetGCIndex(),
				vibrationSetting.strength,
				vibrationSetting.duration,
				1f);
		}
	}
}
