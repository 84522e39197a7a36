/*
 * Runs one lobby connection and per-table relay sessions through an hs_network.Networker, and
 * passes itself to that Networker as its callback_app. Connect clears the domain swap flag and
 * calls _Connect, which moves _netState from none to connecting, takes the endpoint from
 * SocketDomains, and asks the Networker to create and connect. OnConnected, OnLogined and
 * OnDisconnected then move the state on, and received packets go to PkProcess, RunLs for the lobby
 * and RunGs for relay sessions. A disconnect before the link is alive may swap to the other domain
 * once and reconnect. Otherwise the state resets and the table sessions are told. SocketManager
 * must call PopPacket and CheckConnectingTimeout every frame.
 */
using System;
using System.Reflection;
using Cysharp.Threading.Tasks;
using Localization;
using UnityEngine;
using _E_ERROR = hs_network._e_error;

namespace RALVEREL
{
public class SocketClient : hs_network.callback_app
{
	/// <summary>
	/// Number of lookups ReconnectAsync tries before it connects anyway.
	/// </summary>
	const int LookUpTryCount = 3;
	const int RetryDelayMills = 200;
	/// <summary>
	/// Number of stored failures for the same key at which ConnectCallPrev flips the IPv4-first
	/// preference. At 1, a single failure flips it.
	/// </summary>
	const int CheckFailedCnt = 1;

	/// <summary>
	/// Goes none → connecting (_Connect) → connected (OnConnected) → logined (OnLogined).
	/// Disconnect sets disconnecting, and OnDisconnected puts it back to none. _Connect only
	/// proceeds from none.
	/// </summary>
	ENetState _netState = ENetState.none;
	public ENetState NetState => _netState;

	private readonly SocketDomains _domains;
	
	readonly hs_network.Networker _net = new hs_network.Networker();
	/// <summary>
	/// Reset in _Connect and polled in CheckConnectingTimeout to end a connect attempt that hangs.
	/// </summary>
	readonly DateTimer _connectTimer = new DateTimer(10, true, true);
	/// <summary>
	/// Goes up on each pause and is handed to the Networker as pause_end on resume. OnPauseEnd
	/// ignores any other index, so a stale end cannot clear _paused.
	/// </summary>
	int _pauseIndex;

	bool _paused;
	public bool Paused => _paused;
	
	public bool IsAlive => _netState == ENetState.connected || _netState == ENetState.logined;
	/// <summary>
	/// When false, OnDisconnected skips the domain swap and reconnect.
	/// </summary>
	public bool Enabled { get; set; } = true;

	readonly PkProcess _pkProcess;
	public readonly RALVEREL_PacketSender Sender;
	public readonly SocketEventHandler Event;

	public SocketClient(SocketDomains domains, bool isMobile, PkProcess pkProcess)
	{
		_net.Initialize(this, isMobile, true);
		_domains = domains;
		_pkProcess = pkProcess;
		// The sender gets LsSend and GsSend as delegates, so every packet passes through their
		// multi-process routing.
		Sender = new RALVEREL_PacketSender(LsSend, GsSend);
		Event = new SocketEventHandler();
	}

	public void PopPacket()
	{
		_net.PopPacket();
	}

	public void SetPingTime(bool isMobile, int sendTimeMs, int expireTimeMs)
	{
		// A zero in either value leaves the current ping settings as they are.
		if (sendTimeMs == 0 || expireTimeMs == 0) return;
		_net.ls_set_ping_time(isMobile, sendTimeMs, expireTimeMs);
	}

	public void SetTurningPingTime(bool turningSend, int turningSendMs)
	{
		if (turningSendMs == 0) return;
		_net.ls_set_turning_ping_time(turningSend, turningSendMs);
	}

