using System;
using System.Collections;
using hs_network;

/// <summary>
/// (Global namespace: the game names it without importing hs_network.)
/// One entry of a link's event queue: either an event (connect, disconnect, log, pause end)
/// or the bytes of one whole packet, header included. _gc_key is the game session the event
/// or packet belongs to (0 for the lobby link); _param1 is the event's number (error code,
/// close flag or pause index).
/// </summary>
public class PacketObject
{
    public _e_pk_event _event_type;
    public long _gc_key;
    public int _param1;
    public string _log;

    private byte[] _bytes = null;
    private ArrayList _write_buffer = null;

    public PacketObject(_e_pk_event event_type_, long gc_key_, int param1_, string log_)
    {
        _event_type = event_type_;
        _gc_key = gc_key_;
        _param1 = param1_;
        _log = log_;
    }

    public PacketObject(byte[] bytes_, int len_)
        : this(_e_pk_event.recv_packet, 0, 0, "")
    {
        SetBytes(bytes_, len_);
    }

    /// <summary>
    /// The packet bytes, or the bytes written so far into the write buffer when none were
    /// set. Null for a pure event.
    /// </summary>
    public byte[] GetBytes()
    {
        // Bytes written after the last call are picked up; a ConvertBytes patch stays as long as
        // nothing more is written.
        if (_write_buffer != null && 0 < _write_buffer.Count
            && (_bytes == null || _bytes.Length != _write_buffer.Count))
            _bytes = (byte[])_write_buffer.ToArray(typeof(byte));
        return _bytes;
    }

    /// <summary>
    /// Keeps a copy of the first len_ bytes of buf_.
    /// </summary>
    public void SetBytes(byte[] buf_, int len_)
    {
        _bytes = new byte[len_];
        Buffer.BlockCopy(buf_, 0, _bytes, 0, len_);
    }

    /// <summary>
    /// The buffer a packet is written into (pk_encoder.write / relay_write); the same
    /// instance on every call.
    /// </summary>
    public ArrayList GetWriteBuffer()
    {
        if (_write_buffer == null)
            _write_buffer = new ArrayList();
        return _write_buffer;
    }

    /// <summary>
    /// Overwrites the packet bytes from offset_ with the first len_ bytes of src_ (a header
    /// rewrite or the relay gc_key patch).
    /// </summary>
    public void ConvertBytes(byte[] src_, int offset_, int len_)
    {
        byte[] bytes = GetBytes();
        if (bytes == null || offset_ < 0 || offset_ + len_ > bytes.Length)
            throw new ArgumentOutOfRangeException(nameof(offset_), "ConvertBytes outside the packet.");
        Buffer.BlockCopy(src_, 0, bytes, offset_, len_);
    }
}

namespace hs_network
{
    /// <summary>
    /// The application side of the network library (RALVEREL.SocketClient implements it). Every
    /// call comes from PopPacket, on the thread that drains the queue.
    /// </summary>
    public interface callback_app
    {
        void OnConnected();
        bool OnRecved(ushort hv_, ushort lv_, PacketObject data_);
        void OnDisconnected(_e_error err_, string log_);
        void OnRecvedError(ushort err_code_, PacketObject data_);
        void OnErrorLog(string log_);
        bool OnRelayConnected(long gc_key_);
        bool OnRelayRecved(long gc_key_, ushort hv_, ushort lv_, PacketObject data_);
        void OnRelayDisconnected(long gc_key_, bool is_close_socket_);
        void OnPacketLog(string log_);
        void OnPauseEnd(long pause_index_);
    }

    /// <summary>
    /// The library side that an ls_handler reports to (Networker implements it).
    /// </summary>
    public interface callback_net
    {
        bool OnRelayRecv(long gc_key_, bool is_broadcast_, ushort high_, ushort low_, PacketObject po_);
        void OnLSDisconnected();
    }
}
