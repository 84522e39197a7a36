using System;

namespace hs_network
{
    /// <summary>
    /// Kind of a packet class. Nothing on the wire carries it; every packet constructor stamps one:
    /// request (1), response (2), command (3), info/notify (4), or one of the other kinds below.
    /// The first four values match _e_pk_type.
    /// </summary>
    public enum _e_packet_type
    {
        none = 0,

        // request: client to server, answered by a response
        req = 1,

        // response: server answer to a request
        res = 2,

        // command: server asks the client to act
        cmd = 3,

        // info: one-way notice
        info = 4,

        // embedded structures and data blocks (never sent on their own)
        pk_struct = 5,

        // game / lobby traffic groups
        GAME = 6,
        lobby = 7,
        P2P = 8,

        _max = 9,
    }

    /// <summary>
    /// Short form of the packet kind; RALVEREL.lcs_mtt_generator casts it to _e_packet_type.
    /// </summary>
    public enum _e_pk_type
    {
        none = _e_packet_type.none,
        req = _e_packet_type.req,
        res = _e_packet_type.res,
        cmd = _e_packet_type.cmd,
        info = _e_packet_type.info,
    }

    /// <summary>
    /// What a PacketObject carries through ls_handler's queue.
    /// </summary>
    public enum _e_pk_event
    {
        none = 0,
        error_log,
        ls_connect,
        ls_disconnect,
        session_connect,
        session_disconnect,
        send_packet,
        recv_packet,
        pause_end,
    }

    /// <summary>
    /// Result of a network call. ls_handler says no_error, the game says success or none; all
    /// three are 0. ALREADY_CONNECTED is ls_handler's ER_ALREADY_CONNECT.
    /// </summary>
    public enum _e_error
    {
        no_error = 0,
        success = no_error,
        none = no_error,

        not_connected = 1,
        send_make,
        send_scramble_fail,
        send_scramble_critical,
        ls_disconnect_by_ping,
        ER_ALREADY_CONNECT,
        ALREADY_CONNECTED = ER_ALREADY_CONNECT,
        DIS_CONNECTED_SERVER,
        except_domain_to_ip_fail,
        except_get_ip_address_func,
        except_Connect_func,
        except_Send_func,
        except_Receive_func,
        except_OnSend_func,
        except_OnRecv_func,
        except_OnConnect_func,
        /// <summary>No game-server session for that gc_key (Networker.session_*).</summary>
        session_not_found,
    }

    /// <summary>
    /// Link state of one ls_handler.
    /// </summary>
    public enum _e_state
    {
        closed = 0,
        connecting,
        connected,
    }

    /// <summary>
    /// Thread-safe holder of a link's _e_state.
    /// </summary>
    public class state
    {
        private volatile _e_state _state = _e_state.closed;

        public _e_state get_state() { return _state; }
        public void set_state(_e_state state_) { _state = state_; }
        public bool is_state(_e_state state_) { return _state == state_; }
        public bool is_connected() { return _state == _e_state.connected; }
        public void clear() { _state = _e_state.closed; }
    }

    /// <summary>
    /// Address of the server of one link: a literal IP, or a host name when _is_dns.
    /// _ip_addr is the resolved text, kept for error messages.
    /// </summary>
    public class sv_info
    {
        public string _ip = "";
        public string _ip_addr = "";
        public int _port = 0;
        public bool _is_dns = false;

        public void set(string ip_, int port_, bool is_dns_)
        {
            _ip = ip_ ?? "";
            _ip_addr = "";
            _port = port_;
            _is_dns = is_dns_;
        }
    }

    /// <summary>
    /// Raised inside ls_handler to leave a connect/send/receive path with a message.
    /// </summary>
    public class CustomException : Exception
    {
        public CustomException(string message_) : base(message_) { }
    }

    /// <summary>
    /// Settings shared by every link of the process: buffer size, address family preference
    /// and the keep-alive timing (ms) that the lobby's ClientInfo answer sets.
    /// </summary>
    public static class option
    {
        /// <summary>
        /// Size of each per-link socket and scramble buffer. A packet is at most 65535 bytes
        /// (its UInt16 length) and its wire frame 3 bytes more, so one frame always fits.
        /// </summary>
        public const int Init_Buffer_Size = 0x20000;

        private static volatile bool _use_ip4_first = true;

        private static int _send_ping_ms_mobile = 5000;
        private static int _expire_ping_ms_mobile = 30000;
        private static int _send_ping_ms_pc = 5000;
        private static int _expire_ping_ms_pc = 30000;
        private static bool _turning_send = false;
        private static int _turning_send_ms = 0;

        public static bool is_use_ip4_first() { return _use_ip4_first; }
        public static void set_use_ip4_first(bool use_) { _use_ip4_first = use_; }

        public static void set_ping_time(bool is_mobile_, int send_ms_, int expire_ms_)
        {
            if (is_mobile_)
            {
                _send_ping_ms_mobile = send_ms_;
                _expire_ping_ms_mobile = expire_ms_;
            }
            else
            {
                _send_ping_ms_pc = send_ms_;
                _expire_ping_ms_pc = expire_ms_;
            }
        }

        /// <summary>
        /// With turning on, keep-alives go out every turning_send_ms instead of the platform's
        /// send interval; the expire time is unchanged.
        /// </summary>
        public static void set_turning_ping_time(bool turning_send_, int turning_send_ms_)
        {
            _turning_send = turning_send_;
            _turning_send_ms = turning_send_ms_;
        }

        public static double get_real_send_ping_time(bool is_mobile_)
        {
            if (_turning_send && 0 < _turning_send_ms)
                return _turning_send_ms;
            return is_mobile_ ? _send_ping_ms_mobile : _send_ping_ms_pc;
        }

        public static double get_real_expire_ping_time(bool is_mobile_)
        {
            return is_mobile_ ? _expire_ping_ms_mobile : _expire_ping_ms_pc;
        }
    }
}
