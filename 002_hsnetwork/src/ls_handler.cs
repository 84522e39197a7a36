/*
 * Keeps one TCP connection to a server and turns its traffic into queued events for the caller.
 * Connect resolves the address and opens the socket asynchronously, and OnConnect starts receiving
 * and sends the secret-number request. Each OnReceive feeds raw bytes to the HSRecvBuffer decoder
 * and queues every whole packet. PopPacket then drains that queue on the caller's thread and
 * dispatches each item to callback_app or callback_net. The handshake reply (high 0xFF00, low 2)
 * installs the scramble states and marks the link connected; only after that do the public send
 * methods work. Outgoing bytes are scrambled by HSSendBuffer into _send_buf and written one chunk
 * at a time, each chunk chained from OnSend. Socket callbacks and Disconnect only enqueue events,
 * so the application sees them whenever PopPacket next runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace hs_network
{
    /// <summary>
    /// Owns one socket and its scramble buffers; init must be called before Connect, because the
    /// send/receive decoders are only created there.
    /// </summary>
    class ls_handler
    {
        /// <summary>
        /// Lock held by Disconnect so that concurrent calls from socket callbacks and the caller
        /// tear the link down and report it once.
        /// </summary>
        public object _cs = new object();

        /// <summary>
        /// Application-side callbacks, invoked from process_packet; set in init.
        /// </summary>
        private callback_app _app = null;
        /// <summary>
        /// Relay-layer callbacks: relay packets are forwarded here, and Disconnect notifies it
        /// directly.
        /// </summary>
        private callback_net _net = null;

        private sv_info _sv_info = new sv_info();
        private state _state = new state();

        protected Socket _socket = null;

        /// <summary>
        /// Scratch output for send_ScramblePacket, reused by every SendData call while the
        /// _send_buf lock is held.
        /// </summary>
        protected byte[] _send_encripted = new byte[option.Init_Buffer_Size];
        /// <summary>
        /// Scrambled bytes not yet acknowledged by OnSend; Send writes from its front and OnSend
        /// removes what went out.
        /// </summary>
        protected ArrayList _send_buf = new ArrayList();
        private HSSendBuffer _hs_send = null;
        /// <summary>
        /// True while a SendAsync is outstanding; Send then leaves new bytes queued and OnSend
        /// resumes the chain.
        /// </summary>
        protected bool _sending = false;

        /// <summary>
        /// Holds one decoded packet copied out of the receive decoder; its first two bytes give the
        /// packet length.
        /// </summary>
        protected byte[] _recv_decripted = new byte[option.Init_Buffer_Size];
        /// <summary>
        /// Target buffer for ReceiveAsync; its new bytes are appended to _recv_buf in OnReceive.
        /// </summary>
        protected byte[] _recv_unit = new byte[option.Init_Buffer_Size];
        /// <summary>
        /// Raw received bytes not yet consumed by the decoder, carried across reads so that partial
        /// packets are completed later.
        /// </summary>
        protected ArrayList _recv_buf = new ArrayList();
        private HSRecvBuffer _hs_recv = null;
        /// <summary>
        /// Count of undecoded bytes left after the last read; Receive subtracts it from the request
        /// size.
        /// </summary>
        protected int _remian_recv_size = 0;

        int _thread_id = -1;
        /// <summary>
        /// When the last keep-alive was sent; UpdatePingCheck sends another once the interval has
        /// passed.
        /// </summary>
        private DateTime _real_send_last_ping_time = DateTime.Now;
        /// <summary>
        /// When data last arrived; UpdatePingCheck disconnects once this ages past the expire time.
        /// </summary>
        private DateTime _real_recv_last_ping_time = DateTime.Now;
        protected bool _check_alive = true;
        protected bool _is_mobile = true;

        /// <summary>
        /// Event queue shared between socket callback threads (producers) and PopPacket (consumer);
        /// always accessed under its own lock.
        /// </summary>
        protected Queue<PacketObject> _just_received = new Queue<PacketObject>(64);

        #region accessors
        public bool check_alive()
        {
            return _check_alive;
        }
        public void set_sv_info(string ip_, int port_, bool is_dns_ = false)
        {
            _sv_info.set(ip_,
                port_,
                is_dns_);
        }
        /// <summary>
        /// Resolves the configured host name and picks one address, preferring IPv4 or IPv6 as the
        /// option says. A lookup exception is logged and then handled as an empty result.
        /// </summary>
        _e_error get_ip_address_for_dns(ref IPAddress ipaddr)
        {
            IPAddress[] addresses = null;
            try
            {
                addresses = System.Net.Dns.GetHostAddresses(_sv_info._ip);
            }
            catch (Exception err)
            {
                push_received(new PacketObject(_e_pk_event.error_log, 0, 0, 
                    "GetHostAddresses func error. domain:" + _sv_info._ip + " err:" + err.ToString()));
            }
            // An empty result, or a lookup that threw, yields the domain failure code.
            if(addresses == null || addresses.Count() == 0)
            {
                return _e_error.except_domain_to_ip_fail;
            }

            // IPv4-first order: the first InterNetwork entry wins, and failing that the first
            // InterNetworkV6 entry.
            if (option.is_use_ip4_first())
            {
                // ip4 section
                for (int idx = 0; idx < addresses.Length; idx++)
                {
                    if(addresses[idx].AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipaddr = addresses[idx];
                        _sv_info._ip_addr = addresses[idx].ToString();
                        return _e_error.no_error;
                    }
                }

                // ipv6 section
                for (int idx = 0; idx < addresses.Length; idx++)
                {
                    if (addresses[idx].AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        ipaddr = addresses[idx];
                        _sv_info._ip_addr = addresses[idx].ToString();
                        return _e_error.no_error;
                    }
                }
            }
            else
            {
                // ipv6 section
                for (int idx = 0; idx < addresses.Length; idx++)
                {
                    if (addresses[idx].AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        ipaddr = addresses[idx];
                        return _e_error.no_error;
                    }
                }

                // ip4 section
                for (int idx = 0; idx < addresses.Length; idx++)
                {
                    if (addresses[idx].AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipaddr = addresses[idx];
                        return _e_error.no_error;
                    }
                }
            }

            // Reached only when no address is IPv4 or IPv6. Each returned address and its family
            // is logged for diagnosis before failing.
            int cnt = 0;
            foreach (var addr in addresses)
            {
                push_received(new PacketObject(_e_pk_event.error_log, 0, 0, 
                    "dns:" + _sv_info._ip + " ip:" + cnt.ToString() + " ip:" + addr.ToString() + " type:" + addr.AddressFamily.ToString()));
                cnt += 1;
            }
            return _e_error.except_domain_to_ip_fail;
        }
        /// <summary>
        /// Fills ipaddr either from DNS or by parsing the configured text as a literal address. It
        /// returns no_error only when ipaddr ends up non-null.
        /// </summary>
        _e_error get_ip_address(ref IPAddress ipaddr)
        {
            if(_sv_info._is_dns)
            {
                return get_ip_address_for_dns(ref ipaddr);
            }

            try
            {
                // Records the literal as the resolved address before parsing, so error messages
                // show it even if parsing fails.
                _sv_info._ip_addr = _sv_info._ip;
                ipaddr = IPAddress.Parse(_sv_info._ip);
            }
            catch (Exception err)
            {
                push_received(new PacketObject(_e_pk_event.error_log, 0, 0, 
                    "get_ip_address IPAddress.Parse func error. ip:" + _sv_info._ip + " err:" + err.ToString()));
            }
            if(ipaddr != null)
                return _e_error.no_error;

            return _e_error.except_get_ip_address_func;
        }
        #endregion
        
        #region pre session
        // network start func
        public void init(callback_app app_, callback_net net_, bool is_mobile_, bool check_alive_)
        {
            // Stores the callbacks and creates fresh send/receive scramble buffers; reset later
            // reinitialises these same objects.
            _app = app_;
            _net = net_;
            _is_mobile = is_mobile_;
            _check_alive = check_alive_;
            _hs_recv = new HSRecvBuffer();
            _hs_recv.InitBuf();
            _hs_send = new HSSendBuffer();
            _hs_send.InitBuf();

            // Records the managed thread id of whoever called init.
            _thread_id = System.Threading.Thread.CurrentThread.ManagedThreadId;
        }
        /// <summary>
        /// Returns every per-connection buffer, flag, ping time and state to its starting value;
        /// called from Disconnect after the socket is closed.
        /// </summary>
        void reset()
        {
            _socket = null;
            _hs_recv.InitBuf();
            _recv_buf.Clear();
            _remian_recv_size = 0;
            _hs_send.InitBuf();
            _send_buf.Clear();
            _sending = false;
            _real_send_last_ping_time = DateTime.Now;
            _real_recv_last_ping_time = DateTime.Now;
            _state.clear();
        }
        /// <summary>
        /// Snapshot of the queue length, used by PopPacket to bound one drain.
        /// </summary>
        protected int get_received_cnt()
        {
            lock (_just_received)
            {
                return _just_received.Count;
            }
        }
        /// <summary>
        /// Returns null on an empty queue instead of throwing.
        /// </summary>
        protected PacketObject pop_received()
        {
            lock (_just_received)
            {
                if (_just_received.Count > 0)
                    return _just_received.Dequeue();
            }
            return null;
        }
        /// <summary>
        /// Every producer, including socket callback threads, hands events to the application
        /// through this queue.
        /// </summary>
        public void push_received(PacketObject obj_)
        {
            lock (_just_received)
            {
                _just_received.Enqueue(obj_);
            }
        }
        public void clearReceived()
        {
            lock(_just_received)
            {
                _just_received.Clear();
            }
        }

        public bool is_connected()
        {
            return _state.is_connected();
        }
        /// <summary>
        /// Starts an asynchronous connect. It is refused unless the state is closed; afterwards the
        /// state stays connecting until the handshake in OnSecretNumRes completes.
        /// </summary>
        public _e_error Connect()
        {
            if(_state.get_state() != _e_state.closed)
            {
                push_received(new PacketObject(_e_pk_event.error_log, 0, 0, "already connect call."));
                return _e_error.ER_ALREADY_CONNECT;
            }

            // Restarts the receive timer so that a stale timestamp cannot count against the new
            // connection.
            ResetRecvPingTime();
            _state.set_state(_e_state.connecting);
            try
            {
                IPAddress ipaddr = null;
                // ip / domain       
                _e_error ret = get_ip_address(ref ipaddr);
                if (ret != _e_error.no_error)
                {
                    // Resolution failure is turned into a CustomException so that the catch below
                    // logs it and tears down through Disconnect.
                    throw new CustomException(
                        "get_ip_address error. err:" + ret.ToString() + ", server:" + _sv_info._ip);
                }               
                // The socket family follows the chosen address, so an IPv6 address gets an IPv6
                // socket.
                _socket = new Socket(ipaddr.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                SocketAsyncEventArgs e = new SocketAsyncEventArgs();
                IPEndPoint ep = new IPEndPoint(ipaddr, _sv_info._port);
                e.RemoteEndPoint = ep;
                e.Completed += new EventHandler<SocketAsyncEventArgs>(OnConnect);

                // A false return means the connect finished synchronously and Completed will not
                // be raised, so OnConnect is called here instead.
                bool ret_async = _socket.ConnectAsync(e);
                if (ret_async == false)
                {
                    if (e.SocketError == SocketError.Success)
                        OnConnect(_socket, e);
                    else
                    {
                        throw new CustomException(
                            "Socket ConnectAsync return false., server:" + _sv_info._ip + ", IP:" + ipaddr.ToString() +
                            ", ipAddrFamily:" + ipaddr.AddressFamily + ", ex:" + e.SocketError.ToString());
                    }
                }                                
            }
            catch (CustomException ex)
            {
                push_received(new PacketObject(_e_pk_event.error_log, 0, 0, string.Format("Connect exception ex:{0}", ex.Message)));
                // Disconnect resets buffers and state and queues ls_disconnect, so a failed
                // Connect is reported like any other drop.
                Disconnect(_e_error.except_Connect_func, ex.Message);
                return _e_error.except_Connect_func;
            }
            return _e_error.no_error;
        }
        /// <summary>
        /// Closes the socket, resets all connection state, queues ls_disconnect carrying the error
        /// code in param1, and notifies the relay layer. It returns false without doing anything
        /// when already closed, so repeated calls report only once.
        /// </summary>
        public bool Disconnect(_e_error disconnectedType, string lasterror = "")
        {
            lock (_cs)
            {
                if (_state.get_state() == _e_state.closed)
                    return false;

                if (_socket != null)
                {
                    try
                    {
                        // shutdown:exception(전달하지못한 종료 신호는 무시)
                        _socket.Shutdown(SocketShutdown.Both);
                    }
                    catch (Exception ex)
                    {
                        // A shutdown failure (for example, the peer already gone) is only logged;
                        // Close and reset still run.
                        push_received(new PacketObject(_e_pk_event.error_log, 0, 0, "Network::Disconnect(int) shutdown exception : " + ex.ToString()));
                    }
                    _socket.Close();
                }
                reset();
                push_received(new PacketObject(_e_pk_event.ls_disconnect, 0, (int)disconnectedType, lasterror));

                // Unlike the queued ls_disconnect, this notification runs on whichever thread
                // called Disconnect.
                _net.OnLSDisconnected();
            }
            return true;
        }
        /// <summary>
        /// Loads the receive decoder's state words; used by OnSecretNumRes.
        /// </summary>
        void recv_SetState(UInt32 dwState1, UInt32 dwState2, UInt32 dwState3, UInt32 dwState4)
        {
            _hs_recv.SetState(dwState1, dwState2, dwState3, dwState4);
        }
        /// <summary>
        /// Loads the send scrambler's state words; used by OnSecretNumRes.
        /// </summary>
        void send_SetState(UInt32 dwState1, UInt32 dwState2, UInt32 dwState3, UInt32 dwState4)
        {
            _hs_send.SetState(dwState1, dwState2, dwState3, dwState4);
        }
        #endregion

        #region session func
        /// <summary>
        /// Periodic keep-alive driven by the caller's clock. It does nothing unless fully connected
        /// or while the app is paused. It sends a ping once the send interval has elapsed, and
        /// disconnects when nothing has arrived within the expire time.
        /// </summary>
        public void UpdatePingCheck(DateTime cur_date_, bool app_pause_)
        {
            if (_state.is_state(_e_state.connected) == false)
                return;

            // app pause state
            if (app_pause_)
                return;

            // send
            if (_state.is_connected())
            {
                // A negative elapsed time means the clock moved backwards; it is treated as due,
                // so a ping is sent and the timestamp re-based.
                double elapseSendMs = (cur_date_ - _real_send_last_ping_time).TotalMilliseconds;

                // check time sync
                if (0.0f > elapseSendMs
                    || option.get_real_send_ping_time(_is_mobile) <= elapseSendMs)
                {
                    _real_send_last_ping_time = cur_date_;
                    HSD_AlivePing p = new HSD_AlivePing();
                    send(p);
                }
            }

            // recv
            if (check_alive())
            {
                // For example, with a 30000 ms expire time and 31000 ms since the last received
                // data, the branch below disconnects with ls_disconnect_by_ping.
                double elapseRecvMs = (cur_date_ - _real_recv_last_ping_time).TotalMilliseconds;

                // check time sync
                // timer setting에서 background 동안의 시간 차 처리.
                if (0.0f > elapseRecvMs)
                {
                    ResetRecvPingTime();
                }
                else if (option.get_real_expire_ping_time(_is_mobile) < elapseRecvMs)
                {
                    push_received(new PacketObject(_e_pk_event.error_log, 0, 0,
                        "disconnected by alive ping(elapsedMs/maxMs: "
                        + elapseRecvMs + "/" + option.get_real_expire_ping_time(_is_mobile)
                        + ", isMobile:" + _is_mobile.ToString()));
                    Disconnect(_e_error.ls_disconnect_by_ping);
                }
            }
        }

        /// <summary>
        /// Starts one SendAsync for the front of _send_buf unless one is already in flight. Callers
        /// (SendData, OnSend) hold the _send_buf lock around it.
        /// </summary>
        private _e_error Send()
        {
            // The handshake packets go out while connecting, so only a closed link refuses.
            if (_state.is_state(_e_state.closed))
            {
                return _e_error.not_connected;
            }
            if (0 < _send_buf.Count)
            {
                // Bytes stay queued; the OnSend of the send in flight will call Send again and
                // pick them up.
                if (_sending == true)
                    return _e_error.no_error;
                try
                {
                    _sending = true;
                    // At most Init_Buffer_Size bytes go out per call; the rest waits for the next
                    // round triggered by OnSend.
                    int send_size_ = Math.Min(_send_buf.Count, option.Init_Buffer_Size);
                    SocketAsyncEventArgs eSend = new SocketAsyncEventArgs();
                    eSend.SetBuffer(
                        (byte[])_send_buf.ToArray(typeof(byte)),
                        0,
                        send_size_
                    );
                    eSend.UserToken = _socket;
                    eSend.Completed += new EventHandler<SocketAsyncEventArgs>(OnSend);
                    // On synchronous completion Completed is not raised, so OnSend is invoked
                    // directly to keep the chain going.
                    bool ret = _socket.SendAsync(eSend);
                    if (ret == false)
                    {
                        if (eSend.SocketError == SocketError.Success)
                            OnSend(_socket, eSend);
                        else
                        {
                            throw new CustomException(
                                "Socket SendAsync Error:" + eSend.SocketError.ToString());
                        }
                    }
                }
                catch (Exception err)
                {
                    // Clears the in-flight flag so that a later Send can try again.
                    _sending = false;
                    push_received(new PacketObject(_e_pk_event.error_log, 0, 0,
                        "Send func error. err:" + err.ToString()));
                    return _e_error.except_Send_func;
                }
            }

            return _e_error.no_error;
        }
        /// <summary>
        /// Completion of ConnectAsync. It ignores callbacks for a socket other than the current
        /// one, and any that arrive after the state left connecting (for example, after
        /// Disconnect).
        /// </summary>
        private void OnConnect(object sender, SocketAsyncEventArgs e)
        {
            Socket client = (Socket)sender;
            if (_socket != client)
            {
                push_received(new PacketObject(_e_pk_event.error_log, 0, 0,
                    "[OnConnect] not match socket !! this:" +
                    (_socket == null ? "null" : (_socket.Handle.ToString())) + ", other:" + client.Handle.ToString()));
                return;
            }

            if (_state.is_state(_e_state.connecting) == false)
            {
                return;
            }

            try
            {
                // ip ver check
                EndPoint rep_ = e.RemoteEndPoint;

                if (_socket.Connected == true)
                {
                    // Receive
                    SocketAsyncEventArgs eRecv = new SocketAsyncEventArgs();
                    eRecv.UserToken = _socket;
                    eRecv.Completed += new EventHandler<SocketAsyncEventArgs>(OnReceive);
                    // is_first makes Receive send the secret-number request before the first read
                    // is posted.
                    _e_error ret = Receive(_socket, eRecv, true);
                    if (ret != _e_error.no_error)
                    {
                        throw new CustomException(
                            "OnConnect Receive func Error. err:" + ret.ToString() +
                            ", IP:" + rep_.ToString() + ", ipAddrFamily:" + rep_.AddressFamily);
                    }
                }
                else
                {
                    throw new CustomException(
                        "Networker::OnConnect Error(Error:" + e.SocketError.ToString() + ")" +
                        ", IP:" + rep_.ToString() +
                        ", ipAddrFamily:" + rep_.AddressFamily);
                }
            }
            catch (CustomException ex)
            {
                push_received(new PacketObject(_e_pk_event.error_log, 0, 0, ex.Message == null ? "OnConnect throw" : ex.Message));
                Disconnect(_e_error.except_OnConnect_func, ex.Message == null ? "OnConnect throw" : ex.Message);
            }
        }
        /// <summary>
        /// Completion of a SendAsync. It drops the bytes that went out and immediately tries to
        /// send what remains. A dead socket or zero bytes transferred ends the link.
        /// </summary>
        private void OnSend(object sender, SocketAsyncEventArgs e)
        {
            Socket client = (Socket)sender;
            if (_socket != client)
            {
                return;
            }

            try
            {
                if (client.Connected == true && 0 < e.BytesTransferred)
                {
                    // Same lock SendData holds, so removing acknowledged bytes never interleaves
                    // with appending new ones.
                    lock (_send_buf)
                    {
                        _sending = false;
                        // send buff managing을 위한
                        _send_buf.RemoveRange(0, e.BytesTransferred);

                        // 이을 보낼 만큼 보냈으니 다시 체크
                        _e_error ret = _e_error.no_error;
                        if ((ret = Send()) != _e_error.no_error)
                        {
                            throw new CustomException("OnSend Send func Error. err:" + ret.ToString());
                        }
                    }
                }
                else
                {
                    // While still connecting, the message also carries the server name, address
                    // and port to help diagnose a failed handshake.
                    if (_state.get_state() == _e_state.connecting)
                    {
                        throw new CustomException(
                            "OnSend Error(Error:" + e.SocketError + ", SentBytes:" + e.BytesTransferred + ", state:" + _state.get_state() +
                            " sv:" + _sv_info._ip + " ip:port:" + _sv_info._ip_addr + ":" + _sv_info._port + ")"
                            );
                    }
                    else
                    {
                        throw new CustomException(
                            "OnSend Error(Error:" + e.SocketError + ", SentBytes:" + e.BytesTransferred + ", state:" + _state.get_state() + ")");
                    }
                }
            }
            catch (CustomException ex)
            {
                push_received(new PacketObject(_e_pk_event.error_log, 0, 0, ex.Message == null ? "OnSend throw" : ex.Message));
                // Routed through Disconnect so the application learns of the failure via
                // ls_disconnect.
                Disconnect(_e_error.except_OnSend_func);
            }
        }
        /// <summary>
        /// Completion of a ReceiveAsync. It appends the new bytes to the undecoded backlog and
        /// queues every whole packet the decoder can produce. It then posts the next read, or
        /// disconnects on a decoder error, a zero-byte read or a dead socket.
        /// </summary>
        private void OnReceive(object sender, SocketAsyncEventArgs e)
        {
            ///recv_unit 에서 recv된 정보를 buffer에 복사 각각의 packet 검사
            Socket client = (Socket)sender;
            if (_socket != client)
            {
                return;
            }

            try
            {
                if (client.Connected == true && 0 < e.BytesTransferred)
                {
                    // recv buff managing
                    recv_AddReadSize(_recv_unit, (uint)e.BytesTransferred);
                    // Any arriving data counts as proof of life for the expire check in
                    // UpdatePingCheck.
                    ResetRecvPingTime();
                    int decription_size_ = 0;
                    // Loops while the decoder yields packets: 0 ends the loop with no error, and a
                    // negative code ends it and is handled below.
                    while (0 < (decription_size_ = recv_EndReadWaiting(_recv_decripted)))
                    {
                        // The decoded packet begins with its UInt16 length, followed by the UInt16
                        // high and low ids, in the machine's byte order.
                        ushort cur_len = System.BitConverter.ToUInt16(_recv_decripted, 0);
                        // distribute to session
                        UInt16 usHigh = System.BitConverter.ToUInt16(_recv_decripted, sizeof(UInt16));
                        UInt16 usLow = System.BitConverter.ToUInt16(_recv_decripted, sizeof(UInt16) * 2);
                        // 일반적인 수신 packet
                        PacketObject po1 = new PacketObject(_e_pk_event.recv_packet, 0, 0, "");
                        // Only cur_len bytes of the shared scratch buffer belong to this packet.
                        po1.SetBytes(_recv_decripted, cur_len);
                        push_received(po1);
                    }


                    // remain size check
                    if (_recv_buf.Count == 0)
                        _remian_recv_size = 0;
                    else
                        _remian_recv_size = _recv_buf.Count;
                    if (0 > decription_size_)
                    {
                        throw new CustomException(
                            "recv_EndReadWaiting Error(Code:" + decription_size_ + ")");
                    }
                    // next wait
                    _e_error ret = Receive(client, e, false);
                    if (ret != _e_error.no_error)
                    {
                        throw new CustomException(
                            "OnReceive Receive func Error. err:" + ret.ToString());
                    }
                }
                else
                {
                    if (_state.get_state() == _e_state.connecting)
                    {
                        throw new CustomException(
                            "OnReceive Error(Error:" + e.SocketError + ", RecvBytes:" + e.BytesTransferred + ", state:" + _state.get_state() +
                            " sv:" + _sv_info._ip + " ip:port:" + _sv_info._ip_addr + ":" + _sv_info._port + ")"
                            );
                    }
                    else
                    {
                        throw new CustomException(
                            "OnReceive Error(Error:" + e.SocketError + ", RecvBytes:" + e.BytesTransferred + ", state:" + _state.get_state() + ")");
                    }
                }
            }
            catch (CustomException ex)
            {
                push_received(new PacketObject(_e_pk_event.error_log, 0, 0, ex.Message == null ? "OnReceive throw" : ex.Message));
                Disconnect(_e_error.except_OnRecv_func);
            }
        }
        /// <summary>
        /// Dispatches queued events on the calling thread and returns false if none were waiting.
        /// Only the count present at entry is processed, so events queued during dispatch (such as
        /// ls_connect) wait for the next call.
        /// </summary>
        public bool PopPacket()
        {
            int rec_cnt = get_received_cnt();

            if (rec_cnt == 0)
                return false;

            for (int cnt = 0; cnt < rec_cnt; ++cnt)
            {
                PacketObject po = pop_received();
                if (po == null)
                    return false;

                process_packet(po);
            }
            return true;
        }
        /// <summary>
        /// Routes one queued event. Lifecycle and log events go to callback_app. Received packets
        /// are decoded from the layout len(2) high(2) low(2) tr(2) relay-flag(1) broadcast(1), with
        /// an 8-byte relay key at offset 10 when the relay flag is set.
        /// </summary>
        private bool process_packet(PacketObject po)
        {
            if (_e_pk_event.ls_connect == po._event_type)
            {
                _app.OnConnected();
            }
            else if (_e_pk_event.ls_disconnect == po._event_type)
            {
                _app.OnDisconnected((_e_error)po._param1, po._log);
            }
            else if (_e_pk_event.session_connect == po._event_type)
            {
                _app.OnRelayConnected(po._gc_key);
            }
            else if (_e_pk_event.session_disconnect == po._event_type)
            {
                _app.OnRelayDisconnected(po._gc_key, (0 != po._param1 ? true : false));
            }
            else if (_e_pk_event.error_log == po._event_type)
            {
                _app.OnErrorLog(po._log);
            }
            else if (_e_pk_event.pause_end == po._event_type)
            {
                _app.OnPauseEnd(po._param1);
            }
            else
            {
                byte[] recv_ = po.GetBytes();
                int iOffset = 0;

                // cur len
                int cur_len = System.BitConverter.ToUInt16(recv_, iOffset);
                iOffset += sizeof(UInt16);

                UInt16 usHigh = System.BitConverter.ToUInt16(recv_, iOffset);
                iOffset += sizeof(UInt16);
                UInt16 usLow = System.BitConverter.ToUInt16(recv_, iOffset);
                iOffset += sizeof(UInt16);

                UInt16 usTRNum = System.BitConverter.ToUInt16(recv_, iOffset);
                iOffset += sizeof(UInt16);

                byte cHasRelay = recv_[iOffset];
                ++iOffset;
                bool is_broadcast = System.Convert.ToBoolean(recv_[iOffset]);
                ++iOffset;

                // Relay flag 0: a direct packet, dispatched by its high id.
                if (0 == cHasRelay) // 일반
                {
                    // server internal only.
                    // 이하는 로컬 서비스 계층으로 넘어가지 못한다.
                    if (0xFF00 == usHigh)
                    {
                        // High 0xFF00 with low 0 is consumed here and never reaches the
                        // application.
                        if (0 == usLow)
                        {
                            return true;
                        }
                        else if (2 == usLow)
                        {
                            // High 0xFF00 with low 2 is the handshake reply carrying the secret
                            // numbers. Any other low under 0xFF00 falls through to _app.OnRecved.
                            MPSC_SecretNumRes res = new MPSC_SecretNumRes();
                            res.read(po);
                            OnSecretNumRes(res.dwSecretNum);
                            return true;
                        }
                    }
                    // local packet
                    else if (0xFF02 == usHigh)
                    {
                        _app.OnRecvedError(usLow, po);
                        return true;
                    }
                    else if(0xFF01 == usHigh)
                    {
                        // High 0xFF01 goes to the relay layer with key 0, since no relay key
                        // follows in a direct packet.
                        return _net.OnRelayRecv(0, is_broadcast, usHigh, usLow, po);
                    }
                    // user callback packet
                    return _app.OnRecved(usHigh, usLow, po);
                }
                else
                {
                    // relay net param key.
                    Int64 gc_key = System.BitConverter.ToInt64(recv_, iOffset);
                    iOffset += sizeof(long);
                    return _net.OnRelayRecv(gc_key, is_broadcast, usHigh, usLow, po);
                }
            }
            return true;
        }
        /// <summary>
        /// Public send: allowed only once the handshake has finished; any encode or socket failure
        /// is logged and drops the connection.
        /// </summary>
        public _e_error send(pk_encoder packet_)
        {
            if (_state.is_connected() == false)
            {
                return _e_error.not_connected;
            }

            _e_error ret = SendData(false, 0, packet_);
            if (ret != _e_error.no_error)
            {
                push_received(new PacketObject(_e_pk_event.error_log, 0, 0, "ls_handler::send1 err"));
                Disconnect(ret);
            }
            return ret;
        }
        /// <summary>
        /// Sends an already encoded PacketObject under the same connected-only and
        /// disconnect-on-failure rules.
        /// </summary>
        public _e_error send(PacketObject pk_obj_)
        {
            if (_state.is_connected() == false)
            {
                return _e_error.not_connected;
            }

            _e_error ret = SendData(false, 0, pk_obj_);
            if (ret != _e_error.no_error)
            {
                push_received(new PacketObject(_e_pk_event.error_log, 0, 0, "ls_handler::send2 err"));
                Disconnect(ret);
            }
            return ret;
        }
        /// <summary>
        /// Relay variant of send: the key is written into the packet so the server can route it.
        /// </summary>
        public _e_error send_relay(Int64 key_, pk_encoder packet_)
        {
            if (_state.is_connected() == false)
            {
                return _e_error.not_connected;
            }

            _e_error ret = SendData(true, key_, packet_);
            if (ret != _e_error.no_error)
            {
                push_received(new PacketObject(_e_pk_event.error_log, 0, 0, "ls_handler::send3 err"));
                Disconnect(ret);
            }
            return ret;
        }
        /// <summary>
        /// Relay variant for a prebuilt PacketObject; the key is spliced into its bytes by
        /// SendData.
        /// </summary>
        public _e_error send_relay(Int64 key_, PacketObject pk_obj_)
        {
            if (_state.is_connected() == false)
            {
                return _e_error.not_connected;
            }

            _e_error ret = SendData(true, key_, pk_obj_);
            if (ret != _e_error.no_error)
            {
                push_received(new PacketObject(_e_pk_event.error_log, 0, 0, "ls_handler::send4 err"));
                Disconnect(ret);
            }
            return ret;
        }
        /// <summary>
        /// Encodes, scrambles and queues one packet, then kicks Send. It does not check the state,
        /// so the handshake can call it while still connecting.
        /// </summary>
        private _e_error SendData(bool relay_, Int64 key_, pk_encoder packet_)
        {
            // Internal traffic (high 0xFF00 and 0xFF01) is left out of the packet log.
            if (!(packet_.high == 0xFF00 || packet_.high == 0xFF01))
            {
                _app.OnPacketLog(
                    "SendPacket H:" + packet_.high + " L:" + packet_.low);
            }
            PacketObject packet_temp = new PacketObject(_e_pk_event.send_packet, 0, 0, "");
            ArrayList out_stream = packet_temp.GetWriteBuffer();
            if (relay_)
            {
                if (packet_.relay_write(key_, out_stream) == false)
                    return _e_error.send_make;
            }
            else
            {
                if (packet_.write(out_stream) == false)
                    return _e_error.send_make;
            }
            // The encoded bytes are copied out so they can be scrambled as one block.
            byte[] packetMemory = (byte[])out_stream.ToArray(typeof(byte));

            _e_error osRet = _e_error.no_error;
            // Holding the lock across scrambling and appending keeps each packet's scrambled bytes
            // contiguous in _send_buf. It also covers the shared _send_encripted scratch array.
            lock (_send_buf)
            {
                UInt32 dwSize = 0;
                if ((osRet = send_ScramblePacket(packetMemory,
                    (uint)packet_temp.GetWriteBuffer().Count,
                    _send_encripted, ref dwSize)) == _e_error.no_error)
                {
                    MemoryStream stream = new MemoryStream(_send_encripted, 0, _send_encripted.Length);
                    stream.Position = 0;
                    // Trimming the stream to dwSize makes ToArray return just the scrambled bytes,
                    // not the whole scratch array.
                    stream.SetLength(dwSize);
                    _send_buf.AddRange(stream.ToArray());
                    osRet = Send();
                }
            }
            return osRet;
        }
        /// <summary>
        /// Sends prebuilt bytes. Empty or null content is rejected as a make error before anything
        /// is queued.
        /// </summary>
        private _e_error SendData(bool relay_, Int64 key_, PacketObject pk_obj_)
        {
            if (pk_obj_.GetBytes() == null || pk_obj_.GetBytes().Length == 0)
                return _e_error.send_make;

            if(relay_)
            {
                PacketObject temp = new PacketObject(_e_pk_event.send_packet, 0, 0, "");
                ArrayList out_stream = temp.GetWriteBuffer();
                out_stream.AddRange(System.BitConverter.GetBytes(key_));
                byte[] key_bytes = (byte[])out_stream.ToArray(typeof(byte));
                // Splices the 8-byte key into the packet at offset 10, where process_packet reads
                // the relay key on the receiving side.
                pk_obj_.ConvertBytes(key_bytes, 10, temp.GetWriteBuffer().Count);
            }

            _e_error osRet = _e_error.no_error;
            lock (_send_buf)
            {
                UInt32 dwSize = 0;
                if ((osRet = send_ScramblePacket(pk_obj_.GetBytes(),
                    (uint)pk_obj_.GetBytes().Length,
                    _send_encripted, ref dwSize)) == _e_error.no_error)
                {
                    MemoryStream stream = new MemoryStream(_send_encripted, 0, _send_encripted.Length);
                    stream.Position = 0;
                    stream.SetLength(dwSize);
                    _send_buf.AddRange(stream.ToArray());
                    osRet = Send();
                }
            }
            return osRet;
        }
        /// <summary>
        /// Runs the send scrambler over dwSize bytes and copies its output into pResultMemory,
        /// reporting the output length through size_. A success that produces zero bytes is
        /// reported as a critical error.
        /// </summary>
        private _e_error send_ScramblePacket(byte[] pMemory, uint dwSize, byte[] pResultMemory, ref uint size_)
        {
            if (_hs_send.ScramblePacket(pMemory, dwSize))
            {
                // encoding function
                System.Buffer.BlockCopy(
                    (byte[])_hs_send.lpPacket.ToArray(typeof(byte)), 0,
                    pResultMemory, 0,
                    _hs_send.lpPacket.Count);
                size_ = (UInt32)_hs_send.lpPacket.Count;
                if (size_ == 0)
                    return _e_error.send_scramble_critical;
                return _e_error.no_error;
            }
            return _e_error.send_scramble_fail;
        }

        /// <summary>
        /// Completes the handshake. It loads the received secret words into the receive decoder and
        /// the send scrambler, then sends the confirmation. The order matters: the confirmation is
        /// scrambled with the send state just installed.
        /// </summary>
        protected void OnSecretNumRes(UInt32[] secret_num)
        {
            recv_SetState(secret_num[0], secret_num[1], secret_num[2], secret_num[7]);
            send_SetState(secret_num[3], secret_num[4], secret_num[5], secret_num[6]);
            MPCS_SecretCLRPT req = new MPCS_SecretCLRPT();
            // Goes through SendData rather than send because the state is still connecting, which
            // send would refuse.
            _e_error ret = SendData(false, 0, req);
            if(ret != _e_error.no_error)
            {
                push_received(new PacketObject(_e_pk_event.error_log, 0, 0, "ls_handler::OnSecretNumRes err"));
                Disconnect(ret);
                return;
            }
            // Only now do send and UpdatePingCheck treat the link as up; ls_connect then reaches
            // the application through PopPacket.
            _state.set_state(_e_state.connected);
            push_received(new PacketObject(_e_pk_event.ls_connect, 0, 0, ""));
            // Both ping timers restart here, so the first keep-alive and the expiry window are
            // counted from the moment of connection.
            _real_send_last_ping_time = DateTime.Now;
            ResetRecvPingTime();
        }
        /// <summary>
        /// Asks the decoder for the next whole packet. A positive decoder result is the number of
        /// raw bytes consumed: they are removed from the front of _recv_buf and the decoded packet
        /// is copied into lpResultMemory. The return value is the decoded length, for example 40
        /// raw bytes consumed yielding a 32-byte packet returns 32.
        /// </summary>
        private int recv_EndReadWaiting(byte[] lpResultMemory)
        {
            int iRecvRemain = _hs_recv.EndReadWaiting();
            if (0 < iRecvRemain)
            {
                // encoding function
                System.Buffer.BlockCopy(
                    (byte[])_hs_recv.recvPacketData.ToArray(typeof(byte)), 0,
                    lpResultMemory, 0,
                    _hs_recv.recvPacketData.Count);
                _recv_buf.RemoveRange(0, iRecvRemain);

                return _hs_recv.recvPacketData.Count;
            }
            // 0 when no whole packet is held; a negative decoder code is passed on so OnReceive
            // drops the link.
            return iRecvRemain;
        }
        /// <summary>
        /// Appends the dwSize new bytes to the backlog and reloads the decoder with the entire
        /// backlog. The decoder therefore sees leftovers from earlier reads joined to the new data.
        /// </summary>
        private void recv_AddReadSize(byte[] pMemory, UInt32 dwSize)
        {
            MemoryStream stream = new MemoryStream(pMemory, 0, (int)dwSize);
            stream.Position = 0;
            stream.SetLength(dwSize);
            _recv_buf.AddRange(stream.ToArray());
            _hs_recv.ClearRecvData();
            _hs_recv.AddRecvData((byte[])_recv_buf.ToArray(typeof(byte)));
        }
        /// <summary>
        /// Posts the next read. On the first call after connect it first sends the secret-number
        /// request, and a failure there is returned before any read is posted.
        /// </summary>
        private _e_error Receive(Socket socket_, SocketAsyncEventArgs e_, bool is_first_)
        {
            if (is_first_)
            {
                MPCS_SecretNumReq req = new MPCS_SecretNumReq();
                _e_error ret = SendData(false, 0, req);
                if (ret != _e_error.no_error)
                    return ret;
            }

            try
            {
                // The request shrinks by the backlog size. For example, with a 4096-byte unit and
                // 100 undecoded bytes, at most 3996 are asked for.
                e_.SetBuffer(
                    _recv_unit, 0,
                    _recv_unit.Length - _remian_recv_size);

                // A false return means the read finished synchronously, so OnReceive runs
                // directly. This can recurse while data keeps arriving synchronously.
                bool ret_async = socket_.ReceiveAsync(e_);
                if (ret_async == false)
                {
                    if (e_.SocketError == SocketError.Success)
                        OnReceive(socket_, e_);
                    else
                    {
                        throw new CustomException(
                            "Socket ReceiveAsync Error:" + e_.SocketError.ToString());
                    }
                }
            }
            catch (Exception err)
            {
                push_received(new PacketObject(_e_pk_event.error_log, 0, 0, "Receive Exception! err:" + err.ToString()));
                return _e_error.except_Receive_func;
            }

            return _e_error.no_error;
        }
        /// <summary>
        /// Called by the relay layer; the event is queued so the application receives
        /// OnRelayConnected on PopPacket's thread.
        /// </summary>
        public bool OnRelayConnected(Int64 gc_key_)
        {
            push_received(new PacketObject(_e_pk_event.session_connect, gc_key_, 0, ""));
            return true;
        }
        /// <summary>
        /// Queues the relay disconnect with the socket-close flag encoded as 1 or 0 in param1,
        /// which process_packet turns back into a bool.
        /// </summary>
        public bool OnRelayDisconnected(Int64 gc_key_, bool is_close_socket_)
        {
            push_received(new PacketObject(_e_pk_event.session_disconnect, gc_key_, is_close_socket_ ? 1 : 0, ""));
            return true;
        }
        public void ResetRecvPingTime()
        {
            _real_recv_last_ping_time = DateTime.Now;
        }
        /// <summary>
        /// Reports the app's background state to the server; it goes through send, so it returns
        /// not_connected before the handshake completes.
        /// </summary>
        public _e_error send_app_background(bool is_background_)
        {
            HSD_APP_BACKGROUND_REQ req = new HSD_APP_BACKGROUND_REQ(is_background_);
            return send(req);
        }
        #endregion
    }
}
