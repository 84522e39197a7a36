/*
 * Unsigned 32-bit reason codes grouped by hundreds: 1–6, 101–105 and 201–202. The type is
 * internal, so only code in the same assembly can name it, and none at 0 is its default value.
 */
using UnityEngine;

namespace RALVEREL
{
    internal enum _e_kick_out : uint
    {
        none						= 0,        // c#\network_ralverel\_LobbyData.h

        table_close					= 1,        // c#\network_ralverel\_LobbyData.h
		user_block					= 2,        // c#\network_ralverel\_LobbyData.h
		mtt_crash					= 3,        // c#\network_ralverel\_LobbyData.h
		mtt_delete_table			= 4,        // c#\network_ralverel\_LobbyData.h
		table_transfer				= 5,        // c#\network_ralverel\_LobbyData.h
		common_server				= 6,        // c#\network_ralverel\_LobbyData.h

		/// <summary>
		/// Values 7 to 100 are undeclared; a uint in that span still casts to this type but has no
		/// name.
		/// </summary>
		club_table_expire			= 101,      // c#\network_ralverel\_LobbyData.h
		club_block					= 102,      // c#\network_ralverel\_LobbyData.h
		club_union_leave			= 103,      // c#\network_ralverel\_LobbyData.h
		club_profile_kick_out		= 104,      // c#\network_ralverel\_LobbyData.h
		club_restrict_game			= 105,      // c#\network_ralverel\_LobbyData.h

		union_spot_limit			= 201,      // c#\network_ralverel\_LobbyData.h
		union_spot_limit_content	= 202,      // c#\network_ralverel\_LobbyData.h
    }
}
