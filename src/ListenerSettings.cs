using System;

namespace Selrato.BusQ.ServiceBus.Messaging
{
	/// <summary>
	/// Listener settings.
	/// </summary>
	public class ListenerSettings
	{
		/// <summary>
		/// Gets or sets how long each receive of the listener waits.
		/// </summary>
		public TimeSpan PollingTime { get; set; }
	}
}
