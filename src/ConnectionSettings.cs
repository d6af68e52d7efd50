using Microsoft.ServiceBus.Messaging;

namespace Selrato.BusQ.ServiceBus.Messaging
{
	/// <summary>
	/// Connection settings: the queue and how to receive from it.
	/// </summary>
	public class ConnectionSettings
	{
		/// <summary>
		/// Gets or sets the entity path of the queue.
		/// </summary>
		public string EntityPath { get; set; }

		/// <summary>
		/// Gets or sets the receive mode.
		/// </summary>
		public ReceiveMode ReceiveMode { get; set; }
	}
}
