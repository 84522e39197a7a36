/*
 * Relay connection state machine for one table. TryConnect schedules an attempt by moving to wait
 * with a delay. OnLateUpdate must be called regularly: it starts connecting once the delay passes
 * and requests a disconnect if connecting lasts past a 3-second deadline. OnConnected,
 * OnLoginCompleted and OnDisConnected move the state on when they are called. Retries continue
 * from OnDisConnected until three attempts fail with no OnConnected in between. The controller
 * then marks itself unused and shows a message box whose callback can close the table.
 */
using RALVEREL;
using Localization;
using System;

namespace RALVEREL
{
	public class SessionController
	{
		public enum _e_state
		{
			none,
			wait,
			connecting,
			connected,
			login_complete,
			disconnect
		}

		private const int _c_max_reconnect = 3;

		private TableInfo _tableInfo;

		private _e_state _state;	

		private bool _no_use;

		private int _reconnect_cnt;

		private bool _app_pause;

		/// <summary>
		/// Deadline shared by two states. In wait it is when to start connecting, and in connecting
		/// it is when to give up.
		/// </summary>
		private DateTime _time;

		public bool IsNoUse()
		{
			return _no_use;
		}

		public _e_state GetState()
		{
			return _state;
		}

		public bool GetAppPause() 
		{ 
			return _app_pause;
		}
		public void SetAppPause(bool app_pause_) 
		{ 
			_app_pause = app_pause_;
		}

		public void Initialize(TableInfo tableInfo_)
		{
			_tableInfo = tableInfo_;
		}

		public void OnLobbyConnected()
		{
			if (_no_use)
			{
				return;
			}
			// In connecting, connected or login_complete the method only requests a relay
			// disconnect and returns without changing state. Only none, wait and disconnect fall
			// through to a fresh attempt.
			switch (_state)
			{
			default:
				return;
			case _e_state.connecting:
				LazySingleton<SocketManager>.Instance.req_relay_disconnect(_tableInfo.GetGCKey());
				return;
			case _e_state.connected:
			case _e_state.login_complete:
				HSDebug.ErrLog("SessionController", "OnLobbyConnected fatal error");
				LazySingleton<SocketManager>.Instance.req_relay_disconnect(_tableInfo.GetGCKey());
				return;
			case _e_state.none:
			case _e_state.wait:
			case _e_state.disconnect:
				break;
			}
			// Resetting to none is needed because TryConnect ignores every state except none and
			// disconnect. A pending wait is also restarted with zero delay, since the attempt
			// count is reset.
			_state = _e_state.none;
			TryConnect();
		}

		public void OnLobbyDisConnected()
		{
			GameTable game_table = _tableInfo.GetGameTable();
			HSDebug.IsTrue(null != game_table, "GetGameTable", System.Reflection.MethodBase.GetCurrentMethod().Name);
			if (game_table != null)
			{
				game_table.ShowLoading(true, false);
			}
		}

		public void OnConnected()
		{
			_state = _e_state.connected;
			_reconnect_cnt = 0;
			GameTable gameTable = _tableInfo.GetGameTable();
			if (gameTable != null && !LazySingleton<SocketManager>.Instance.IsAppPause()) {
				gameTable.SetAppPause(false);
			}
		}

		public void OnLoginCompleted()
		{
			_state = _e_state.login_complete;
		}

		/// <summary>
		/// With check_login_complete_ true only login_complete counts; passing false also accepts
		/// connected.
		/// </summary>
		public bool IsConnected(bool check_login_complete_ = true)
		{
			if (_state == _e_state.login_complete)
			{
				return true;
			}
			if (_state == _e_state.connected)
			{
				if (!check_login_complete_)
				{
					return true;
				}
				return false;
			}
			return false;
		}

		public void OnLateUpdate()
		{
			switch (_state)
			{
			case _e_state.wait:
				if (DateTime.Now >= _time)
				{
					_state = _e_state.connecting;
					_time = DateTime.Now.AddSeconds(3.0);
					if (App.IsMultiGame()) {
						MultiProcessHelper.WriteAndSend(App.GcKey, new local_sys.P_MGC_Relay_Connect_Req());
					}
					else if (!LazySingleton<SocketManager>.Instance.RelayConnect(_tableInfo.GetIP(), _tableInfo.GetPort(), _tableInfo.GetGCKey(), _tableInfo.GetGCIndex()))
					{
						LazySingleton<SocketManager>.Instance.req_relay_disconnect(_tableInfo.GetGCKey());
					}
				}
				break;
			case _e_state.connecting:
				if (DateTime.Now >= _time)
				{
					LazySingleton<SocketManager>.Instance.req_relay_disconnect(_tableInfo.GetGCKey());
				}
				break;
			}
		}

		public void TryConnect(bool reset_yn_ = true)
		{
			if (reset_yn_)
			{
				_reconnect_cnt = 0;
			}
			if (_e_state.none != _state && _e_state.disconnect != _state)
			{
				return;
			}
			if (3 > _reconnect_cnt)
			{
				// The delay before an attempt grows with the count: 0 seconds for the first, 1 for
				// the second and 3 for the third.
				float num = 0f;
				if (_reconnect_cnt == 0)
				{
					num = 0f;
				}
				else if (1 == _reconnect_cnt)
				{
					num = 1f;
				}
				else
				{
					num = 3f;
				}
				_state = _e_state.wait;
				_time = DateTime.Now.AddSeconds(num);
				_reconnect_cnt++;
			}
			else
			{
				// After three attempts with no OnConnected in between, retries stop until
				// SetNoUse(false), and the message box callback may close the table.
				SetNoUse();
				_tableInfo.AddMessageBox(E_MESSAGEBOX_TYPE.OK, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_notice_popup"), LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_fail_connect").ParceNewLine(), "", "", OnConfirmCloseTableMessageBox);
			}
		}

		public void OnDisConnected()
		{
			_state = _e_state.disconnect;
			if (_no_use)
			{
				return;
			}
			// Retry only once login has reached End, and without resetting the count, so
			// consecutive failures use up the three attempts.
			if (LoginManager.State.End == LazySingleton<LoginManager>.Instance.GetState())
			{
				TryConnect(reset_yn_: false);
			}
			GameTable gameTable = _tableInfo.GetGameTable();
			if (gameTable != null)
			{
				gameTable.ShowLoading(true, false);
			}
			FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().OnGSDisconnect(_tableInfo.GetGCIndex());
		}

		public void OnConfirmCloseTableMessageBox(E_BUTTON_TYPE returnCode, object callback_data_)
		{
			if (returnCode == E_BUTTON_TYPE.Yes)
			{
				GameTable game_table = _tableInfo.GetGameTable();
				HSDebug.IsTrue(null != game_table, "GetGameTable", System.Reflection.MethodBase.GetCurrentMethod().Name);
				if (game_table != null)
				{
					game_table.CloseTable();
				}
			}
		}

		public void SetNoUse(bool no_use_ = true)
		{
			_no_use = no_use_;
		}
	}
}
