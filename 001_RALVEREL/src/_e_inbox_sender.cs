using UnityEngine;

namespace RALVEREL
{
    //Receive_Delete_INFO 에도 하드코딩 되어 있음
    public enum _e_inbox_sender : byte
    {
        none = 0,                       // c#\network_ralverel\_LobbyData.h
        system = 1,                     // c#\network_ralverel\_LobbyData.h
		club = 2,                       // c#\network_ralverel\_LobbyData.h
		club_operator = 3,              // c#\network_ralverel\_LobbyData.h
		send_union = 4,                 // c#\network_ralverel\_LobbyData.h
	}
}
