/*
 * A singleton that owns the one SocketClient and the domains, relay and command services it
 * shares, and passes the app lifecycle hooks to it. The constructor picks a multi- or
 * single-process packet processor and disables the client on any server error, which stops domain
 * swap reconnects. Each frame, ManualUpdate pops packets, and ManualLateUpdate checks the connect
 * timeout before running queued commands. ManualAppPause emits a signal, pauses or resumes the
 * client, and on resume runs the actions queued by add_activated_call. Most other members forward
 * directly to the client.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace RALVEREL
{
public class SocketManager : LazySingleton<SocketManager>, IManualUpdate, ILifeCycleUnit, IManualLateUpdate, IManualAppPause
{
    public class SocketClientConfig
    {
        public string Ip { get; private set; } = string.Empty;
        public AddressFamily AddressFamily { get; private set; } = AddressFamily.Unknown;

        /// <summary>
        /// Records the address family of a literal IP. Anything Parse rejects, such as a host name,
        /// leaves Unknown.
        /// </summary>
        public void SetIp(string ip)
        {
            Ip = ip;
            try { AddressFamily = IPAddress.Parse(Ip).AddressFamily; }
            catch { AddressFamily = AddressFamily.Unknown; }
        }
    }
    
    public readonly SocketClientConfig Client = new SocketClientConfig();
    public readonly SocketDomains Domains = new SocketDomains();
    private readonly SocketClient _socketClient;
    public readonly PkRelayService Relay = new PkRelayService();
    private readonly WinAPI.PKObjTransfer _transfer;
    public readonly PkCommandService Command = new PkCommandService();

    public bool Enabled => _socketClient.Enabled;

    public SocketManager()
    {
        _socketClient = App.IsMultiProcess()
            ? new SocketClient(Domains, false, new PkProcess_multi(Relay, Command))
            : new SocketClient(Domains, false, new PkProcess_single(Relay, Command));

        // After a server error, OnDisconnected no longer swaps domains until Enable is called.
        _socketClient.Event.OnRecvedError.AddListener((_, _) =>
        {
            Disable();
        });
    }

    public void Enable() => _socketClient.Enabled = true;

    public void Disable() => _socketClient.Enabled = false;

	public bool IsConnected()
	{
		return _socketClient.IsAlive;
	}

	public bool IsLogined()
	{
		return ENetState.logined == _socketClient.NetState;
	}

	public override void ManualAppTerminated()
	{
        _socketClient.Disconnect();
		base.ManualAppTerminated();
	}

    private TokenIncrement _gcKeyToken = new TokenIncrement(1, int.MaxValue);
    /// <summary>
    /// Actions run only when a resume actually changes the pause state.
    /// </summary>
    private readonly Queue<Action> activated_call_q = new Queue<Action>();
    public bool IsAppPause() => _socketClient.Paused;

    public void add_activated_call(Action action)
    {
        // Null actions are dropped so the drain loop never gets one.
        if (null == action) return;
        activated_call_q.Enqueue(action);
    }

    public void ManualUpdate(float deltaTime)
    {
        _socketClient.PopPacket();
    }
    public void ManualLateUpdate(float deltaTime)
    {
        // The timeout runs before the commands, so a timed-out connect has already been
        // disconnected when they run.
        _socketClient.CheckConnectingTimeout();
        Command.ProcessCommand();
    }
    public void SetDllTimes(int sendTimeMs, int expireTimeMs, bool turningSend, int turningSendMs)
    {
        _socketClient.SetPingTime(App.IsMobile(), sendTimeMs, expireTimeMs);
        _socketClient.SetTurningPingTime(turningSend, turningSendMs);
    }
    public long IssueGcKey()
    {
        return _gcKeyToken.Issue();
    }
    public void Connect()
    {
        _socketClient.Connect();
    }
    public void Disconnect()
    {
        _socketClient.Disconnect();
    }
    public bool RelayConnect(string ip, int port, long gc_key_, int gc_index_)
    {
        return _socketClient.RelayConnect(ip, port, gc_key_, gc_index_);
    }
    public void req_relay_disconnect(long gc_key_)
    {
        _socketClient.req_relay_disconnect(gc_key_);
    }

    public void ManualAppPause(bool pause)
    {
        HSVariant dicParam = new HSVariant();
        dicParam.AppendBool("puase", pause);
        FSSignalService.Emit(FSSignalKeys.NoticeAppPaused, dicParam);

        // No state change means no queue drain and no popup update. The signal above is still
        // emitted.
        if (false == _socketClient.TryPause(pause)) return;
        if (false == pause)
        {
            // The loop runs until the queue is empty, so actions enqueued while it runs are
            // executed too.
            while (0 < activated_call_q.Count)
            {
                Action action = activated_call_q.Dequeue();
                action?.Invoke();
            }
        }
		FSMonoSingleton<PopupManager>.Instance.ApplicationPause_NetworkWait(pause);
    }

    public RALVEREL_PacketSender Sender => _socketClient.Sender;

    public void ls_send_from_PKObjTransfer(PacketObject pk_obj_)
    {
        _socketClient.LsSendTransfer(pk_obj_);
    }

    public void session_send_from_PKObjTransfer(long gcKey, PacketObject pk_obj_)
    {
        _socketClient.GsSendTransfer(gcKey, pk_obj_);
    }

    public void session_close(long gcKey)
    {
        _socketClient.session_close(gcKey);
    }

    public void OnLogined()
    {
        _socketClient.OnLogined();
    }

    public bool OnRecved(ushort hv_, ushort lv_, PacketObject pko_)
    {
        return _socketClient.OnRecved(hv_, lv_, pko_);
    }

    public bool OnRelayConnected(long gcKey)
    {
        return _socketClient.OnRelayConnected(gcKey);
    }

    public void OnRelayDisconnected(long gcKey, bool isCloseSocket)
    {
        _socketClient.OnRelayDisconnected(gcKey, isCloseSocket);
    }

    public bool OnRelayRecved(long gcKey, ushort hv_, ushort lv_, PacketObject data_)
    {
        return _socketClient.OnRelayRecved(gcKey, hv_, lv_, data_);
    }
}
}
