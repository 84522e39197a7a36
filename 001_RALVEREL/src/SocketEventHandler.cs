/*
 * Holds the event SocketClient raises for a server error code.
 */
using UnityEngine.Events;

namespace RALVEREL
{
public class SocketEventHandler
{
    public UnityEvent<ushort, PacketObject> OnRecvedError { get; } = new UnityEvent<ushort, PacketObject>();
}
}
