// Stand-in for the server end of an hs_network link: the mirror image of the client's ls_handler (framing, scrambler, handshake, keep-alive).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using hs_network;

namespace Server
{
    /// <summary>
    /// One accepted TCP link. Both scramblers start from InitBuf; the client's MPCS_SecretNumReq is
    /// answered with eight random words still under the initial state, then this end sends with
    /// words 0,1,2,7 and receives with 3,4,5,6 (the client does the opposite). Nothing else is sent
    /// until MPCS_SecretCLRPT arrives; packets sent before that wait in a queue. Every other packet
    /// goes to OnPacket on the link's reader thread.
    /// </summary>
    public class Link
    {
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly HSSendBuffer _send = new HSSendBuffer();
        private readonly HSRecvBuffer _recv = new HSRecvBuffer();
        private readonly object _send_lock = new object();
        private readonly List<byte[]> _before_ready = new List<byte[]>();
        private readonly int _alive_send_ms;
        private DateTime _last_send = DateTime.UtcNow;
        private volatile bool _ready;
        private volatile bool _closed;

        public readonly string Name;
        /// <summary>Set by the app: a packet other than a link-level one (high, low, whole packet bytes).</summary>
        public Action<Link, ushort, ushort, PacketObject> OnPacket;
        /// <summary>Set by the app: the handshake has finished.</summary>
        public Action<Link> OnReady;
        public Action<Link> OnClosed;
        /// <summary>The client reported it went to the background (HSD_APP_BACKGROUND_REQ).</summary>
        public bool InBackground;
        /// <summary>Free slot for the app (the lobby session or the game-server seat).</summary>
        public object Tag;

        public bool IsOpen => !_closed;

        public Link(TcpClient client_, string name_, int alive_send_ms_)
        {
            _client = client_;
            _client.NoDelay = true;
            _stream = client_.GetStream();
            Name = name_;
            _alive_send_ms = alive_send_ms_;
            _send.InitBuf();
            _recv.InitBuf();
        }

        public void Start()
        {
            new Thread(ReadLoop) { IsBackground = true, Name = Name }.Start();
            Task.Run(KeepAlive);
        }

