/*
 * Turns packet objects into bytes and back: a fixed header, an optional gc_key, then a body that
 * each subclass lays out by overriding WriteContent and ReadContent with the static read_X/write_X
 * helpers. write and relay_write reserve header space in the caller's ArrayList, let WriteContent
 * append the body, then fill the header in once the total length is known, removing everything
 * they appended if the body fails. read and read_relay take a PacketObject's bytes, trim them to
 * the header's length, take request_uid, and start ReadContent at the body offset. The 8-byte
 * header pair shares _encoded_len, high and request_uid on the instance, so read_encoder_8Bytes
 * has to run before write_encoder_8Bytes. The generic helpers pass every value through a long
 * (to_long/from_long), so enums and other number types share one wire form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace hs_network
{
    /// <summary>
    /// Base of every packet. A packet is a 10-byte header and a body:
    ///   UInt16 length of the whole packet, UInt16 high (segment), UInt16 low (offset),
    ///   UInt16 request_uid (echoed by the server in its answer), byte relay flag, byte broadcast flag,
    ///   then, when the relay flag is set, Int64 gc_key (game session), then the body.
    /// The body is the fields in the order the class's WriteContent/ReadContent give them, all
    /// little-endian, through the static read_X/write_X helpers:
    ///   bool = 1 byte (0/1); byte/sbyte 1; short/ushort 2; int/uint 4; long/ulong/double 8;
    ///   string = UInt16 byte count + UTF-8; wstring = UInt16 UTF-16 unit count + UTF-16LE;
    ///   time = Int64 seconds since 1970-01-01 UTC;
    ///   list and array forms = UInt16 count + the elements.
    /// Every read_X returns false, leaving idx_ where it was, when the buffer is too short.
    /// </summary>
    public class pk_encoder
    {
        /// <summary>
        /// Four UInt16 fields and two flag bytes; make_header places them at offsets 0, 2, 4, 6, 8
        /// and 9.
        /// </summary>
        public const int header_size = 10;
        /// <summary>
        /// 10 + 8 = 18: in a relayed packet the body starts here, after the Int64 gc_key.
        /// </summary>
        public const int relay_header_size = header_size + sizeof(long);
        /// <summary>
        /// The whole-packet length is a UInt16, so write_packet refuses anything longer than this.
        /// </summary>
        public const int max_packet_size = ushort.MaxValue;
        /// <summary>
        /// Counts and string lengths are UInt16 prefixes; every write_X for a list or string
        /// returns false above this, before appending anything.
        /// </summary>
        public const int max_count = ushort.MaxValue;

        /// <summary>
        /// Set by subclass constructors (the control packets use cmd).
        /// </summary>
        public _e_packet_type _pk_type = _e_packet_type.none;
        /// <summary>
        /// high and low go into header offsets 2 and 4 on write; read and read_relay do not load
        /// them from the bytes, only read_encoder_8Bytes loads high.
        /// </summary>
        public ushort high = 0;
        public ushort low = 0;
        /// <summary>
        /// Travels in the header's fourth UInt16. A request carries the client's token here and
        /// the server copies it into the answer's header.
        /// </summary>
        public ushort request_uid = 0;

        /// <summary>Whole-packet length last seen by read_encoder_8Bytes.</summary>
        private ushort _encoded_len = 0;

        /// <summary>
        /// Stamps the packet id made by Macro.PTYPE_DECLARE(segment, offset).
        /// </summary>
        public void set(uint ptype_)
        {
            // Example: control_ptype.Make(2) is 0xFF000002, giving high 0xFF00 and low 0x0002.
            high = (ushort)(ptype_ >> 16);
            low = (ushort)(ptype_ & 0xFFFF);
        }

        /// <summary>
        /// The base reads nothing and succeeds, so a packet without a body needs no override; an
        /// override must read fields in the same order its WriteContent writes them and advance
        /// idx_ past them.
        /// </summary>
        public virtual bool ReadContent(byte[] buf_, ref int idx_)
        {
            return true;
        }

        /// <summary>
        /// The base writes nothing, which makes a header-only packet (10 bytes, or 18 when
        /// relayed).
        /// </summary>
        public virtual bool WriteContent(ArrayList buffer)
        {
            return true;
        }

        #region whole packet
        /// <summary>
        /// Appends header and body to stream_. False if the body fails or the packet is longer
        /// than 65535 bytes; stream_ is then left as it was.
        /// </summary>
        public bool write(ArrayList stream_)
        {
            // relay_ false, so the gc_key argument 0 is never written.
            return write_packet(stream_, false, 0);
        }

        /// <summary>
        /// As write, with the relay flag set and gc_key_ after the header.
        /// </summary>
        public bool relay_write(long gc_key_, ArrayList stream_)
        {
            return write_packet(stream_, true, gc_key_);
        }

        private bool write_packet(ArrayList stream_, bool relay_, long gc_key_)
        {
            // stream_ may already hold earlier packets, so the length and any rollback are
            // measured from this packet's own start.
            int start = stream_.Count;
            // header placeholder, filled in once the length is known
            for (int i = 0; i < header_size; ++i)
                stream_.Add((byte)0);
            // The gc_key goes directly after the 10 placeholder bytes, so the body begins at
            // relay_header_size, where read_relay expects it.
            if (relay_)
                stream_.AddRange(BitConverter.GetBytes(gc_key_));

            // WriteContent can fail after appending part of the body; those bytes are removed
            // below.
            bool ok = WriteContent(stream_);
            // The length counts header, gc_key and body: MPSC_SecretNumRes has 8 × 4 = 32 body
            // bytes, so len is 42, or 50 when relayed.
            int len = stream_.Count - start;
            if (!ok || len > max_packet_size)
            {
                // Removes from start to the end, taking out the placeholder, the gc_key and any
                // partial body, so stream_ is back to its old count.
                stream_.RemoveRange(start, stream_.Count - start);
                return false;
            }

            // The cast cannot truncate because len ≤ 65535 was checked; the broadcast flag is
            // always written as false here.
            byte[] header = make_header((ushort)len, high, low, request_uid, relay_, false);
            // Overwrites the zero placeholder in place; the body bytes after it do not move.
            for (int i = 0; i < header_size; ++i)
                stream_[start + i] = header[i];
            return true;
        }

        public static byte[] make_header(ushort len_, ushort high_, ushort low_, ushort uid_, bool relay_, bool broadcast_)
        {
            // On a little-endian host a keep-alive (len 10, high 0xFF00, low 0, uid 0, no flags)
            // becomes 0A 00 00 FF 00 00 00 00 00 00.
            byte[] header = new byte[header_size];
            BitConverter.GetBytes(len_).CopyTo(header, 0);
            BitConverter.GetBytes(high_).CopyTo(header, 2);
            BitConverter.GetBytes(low_).CopyTo(header, 4);
            BitConverter.GetBytes(uid_).CopyTo(header, 6);
            // Flags are written as exactly 0 or 1.
            header[8] = relay_ ? (byte)1 : (byte)0;
            header[9] = broadcast_ ? (byte)1 : (byte)0;
            return header;
        }

        /// <summary>
        /// Reads the body of a lobby packet (10-byte header). request_uid is taken from the header.
        /// </summary>
        public bool read(PacketObject po_)
        {
            // Any gc_key is not skipped here, so this only fits packets without the relay flag.
            return read_packet(po_, header_size);
        }

        /// <summary>
        /// Reads the body of a relayed game packet (header + gc_key, 18 bytes).
        /// </summary>
        public bool read_relay(PacketObject po_)
        {
            // The 8 gc_key bytes are skipped, not read; a caller wanting the session takes it from
            // the PacketObject or the bytes.
            return read_packet(po_, relay_header_size);
        }

        private bool read_packet(PacketObject po_, int body_start_)
        {
            // A null object fails with false rather than throwing.
            if (po_ == null)
                return false;
            // GetBytes may first turn the object's write buffer into bytes, so a packet built
            // locally can be read back.
            byte[] buf = po_.GetBytes();
            // The header (and gc_key, for relay) must be present before the length field is
            // trusted.
            if (buf == null || buf.Length < body_start_)
                return false;
            ushort len = BitConverter.ToUInt16(buf, 0);
            // Example with body_start_ 10: a header length of 8 fails (shorter than the header),
            // and so does 30 when only 20 bytes are held.
            if (len < body_start_ || len > buf.Length)
                return false;
            // Extra bytes after this packet are cut off so the helpers' bounds checks stop at this
            // packet's end; 40 bytes held with len 26 leaves a 26-byte copy.
            if (len < buf.Length)
            {
                byte[] cut = new byte[len];
                Buffer.BlockCopy(buf, 0, cut, 0, len);
                buf = cut;
            }
            // request_uid comes from offset 6 of the header; high, low and the flags are not read
            // here.
            request_uid = BitConverter.ToUInt16(buf, 6);

            int idx = body_start_;
            // ReadContent need not use every byte: unread trailing body bytes still give true, as
            // long as the index has not run past the end.
            return ReadContent(buf, ref idx) && idx <= buf.Length;
        }

        /// <summary>
        /// Reads the first 8 header bytes of po_: the length is kept, high goes to high, the
        /// low id to low_, and the fourth word to request_uid. Used to rewrite request_uid in place.
        /// </summary>
        public bool read_encoder_8Bytes(ref ushort low_, PacketObject po_)
        {
            // The null-conditional makes a null po_ come out as a null buffer, so it fails with
            // false.
            byte[] buf = po_?.GetBytes();
            // Only the four UInt16 words are read; the two flag bytes and any gc_key are left
            // alone.
            if (buf == null || buf.Length < 8)
                return false;
            // Kept so write_encoder_8Bytes writes back the same length; until this runs on the
            // instance, _encoded_len is 0.
            _encoded_len = BitConverter.ToUInt16(buf, 0);
            high = BitConverter.ToUInt16(buf, 2);
            // The low id goes to the caller's low_, not to this.low, so the caller can change it
            // before writing back.
            low_ = BitConverter.ToUInt16(buf, 4);
            request_uid = BitConverter.ToUInt16(buf, 6);
            return true;
        }

        /// <summary>
        /// Writes the 8 header bytes back (length kept from read_encoder_8Bytes, high, low_,
        /// request_uid), for PacketObject.ConvertBytes at offset 0.
        /// </summary>
        public bool write_encoder_8Bytes(ushort low_, ArrayList buffer)
        {
            // The four words go in the order of make_header's first 8 bytes, giving exactly 8
            // bytes for ConvertBytes at offset 0; the flag bytes of the packet are kept.
            buffer.AddRange(BitConverter.GetBytes(_encoded_len));
            buffer.AddRange(BitConverter.GetBytes(high));
            buffer.AddRange(BitConverter.GetBytes(low_));
            buffer.AddRange(BitConverter.GetBytes(request_uid));
            return true;
        }
        #endregion

        #region conversions
        /// <summary>
        /// Example: with a 10-byte buffer, idx_ 8 and size_ 2 fit (8 + 2 ≤ 10) but size_ 4 does
        /// not; a null buffer or a negative index fails.
        /// </summary>
        private static bool has(byte[] buf_, int idx_, int size_)
        {
            return buf_ != null && 0 <= idx_ && idx_ + size_ <= buf_.Length;
        }

        /// <summary>Integer (or enum) value of v_, for the generic writers.</summary>
        private static long to_long<T>(T v_) where T : struct
        {
            // Boxing lets the type checks below see the run-time type of a generic value.
            object o = v_;
            if (o is Enum)
            {
                // Enums built on ulong go through ToUInt64 and a bit cast, since Convert.ToInt64
                // raises OverflowException for values above long.MaxValue.
                Type under = Enum.GetUnderlyingType(typeof(T));
                if (under == typeof(ulong))
                    return unchecked((long)Convert.ToUInt64(o));
                return Convert.ToInt64(o);
            }
            // A bit cast with no range check: ulong.MaxValue becomes -1, and the 8-byte writer
            // puts out FF × 8.
            if (o is ulong ul)
                return unchecked((long)ul);
            // bool turns into 1 or 0, matching write_bool's wire values.
            if (o is bool b)
                return b ? 1 : 0;
            // Other integer types widen to long without loss.
            return Convert.ToInt64(o);
        }

        /// <summary>v_ as a T (an enum or a number type), for the generic readers.</summary>
        private static T from_long<T>(long v_) where T : struct
        {
            Type t = typeof(T);
            // Enum.ToObject takes any number, so a value with no named member still yields an enum
            // of that number.
            if (t.IsEnum)
                return (T)Enum.ToObject(t, v_);
            // Any nonzero value reads as true.
            if (t == typeof(bool))
                return (T)(object)(v_ != 0);
            // Bit cast back, the mirror of to_long: -1 becomes ulong.MaxValue.
            if (t == typeof(ulong))
                return (T)(object)unchecked((ulong)v_);
            // Convert.ChangeType checks the range, so a wire value that does not fit T (300 into a
            // byte) raises OverflowException instead of returning false.
            return (T)Convert.ChangeType(unchecked(v_), t);
        }
        #endregion

        /// <summary>
        /// C# cannot overload on ref versus out alone, so each out form takes one more, optional,
        /// parameter of this type that callers never pass.
        /// </summary>
        public struct out_tag { }

        #region bool
        /// <summary>
        /// Any nonzero byte reads as true, though write_bool only puts out 0 or 1.
        /// </summary>
        public static bool read_bool(ref bool v_, byte[] buf_, ref int idx_)
        {
            if (!has(buf_, idx_, 1)) return false;
            v_ = buf_[idx_] != 0;
            idx_ += 1;
            return true;
        }
        /// <summary>
        /// v_ is set to false first, so it holds a value even when the read fails; idx_ then stays
        /// where it was.
        /// </summary>
        public static bool read_bool(out bool v_, byte[] buf_, ref int idx_, out_tag out_form_ = default)
        {
            v_ = false;
            return read_bool(ref v_, buf_, ref idx_);
        }
        public static bool write_bool(ArrayList buffer, bool v_)
        {
            buffer.Add(v_ ? (byte)1 : (byte)0);
            return true;
        }
        #endregion

        #region byte / sbyte
        public static bool read_byte(ref byte v_, byte[] buf_, ref int idx_)
        {
            if (!has(buf_, idx_, 1)) return false;
            v_ = buf_[idx_];
            idx_ += 1;
            return true;
        }
        public static bool read_byte(out byte v_, byte[] buf_, ref int idx_, out_tag out_form_ = default)
        {
            v_ = 0;
            return read_byte(ref v_, buf_, ref idx_);
        }
        /// <summary>
        /// The byte is widened and passed to from_long, so T can be an enum stored in one byte: raw
        /// 3 gives the enum value 3.
        /// </summary>
        public static bool read_byte<T>(ref T v_, byte[] buf_, ref int idx_) where T : struct
        {
            byte raw = 0;
            if (!read_byte(ref raw, buf_, ref idx_)) return false;
            v_ = from_long<T>(raw);
            return true;
        }
        /// <summary>
        /// On failure v_ is default(T), the zero value of the enum or number.
        /// </summary>
        public static bool read_byte<T>(out T v_, byte[] buf_, ref int idx_, out_tag out_form_ = default) where T : struct
        {
            v_ = default(T);
            return read_byte<T>(ref v_, buf_, ref idx_);
        }
        public static bool write_byte(ArrayList buffer, byte v_)
        {
            buffer.Add(v_);
            return true;
        }
        /// <summary>
        /// The unchecked cast keeps the low 8 bits: a value of 258 goes out as byte 2.
        /// </summary>
        public static bool write_byte<T>(ArrayList buffer, T v_) where T : struct
        {
            return write_byte(buffer, unchecked((byte)to_long(v_)));
        }

        public static bool read_sbyte(ref sbyte v_, byte[] buf_, ref int idx_)
        {
            if (!has(buf_, idx_, 1)) return false;
            // Reinterprets the byte: 0xFF reads as -1, 0x80 as -128.
            v_ = unchecked((sbyte)buf_[idx_]);
            idx_ += 1;
            return true;
        }
        public static bool read_sbyte(out sbyte v_, byte[] buf_, ref int idx_, out_tag out_form_ = default)
        {
            v_ = 0;
            return read_sbyte(ref v_, buf_, ref idx_);
        }
        /// <summary>
        /// The value is sign-extended before conversion, so 0xFE read into an int-based enum gives
        /// -2.
        /// </summary>
        public static bool read_sbyte<T>(ref T v_, byte[] buf_, ref int idx_) where T : struct
        {
            sbyte raw = 0;
            if (!read_sbyte(ref raw, buf_, ref idx_)) return false;
            v_ = from_long<T>(raw);
            return true;
        }
        public static bool read_sbyte<T>(out T v_, byte[] buf_, ref int idx_, out_tag out_form_ = default) where T : struct
        {
            v_ = default(T);
            return read_sbyte<T>(ref v_, buf_, ref idx_);
        }
        public static bool write_sbyte(ArrayList buffer, sbyte v_)
        {
            buffer.Add(unchecked((byte)v_));
            return true;
        }
        /// <summary>
        /// Keeps the low 8 bits as a signed byte: 200 goes out as 0xC8 and reads back as -56.
        /// </summary>
        public static bool write_sbyte<T>(ArrayList buffer, T v_) where T : struct
        {
            return write_sbyte(buffer, unchecked((sbyte)to_long(v_)));
        }
        #endregion

        #region short / ushort
        public static bool read_short(ref short v_, byte[] buf_, ref int idx_)
        {
            if (!has(buf_, idx_, 2)) return false;
            // BitConverter reads in host byte order; on a little-endian host the bytes 34 12 give
            // 0x1234.
            v_ = BitConverter.ToInt16(buf_, idx_);
            idx_ += 2;
            return true;
        }
        public static bool read_short(out short v_, byte[] buf_, ref int idx_, out_tag out_form_ = default)
        {
            v_ = 0;
            return read_short(ref v_, buf_, ref idx_);
        }
        /// <summary>
        /// Sign-extended: bytes FF FF give -1 before from_long converts it to T.
        /// </summary>
        public static bool read_short<T>(ref T v_, byte[] buf_, ref int idx_) where T : struct
        {
            short raw = 0;
            if (!read_short(ref raw, buf_, ref idx_)) return false;
            v_ = from_long<T>(raw);
            return true;
        }
        public static bool read_short<T>(out T v_, byte[] buf_, ref int idx_, out_tag out_form_ = default) where T : struct
        {
            v_ = default(T);
            return read_short<T>(ref v_, buf_, ref idx_);
        }
        public static bool write_short(ArrayList buffer, short v_)
        {
            buffer.AddRange(BitConverter.GetBytes(v_));
            return true;
        }
        public static bool write_short<T>(ArrayList buffer, T v_) where T : struct
        {
            // Keeps the low 16 bits: 40000 goes out as the short -25536, which read_ushort reads
            // back as 40000.
            return write_short(buffer, unchecked((short)to_long(v_)));
        }

        public static bool read_ushort(ref ushort v_, byte[] buf_, ref int idx_)
        {
            if (!has(buf_, idx_, 2)) return false;
            v_ = BitConverter.ToUInt16(buf_, idx_);
            idx_ += 2;
            return true;
        }
        public static bool read_ushort(out ushort v_, byte[] buf_, ref int idx_, out_tag out_form_ = default)
        {
            v_ = 0;
            return read_ushort(ref v_, buf_, ref idx_);
        }
        /// <summary>
        /// Zero-extended: bytes FF FF give 65535, so an enum can use the full unsigned range.
        /// </summary>
        public static bool read_ushort<T>(ref T v_, byte[] buf_, ref int idx_) where T : struct
        {
            ushort raw = 0;
            if (!read_ushort(ref raw, buf_, ref idx_)) return false;
            v_ = from_long<T>(raw);
            return true;
        }
        public static bool read_ushort<T>(out T v_, byte[] buf_, ref int idx_, out_tag out_form_ = default) where T : struct
        {
            v_ = default(T);
            return read_ushort<T>(ref v_, buf_, ref idx_);
        }
        public static bool write_ushort(ArrayList buffer, ushort v_)
        {
            buffer.AddRange(BitConverter.GetBytes(v_));
            return true;
        }
        public static bool write_ushort<T>(ArrayList buffer, T v_) where T : struct
        {
            // Keeps the low 16 bits: 70000 goes out as 4464.
            return write_ushort(buffer, unchecked((ushort)to_long(v_)));
        }
        #endregion

        #region int / uint
        public static bool read_int(ref int v_, byte[] buf_, ref int idx_)
        {
            if (!has(buf_, idx_, 4)) return false;
            v_ = BitConverter.ToInt32(buf_, idx_);
            idx_ += 4;
            return true;
        }
        public static bool read_int(out int v_, byte[] buf_, ref int idx_, out_tag out_form_ = default)
        {
            v_ = 0;
            return read_int(ref v_, buf_, ref idx_);
        }
        /// <summary>
        /// A signed 32-bit value sign-extended to long, then converted to T.
        /// </summary>
        public static bool read_int<T>(ref T v_, byte[] buf_, ref int idx_) where T : struct
        {
            int raw = 0;
            if (!read_int(ref raw, buf_, ref idx_)) return false;
            v_ = from_long<T>(raw);
            return true;
        }
        public static bool read_int<T>(out T v_, byte[] buf_, ref int idx_, out_tag out_form_ = default) where T : struct
        {
            v_ = default(T);
            return read_int<T>(ref v_, buf_, ref idx_);
        }
        public static bool write_int(ArrayList buffer, int v_)
        {
            buffer.AddRange(BitConverter.GetBytes(v_));
            return true;
        }
        public static bool write_int<T>(ArrayList buffer, T v_) where T : struct
        {
            // Keeps the low 32 bits of the long.
            return write_int(buffer, unchecked((int)to_long(v_)));
        }

        public static bool read_uint(ref uint v_, byte[] buf_, ref int idx_)
        {
            if (!has(buf_, idx_, 4)) return false;
            v_ = BitConverter.ToUInt32(buf_, idx_);
            idx_ += 4;
            return true;
        }
        public static bool read_uint(out uint v_, byte[] buf_, ref int idx_, out_tag out_form_ = default)
        {
            v_ = 0;
            return read_uint(ref v_, buf_, ref idx_);
        }
        /// <summary>
        /// Zero-extended: FF FF FF FF gives 4294967295, which fits a long or uint T but not an int.
        /// </summary>
        public static bool read_uint<T>(ref T v_, byte[] buf_, ref int idx_) where T : struct
        {
            uint raw = 0;
            if (!read_uint(ref raw, buf_, ref idx_)) return false;
            v_ = from_long<T>(raw);
            return true;
        }
        public static bool read_uint<T>(out T v_, byte[] buf_, ref int idx_, out_tag out_form_ = default) where T : struct
        {
            v_ = default(T);
            return read_uint<T>(ref v_, buf_, ref idx_);
        }
        public static bool write_uint(ArrayList buffer, uint v_)
        {
            buffer.AddRange(BitConverter.GetBytes(v_));
            return true;
        }
        public static bool write_uint<T>(ArrayList buffer, T v_) where T : struct
        {
            // Keeps the low 32 bits: -1 goes out as FF FF FF FF.
            return write_uint(buffer, unchecked((uint)to_long(v_)));
        }
        #endregion

        #region long / ulong / double
        public static bool read_long(ref long v_, byte[] buf_, ref int idx_)
        {
            if (!has(buf_, idx_, 8)) return false;
            v_ = BitConverter.ToInt64(buf_, idx_);
            idx_ += 8;
            return true;
        }
        public static bool read_long(out long v_, byte[] buf_, ref int idx_, out_tag out_form_ = default)
        {
            v_ = 0;
            return read_long(ref v_, buf_, ref idx_);
        }
        /// <summary>
        /// The long passes straight to from_long, so a ulong T takes its bits unchanged.
        /// </summary>
        public static bool read_long<T>(ref T v_, byte[] buf_, ref int idx_) where T : struct
        {
            long raw = 0;
            if (!read_long(ref raw, buf_, ref idx_)) return false;
            v_ = from_long<T>(raw);
            return true;
        }
        public static bool read_long<T>(out T v_, byte[] buf_, ref int idx_, out_tag out_form_ = default) where T : struct
        {
            v_ = default(T);
            return read_long<T>(ref v_, buf_, ref idx_);
        }
        public static bool write_long(ArrayList buffer, long v_)
        {
            buffer.AddRange(BitConverter.GetBytes(v_));
            return true;
        }
        public static bool write_long<T>(ArrayList buffer, T v_) where T : struct
        {
            // No truncation here: all 8 bytes of to_long's result are written.
            return write_long(buffer, to_long(v_));
        }

        public static bool read_ulong(ref ulong v_, byte[] buf_, ref int idx_)
        {
            if (!has(buf_, idx_, 8)) return false;
            // ulong has no generic form; enums built on ulong use read_long<T>, whose from_long
            // bit-casts back.
            v_ = BitConverter.ToUInt64(buf_, idx_);
            idx_ += 8;
            return true;
        }
        public static bool read_ulong(out ulong v_, byte[] buf_, ref int idx_, out_tag out_form_ = default)
        {
            v_ = 0;
            return read_ulong(ref v_, buf_, ref idx_);
        }
        public static bool write_ulong(ArrayList buffer, ulong v_)
        {
            buffer.AddRange(BitConverter.GetBytes(v_));
            return true;
        }

        public static bool read_double(ref double v_, byte[] buf_, ref int idx_)
        {
            if (!has(buf_, idx_, 8)) return false;
            // The 8 bytes are read as an IEEE double with no conversion through long.
            v_ = BitConverter.ToDouble(buf_, idx_);
            idx_ += 8;
            return true;
        }
        public static bool read_double(out double v_, byte[] buf_, ref int idx_, out_tag out_form_ = default)
        {
            v_ = 0;
            return read_double(ref v_, buf_, ref idx_);
        }
        public static bool write_double(ArrayList buffer, double v_)
        {
            buffer.AddRange(BitConverter.GetBytes(v_));
            return true;
        }
        #endregion

        #region time
        /// <summary>
        /// A point in time as Int64 seconds since 1970-01-01 00:00 UTC.
        /// </summary>
        public static bool read_time(ref long v_, byte[] buf_, ref int idx_)
        {
            // Same wire form as read_long; the separate name tells readers the value is a time.
            return read_long(ref v_, buf_, ref idx_);
        }
        public static bool read_time(out long v_, byte[] buf_, ref int idx_, out_tag out_form_ = default)
        {
            // Calls read_long directly, with the same default of 0 on failure.
            v_ = 0;
            return read_long(ref v_, buf_, ref idx_);
        }
        public static bool write_time(ArrayList buffer, long v_)
        {
            return write_long(buffer, v_);
        }
        #endregion

        #region string / wstring
        /// <summary>
        /// UInt16 byte count, then the UTF-8 bytes. A null string is written as "".
        /// </summary>
        public static bool read_string(ref string v_, byte[] buf_, ref int idx_)
        {
            // A limit of 0 means any length up to the 65535-byte prefix is accepted.
            return read_string(ref v_, buf_, ref idx_, 0);
        }
        /// <summary>
        /// As read_string, failing when the text has more than max_len_ characters (0: no limit).
        /// </summary>
        public static bool read_string(ref string v_, byte[] buf_, ref int idx_, int max_len_)
        {
            // Both the prefix and the text must fit before v_ or idx_ change.
            if (!has(buf_, idx_, 2)) return false;
            int len = BitConverter.ToUInt16(buf_, idx_);
            // A prefix of 5 at index 0 needs 7 bytes in all.
            if (!has(buf_, idx_ + 2, len)) return false;
            // Encoding.UTF8 replaces bad byte sequences with U+FFFD instead of failing.
            string s = Encoding.UTF8.GetString(buf_, idx_ + 2, len);
            // The limit counts decoded UTF-16 characters, not bytes: "héllo" is 6 bytes but 5
            // characters and passes a limit of 5.
            if (0 < max_len_ && s.Length > max_len_) return false;
            v_ = s;
            // Advances past the 2-byte prefix and the text in one step, only after every check
            // passed.
            idx_ += 2 + len;
            return true;
        }
        public static bool read_string(out string v_, byte[] buf_, ref int idx_, out_tag out_form_ = default)
        {
            // v_ is "" when the read fails.
            v_ = "";
            return read_string(ref v_, buf_, ref idx_);
        }
        public static bool write_string(ArrayList buffer, string v_)
        {
            // A null string goes out as prefix 0 and no text, and so reads back as "".
            byte[] bytes = Encoding.UTF8.GetBytes(v_ ?? "");
            // Checked before anything is appended, so a 70000-byte string fails without changing
            // buffer.
            if (bytes.Length > max_count) return false;
            buffer.AddRange(BitConverter.GetBytes((ushort)bytes.Length));
            buffer.AddRange(bytes);
            return true;
        }

        /// <summary>
        /// UInt16 count of UTF-16 code units, then the UTF-16LE bytes. A null string is written as "".
        /// </summary>
        public static bool read_wstring(ref string v_, byte[] buf_, ref int idx_)
        {
            return read_wstring(ref v_, buf_, ref idx_, 0);
        }
        /// <summary>
        /// As read_wstring, failing when the text has more than max_len_ characters (0: no limit).
        /// </summary>
        public static bool read_wstring(ref string v_, byte[] buf_, ref int idx_, int max_len_)
        {
            if (!has(buf_, idx_, 2)) return false;
            int units = BitConverter.ToUInt16(buf_, idx_);
            // Here the limit is checked on the prefix count before any decoding, unlike
            // read_string.
            if (0 < max_len_ && units > max_len_) return false;
            // Each unit is 2 bytes: 3 units need 6 bytes after the prefix, 8 in all.
            if (!has(buf_, idx_ + 2, units * 2)) return false;
            v_ = Encoding.Unicode.GetString(buf_, idx_ + 2, units * 2);
            idx_ += 2 + units * 2;
            return true;
        }
        public static bool read_wstring(out string v_, byte[] buf_, ref int idx_, out_tag out_form_ = default)
        {
            v_ = "";
            return read_wstring(ref v_, buf_, ref idx_);
        }
        public static bool write_wstring(ArrayList buffer, string v_)
        {
            string s = v_ ?? "";
            // string.Length counts UTF-16 code units, the same unit as the prefix, and
            // Encoding.Unicode puts out 2 bytes for each.
            if (s.Length > max_count) return false;
            buffer.AddRange(BitConverter.GetBytes((ushort)s.Length));
            buffer.AddRange(Encoding.Unicode.GetBytes(s));
            return true;
        }
        #endregion

        #region list of packets / structures
        /// <summary>
        /// UInt16 count, then each element's own body (T.ReadContent). The list is replaced.
        /// </summary>
        public static bool read_list<T>(ref List<T> v_, byte[] buf_, ref int idx_) where T : pk_encoder, new()
        {
            // The count and elements are read through a local index, so v_ and idx_ change only
            // after every element succeeded.
            ushort count = 0;
            int idx = idx_;
            if (!read_ushort(ref count, buf_, ref idx)) return false;
            // The count comes from the buffer and is at most 65535, so the capacity is bounded.
            List<T> list = new List<T>(count);
            for (int i = 0; i < count; ++i)
            {
                T item = new T();
                // Each element is only a body, with no header of its own; a failing element drops
                // the list read so far.
                if (!item.ReadContent(buf_, ref idx)) return false;
                list.Add(item);
            }
            v_ = list;
            idx_ = idx;
            return true;
        }
        public static bool read_list<T>(out List<T> v_, byte[] buf_, ref int idx_, out_tag out_form_ = default) where T : pk_encoder, new()
        {
            // Starts as an empty list so v_ is not null on failure.
            v_ = new List<T>();
            return read_list<T>(ref v_, buf_, ref idx_);
        }
        /// <summary>
        /// As read_list, filling the caller's list in place.
        /// </summary>
        public static bool read_list<T>(List<T> v_, byte[] buf_, ref int idx_) where T : pk_encoder, new()
        {
            List<T> read = null;
            // The caller's list is left as it was if the read fails and is cleared only after a
            // whole read succeeds.
            if (v_ == null || !read_list<T>(ref read, buf_, ref idx_)) return false;
            v_.Clear();
            v_.AddRange(read);
            return true;
        }
        public static bool write_list<T>(ArrayList buffer, List<T> v_) where T : pk_encoder
        {
            // A null list goes out as count 0 and reads back as an empty list.
            int count = v_ == null ? 0 : v_.Count;
            if (count > max_count) return false;
            buffer.AddRange(BitConverter.GetBytes((ushort)count));
            for (int i = 0; i < count; ++i)
            {
                // A null element fails the write; bytes appended before it stay in buffer, and
                // inside write_packet they are removed along with the rest.
                if (v_[i] == null || !v_[i].WriteContent(buffer)) return false;
            }
            return true;
        }
        #endregion

        #region lists of values
        /// <summary>
        /// Has the shape of the ref-form readers, so method groups such as read_int&lt;T&gt; and
        /// read_string bind to it.
        /// </summary>
        private delegate bool value_reader<E>(ref E v_, byte[] buf_, ref int idx_);

        /// <summary>
        /// The same all-or-nothing pattern as read_list: a local index and list, copied out only at
        /// the end.
        /// </summary>
        private static bool read_values<E>(ref List<E> v_, byte[] buf_, ref int idx_, value_reader<E> read_one_)
        {
            ushort count = 0;
            int idx = idx_;
            if (!read_ushort(ref count, buf_, ref idx)) return false;
            List<E> list = new List<E>(count);
            for (int i = 0; i < count; ++i)
            {
                E item = default(E);
                if (!read_one_(ref item, buf_, ref idx)) return false;
                list.Add(item);
            }
            v_ = list;
            idx_ = idx;
            return true;
        }

        /// <summary>Reads a counted run of values into the caller's list, in place.</summary>
        private static bool fill_values<E>(List<E> v_, byte[] buf_, ref int idx_, value_reader<E> read_one_)
        {
            List<E> read = null;
            if (v_ == null || !read_values<E>(ref read, buf_, ref idx_, read_one_)) return false;
            v_.Clear();
            v_.AddRange(read);
            return true;
        }

        /// <summary>
        /// write_one_ takes the shape of the write_X helpers, so each element uses the same wire
        /// form as a single value.
        /// </summary>
        private static bool write_values<E>(ArrayList buffer, List<E> v_, Func<ArrayList, E, bool> write_one_)
        {
            int count = v_ == null ? 0 : v_.Count;
            if (count > max_count) return false;
            buffer.AddRange(BitConverter.GetBytes((ushort)count));
            for (int i = 0; i < count; ++i)
            {
                if (!write_one_(buffer, v_[i])) return false;
            }
            return true;
        }

        public static bool read_ints<T>(ref List<T> v_, byte[] buf_, ref int idx_) where T : struct
        {
            // The bytes 02 00 01 00 00 00 02 00 00 00 give the list [1, 2] and advance idx_ by 10.
            return read_values<T>(ref v_, buf_, ref idx_, read_int<T>);
        }
        public static bool read_ints<T>(out List<T> v_, byte[] buf_, ref int idx_, out_tag out_form_ = default) where T : struct
        {
            v_ = new List<T>();
            return read_ints<T>(ref v_, buf_, ref idx_);
        }
        public static bool read_ints<T>(List<T> v_, byte[] buf_, ref int idx_) where T : struct
        {
            // The in-place form: the caller's list is replaced only after a whole read succeeds.
            return fill_values<T>(v_, buf_, ref idx_, read_int<T>);
        }
        public static bool write_ints<T>(ArrayList buffer, List<T> v_) where T : struct
        {
            return write_values<T>(buffer, v_, write_int<T>);
        }

        public static bool read_ushorts<T>(ref List<T> v_, byte[] buf_, ref int idx_) where T : struct
        {
            // Each element takes 2 bytes and is zero-extended before conversion to T.
            return read_values<T>(ref v_, buf_, ref idx_, read_ushort<T>);
        }
        public static bool read_ushorts<T>(out List<T> v_, byte[] buf_, ref int idx_, out_tag out_form_ = default) where T : struct
        {
            v_ = new List<T>();
            return read_ushorts<T>(ref v_, buf_, ref idx_);
        }
        public static bool read_ushorts<T>(List<T> v_, byte[] buf_, ref int idx_) where T : struct
        {
            return fill_values<T>(v_, buf_, ref idx_, read_ushort<T>);
        }
        public static bool write_ushorts<T>(ArrayList buffer, List<T> v_) where T : struct
        {
            return write_values<T>(buffer, v_, write_ushort<T>);
        }

        public static bool read_bytes<T>(ref List<T> v_, byte[] buf_, ref int idx_) where T : struct
        {
            // One byte per element, converted to T, so a list of byte-sized enums reads here.
            return read_values<T>(ref v_, buf_, ref idx_, read_byte<T>);
        }
        public static bool read_bytes<T>(out List<T> v_, byte[] buf_, ref int idx_, out_tag out_form_ = default) where T : struct
        {
            v_ = new List<T>();
            return read_bytes<T>(ref v_, buf_, ref idx_);
        }
        public static bool write_bytes<T>(ArrayList buffer, List<T> v_) where T : struct
        {
            return write_values<T>(buffer, v_, write_byte<T>);
        }

        public static bool read_sbytes<T>(ref List<T> v_, byte[] buf_, ref int idx_) where T : struct
        {
            return read_values<T>(ref v_, buf_, ref idx_, read_sbyte<T>);
        }
        public static bool read_sbytes<T>(out List<T> v_, byte[] buf_, ref int idx_, out_tag out_form_ = default) where T : struct
        {
            v_ = new List<T>();
            return read_sbytes<T>(ref v_, buf_, ref idx_);
        }
        public static bool write_sbytes<T>(ArrayList buffer, List<T> v_) where T : struct
        {
            return write_values<T>(buffer, v_, write_sbyte<T>);
        }

        public static bool read_longs<T>(ref List<T> v_, byte[] buf_, ref int idx_) where T : struct
        {
            // Eight bytes per element; a ulong-based enum T gets its bits back through from_long.
            return read_values<T>(ref v_, buf_, ref idx_, read_long<T>);
        }
        public static bool read_longs<T>(out List<T> v_, byte[] buf_, ref int idx_, out_tag out_form_ = default) where T : struct
        {
            v_ = new List<T>();
            return read_longs<T>(ref v_, buf_, ref idx_);
        }
        public static bool write_longs<T>(ArrayList buffer, List<T> v_) where T : struct
        {
            return write_values<T>(buffer, v_, write_long<T>);
        }

        public static bool read_strings(ref List<string> v_, byte[] buf_, ref int idx_)
        {
            // The method group binds to the three-parameter ref overload, so elements are read
            // with no length limit.
            return read_values<string>(ref v_, buf_, ref idx_, read_string);
        }
        public static bool read_strings(out List<string> v_, byte[] buf_, ref int idx_, out_tag out_form_ = default)
        {
            v_ = new List<string>();
            return read_strings(ref v_, buf_, ref idx_);
        }
        public static bool write_strings(ArrayList buffer, List<string> v_)
        {
            // A null element goes out as "" because write_string does so.
            return write_values<string>(buffer, v_, write_string);
        }

        public static bool read_times(ref List<long> v_, byte[] buf_, ref int idx_)
        {
            // Each element is an Int64 count of seconds, the same as read_long.
            return read_values<long>(ref v_, buf_, ref idx_, read_time);
        }
        public static bool read_times(out List<long> v_, byte[] buf_, ref int idx_, out_tag out_form_ = default)
        {
            v_ = new List<long>();
            return read_times(ref v_, buf_, ref idx_);
        }
        public static bool write_times(ArrayList buffer, List<long> v_)
        {
            return write_values<long>(buffer, v_, write_time);
        }
        #endregion
    }
}
