using System;
using System.Collections.Generic;

namespace hs_network
{
    /// <summary>
    /// The library's facade. It owns the lobby link (one ls_handler) and one more link per game
    /// table ("session", keyed by the table's gc_key). A session link is an ls_handler to the
    /// game server's address with the same framing, scrambler and handshake; every packet on it
    /// carries the relay flag and the gc_key. Events of all links reach the callback_app from
    /// PopPacket, on the caller's thread: lobby packets through OnRecved, game packets through
    /// OnRelayRecved, a session's handshake through OnRelayConnected and its loss through
    /// OnRelayDisconnected.
    /// </summary>
    public class Networker : callback_net
    {
        /// <summary>
        /// One game-server link. It turns its handler's link events into the app's relay events
        /// for its gc_key; once erased it passes nothing on.
        /// </summary>
        private class relay_session : callback_app, callback_net
        {
            public readonly long _gc_key;
            public readonly ls_handler _handler = new ls_handler();
            public int _gc_index;
            public bool _erased;
            private readonly Networker _owner;

            public relay_session(Networker owner_, long gc_key_)
            {
                _owner = owner_;
                _gc_key = gc_key_;
            }

            private callback_app app { get { return _owner._app; } }

            public void OnConnected()
            {
                if (!_erased) app.OnRelayConnected(_gc_key);
            }
            public bool OnRecved(ushort hv_, ushort lv_, PacketObject data_)
            {
                // Game packets always carry the relay flag; anything else is not for the game.
                if (!_erased)
                    app.OnErrorLog("session " + _gc_key + ": packet without relay flag dropped. H:" + hv_ + " L:" + lv_);
                return false;
            }
            public void OnDisconnected(_e_error err_, string log_)
            {
                if (!_erased) app.OnRelayDisconnected(_gc_key, true);
            }
            public void OnRecvedError(ushort err_code_, PacketObject data_)
            {
                if (!_erased) app.OnRecvedError(err_code_, data_);
            }
            public void OnErrorLog(string log_)
            {
                if (!_erased) app.OnErrorLog("session " + _gc_key + ": " + log_);
            }
            public bool OnRelayConnected(long gc_key_)
            {
                return !_erased && app.OnRelayConnected(gc_key_);
            }
            public bool OnRelayRecved(long gc_key_, ushort hv_, ushort lv_, PacketObject data_)
            {
                return !_erased && app.OnRelayRecved(gc_key_, hv_, lv_, data_);
            }
            public void OnRelayDisconnected(long gc_key_, bool is_close_socket_)
            {
                if (!_erased) app.OnRelayDisconnected(gc_key_, is_close_socket_);
            }
            public void OnPacketLog(string log_)
            {
                if (!_erased) app.OnPacketLog(log_);
            }
            public void OnPauseEnd(long pause_index_)
            {
            }

            public bool OnRelayRecv(long gc_key_, bool is_broadcast_, ushort high_, ushort low_, PacketObject po_)
            {
                if (_erased) return false;
                return _owner.OnRelayRecv(gc_key_, is_broadcast_, high_, low_, po_);
            }
            public void OnLSDisconnected()
            {
            }
        }

        private callback_app _app = null;
        private ls_handler _ls = null;
        private bool _is_mobile = true;
        private bool _check_alive = true;
        private volatile bool _paused = false;
        private readonly Dictionary<long, relay_session> _sessions = new Dictionary<long, relay_session>();

        public void Initialize(callback_app app_, bool is_mobile_, bool check_alive_)
        {
            _app = app_;
            _is_mobile = is_mobile_;
            _check_alive = check_alive_;
            _ls = new ls_handler();
            _ls.init(app_, this, is_mobile_, check_alive_);
        }

        /// <summary>
        /// Call once a frame: runs the keep-alive checks and delivers the queued events of the
        /// lobby link and then of each session. True if anything was delivered.
        /// </summary>
        public bool PopPacket()
        {
            if (_ls == null)
                return false;
            DateTime now = DateTime.Now;

            _ls.UpdatePingCheck(now, _paused);
            bool any = _ls.PopPacket();

            foreach (relay_session s in session_list())
            {
                if (s._erased) continue;
                s._handler.UpdatePingCheck(now, _paused);
                any |= s._handler.PopPacket();
            }
            return any;
        }

        #region lobby link
        public bool ls_create(string ip_, int port_, bool is_dns_)
        {
            if (_ls == null || string.IsNullOrEmpty(ip_) || port_ <= 0 || port_ > 65535)
                return false;
            _ls.set_sv_info(ip_, port_, is_dns_);
            return true;
        }

        public _e_error ls_connect()
        {
            return _ls.Connect();
        }

        /// <summary>
        /// False if the link was already closed (no disconnect event follows then).
        /// </summary>
        public bool ls_disconnect()
        {
            return _ls != null && _ls.Disconnect(_e_error.no_error, "network::ls_disconnect");
        }

        public _e_error ls_send(pk_encoder packet_)
        {
            return _ls.send(packet_);
        }

        public _e_error ls_send(PacketObject pk_obj_)
        {
            return _ls.send(pk_obj_);
        }

        public _e_error ls_send_app_background(bool is_background_)
        {
            return _ls.send_app_background(is_background_);
        }