        private void ReadLoop()
        {
            byte[] chunk = new byte[65536];
            try
            {
                while (!_closed)
                {
                    int n = _stream.Read(chunk, 0, chunk.Length);
                    if (n <= 0) break;
                    _recv.AddRecvData(chunk.AsSpan(0, n).ToArray());
                    int used;
                    while (0 < (used = _recv.EndReadWaiting()))
                    {
                        Dispatch((byte[])_recv.recvPacketData.ToArray(typeof(byte)));
                    }
                    if (used < 0)
                    {
                        Console.WriteLine("[" + Name + "] bad frame (" + used + "), closing");
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                if (!_closed && !(e is System.IO.IOException) && !(e is ObjectDisposedException))
                    Console.WriteLine("[" + Name + "] " + e);
            }
            Close();
        }

        private void Dispatch(byte[] p_)
        {
            if (p_.Length < pk_encoder.header_size) return;
            ushort high = BitConverter.ToUInt16(p_, 2);
            ushort low = BitConverter.ToUInt16(p_, 4);
            if (high == control_ptype.Group)
            {
                switch (low)
                {
                    case control_ptype.SecretNumReq:
                        {
                            MPSC_SecretNumRes res = new MPSC_SecretNumRes();
                            byte[] words = new byte[4 * MPSC_SecretNumRes.Count];
                            System.Security.Cryptography.RandomNumberGenerator.Fill(words);
                            for (int i = 0; i < MPSC_SecretNumRes.Count; ++i)
                                res.dwSecretNum[i] = BitConverter.ToUInt32(words, i * 4);
                            lock (_send_lock)
                            {
                                _send.InitBuf();
                                WriteFrame(Bytes(res, 0, 0));
                                uint[] w = res.dwSecretNum;
                                _send.SetState(w[0], w[1], w[2], w[7]);
                                _recv.SetState(w[3], w[4], w[5], w[6]);
                                _ready = false;
                            }
                            return;
                        }
                    case control_ptype.SecretCLRPT:
                        lock (_send_lock)
                        {
                            _ready = true;
                            foreach (byte[] b in _before_ready) WriteFrame(b);
                            _before_ready.Clear();
                        }
                        OnReady?.Invoke(this);
                        return;
                    case control_ptype.AppBackgroundReq:
                        {
                            HSD_APP_BACKGROUND_REQ req = new HSD_APP_BACKGROUND_REQ();
                            if (req.read(new PacketObject(p_, p_.Length))) InBackground = req.is_background;
                            return;
                        }
                    default:
                        return; // keep-alive
                }
            }
            try
            {
                OnPacket?.Invoke(this, high, low, new PacketObject(p_, p_.Length));
            }
            catch (Exception e)
            {
                Console.WriteLine("[" + Name + "] packet " + high + "/" + low + " failed: " + e);
            }
        }

        private static byte[] Bytes(pk_encoder pk_, ushort uid_, long gc_key_)
        {
            ArrayList buf = new ArrayList();
            pk_.request_uid = uid_;
            bool ok = gc_key_ != 0 ? pk_.relay_write(gc_key_, buf) : pk_.write(buf);
            if (!ok) throw new InvalidOperationException("packet " + pk_.high + "/" + pk_.low + " did not encode");
            return (byte[])buf.ToArray(typeof(byte));
        }

        /// <summary>
        /// Sends a packet, with request_uid in its header (the request's, for an answer) and, for a
        /// game-server link, the relay flag and gc_key.
        /// </summary>
        public void Send(pk_encoder pk_, ushort uid_ = 0, long gc_key_ = 0)
        {
            if (_closed) return;
            byte[] b = Bytes(pk_, uid_, gc_key_);
            lock (_send_lock)
            {
                if (!_ready) { _before_ready.Add(b); return; }
                WriteFrame(b);
            }
        }

        /// <summary>Under _send_lock: scrambles one packet and writes its frame.</summary>
        private void WriteFrame(byte[] packet_)
        {
            if (!_send.ScramblePacket(packet_, (uint)packet_.Length))
                throw new InvalidOperationException("scramble failed");
            byte[] wire = (byte[])_send.lpPacket.ToArray(typeof(byte));
            try
            {
                _stream.Write(wire, 0, wire.Length);
                _last_send = DateTime.UtcNow;
            }
            catch (Exception)
            {
                Close();
            }
        }

        private async Task KeepAlive()
        {
            while (!_closed)
            {
                await Task.Delay(Math.Max(200, _alive_send_ms / 4));
                if (_closed) return;
                lock (_send_lock)
                {
                    if (_ready && (DateTime.UtcNow - _last_send).TotalMilliseconds >= _alive_send_ms)
                        WriteFrame(Bytes(new HSD_AlivePing(), 0, 0));
                }
            }
        }

        public void Close()
        {
            if (_closed) return;
            _closed = true;
            try { _client.Close(); } catch (Exception) { }
            OnClosed?.Invoke(this);
        }
    }

    /// <summary>Accepts links on one port of 127.0.0.1.</summary>
    public class LinkListener
    {
        private readonly TcpListener _listener;
        private readonly string _name;
        private readonly int _alive_send_ms;
        private readonly Action<Link> _on_accept;

        public LinkListener(int port_, string name_, int alive_send_ms_, Action<Link> on_accept_)
        {
            _listener = new TcpListener(System.Net.IPAddress.Loopback, port_);
            _name = name_;
            _alive_send_ms = alive_send_ms_;
            _on_accept = on_accept_;
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(async () =>
            {
                int n = 0;
                while (true)
                {
                    TcpClient c;
                    try { c = await _listener.AcceptTcpClientAsync(); }
                    catch (Exception) { return; }
                    Link link = new Link(c, _name + "#" + (++n), _alive_send_ms);
                    _on_accept(link);
                    link.Start();
                }
            });
        }
    }
}
