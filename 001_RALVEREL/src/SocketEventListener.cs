/*
 * Adapts the network library's callback_app interface to UnityEvents, so other code can subscribe
 * to the connect, receive, disconnect, error and error-log callbacks. The relay, packet-log and
 * pause-end callbacks do nothing.
 */
using hs_network;
using UnityEngine.Events;

namespace RALVEREL
{
	public class SocketEventListener : callback_app
	{
		/// <summary>
		/// These get-only properties are initialised once, so the null checks below never skip an
		/// event.
		/// </summary>
		public UnityEvent onConnected { get; } = new UnityEvent();
		public UnityEvent<ushort, ushort, PacketObject> onRecved { get; } = new UnityEvent<ushort, ushort, PacketObject>();
		public UnityEvent<_e_error, string> onDisconnected { get; } = new UnityEvent<_e_error, string>();
		public UnityEvent<ushort, PacketObject> onRecvedError { get; } = new UnityEvent<ushort, PacketObject>();
		public UnityEvent<string> onErrorLog { get; } = new UnityEvent<string>();
        
		public void OnConnected()
		{
			onConnected?.Invoke();
		}

		/// <summary>
		/// Always returns true after notifying listeners, whatever they do with the packet.
		/// </summary>
		public bool OnRecved(ushort hv_, ushort lv_, PacketObject data_)
		{
			onRecved?.Invoke(hv_, lv_, data_);
			return true;
		}

		public void OnDisconnected(_e_error err_, string log_)
		{
			onDisconnected?.Invoke(err_, log_);
		}

		public void OnRecvedError(ushort err_code_, PacketObject data_)
		{
			onRecvedError?.Invoke(err_code_, data_);
		}

		public void OnErrorLog(string log_)
		{
			onErrorLog?.Invoke(log_);
		}
		
		/// <summary>
		/// The relay callbacks report true without notifying anyone.
		/// </summary>
		public bool OnRelayConnected(long gc_key_) { return true; }

		public bool OnRelayRecved(long gc_key_, ushort hv_, ushort lv_, PacketObject data_) { return true; }

		public void OnRelayDisconnected(long gc_key_, bool is_close_socket_) { }

		public void OnPacketLog(string log_) { }

		public void OnPauseEnd(long pause_index_) { }
	}
}
