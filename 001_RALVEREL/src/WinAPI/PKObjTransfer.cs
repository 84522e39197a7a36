using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using hs_network;

namespace WinAPI
{
    /// <summary>
    /// Packet channel between the lobby process and its table processes (PC edition), carried by
    /// WM_COPYDATA. Each channel is keyed by the table's gc key and points at the other side's
    /// window. A block is: Int64 gc key, UInt16 high (segment), UInt16 low (protocol number), then
    /// the packet bytes as written by pk_encoder (or as received from a server). The receiving
    /// window's procedure hands the block to proc_wm_copydata, which rebuilds the PacketObject
    /// (with its gc key) and calls recv_func on the window's (main) thread.
    /// </summary>
    public class PKObjTransfer
    {
        public delegate bool RecvFunc(ushort high, ushort low, PacketObject pko);

        private const int BlockHeaderSize = sizeof(long) + sizeof(ushort) + sizeof(ushort);

        /// <summary>This process's window, sent as the WM_COPYDATA sender.</summary>
        public IntPtr source_wnd_hwnd = IntPtr.Zero;

        /// <summary>Receives every packet that arrives on any channel.</summary>
        public RecvFunc recv_func;

        private readonly Dictionary<long, IntPtr> _channels = new Dictionary<long, IntPtr>();

        /// <summary>Opens (or re-points) the channel of gcKey to the window target_hwnd.</summary>
        public void create_channel(long gc_key_, IntPtr target_hwnd_)
        {
            _channels[gc_key_] = target_hwnd_;
        }

        /// <summary>
        /// Sends the packet bytes of data_ on the channel of gc_key_, tagged with segment seg_.
        /// False when there is no channel or nothing to send. relay_ and type_ describe the packet
        /// for the caller's bookkeeping; the bytes already carry the relay header when relayed.
        /// </summary>
        public bool send_wm_copydata(long gc_key_, PacketObject data_, ushort hv_, ushort lv_, ushort seg_, bool relay_, _e_packet_type type_)
        {
            if (data_ == null)
                return false;

            if (!_channels.TryGetValue(gc_key_, out IntPtr target) || target == IntPtr.Zero)
                return false;

            byte[] bytes = data_.GetBytes();
            if (bytes == null || bytes.Length == 0)
                return false;

            byte[] block = new byte[BlockHeaderSize + bytes.Length];
            BitConverter.GetBytes(gc_key_).CopyTo(block, 0);
            BitConverter.GetBytes(hv_).CopyTo(block, sizeof(long));
            BitConverter.GetBytes(lv_).CopyTo(block, sizeof(long) + sizeof(ushort));
            Buffer.BlockCopy(bytes, 0, block, BlockHeaderSize, bytes.Length);

            IntPtr buffer = Marshal.AllocHGlobal(block.Length);
            try
            {
                Marshal.Copy(block, 0, buffer, block.Length);

                COPYDATASTRUCT cds = new COPYDATASTRUCT();
                cds.dwData = seg_;
                cds.cbData = block.Length;
                cds.lpData = buffer;

                // SendMessage returns once the receiver has handled the block, so the buffer
                // can be freed right after.
                Win32.SendMessage(target, Win32.WM_COPYDATA, source_wnd_hwnd, ref cds);
                return true;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// Writes pk_ (with the relay header and gc key when relay_yn_) and sends it on the channel
        /// of gc_key_.
        /// </summary>
        public bool write_and_send_wm_copydata(long gc_key_, pk_encoder pk_, bool relay_yn_)
        {
            if (pk_ == null)
                return false;

            PacketObject pko = new PacketObject(_e_pk_event.send_packet, gc_key_, 0, string.Empty);
            ArrayList buffer = pko.GetWriteBuffer();

            bool written = relay_yn_ ? pk_.relay_write(gc_key_, buffer) : pk_.write(buffer);
            if (!written)
                return false;

            return send_wm_copydata(gc_key_, pko, pk_.high, pk_.low, pk_.high, relay_yn_, pk_._pk_type);
        }

        /// <summary>
        /// Handles a WM_COPYDATA message: rebuilds the packet and passes it to recv_func. ret_ is 1
        /// when the packet was handled, 0 otherwise.
        /// </summary>
        public void proc_wm_copydata(ref IntPtr ret_, IntPtr wParam, IntPtr lParam)
        {
            ret_ = IntPtr.Zero;

            if (lParam == IntPtr.Zero || recv_func == null)
                return;

            COPYDATASTRUCT cds = Marshal.PtrToStructure<COPYDATASTRUCT>(lParam);
            if (cds.lpData == IntPtr.Zero || cds.cbData <= BlockHeaderSize)
                return;

            byte[] block = new byte[cds.cbData];
            Marshal.Copy(cds.lpData, block, 0, cds.cbData);

            long gcKey = BitConverter.ToInt64(block, 0);
            ushort high = BitConverter.ToUInt16(block, sizeof(long));
            ushort low = BitConverter.ToUInt16(block, sizeof(long) + sizeof(ushort));

            byte[] bytes = new byte[block.Length - BlockHeaderSize];
            Buffer.BlockCopy(block, BlockHeaderSize, bytes, 0, bytes.Length);

            PacketObject pko = new PacketObject(bytes, bytes.Length);
            pko._gc_key = gcKey;

            if (recv_func(high, low, pko))
                ret_ = 1;
        }
    }
}