	public void Connect()
	{
		// Resetting the swap flag lets this fresh connect fall back to the other domain once.
		_domains.Clear();
		_Connect();
	}
	/// <summary>
	/// Runs the lookup only while the state is still none, up to 3 tries 200 ms apart, then
	/// connects whatever the status. If the state changed in the meantime, _Connect throws and ends
	/// in Disconnect.
	/// </summary>
	private async UniTaskVoid ReconnectAsync()
	{
		if (ENetState.none == _netState)
		{
			for (int i = 0; i < LookUpTryCount; ++i)
			{
				var status = await _domains.LookUpAsync();
				if (status == LookUpStatus.Done) break;
				await UniTask.Delay(RetryDelayMills, false, PlayerLoopTiming.Update);
			}
		}
		_Connect();
	}
	private void _Connect()
	{
		try {
			if (ENetState.none != _netState) {
				throw new Exception("Connect() err. state:" + _netState);
			}

			// The timer starts before the state becomes connecting, so the timeout is measured
			// from this attempt.
			_connectTimer.SetNow();
			_netState = ENetState.connecting;
			string ip_ = _domains.Ip;
			int port_ = _domains.Port;
			bool dsnYn_ = _domains.DsnYn;

			// The failure count is tracked per endpoint, for example "host_False" for a host with
			// the dns flag off.
			string key = $"{ip_}_{dsnYn_}";
			// This may flip the IPv4 preference in the Networker before ls_create uses it.
			int fail_cnt = ConnectCallPrev(key);

			HSDebug.Log("DSA_TCP_test", "Connect() ip:{0} port:{1} dns:{2}",
				_domains.Ip,
				_domains.Port,
				_domains.DsnYn);

			if(!_net.ls_create(ip_, port_, dsnYn_))
				throw new Exception("Connect() ls_create err.");

			var err = _net.ls_connect();
			// Only errors other than ALREADY_CONNECTED are counted as failures. ALREADY_CONNECTED
			// still throws below because it is not success.
			if(_E_ERROR.success == err || _E_ERROR.ALREADY_CONNECTED == err)
			{
			}else PlayerPrefs.SetInt(GlobalFunction.GetPlayerPrevHead() + "PP_LS_CONNECT_FAILED_CNT", fail_cnt + 1);

			if(_E_ERROR.success != err)
				throw new Exception("Connect() ls_connect err:" + err);
			
			HSDebug.Log("LobbyTryConnect", "Connect() success.");
		}
		catch(Exception ex)
		{
			HSDebug.ErrLog("LobbyTryConnect", "Connect() exception msg:{0}", ex.Message);
			// Every failure path funnels into Disconnect, so OnDisconnected does the cleanup and
			// may swap domains.
			Disconnect();
		}
	}
	/// <summary>
	/// Called every late update. An attempt still connecting once the timer is ready is abandoned.
	/// </summary>
	public void CheckConnectingTimeout()
	{
		if(ENetState.connecting == _netState && _connectTimer.IsReady())
		{
			Disconnect();
		}
	}

	/// <summary>
	/// Returns the stored failure count for key_, or 0 when the key changed. Example: same key,
	/// stored count 1, IPv4 first → 1 ≥ 1, so the Networker is set to IPv6 first, the count is
	/// reset and 0 is returned. _Connect stores the result plus one on failure.
	/// </summary>
	private int ConnectCallPrev(string key_)
	{
		int case_ = 0;
		// With nothing stored, the default is IPv4 first.
		bool ipv4First = (1 == PlayerPrefs.GetInt(GlobalFunction.GetPlayerPrevHead() + "PP_LS_CONNECT_IPV4", 1));

		string key_prev = PlayerPrefs.GetString(GlobalFunction.GetPlayerPrevHead() + "PP_LS_CONNECT_KEY", "");
		if(key_ != key_prev)
		{
			PlayerPrefs.SetString(GlobalFunction.GetPlayerPrevHead() + "PP_LS_CONNECT_KEY", key_);
			PlayerPrefs.SetInt(GlobalFunction.GetPlayerPrevHead() + "PP_LS_CONNECT_FAILED_CNT", 0);
			// new connect
		}
		else
		{
			case_ = PlayerPrefs.GetInt(GlobalFunction.GetPlayerPrevHead() + "PP_LS_CONNECT_FAILED_CNT", 0);
		}

		if(case_ >= CheckFailedCnt)
		{
			ipv4First = !ipv4First;
			PlayerPrefs.SetInt(GlobalFunction.GetPlayerPrevHead() + "PP_LS_CONNECT_IPV4", (ipv4First) ? 1:0);
			PlayerPrefs.SetInt(GlobalFunction.GetPlayerPrevHead() + "PP_LS_CONNECT_FAILED_CNT", 0);
			_net.ls_set_use_ip4_first(ipv4First);
			case_ = 0;
		}
		return case_;
	}

	public void Disconnect()
	{
		_netState = ENetState.disconnecting;
		// When the Networker reports nothing to disconnect, OnDisconnected is called directly so
		// the cleanup still runs.
		if(false == _net.ls_disconnect())
			OnDisconnected(0, "already_disconnected.");
	}

