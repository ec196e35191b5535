/*
 * Event payload that carries a new connection status value, fixed once the object is built.
 */
using System;

namespace dorvaRel.SessionManager.Events
{
	public class ConnectionStatusChangedEventArgs : EventArgs
	{
		private readonly ConnectionStatusEnum _connectionStatus;

		public ConnectionStatusChangedEventArgs(ConnectionStatusEnum connectionStatus)
		{
			_connectionStatus = connectionStatus;
		}

		public ConnectionStatusEnum ConnectionStatus => _connectionStatus;
	}
}
