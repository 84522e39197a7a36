using System;
using System.Collections;

namespace hs_network
{
    /// <summary>
    /// Keystream of the link scrambler: xorshift128 over four UInt32 words, read a byte at a
    /// time and running on across packets. Both ends start from the same fixed words (InitBuf)
    /// and, after the handshake, from the secret numbers the server chose.
    /// </summary>
    public class HSKeyStream
    {
        // Words used before the handshake ("HSN1", "SCRM", "INIT", "KEYS").
        public const uint Init_Word1 = 0x48534E31;
        public const uint Init_Word2 = 0x5343524D;
        public const uint Init_Word3 = 0x494E4954;
        public const uint Init_Word4 = 0x4B455953;

        private uint _x, _y, _z, _w;
        private uint _block;
        private int _left;

        public HSKeyStream()
        {
            Reset(Init_Word1, Init_Word2, Init_Word3, Init_Word4);
        }

        public void Reset(uint w1_, uint w2_, uint w3_, uint w4_)
        {
            _x = w1_; _y = w2_; _z = w3_; _w = w4_;
            // xorshift128 must not start from all zeros
            if ((_x | _y | _z | _w) == 0)
            {
                _x = Init_Word1; _y = Init_Word2; _z = Init_Word3; _w = Init_Word4;
            }
            _left = 0;
            // a few rounds so that close seeds give unrelated streams
            for (int i = 0; i < 16; ++i)
                NextWord();
        }

        private uint NextWord()
        {
            uint t = _x ^ (_x << 11);
            _x = _y; _y = _z; _z = _w;
            _w = _w ^ (_w >> 19) ^ (t ^ (t >> 8));
            return _w;
        }

        public byte NextByte()
        {
            if (_left == 0)
            {
                _block = NextWord();
                _left = 4;
            }
            byte b = (byte)_block;
            _block >>= 8;
            --_left;
            return b;
        }
    }

    /// <summary>
    /// Send side of a link. One packet becomes one wire frame:
    ///   UInt16 n (little-endian, plain) = the packet's length,
    ///   n bytes = the packet XOR the keystream,
    ///   1 byte  = 8-bit sum of the packet bytes XOR the keystream.
    /// The keystream runs on from frame to frame, so frames must be sent in the order they are
    /// scrambled. The other end decodes with an HSRecvBuffer holding the same words.
    /// </summary>
    public class HSSendBuffer
    {
        public const int Frame_Overhead = 3;

        private readonly HSKeyStream _key = new HSKeyStream();
        /// <summary>The last scrambled frame.</summary>
        public ArrayList lpPacket = new ArrayList();

        /// <summary>Back to the pre-handshake words.</summary>
        public void InitBuf()
        {
            _key.Reset(HSKeyStream.Init_Word1, HSKeyStream.Init_Word2, HSKeyStream.Init_Word3, HSKeyStream.Init_Word4);
            lpPacket = new ArrayList();
        }

        public void SetState(uint dwState1, uint dwState2, uint dwState3, uint dwState4)
        {
            _key.Reset(dwState1, dwState2, dwState3, dwState4);
        }

        /// <summary>
        /// Scrambles the first dwSize bytes of pMemory into lpPacket. False (nothing consumed
        /// from the keystream) for an empty or over-long packet.
        /// </summary>
        public bool ScramblePacket(byte[] pMemory, uint dwSize)
        {
            if (pMemory == null || dwSize == 0 || dwSize > ushort.MaxValue || dwSize > pMemory.Length)
                return false;

            byte[] frame = new byte[dwSize + Frame_Overhead];
            frame[0] = (byte)dwSize;
            frame[1] = (byte)(dwSize >> 8);
            byte sum = 0;
            for (int i = 0; i < dwSize; ++i)
            {
                sum += pMemory[i];
                frame[2 + i] = (byte)(pMemory[i] ^ _key.NextByte());
            }
            frame[2 + dwSize] = (byte)(sum ^ _key.NextByte());

            lpPacket = new ArrayList(frame);
            return true;
        }
    }

    /// <summary>
    /// Receive side of a link: decodes the frames HSSendBuffer makes. ls_handler hands it all
    /// bytes held so far (ClearRecvData + AddRecvData) and then calls EndReadWaiting once per
    /// frame; it drops the consumed bytes from its own buffer as this object advances.
    /// </summary>
    public class HSRecvBuffer
    {
        public const int Err_Empty_Frame = -1;
        public const int Err_Check_Sum = -2;
        public const int Err_Length = -3;

        private readonly HSKeyStream _key = new HSKeyStream();
        private byte[] _data = new byte[0];
        private int _pos = 0;
        /// <summary>The packet decoded by the last successful EndReadWaiting.</summary>
        public ArrayList recvPacketData = new ArrayList();

        /// <summary>Back to the pre-handshake words, with nothing held.</summary>
        public void InitBuf()
        {
            _key.Reset(HSKeyStream.Init_Word1, HSKeyStream.Init_Word2, HSKeyStream.Init_Word3, HSKeyStream.Init_Word4);
            ClearRecvData();
            recvPacketData = new ArrayList();
        }

        public void SetState(uint dwState1, uint dwState2, uint dwState3, uint dwState4)
        {
            _key.Reset(dwState1, dwState2, dwState3, dwState4);
        }

        public void ClearRecvData()
        {
            _data = new byte[0];
            _pos = 0;
        }

        public void AddRecvData(byte[] data_)
        {
            if (data_ == null || data_.Length == 0)
                return;
            byte[] all = new byte[_data.Length - _pos + data_.Length];
            Buffer.BlockCopy(_data, _pos, all, 0, _data.Length - _pos);
            Buffer.BlockCopy(data_, 0, all, _data.Length - _pos, data_.Length);
            _data = all;
            _pos = 0;
        }

        /// <summary>
        /// Decodes the next whole frame into recvPacketData and returns the number of wire bytes
        /// it took; 0 when no whole frame is held yet (the keystream is then untouched); a
        /// negative code when the frame is bad (empty, wrong check sum, or a packet whose own
        /// length does not match), after which the link cannot go on.
        /// </summary>
        public int EndReadWaiting()
        {
            int held = _data.Length - _pos;
            if (held < 2)
                return 0;
            int n = _data[_pos] | (_data[_pos + 1] << 8);
            if (n == 0)
                return Err_Empty_Frame;
            int frame_len = n + HSSendBuffer.Frame_Overhead;
            if (held < frame_len)
                return 0;

            byte[] packet = new byte[n];
            byte sum = 0;
            for (int i = 0; i < n; ++i)
            {
                packet[i] = (byte)(_data[_pos + 2 + i] ^ _key.NextByte());
                sum += packet[i];
            }
            byte check = (byte)(_data[_pos + 2 + n] ^ _key.NextByte());
            _pos += frame_len;

            if (check != sum)
                return Err_Check_Sum;
            if (n < 2 || (packet[0] | (packet[1] << 8)) != n)
                return Err_Length;

            recvPacketData = new ArrayList(packet);
            return frame_len;
        }
    }
}