	/// <summary>
	/// Creates the session, then connects it. A failed connect closes the created session. Both
	/// failure paths return whatever HSDebug.ErrLog returns.
	/// </summary>
	public bool RelayConnect(string ip, int port, long gc_key_, int gc_index_)
	{
		var err = _net.session_create(gc_key_, ip, port);
		if(err != _E_ERROR.success) {
			return HSDebug.ErrLog("NetworkManager", "session connect error. gc_key:{0} err:{1}",
				gc_key_, err);
		}

		err = _net.session_connect(gc_key_, gc_index_);
		if(err != _E_ERROR.success) {
			session_close(gc_key_);
			return HSDebug.ErrLog("NetworkManager", "session connect error. gc_key:{0} err:{1}",
				gc_key_, err);
		}
		return true;
	}

	public void req_relay_disconnect(long gc_key)
	{
		session_close(gc_key);
		LazySingleton<SocketManager>.Instance.Command.RemoveGs(gc_key);
	}

	/// <summary>
	/// In a single process, the session is closed here and OnRelayDisconnected runs when the
	/// Networker reports success. In a multi-game process, the main process is asked to close it
	/// using the table's ip and port. With no table for the key, nothing happens.
	/// </summary>
	public void session_close(long gckey_)
	{
		if(!App.IsMultiGame())
		{
			if(_net.session_disconnect(gckey_, _E_ERROR.success))
				OnRelayDisconnected(gckey_, false);
		}
		else
		{
			TableInfo table = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gckey_);
			if(table != null)
			{
				var pko = new local_sys.P_MGC_Relay_DisConnect();
				pko.ip = table.GetIP();
				pko.port = table.GetPort();
				MultiProcessHelper.WriteAndSend(gckey_, pko, false);
			}
		}
	}

	/// <summary>
	/// Returns false when the state is unchanged. Resuming does not clear _paused. It only hands
	/// _pauseIndex to the Networker, and OnPauseEnd clears it when the matching index comes back.
	/// </summary>
	public bool TryPause(bool pause)
	{
		if (_paused == pause) return false;

		var uiManager = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();
		if (pause)
		{
			_pauseIndex++;
			_paused = true;
			if (null != uiManager) uiManager.application_pause();
			_net.set_pause_start();
			_net.ls_send_app_background(true);
			// The lobby and tables 0 to 3 are told the app went to the background.
			for (int i = 0; i < 4; i++)
			{
				var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(i);
				if (null != tableInfo) Sender.game_P_App_Background_INFO(tableInfo.GetGCKey(), true);
			}
		}
		else
		{
			var popup = (AssetBundleDownloadPopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.AssetBundle_Download_Popup, -1);
			if (null != popup) FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true, "", true);
			_net.pause_end = _pauseIndex;
		}

