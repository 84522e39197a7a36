/*
 * Checks the hs_network packet codec and client links with xunit tests. The codec test writes
 * lobby and relayed game packets to bytes and reads them back, comparing the two objects by their
 * JSON. The link tests start a loopback listener on a free port and point a Networker at it.
 * ServerLink accepts that connection and frames packets with the library's own send and receive
 * buffers. Pump runs the client's PopPacket on the test thread and can interleave server work. The
 * App callbacks record what PopPacket reports, and the test asserts on those records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using hs_network;
using Newtonsoft.Json;
using RALVEREL;
using Xunit;

namespace Tests
{
    /// <summary>
    /// hs_network: packet encoding both ways, and the client links (lobby and game session)
    /// against a listener on 127.0.0.1 that plays the server with the library's own framing.
    /// </summary>
    public class HsNetworkTests
    {
        #region helpers
        /// <summary>
        /// A nonzero relay key selects relay_write, which adds the relay header; zero selects plain
        /// write, so a relay key of 0 cannot be encoded here. The encoder's bool result is
        /// asserted, and the ArrayList is turned into a byte array.
        /// </summary>
        static byte[] Bytes(pk_encoder pk_, long relay_key_ = 0)
        {
            ArrayList buf = new ArrayList();
            Assert.True(relay_key_ != 0 ? pk_.relay_write(relay_key_, buf) : pk_.write(buf));
            return (byte[])buf.ToArray(typeof(byte));
        }

        /// <summary>
        /// Newtonsoft serializes the public members of both objects, nested lists included, so
        /// every serialized field must match in value and order.
        /// </summary>
        static void SameFields(object expected_, object actual_)
        {
            Assert.Equal(JsonConvert.SerializeObject(expected_), JsonConvert.SerializeObject(actual_));
        }

        /// <summary>The server end of one link: HSSendBuffer/HSRecvBuffer over a TcpClient.</summary>
        sealed class ServerLink : IDisposable
        {
            readonly TcpClient _client;
            readonly NetworkStream _stream;
            readonly HSSendBuffer _send = new HSSendBuffer();
            readonly HSRecvBuffer _recv = new HSRecvBuffer();
            /// <summary>
            /// Holds decoded packets that are not keep-alives until Next hands them out in arrival
            /// order.
            /// </summary>
            readonly Queue<PacketObject> _got = new Queue<PacketObject>();
            public int Pings;

            public ServerLink(TcpListener listener_)
            {
                _client = listener_.AcceptTcpClient();
                _stream = _client.GetStream();
                // A blocking Read in Next throws after 20 s of silence instead of hanging, which
                // matches Pump's time limit.
                _stream.ReadTimeout = 20000;
                _send.InitBuf();
                _recv.InitBuf();
            }

            public void Send(pk_encoder pk_, long relay_key_ = 0)
            {
                byte[] b = Bytes(pk_, relay_key_);
                // ScramblePacket leaves the framed, scrambled bytes in lpPacket, and those bytes
                // are what go on the socket.
                Assert.True(_send.ScramblePacket(b, (uint)b.Length));
                byte[] wire = (byte[])_send.lpPacket.ToArray(typeof(byte));
                _stream.Write(wire, 0, wire.Length);
            }

            void Decode()
            {
                int used;
                // A positive result means a whole frame is in recvPacketData. The loop stops at
                // zero, and a negative result fails the test with that value.
                while (0 < (used = _recv.EndReadWaiting()))
                {
                    byte[] p = (byte[])_recv.recvPacketData.ToArray(typeof(byte));
                    // Bytes 2–3 hold the high value and bytes 4–5 the low value. A packet with
                    // high 0xFF00 and low 0 is only counted as a client ping.
                    if (BitConverter.ToUInt16(p, 2) == 0xFF00 && BitConverter.ToUInt16(p, 4) == 0)
                        Pings++;
                    else
                        _got.Enqueue(new PacketObject(p, p.Length));
                }
                Assert.True(used == 0, "bad frame " + used);
            }

            /// <summary>Takes whatever has arrived, without waiting.</summary>
            public void Poll()
            {
                byte[] chunk = new byte[4096];
                // Reads only what DataAvailable reports, so Pump's per-frame callback never blocks
                // the client loop.
                while (_stream.DataAvailable)
                {
                    int n = _stream.Read(chunk, 0, chunk.Length);
                    _recv.AddRecvData(chunk.AsSpan(0, n).ToArray());
                    Decode();
                }
            }

            /// <summary>The next packet other than a keep-alive, waiting for it.</summary>
            public PacketObject Next(ushort high_, ushort low_)
            {
                byte[] chunk = new byte[4096];
                // Blocks until at least one non-ping packet is queued. A Read of 0 bytes means the
                // client closed the socket.
                while (_got.Count == 0)
                {
                    int n = _stream.Read(chunk, 0, chunk.Length);
                    Assert.True(n > 0, "link closed");
                    _recv.AddRecvData(chunk.AsSpan(0, n).ToArray());
                    Decode();
                }
                PacketObject po = _got.Dequeue();
                byte[] b = po.GetBytes();
                // Checks the packet kind so a mismatched reply fails here rather than in a later
                // read.
                Assert.Equal(high_, BitConverter.ToUInt16(b, 2));
                Assert.Equal(low_, BitConverter.ToUInt16(b, 4));
                return po;
            }

            /// <summary>
            /// Server half of the handshake. The client's acknowledgement is sent from its
            /// PopPacket, so pump_ runs the client until it reports the link up.
            /// </summary>
            public void Handshake(uint[] words_, Action pump_)
            {
                // The client's opening 0xFF00/1 must arrive first. The secret words go out before
                // SetState, so the reply is scrambled with the buffer's initial state and only
                // later traffic uses the new one. words_ needs at least eight entries: 0, 1, 2 and
                // 7 set the send side, 3 to 6 the receive side.
                Next(0xFF00, 1);
                Send(new MPSC_SecretNumRes { dwSecretNum = words_ });
                _send.SetState(words_[0], words_[1], words_[2], words_[7]);
                _recv.SetState(words_[3], words_[4], words_[5], words_[6]);
                pump_();
                // 0xFF00/3 is the client's acknowledgement, which only arrives once pump_ has run
                // PopPacket.
                Next(0xFF00, 3);
            }

            public void Dispose()
            {
                // Closing the socket is how the game-session test makes the client see the server
                // leave.
                _client.Close();
            }
        }

        /// <summary>Records what the library reports to the app.</summary>
        sealed class App : callback_app
        {
            public bool Connected;
            /// <summary>
            /// Null means no disconnect has been reported; otherwise it holds the reported error.
            /// </summary>
            public _e_error? Disconnected;
            public readonly List<PacketObject> Recved = new List<PacketObject>();
            public readonly List<long> RelayConnected = new List<long>();
            public readonly List<KeyValuePair<long, PacketObject>> RelayRecved = new List<KeyValuePair<long, PacketObject>>();
            public readonly List<long> RelayDisconnected = new List<long>();

            public void OnConnected() { Connected = true; }
            public bool OnRecved(ushort hv_, ushort lv_, PacketObject data_) { Recved.Add(data_); return true; }
            public void OnDisconnected(_e_error err_, string log_) { Disconnected = err_; }
            public void OnRecvedError(ushort err_code_, PacketObject data_) { }
            public void OnErrorLog(string log_) { }
            public bool OnRelayConnected(long gc_key_) { RelayConnected.Add(gc_key_); return true; }
            public bool OnRelayRecved(long gc_key_, ushort hv_, ushort lv_, PacketObject data_)
            {
                RelayRecved.Add(new KeyValuePair<long, PacketObject>(gc_key_, data_));
                return true;
            }
            public void OnRelayDisconnected(long gc_key_, bool is_close_socket_) { RelayDisconnected.Add(gc_key_); }
            public void OnPacketLog(string log_) { }
            public void OnPauseEnd(long pause_index_) { }
        }

        /// <summary>Runs the client's frame loop until done_ holds (or fails after 20 s).</summary>
        static void Pump(Networker net_, Func<bool> done_, Action each_ = null)
        {
            // The 20 s limit applies to the whole wait. each_ runs the server side on the same
            // thread after every PopPacket, and the 5 ms sleep keeps the loop from spinning.
            Stopwatch sw = Stopwatch.StartNew();
            while (!done_())
            {
                Assert.True(sw.ElapsedMilliseconds < 20000, "timed out");
                net_.PopPacket();
                each_?.Invoke();
                Thread.Sleep(5);
            }
        }

        static lcs_sys.P_CONN_Login_RES LoginRes()
        {
            lcs_sys.P_CONN_Login_RES res = new lcs_sys.P_CONN_Login_RES();
            // The non-ASCII strings exercise multi-byte string encoding.
            res.login_id_relay = "relay-Ünïcödé";
            res.email = "player@example";
            res.ud.user_no = 1234567890123L;
            res.ud.user_id = "player01";
            res.ud.nickname = "닉네임 ♠ Ace";
            res.ud.country_code = "KR";
            // 5000000000 is above 2^32, so a 32-bit truncation would change it. The second
            // balance's -12 checks signed values, and two entries check the list count.
            res.balances.Add(new lcs._s_balance { curr_ty = _e_currency.tdollar, value = 5000000000L, ticket_no = 7 });
            res.balances.Add(new lcs._s_balance { curr_ty = _e_currency.club_chip, value = -12, ticket_no = 0 });
            res.login_session_key = "session";
            res.is_show_edit_profile_popup = true;
            res.membership_expire = 1767225600L;
            res.sbsc_pause_resume_dt = 1700000000L;
            res.brand_bundle_ver = 3;
            res.app_guard_client_unique_id = "guard";
            // 513 is 0x201, a value that needs more than one byte.
            res.request_uid = 513;
            return res;
        }

        static gcs_tco.P_TGM_Reward_NOTI RewardNoti()
        {
            gcs_tco.P_TGM_Reward_NOTI noti = new gcs_tco.P_TGM_Reward_NOTI();
            noti.club_no = 77;
            noti.tournament_name = "Sunday Million ★";
            noti.rank = 2;
            noti.prize_currency_ty = _e_currency.tdollar;
            noti.prize_amount = 123456789L;
            noti.prize_name = "상금";
            noti.game_end_yn = true;
            noti.play_seconds = 3600;
            noti.knock_out_list.Add(new gcs.P_TG_Knock_Out_User_Data { nickname = "Ивань", country_code = "RU", entry_no = 2 });
            // The second entry leaves most fields at their defaults, which must also survive the
            // round trip.
            noti.knock_out_list.Add(new gcs.P_TG_Knock_Out_User_Data { nickname = "", user_img = "a.png" });
            return noti;
        }
        #endregion

        [Fact]
        public void LobbyAndGamePacketsComeBackFieldForField()
        {
            lcs_sys.P_CONN_Login_RES res = LoginRes();
            byte[] b = Bytes(res);
            // The first two bytes, read as a ushort, must equal the whole packet's length.
            Assert.Equal(b.Length, BitConverter.ToUInt16(b, 0));
            lcs_sys.P_CONN_Login_RES res2 = new lcs_sys.P_CONN_Login_RES();
            Assert.True(res2.read(new PacketObject(b, b.Length)));
            SameFields(res, res2);
            Assert.Equal(2, res2.balances.Count);

            gcs_tco.P_TGM_Reward_NOTI noti = RewardNoti();
            // The key's five distinct nonzero bytes show any shift or truncation at its offset.
            b = Bytes(noti, 0x1122334455L);
            // In the relay header, byte 8 is 1 and the key is a 64-bit value at offset 10.
            Assert.Equal(1, b[8]);
            Assert.Equal(0x1122334455L, BitConverter.ToInt64(b, 10));
            gcs_tco.P_TGM_Reward_NOTI noti2 = new gcs_tco.P_TGM_Reward_NOTI();
            Assert.True(noti2.read_relay(new PacketObject(b, b.Length)));
            SameFields(noti, noti2);

            // a cut packet fails instead of reading past its end
            Array.Resize(ref b, b.Length - 3);
            // Rewrites the length field so the outer size agrees with the shorter array and only
            // the body is short; read_relay must then return false.
            BitConverter.GetBytes((ushort)b.Length).CopyTo(b, 0);
            Assert.False(new gcs_tco.P_TGM_Reward_NOTI().read_relay(new PacketObject(b, b.Length)));
        }

        [Fact]
        public void LobbyLinkHandshakesExchangesAndKeepsAlive()
        {
            // Port 0 lets the OS choose a free port, which is read back from LocalEndpoint when
            // connecting.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                App app = new App();
                Networker net = new Networker();
                net.Initialize(app, false, true);
                // The 100 and 700 values set the lobby ping timing; the 700 ms expiry is what the
                // silent-server step later relies on.
                net.ls_set_ping_time(false, 100, 700);
                Assert.True(net.ls_create("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, false));
                Assert.Equal(_e_error.success, net.ls_connect());

                using (ServerLink server = new ServerLink(listener))
                {
                    server.Handshake(new uint[] { 11, 22, 33, 44, 55, 66, 77, 88 }, () => Pump(net, () => app.Connected));

                    // client to server
                    lcs_sys.P_Server_Time_REQ req = new lcs_sys.P_Server_Time_REQ { relay_client_time = 1700000001L, relay_client_time_millisecond = 250, relay_gc_key = 9 };
                    Assert.Equal(_e_error.success, net.ls_send(req));
                    lcs_sys.P_Server_Time_REQ got = new lcs_sys.P_Server_Time_REQ();
                    // The request must arrive as high 90, low 9011 and read back unchanged.
                    Assert.True(got.read(server.Next(90, 9011)));
                    SameFields(req, got);

                    // server to client
                    lcs_sys.P_CONN_Login_RES res = LoginRes();
                    server.Send(res);
                    Pump(net, () => app.Recved.Count == 1);
                    lcs_sys.P_CONN_Login_RES res2 = new lcs_sys.P_CONN_Login_RES();
                    Assert.True(res2.read(app.Recved[0]));
                    SameFields(res, res2);

                    // keep-alive both ways holds the link well past the 700 ms expiry ...
                    Stopwatch sw = Stopwatch.StartNew();
                    long next_ping = 0;
                    // next_ping grows by 100 each time rather than resetting to now, so late slots
                    // are sent at once. That keeps the server's pings about 100 ms apart for 1.5
                    // s, while Poll drains the client's pings.
                    Pump(net, () => sw.ElapsedMilliseconds > 1500, () =>
                    {
                        if (sw.ElapsedMilliseconds >= next_ping) { server.Send(new HSD_AlivePing()); next_ping += 100; }
                        server.Poll();
                    });
                    Assert.Null(app.Disconnected);
                    // At least five client pings in 1.5 s shows the client keeps pinging on its
                    // own.
                    Assert.True(server.Pings >= 5, "client pings: " + server.Pings);

                    // ... and a silent server is dropped
                    Pump(net, () => app.Disconnected != null);
                    Assert.Equal(_e_error.ls_disconnect_by_ping, app.Disconnected);
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void GameSessionCarriesRelayedPackets()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                // The key identifies this table on every session call, in every relay header and
                // in every relay callback.
                const long gc_key = 0x5A5A0001L;
                App app = new App();
                Networker net = new Networker();
                net.Initialize(app, false, true);
                // Uses longer ping timings than the lobby test.
                net.ls_set_ping_time(false, 1000, 5000);
                Assert.Equal(_e_error.success, net.session_create(gc_key, "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
                Assert.Equal(_e_error.success, net.session_connect(gc_key, 0));

                using (ServerLink server = new ServerLink(listener))
                {
                    // 0xDEADBEEF and 0xFFFFFFFF put high-bit and maximum values through SetState.
                    server.Handshake(new uint[] { 0xDEADBEEF, 1, 2, 3, 4, 5, 6, 0xFFFFFFFF }, () => Pump(net, () => app.RelayConnected.Contains(gc_key)));

                    gcs_conn.P_Connect_Version_REQ ver = new gcs_conn.P_Connect_Version_REQ { clientVer = "2.1.6.2" };
                    Assert.Equal(_e_error.success, net.session_send(gc_key, ver));
                    // The server waits for the kind the request object itself declares.
                    PacketObject po = server.Next(ver.high, ver.low);
                    Assert.Equal(1, po.GetBytes()[8]);
                    Assert.Equal(gc_key, BitConverter.ToInt64(po.GetBytes(), 10));
                    gcs_conn.P_Connect_Version_REQ ver2 = new gcs_conn.P_Connect_Version_REQ();
                    Assert.True(ver2.read_relay(po));
                    SameFields(ver, ver2);

                    gcs_tco.P_TGM_Reward_NOTI noti = RewardNoti();
                    // Sending with gc_key adds the relay header, so the client routes the packet
                    // to OnRelayRecved with that key.
                    server.Send(noti, gc_key);
                    Pump(net, () => app.RelayRecved.Count == 1);
                    Assert.Equal(gc_key, app.RelayRecved[0].Key);
                    gcs_tco.P_TGM_Reward_NOTI noti2 = new gcs_tco.P_TGM_Reward_NOTI();
                    Assert.True(noti2.read_relay(app.RelayRecved[0].Value));
                    SameFields(noti, noti2);
                }

                // the server closing the link is reported for that table
                Pump(net, () => app.RelayDisconnected.Contains(gc_key));
                Assert.Null(app.Disconnected);
            }
            finally
            {
                // Runs even when an assertion fails, so the port is released.
                listener.Stop();
            }
        }
    }
}
