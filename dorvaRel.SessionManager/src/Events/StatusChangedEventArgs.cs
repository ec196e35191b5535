/*
 * Event payload that carries a status text; the constructor's argument, null included, replaces
 * the empty initial value.
 */
using System;

namespace dorvaRel.SessionManager.Events
{
	public class StatusChangedEventArgs : EventArgs
	{
		private readonly string _statusInfo = "";

		public StatusChangedEventArgs(string statusInfo)
		{
			_statusInfo = statusInfo;
		}

		public string StatusInfo => _statusInfo;
	}
}
