/*
 * Packs two 32-bit values into a 64-bit one, or two 16-bit values into a 32-bit one, and splits
 * 32-bit values back into 16-bit halves.
 */
using System;

namespace RALVEREL {

	public class Macro {
		public static UInt64 MAKEULONG( Int32 l_, Int32 r_ ) {
			// Masking keeps a negative l_ from sign-extending into the high word, so l_=1, r_=-1
			// gives 0x1FFFFFFFF.
			return ( UInt32 )r_ & 0xffffffff | ( ( UInt64 )l_ & 0xffffffff ) << 32;
		}
		
		public static UInt32 MAKEUINT( UInt16 segment_, UInt16 offset_ ) {
			// Segment 0x0012 with offset 0x0034 gives 0x00120034.
			return offset_ & 0xffffu | ( segment_ & 0xffffu ) << 16;
		}
		
		public static UInt16 LOWORD( Int32 pid_ ) {
			// Reads bytes 0–1 in host byte order, which hold the low 16 bits only on little-endian
			// machines.
			return BitConverter.ToUInt16( BitConverter.GetBytes( pid_ ), 0 );
		}
		
		public static UInt16 HIWORD( Int32 pid_ ) {
			return BitConverter.ToUInt16( BitConverter.GetBytes( pid_ ), sizeof( UInt16 ) );
		}

		public static Int16 LOINT16( Int32 pid_ ) {
			return BitConverter.ToInt16( BitConverter.GetBytes( pid_ ), 0 );
		}
		
		public static Int16 HIINT16( Int32 pid_ ) {
			return BitConverter.ToInt16( BitConverter.GetBytes( pid_ ), sizeof( UInt16 ) );
		}

		public static UInt32 PTYPE_DECLARE( UInt16 segment_, UInt16 offset_ ) {
			return MAKEUINT( segment_, offset_ );
		}

		public static UInt16 Segment_OF( UInt32 pid_ ) {
			return HIWORD( ( Int32 )pid_ );
		}

		public static UInt16 Offset_OF( UInt32 pid_ ) {
			return LOWORD( ( Int32 )pid_ );
		}
	}

}
