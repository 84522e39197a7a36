/*
 * Byte-backed segment codes; any other byte value still casts without error.
 */
using UnityEngine;

namespace RALVEREL
{
    public enum _e_gcs_seg : byte
    {
        CONN     = 11,
        PLAY     = 12,
		CO       = 21,
		OFC      = 22,
        TCO      = 31,
    }
}