		return true;
	}

	public void OnConnected()
	{
		HSDebug.Log("DSA_TCP_test", "OnConnected()");
		_domains.OnConnected();
		// SocketDomains saves the domain choice that worked before the state becomes connected.
		_netState = ENetState.connected;
		LazySingleton<LoginManager>.Instance.SetState(LoginManager.State.LS_SendData);
	}

	public bool OnRecved(ushort hv, ushort lv, PacketObject pko)
	{
		return _pkProcess.RunLs(hv, lv, pko);
	}

	/// <summary>
	/// Only a drop while not alive (connecting or disconnecting) can swap domains, and only once
	/// per Connect. A drop from connected or logined goes straight to cleanup.
	/// </summary>
	public void OnDisconnected(_E_ERROR err_, string log_)
	{
		if(Enabled && !IsAlive)
		{
			if (_domains.TrySwap())
			{
				_netState = ENetState.none;
				ReconnectAsync().Forget();
				return;
			}
		}

		if (err_ == _E_ERROR.DIS_CONNECTED_SERVER)
		{
			log.tracking_log_type_100 t = new log.tracking_log_type_100();
			t.error_type = 3;
			t.error_message = log_;
			t.error_code = (int)err_;
		}
		HSDebug.Log("LobbyTryConnect", "OnDisconnected() client_yn:{0} err_:{1} log_:{2}", App.IsMultiGame(), err_, log_);

		// In multi-process mode a game process returns here without resetting its state. The main
		// process closes all tables and then continues.
		if(App.IsMultiProcess())
		{
			if(App.IsMultiGame()) return;
			else MultiProcessHelper.CloseAllTables();
		}

		_netState = ENetState.none;
		LazySingleton<SocketManager>.Instance.Command.ClearCommand();

		for(int i = 0; i <= 4; i++)
		{
			TableInfo table = LazySingleton<TableInfoManager>.Instance.GetTableInfo(i);
			if(table != null)
			{
				SessionController session = table.GetSession();
				if(session != null) session.OnLobbyDisConnected();	
			}
		}
		FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);

		// The lobby goes back to Login_Stand_By. Elsewhere, the failure popup only shows if login
		// was still at LS_Connect.
		if(LazySingleton<SceneSystem>.Instance.Is(E_SCENE_TYPE.Lobby))
			LazySingleton<LoginManager>.Instance.SetState(LoginManager.State.Login_Stand_By);
		else if( LoginManager.State.LS_Connect == LazySingleton<LoginManager>.Instance.GetState() ) ShowConnectionFailedPopup();
	}

	/// <summary>
	/// An unknown key closes the session and returns false. Otherwise the version request goes out
	/// before the connect request, and the main process forwards the event.
	/// </summary>
	public bool OnRelayConnected(long gc_key)
	{
		long user_no = FSMonoSingleton<AccountManager>.Instance.GetUserNo();
		TableInfo table = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gc_key);
		if(table == null) {
			session_close(gc_key);
			return false;
		}

		table.GetSession()?.OnConnected();

		// send game version
		Sender.conn_P_Connect_Version_REQ(gc_key);
		// send gs connect
		Sender.conn_P_Connect_REQ(gc_key, table.GetSINo(), table.get_tour_no(), table.GetTableNo(), user_no, table.GetClubNo(), 0, _e_gps.none, 0, 0, LazySingleton<TournamentManager>.Instance.IsRegistTournament(table.get_tour_no()));
		
		if(App.IsMultiMain()) MultiProcessHelper.WriteAndSend(gc_key, new local_sys.P_MGC_Relay_Connected(), false);
		return true;
	}

	public void OnRecvedError(ushort error_code_, PacketObject data_)
	{
		// SocketManager listens here and disables the client, so the Disconnect below will not
		// swap domains. Confirming the message box quits the app.
		Event.OnRecvedError?.Invoke(error_code_, data_);
		Disconnect();
		FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_notice_popup").ParceNewLine(), $"{LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("-1002").ParceNewLine()}({error_code_})", LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"), "",
			(returnCode, a) =>
			{
				App.ApplicationQuit();
			},
			null, E_MESSAGEBOX_Size.Small, false, false);
	}

	public bool OnRelayRecved(long gc_key, ushort hv_, ushort lv_, PacketObject data_)
	{
		return _pkProcess.RunGs(gc_key, hv_, lv_, data_);
	}

	public void OnRelayDisconnected(long gc_key_, bool is_close_socket_)
	{
		// The session is erased from the Networker before the table's session is told.
		_net.session_erase(gc_key_);
		
		TableInfo table = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gc_key_);
		if(table != null)
		{
			SessionController session = table.GetSession();
			if(session != null) session.OnDisConnected();
		}
		
		if(App.IsMultiMain())
		{
            var pko = new local_sys.P_MGC_Relay_DisConnected();
			pko.is_close_socket = is_close_socket_;
			MultiProcessHelper.WriteAndSend(gc_key_, pko, false);
		} 
	}

	public void OnErrorLog(string log_)
	{
		// Errors from ls_disconnect are logged as warnings only.
		if(log_.Contains("network::ls_disconnect err"))
		{
			HSDebug.WarnLog("NetworkManager", log_);
		}
		else
		{
			HSDebug.ErrLog("NetworkManager", log_);
		}

		// Before login, each error log is also reported through ApiManager.
		if (_netState != ENetState.logined)
		{
			log.tracking_log_type_102 obj = new log.tracking_log_type_102
			{
				error_message = log_
			};
			LazySingleton<ApiManager>.Instance.CallClientLogAsync(FSMonoSingleton<AccountManager>.Instance.GetUserNo(), obj).Forget();
		}
	}

    public void OnPacketLog(string log_) { }

    public void OnPauseEnd(long pause_index_)
    {
        if (_pauseIndex != pause_index_) return;
        _paused = false;
        
        FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true);
        if (LazySingleton<SceneSystem>.Instance.Is(E_SCENE_TYPE.Lobby))
        {
            // Foreground notices go out only once login has reached End. A table whose session is
            // not connected gets OnLobbyConnected instead.
            if (LoginManager.State.End == LazySingleton<LoginManager>.Instance.GetState())
            {
                _net.ls_send_app_background(false);
                for (int i = 0; i < 4; i++)
                {
                    var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(i);
                    if (null == tableInfo) continue;
                    bool connected = tableInfo.GetSession()?.IsConnected() ?? false;
                    if (true == connected)
                        Sender.game_P_App_Background_INFO(tableInfo.GetGCKey(), false);
                    else
						tableInfo.GetSession()?.OnLobbyConnected();
                }
            }
            else if (LoginManager.State.Login_Stand_By == LazySingleton<LoginManager>.Instance.GetState())
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(true, false, MethodBase.GetCurrentMethod()?.ReflectedType?.Name + "." + MethodBase.GetCurrentMethod()?.Name + "2");
                LazySingleton<LoginManager>.Instance.ProcessReconnect(true);
            }
        }
    }

	public void OnLogined()
	{
		// Only a connected client can become logined, so repeated or late calls are ignored.
		if (ENetState.connected != _netState) return;

		_netState = ENetState.logined;
		FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
		for(int i = 0; i <= 4; i++)
		{
			TableInfo table = LazySingleton<TableInfoManager>.Instance.GetTableInfo(i);
			if(table != null)
			{
				SessionController session = table.GetSession();
				if(session != null) session.OnLobbyConnected();	
			}
		}
		LazySingleton<inapp.IapManager>.Instance.Init();
	}

	void ShowConnectionFailedPopup()
	{
		FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
			E_MESSAGEBOX_TYPE.YESNO,
			LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_notice"),
			LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_connection_failed").ParceNewLine(),
			LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"),
			LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_exit"),
			OnConfirmConnectionFailedPopup,
			MethodBase.GetCurrentMethod()?.ReflectedType?.Name + "." + MethodBase.GetCurrentMethod()?.Name,
			E_MESSAGEBOX_Size.Small);
	}

	/// <summary>
	/// Yes returns to Login_Stand_By and No quits. Other button codes do nothing.
	/// </summary>
	private void OnConfirmConnectionFailedPopup(E_BUTTON_TYPE returnCode, object callback_data_)
	{
		switch (returnCode)
		{
			case E_BUTTON_TYPE.Yes:
			{
				LazySingleton<LoginManager>.Instance.SetState(LoginManager.State.Login_Stand_By);
			}
				break;
			case E_BUTTON_TYPE.No:
			{
				App.ApplicationQuit();

			}
				break;
		}
	}

	private bool LsSend(hs_network.pk_encoder pk_)
	{
		HSDebug.Log($"ls_send : {pk_.GetType()}\n", Newtonsoft.Json.JsonConvert.SerializeObject(pk_), null);


		// A multi-game process sends lobby packets to the main process under App.GcKey instead of
		// a socket.
		if (App.IsMultiGame())
		{
            return MultiProcessHelper.WriteAndSend(App.GcKey, pk_, false);
		}
		else
		{
			var err = _net.ls_send(pk_);
			return hs_network._e_error.success == err;
		}
	}	

	/// <summary>
	/// Unlike LsSend, this always uses the Networker directly and does not log.
	/// </summary>
	public bool LsSendTransfer(PacketObject pk)
	{
		var err = _net.ls_send(pk);
		return hs_network._e_error.success == err;
	}

	private bool GsSend(long gc_key, hs_network.pk_encoder pk_)
	{
		HSDebug.Log($"gs_send : {pk_.GetType()}\n", Newtonsoft.Json.JsonConvert.SerializeObject(pk_), null);

		// A multi-game process forwards the packet under App.GcKey and returns true. The main
		// process of a multi-process setup sends nothing here and also returns true.
		if(App.IsMultiProcess())
		{
			if(App.IsMultiGame()) MultiProcessHelper.WriteAndSend(App.GcKey, pk_, true);
		}
		else
		{
			var err = _net.session_send(gc_key, pk_);
			if(err != _E_ERROR.success)
				return false;
		}
		return true;
	}

	/// <summary>
	/// Unlike GsSend, this skips the multi-process check and sends straight to the session.
	/// </summary>
	public bool GsSendTransfer(long gc_key, PacketObject pk)
	{
		var err = _net.session_send(gc_key, pk);
		return hs_network._e_error.success == err;
	}
}
}
