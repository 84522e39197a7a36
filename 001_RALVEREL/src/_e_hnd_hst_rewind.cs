/*
 * Byte-backed step codes 0 to 3; none is 0, so an unset field of this type reads as none rather
 * than as any direction.
 */
using UnityEngine;

namespace RALVEREL
{
    public enum _e_hnd_hst_rewind : byte
    {
        none = 0,                       // c#\network_ralverel\_LobbyData.h

		forward = 1,                    // c#\network_ralverel\_LobbyData.h
        center = 2,                     // c#\network_ralverel\_LobbyData.h
        backward = 3,                   // c#\network_ralverel\_LobbyData.h
    }
}