        public void ls_set_ping_time(bool is_mobile_, int send_time_ms_, int expire_time_ms_)
        {
            option.set_ping_time(is_mobile_, send_time_ms_, expire_time_ms_);
        }

        public void ls_set_turning_ping_time(bool turning_send_, int turning_send_ms_)
        {
            option.set_turning_ping_time(turning_send_, turning_send_ms_);
        }

        public void ls_set_use_ip4_first(bool use_ip4_first_)
        {
            option.set_use_ip4_first(use_ip4_first_);
        }
        #endregion

        #region game sessions
        private List<relay_session> session_list()
        {
            lock (_sessions)
            {
                return new List<relay_session>(_sessions.Values);
            }
        }

        private relay_session find_session(long gc_key_)
        {
            lock (_sessions)
            {
                relay_session s;
                return _sessions.TryGetValue(gc_key_, out s) ? s : null;
            }
        }

        /// <summary>
        /// Makes the link object for a table. A link left under the same key that has not
        /// finished its handshake is dropped; a connected one gives ALREADY_CONNECTED.
        /// </summary>
        public _e_error session_create(long gc_key_, string ip_, int port_)
        {
            if (_app == null || string.IsNullOrEmpty(ip_) || port_ <= 0 || port_ > 65535)
                return _e_error.except_get_ip_address_func;

            relay_session old = find_session(gc_key_);
            if (old != null)
            {
                if (old._handler.is_connected())
                    return _e_error.ALREADY_CONNECTED;
                session_erase(gc_key_);
            }

            relay_session s = new relay_session(this, gc_key_);
            s._handler.init(s, s, _is_mobile, _check_alive);
            // The game server's address comes as text from GS_Info_RES; a host name is looked up.
            s._handler.set_sv_info(ip_, port_, !System.Net.IPAddress.TryParse(ip_, out _));
            lock (_sessions)
            {
                _sessions[gc_key_] = s;
            }
            return _e_error.no_error;
        }

        /// <summary>
        /// Starts the connect; OnRelayConnected follows once the handshake is done, or
        /// OnRelayDisconnected if it fails.
        /// </summary>
        public _e_error session_connect(long gc_key_, int gc_index_)
        {
            relay_session s = find_session(gc_key_);
            if (s == null)
                return _e_error.session_not_found;
            s._gc_index = gc_index_;
            return s._handler.Connect();
        }

        /// <summary>
        /// Closes the table's link. True if it was open; the caller then reports the loss
        /// itself, since a disconnect it asked for is not passed on again.
        /// </summary>
        public bool session_disconnect(long gc_key_, _e_error reason_)
        {
            relay_session s = find_session(gc_key_);
            if (s == null)
                return false;
            bool was_open = s._handler.Disconnect(reason_, "network::session_disconnect");
            if (was_open)
                s._handler.clearReceived();
            return was_open;
        }

        /// <summary>
        /// Forgets the table's link, closing it first if needed; nothing more is reported for it.
        /// </summary>
        public void session_erase(long gc_key_)
        {
            relay_session s;
            lock (_sessions)
            {
                if (!_sessions.TryGetValue(gc_key_, out s))
                    return;
                _sessions.Remove(gc_key_);
            }
            s._erased = true;
            s._handler.Disconnect(_e_error.no_error, "network::session_erase");
            s._handler.clearReceived();
        }

        public _e_error session_send(long gc_key_, pk_encoder packet_)
        {
            relay_session s = find_session(gc_key_);
            if (s == null)
                return _e_error.session_not_found;
            return s._handler.send_relay(gc_key_, packet_);
        }

        public _e_error session_send(long gc_key_, PacketObject pk_obj_)
        {
            relay_session s = find_session(gc_key_);
            if (s == null)
                return _e_error.session_not_found;
            return s._handler.send_relay(gc_key_, pk_obj_);
        }
        #endregion

        #region pause
        /// <summary>
        /// The app went to the background: keep-alive checks stop until pause_end is set.
        /// </summary>
        public void set_pause_start()
        {
            _paused = true;
        }

        /// <summary>
        /// The app is back. Setting the pause index restarts the keep-alive checks (the time in
        /// the background does not count) and queues OnPauseEnd(index) for the app.
        /// </summary>
        public long pause_end
        {
            set
            {
                _paused = false;
                if (_ls == null)
                    return;
                _ls.ResetRecvPingTime();
                foreach (relay_session s in session_list())
                    s._handler.ResetRecvPingTime();
                _ls.push_received(new PacketObject(_e_pk_event.pause_end, 0, (int)value, ""));
            }
        }
        #endregion

        #region callback_net
        /// <summary>
        /// A relayed packet from any link. 0xFF01 without a gc_key is relay control, which has
        /// no messages the client acts on.
        /// </summary>
        public bool OnRelayRecv(long gc_key_, bool is_broadcast_, ushort high_, ushort low_, PacketObject po_)
        {
            if (gc_key_ == 0 && high_ == 0xFF01)
                return true;
            po_._gc_key = gc_key_;
            return _app.OnRelayRecved(gc_key_, high_, low_, po_);
        }

        public void OnLSDisconnected()
        {
        }
        #endregion
    }
}
