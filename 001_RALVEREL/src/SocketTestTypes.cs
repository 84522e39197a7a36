/*
 * Runs network checks against four configured endpoints: a DNS lookup, a socket connect and a
 * server-time ping, reporting each as grouped test results and RUM log entries. SocketTester owns
 * the four SocketTestClient instances. Its RunAsync clears every client, runs the lookup on all of
 * them and then the connect, pings only if the connect group's flags are positive, and clears
 * again. Each SocketTestClient wraps one hs_network.Networker and a table of three GroupTestUnits.
 * RunTest starts a mode and returns that mode's unit, which networker callbacks or the timeout
 * check later mark as succeeded or failed. The owner must call ManualUpdate, which pumps every
 * networker's PopPacket, and ManualLateUpdate, which checks timeouts.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace RALVEREL
{
    // ----------------------------------------------------------------------------------------

    public class SocketTestClient : NetTestClientBase
    {
        #region Properties

        public NetTestEndPoint EndPoint { get; }
        public _e_domain DomainType { get; }
        /// <summary>
        /// SocketTester.ClearAsync polls this to know when a client's disconnect has finished.
        /// </summary>
        public bool IsDisconnected() => _netState == ENetState.none;

        #endregion // Properties

        #region Member Variables

        /// <summary>
        /// The constructor wires its events to this client's handlers, and Initialize hands it to
        /// the networker.
        /// </summary>
        private readonly SocketEventListener _eventListener = new SocketEventListener();
        /// <summary>
        /// Holds one unit per SocketTestMode; RunTest returns these instances, so callers observe
        /// the same objects the callbacks update.
        /// </summary>
        private readonly GroupTestUnitTable _testUnits = new GroupTestUnitTable();
        private readonly hs_network.Networker _net = new hs_network.Networker();

        private readonly string _domain;

        /// <summary>
        /// Set on every Initialize call and read by Connect when it creates the socket.
        /// </summary>
        private int _port;
        /// <summary>
        /// Ensures the networker is initialized only once; later Initialize calls only change the
        /// port and ping settings.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Connect sets connecting, OnConnected sets connected, Disconnect sets disconnecting, and
        /// only OnDisconnected sets none.
        /// </summary>
        private ENetState _netState;

        #endregion // Member Variables

        #region Initialize

        public SocketTestClient(NetTestEndPoint endPoint, _e_domain domainType, string domain)
        {
            this.EndPoint = endPoint;
            this.DomainType = domainType;
            _domain = domain;

            // Subscriptions are added once, in the constructor, so calling Initialize repeatedly
            // does not stack handlers.
            _eventListener.onConnected.AddListener(OnConnected);
            _eventListener.onDisconnected.AddListener(OnDisconnected);
            _eventListener.onRecved.AddListener(OnRecved);
            _eventListener.onRecvedError.AddListener(OnRecvedError);
            _eventListener.onErrorLog.AddListener(OnErrorLog);
        }

        public void Initialize(int port, int sendTimeMs, int expireTimeMs, bool turningSend, int turningSendMs)
        {
            // Pending units are cancelled, and any live connection is dropped, before the port and
            // ping settings change.
            _testUnits.CancelAll();
            if (_netState != ENetState.none)
            {
                Disconnect();
            }

            _port = port;

            if (_initialized == false)
            {
                _net.Initialize(_eventListener, App.IsMobile(), true);
            }

            // Both values must be non-zero to apply; for example, sendTimeMs 5000 with
            // expireTimeMs 0 leaves the networker's ping timing unchanged.
            if (sendTimeMs != 0 && expireTimeMs != 0)
            {
                _net.ls_set_ping_time(App.IsMobile(), sendTimeMs, expireTimeMs);
            }

            // When turningSendMs is 0, the turningSend flag is ignored too.
            if (turningSendMs != 0)
            {
                _net.ls_set_turning_ping_time(turningSend, turningSendMs);
            }

            _initialized = true;
        }

        /// <summary>
        /// Disconnect may finish later through OnDisconnected, so callers that need the client down
        /// must wait on IsDisconnected.
        /// </summary>
        public void Clear()
        {
            if (_netState != ENetState.none)
            {
                Disconnect();
            }

            _testUnits.ClearAll();
        }

        #endregion // Initialize

        #region Run Test

        public GroupTestUnit RunTest(SocketTestMode mode)
        {
            // Every run resets all three units, so results from an earlier mode do not carry over.
            _testUnits.ClearAll();

            switch (mode)
            {
                case SocketTestMode.LookUp:
                    // The async method runs synchronously up to its first await, so the returned
                    // unit is already marked Testing.
                    LookUpAsync().Forget();
                    return _testUnits.LookUp;

                case SocketTestMode.Connect:
                    Connect();
                    return _testUnits.Connect;

                case SocketTestMode.Ping:
                    Ping();
                    return _testUnits.Ping;
            }

            // An unhandled mode returns null, which makes SocketTester.TestAsync abandon the whole
            // group.
            return null;
        }

        private async UniTaskVoid LookUpAsync()
        {
            _testUnits.LookUp.SetTesting();

            // The reported duration comes from the unit's Duration rather than from a timer in
            // this method.
            var result = await NetworkHelper.LookUpAsync(_domain);

            switch (result.Status)
            {
                case LookUpStatus.Done:
                    _testUnits.LookUp.SetSucceeded();

                    Rum.RumHelper.WriteInfo
                    (
                        CreateLog_LookUp(Rum.EventState.Succeeded)
                            .AddProperty("Duration", _testUnits.LookUp.Duration)
                    );
                    break;

                case LookUpStatus.Failed:
                    _testUnits.LookUp
                        .SetFailed()
                        .AddProperty("Message", result.Exception.ToString());

                    Rum.RumHelper.WriteError
                    (
                        CreateLog_LookUp(Rum.EventState.Failed)
                            .AddProperty("Duration", _testUnits.LookUp.Duration)
                            .AddProperty("Message", result.Exception.ToString())
                    );
                    break;

                default:
                    _testUnits.LookUp
                        .SetFailed()
                        .AddProperty("Message", "Invalid Status");

                    Rum.RumHelper.WriteError
                    (
                        CreateLog_LookUp(Rum.EventState.Failed)
                            .AddProperty("Duration", _testUnits.LookUp.Duration)
                            .AddProperty("Message", "Invalid Status")
                    );
                    break;
            }
        }

        private void Connect()
        {
            try
            {
                _testUnits.Connect.SetTesting();

                if (_netState == ENetState.connected)
                {
                    throw new Exception("Already Connected");
                }

                _netState = ENetState.connecting;

                // A false return throws, which sends control to the catch block: that block logs
                // the failure and calls Disconnect.
                if (_net.ls_create(_domain, _port, true) == false)
                {
                    throw new Exception("Failed to Creation");
                }

                Rum.RumHelper.WriteInfo
                (
                    CreateLog_Connect(Rum.EventState.Start)
                );

                // A successful call only starts the attempt; the Connect unit stays Testing until
                // OnConnected, an error or disconnect callback, or the timeout in CheckTimeout.
                var ret = _net.ls_connect();
                if (ret != hs_network._e_error.none)
                {
                    _testUnits.Connect
                        .SetFailed()
                        .AddProperty("ErrorCode", (int)ret);

                    Rum.RumHelper.WriteError
                    (
                        CreateLog_Connect(Rum.EventState.Failed)
                            .AddProperty("ErrorCode", (int)ret)
                            .AddProperty("Duration", _testUnits.Connect.Duration)
                    );

                    Disconnect();
                }
            }
            catch (Exception e)
            {
                _testUnits.Connect
                    .SetFailed()
                    .AddProperty("Message", e.ToString());

                Rum.RumHelper.WriteError
                (
                    CreateLog_Connect(Rum.EventState.Failed)
                        .AddProperty("Message", e.ToString())
                        .AddProperty("Duration", _testUnits.Connect.Duration)
                );

                Disconnect();
            }
        }

        public void Disconnect()
        {
            // If ls_disconnect returns false, the disconnect is finished locally through
            // OnDisconnected with no error, so the state reaches none without waiting for a
            // callback.
            _netState = ENetState.disconnecting;

            if (_net.ls_disconnect() == false)
            {
                // Passing no error means OnDisconnected logs nothing when no test is running.
                OnDisconnected(hs_network._e_error.none, "already_disconnected.");
            }
        }

        private void OnConnected()
        {
            _netState = ENetState.connected;
            _testUnits.Connect.SetSucceeded();

            Rum.RumHelper.WriteInfo
            (
                CreateLog_Connect(Rum.EventState.Succeeded)
                    .AddProperty("Duration", _testUnits.Connect.Duration)
            );
        }

        private void Ping()
        {
            _testUnits.Ping.SetTesting();

            // Only a fully connected state counts; a connection still in progress fails the ping
            // at once.
            if (_netState != ENetState.connected)
            {
                _testUnits.Ping
                    .SetFailed()
                    .AddProperty("Message", "Not Connected");

                return;
            }

            // The time is read once so that the seconds field and the millisecond field describe
            // the same instant.
            var time = DateTime.Now;

            var send = new lcs_sys.P_Server_Time_REQ();
            send.relay_gc_key = 0;
            send.relay_client_time = GlobalTimeManager.ToSVTime(time);
            send.relay_client_time_millisecond = time.Millisecond;

            Rum.RumHelper.WriteInfo
            (
                CreateLog_Ping(Rum.EventState.Start)
            );

            // A send without error leaves Ping in Testing until OnRecved matches the reply, or an
            // error, disconnect or timeout fails it.
            var ret = _net.ls_send(send);
            if (ret != hs_network._e_error.none)
            {
                _testUnits.Ping
                    .SetFailed()
                    .AddProperty("ErrorCode", (int)ret);

                Rum.RumHelper.WriteError
                (
                    CreateLog_Ping(Rum.EventState.Failed)
                        .AddProperty("ErrorCode", (int)ret)
                        .AddProperty("Duration", _testUnits.Ping.Duration)
                );
            }
        }

        private void OnRecved(ushort hv, ushort lv, PacketObject pko)
        {
            // Only one header pair counts as the ping reply, and all other packets are ignored; hv
            // is cut to its low byte first, so an hv of 346 also passes.
            if ((byte)hv != 90 || lv != 9012)
                return;

            _testUnits.Ping.SetSucceeded();

            Rum.RumHelper.WriteInfo
            (
                CreateLog_Ping(Rum.EventState.Succeeded)
                    .AddProperty("Duration", _testUnits.Ping.Duration)
            );
        }

        public void OnDisconnected(hs_network._e_error err_, string log_)
        {
            // After the first notification, further disconnect notifications do nothing until the
            // state leaves none again.
            if (_netState == ENetState.none)
                return;

            _netState = ENetState.none;

            // Connect is checked before Ping, so each notification fails at most one unit.
            if (_testUnits.Connect.Status == GroupTestUnitStatus.Testing)
            {
                _testUnits.Connect
                    .SetFailed()
                    .AddProperty("ErrorCode", (int)err_)
                    .AddProperty("Message", log_);

                Rum.RumHelper.WriteError
                (
                    CreateLog_Connect(Rum.EventState.Failed)
                        .AddProperty("ErrorCode", (int)err_)
                        .AddProperty("Message", log_)
                );
            }
            else if (_testUnits.Ping.Status == GroupTestUnitStatus.Testing)
            {
                _testUnits.Ping
                    .SetFailed()
                    .AddProperty("ErrorCode", (int)err_)
                    .AddProperty("Message", log_);

                Rum.RumHelper.WriteError
                (
                    CreateLog_Ping(Rum.EventState.Failed)
                        .AddProperty("ErrorCode", (int)err_)
                        .AddProperty("Message", log_)
                );
            }
            else
            {
                // With no test running, a disconnect without error is not logged; one with an
                // error is logged as Info with the Succeeded state.
                if (err_ != hs_network._e_error.none)
                {
                    Rum.RumHelper.WriteInfo
                    (
                        CreateLog_Disconnect(Rum.EventState.Succeeded)
                            .AddProperty("ErrorCode", (int)err_)
                            .AddProperty("Message", log_)
                    );
                }
            }
        }

        private void OnRecvedError(ushort err_code_, PacketObject data_)
        {
            // Uses the same Connect-then-Ping priority as OnDisconnected, and ends by dropping the
            // connection whatever branch ran.
            if (_testUnits.Connect.Status == GroupTestUnitStatus.Testing)
            {
                _testUnits.Connect
                    .SetFailed()
                    .AddProperty("ErrorCode", err_code_);

                Rum.RumHelper.WriteError
                (
                    CreateLog_Connect(Rum.EventState.Failed)
                        .AddProperty("ErrorCode", err_code_)
                );
            }
            else if (_testUnits.Ping.Status == GroupTestUnitStatus.Testing)
            {
                _testUnits.Ping
                    .SetFailed()
                    .AddProperty("ErrorCode", err_code_);

                Rum.RumHelper.WriteError
                (
                    CreateLog_Ping(Rum.EventState.Failed)
                        .AddProperty("ErrorCode", err_code_)
                );
            }
            else
            {
                Rum.RumHelper.WriteError
                (
                    CreateLog_Notified(Rum.EventState.Failed)
                        .AddProperty("ErrorCode", err_code_)
                );
            }

            Disconnect();
        }

        private void OnErrorLog(string log_)
        {
            if (_testUnits.Connect.Status == GroupTestUnitStatus.Testing)
            {
                _testUnits.Connect
                    .SetFailed()
                    .AddProperty("Message", log_);

                Rum.RumHelper.WriteError
                (
                    CreateLog_Connect(Rum.EventState.Failed)
                        .AddProperty("Message", log_)
                );
            }
            else if (_testUnits.Ping.Status == GroupTestUnitStatus.Testing)
            {
                _testUnits.Ping
                    .SetFailed()
                    .AddProperty("Message", log_);

                Rum.RumHelper.WriteError
                (
                    CreateLog_Ping(Rum.EventState.Failed)
                        .AddProperty("Message", log_)
                );
            }
            else
            {
                // Messages containing this text are suppressed only when no test is running;
                // during a test they still fail the active unit.
                if (log_.Contains("network::ls_disconnect err") == false)
                {
                    Rum.RumHelper.WriteError
                    (
                        CreateLog_Notified(Rum.EventState.Failed)
                            .AddProperty("Message", log_)
                    );
                }
            }
        }

        #endregion // Run Test

        #region Update

        public void PopPacket()
        {
            // Both update methods do nothing until Initialize has run at least once.
            if (_initialized == false)
                return;

            _net.PopPacket();
        }

        public void CheckTimeout()
        {
            if (_initialized == false)
                return;

            // Runs on every late update; a unit that reports a timeout is logged and then marked
            // failed.
            if (_testUnits.Connect.IsTimeout())
            {
                Rum.RumHelper.WriteError
                (
                    CreateLog_Connect(Rum.EventState.Failed)
                        .AddProperty("Message", "Timeout")
                );

                _testUnits.Connect
                    .SetFailed()
                    .AddProperty("Message", "Timeout");
            }

            if (_testUnits.Ping.IsTimeout())
            {
                Rum.RumHelper.WriteError
                (
                    CreateLog_Ping(Rum.EventState.Failed)
                        .AddProperty("Message", "Timeout")
                );

                _testUnits.Ping
                    .SetFailed()
                    .AddProperty("Message", "Timeout");
            }
        }

        #endregion // Update

        #region Rum Log

        /// <summary>
        /// The five log builders differ only in their event; the minor value comes from this
        /// client's endpoint and domain type.
        /// </summary>
        private Rum.RumLogData CreateLog_LookUp(Rum.EventState state)
        {
            return Rum.RumLogData.Create_Socket(
                NetTestHelper.ToRumMinor_Socket(EndPoint, DomainType), Rum.Socket.Event.LookUp, state
            );
        }

        private Rum.RumLogData CreateLog_Connect(Rum.EventState state)
        {
            return Rum.RumLogData.Create_Socket(
                NetTestHelper.ToRumMinor_Socket(EndPoint, DomainType), Rum.Socket.Event.Connect, state
            );
        }

        private Rum.RumLogData CreateLog_Ping(Rum.EventState state)
        {
            return Rum.RumLogData.Create_Socket(
                NetTestHelper.ToRumMinor_Socket(EndPoint, DomainType), Rum.Socket.Event.Ping, state
            );
        }

        private Rum.RumLogData CreateLog_Disconnect(Rum.EventState state)
        {
            return Rum.RumLogData.Create_Socket(
                NetTestHelper.ToRumMinor_Socket(EndPoint, DomainType), Rum.Socket.Event.Disconnect, state
            );
        }

        private Rum.RumLogData CreateLog_Notified(Rum.EventState state)
        {
            return Rum.RumLogData.Create_Socket(
                NetTestHelper.ToRumMinor_Socket(EndPoint, DomainType), Rum.Socket.Event.Notified, state
            );
        }

        #endregion // Rum Log

        #region Group Test Unit Table

        private class GroupTestUnitTable
        {
            private readonly Dictionary<SocketTestMode, GroupTestUnit> _testUnits;

            /// <summary>
            /// These indexers need every mode key, which the constructor always inserts.
            /// </summary>
            public GroupTestUnit LookUp => _testUnits[SocketTestMode.LookUp];
            public GroupTestUnit Connect => _testUnits[SocketTestMode.Connect];
            public GroupTestUnit Ping => _testUnits[SocketTestMode.Ping];

            public GroupTestUnitTable()
            {
                // All three units get the same 10.0f constructor argument.
                _testUnits = new Dictionary<SocketTestMode, GroupTestUnit>()
                {
                    { SocketTestMode.LookUp, new GroupTestUnit(10.0f) },
                    { SocketTestMode.Connect, new GroupTestUnit(10.0f) },
                    { SocketTestMode.Ping, new GroupTestUnit(10.0f) },
                };
            }

            public void ClearAll()
            {
                foreach (var testResult in _testUnits.Values)
                {
                    testResult.Clear();
                }
            }

            public void CancelAll()
            {
                foreach (var testResult in _testUnits.Values)
                {
                    testResult.Cancel();
                }
            }
        }

        #endregion // Group Test Unit Table
    }

    #region ----------------------------------------------------------------------------------------

    public class SocketTester
    {
        /// <summary>
        /// Guards RunAsync against running twice at once: a call made while a run is in progress
        /// returns immediately.
        /// </summary>
        private bool _onRunning;

        /// <summary>
        /// VA clients use the given port; FF clients use port 7000 (the given one with GAME_SERVER set).
        /// </summary>
        public void Initialize(int port, int sendTimeMs, int expireTimeMs, bool turningSend, int turningSendMs)
        {
            // Clients with any other endpoint value match neither case, so they are left
            // uninitialized.
            foreach (var socketClient in _socketClients)
            {
                switch(socketClient.EndPoint)
                {
                    case NetTestEndPoint.VA:
                        socketClient.Initialize(port, sendTimeMs, expireTimeMs, turningSend, turningSendMs);
                        break;

                    case NetTestEndPoint.FF:
                        socketClient.Initialize(NetTestHelper.ToTestPort(7000, port), sendTimeMs, expireTimeMs, turningSend, turningSendMs);
                        break;
                }
            }
        }

        public void ManualUpdate()
        {
            foreach (var socketClient in _socketClients)
            {
                socketClient.PopPacket();
            }
        }

        public void ManualLateUpdate()
        {
            foreach (var socketClient in _socketClients)
            {
                socketClient.CheckTimeout();
            }
        }

        public void Disconnect()
        {
            foreach (var socketClient in _socketClients)
            {
                socketClient.Disconnect();
            }
        }

        public async UniTask RunAsync()
        {
            if (_onRunning == true)
                return;

            _onRunning = true;

            // Clearing before and after the run starts and ends every run with all clients
            // disconnected and their units reset.
            await ClearAsync();

            await LookUpAsync();

            // A null connect result yields 0, so the ping is skipped just as it is when the flags
            // are not positive.
            if (await ConnectAsync() > 0 )
            {
                await PingAsync();
            }

            await ClearAsync();

            _onRunning = false;
        }

        private async UniTask ClearAsync()
        {
            foreach (var socketClient in _socketClients)
            {
                socketClient.Clear();
                // Clients are cleared one at a time, and each must reach the disconnected state
                // before the next one starts.
                await UniTask.WaitUntil(socketClient.IsDisconnected);
            }
        }

        /// <summary>
        /// TestAsync visits the clients in this array's order.
        /// </summary>
        private SocketTestClient[] _socketClients =
        {
            new SocketTestClient(NetTestEndPoint.VA, _e_domain.first_domain, NetTestHelper.ToTestHost("games.example")),
            new SocketTestClient(NetTestEndPoint.VA, _e_domain.second_domain, NetTestHelper.ToTestHost("games-alt.example")),
            new SocketTestClient(NetTestEndPoint.FF, _e_domain.first_domain, NetTestHelper.ToTestHost("games-check.example")),
            new SocketTestClient(NetTestEndPoint.FF, _e_domain.second_domain, NetTestHelper.ToTestHost("games-check-alt.example")),
        };

        private async UniTask<int> LookUpAsync()
        {
            // The per-client lookups and two extra host lookups all go into one result, which is
            // logged once.
            var result = await TestAsync(SocketTestMode.LookUp);
            if (result == null)
                return 0;

            await LookUpAsync("https://google.com", Rum.Socket.Minor.GOOGLE, NetTestFlag.GOOGLE, result);
            await LookUpAsync(NetTestHelper.ToTestUrl("https://rum-api.example/"), Rum.Socket.Minor.RUM, NetTestFlag.RUM, result);

            result.SendLog();
            return result.Flags;
        }

        private async UniTask<int> ConnectAsync()
        {
            var result = await TestAsync(SocketTestMode.Connect);
            if (result == null)
                return 0;

            result.SendLog();
            return result.Flags;
        }

        private async UniTask<int> PingAsync()
        {
            SocketGroupTestResult result = await TestAsync(SocketTestMode.Ping);
            if (result == null)
                return 0;

            result.SendLog();
            return result.Flags;
        }

        private async UniTask<SocketGroupTestResult> TestAsync(SocketTestMode mode)
        {
            var result = new SocketGroupTestResult(mode);

            foreach (var socketClient in _socketClients)
            {
                var testUnit = socketClient.RunTest(mode);
                // If any client returns null, the whole group result is dropped and no log is
                // sent; because all clients get the same mode, the first client returns null.
                if (testUnit == null)
                    return null;

                result.SetTest(socketClient.EndPoint, socketClient.DomainType, testUnit);
            }

            // Returns only after the group result reports that it is done or cancelled.
            await result.WaitForCanceledOrDone();
            return result;
        }

        private async UniTask LookUpAsync(string hostNameOrAddress, Rum.Socket.Minor minor, NetTestFlag flag, SocketGroupTestResult result)
        {
            // realtimeSinceStartup ignores Time.timeScale, so the duration is real elapsed
            // seconds.
            float timeStamp = Time.realtimeSinceStartup;

            var lookUpResult = await NetworkHelper.LookUpAsync(hostNameOrAddress);
            float duration = Time.realtimeSinceStartup - timeStamp;

            var obj = new JObject();

            switch (lookUpResult.Status)
            {
                // Each outcome records Duration, and both failure cases also add a Message; the
                // flag is added as its int value.
                case LookUpStatus.Done:    
                    obj.Add("Duration", duration);
                    result.AddResult(GroupTestUnitResult.Succeeded, minor.ToString(), (int)flag, obj);

                    Rum.RumHelper.WriteInfo
                    (
                        CreateLog_LookUp(minor, Rum.EventState.Succeeded)
                            .AddProperty("Duration", duration)
                    );
                    break;

                case LookUpStatus.Failed:
                    obj.Add("Duration", duration);
                    obj.Add("Message", lookUpResult.Exception.ToString());
                    result.AddResult(GroupTestUnitResult.Failed, minor.ToString(), (int)flag, obj);

                    Rum.RumHelper.WriteError
                    (
                        CreateLog_LookUp(minor, Rum.EventState.Failed)
                            .AddProperty("Duration", duration)
                            .AddProperty("Message", lookUpResult.Exception.ToString())
                    );
                    break;

                default:
                    obj.Add("Duration", duration);
                    obj.Add("Message", "Invalid Status");
                    result.AddResult(GroupTestUnitResult.Failed, minor.ToString(), (int)flag, obj);

                    Rum.RumHelper.WriteError
                    (
                        CreateLog_LookUp(minor, Rum.EventState.Failed)
                            .AddProperty("Duration", duration)
                            .AddProperty("Message", "Invalid Status")
                    );
                    break;
            }
        }

        /// <summary>
        /// Unlike the per-client builders, the minor here is passed in directly rather than derived
        /// from an endpoint.
        /// </summary>
        private Rum.RumLogData CreateLog_LookUp(Rum.Socket.Minor minor, Rum.EventState eventState)
        {
            return Rum.RumLogData.Create_Socket(minor, Rum.Socket.Event.LookUp, eventState);
        }
    }

    #endregion
}
