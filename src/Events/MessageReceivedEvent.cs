namespace Selrato.BusQ.ServiceBus.Messaging.Events
{
	/// <summary>
	/// this event is published when a message is received from the queue.
	/// </summary>
	public class MessageReceivedEvent<TMessage> : EventBase
	{
		/// <summary>
		/// Gets or sets the message.
		/// </summary>
		/// <value>
		/// The message.
		/// </value>
		public TMessage Message { get; set; }
	}
}
