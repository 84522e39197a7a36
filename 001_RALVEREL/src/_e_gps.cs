/*
 * Byte-backed status codes 0 to 6, with api_ results at 1–2 and gps_ results at 3–6; none is 0,
 * the value any unset field of this type holds.
 */
using UnityEngine;

namespace RALVEREL
{
    public enum _e_gps : byte
    {
        none = 0,                       // c#\network_ralverel\_define.h

		api_failed = 1,                 // c#\network_ralverel\_define.h
		api_success = 2,                // c#\network_ralverel\_define.h
		gps_denied = 3,                 // c#\network_ralverel\_define.h
		gps_start_timeout = 4,          // c#\network_ralverel\_define.h
		gps_get_failed = 5,             // c#\network_ralverel\_define.h
		gps_success = 6,                // c#\network_ralverel\_define.h
    }
}
