/*
 * Byte-backed states 0 to 3; none at 0 is what an unset field holds, apart from the three declared
 * states.
 */
using UnityEngine;

namespace RALVEREL
{
    public enum _e_kyc_state : byte
    {
        none = 0,                       // c#\network_ralverel\_LobbyData.h

		review = 1,                     // c#\network_ralverel\_LobbyData.h
		verify = 2,                     // c#\network_ralverel\_LobbyData.h
		reject = 3,                     // c#\network_ralverel\_LobbyData.h
    }
}
