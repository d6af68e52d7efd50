using Selrato.BusQ.ServiceBus.Messaging.Events;
using Microsoft.ServiceBus.Messaging;

namespace Selrato.BusQ.ServiceBus.Messaging
{
	/// <summary>
	/// This calss is capable of listening for new messages on ServiceBus queue over a Brokered connection.
	/// </summary>
	public sealed class BrokeredMessageListener : Listener<BrokeredMessage>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BrokeredMessageListener" /> class.
		/// </summary>
		/// <param name="listenerSettings">The listener settings.</param>
		/// <param name="connSettings">The conn settings.</param>
		/// <param name="receiver">The receiver.</param>
		/// <param name="eventPublisher">The event publisher.</param>
		/// <param name="messagingFactory">The messaging factory.</param>
		public BrokeredMessageListener(ListenerSettings listenerSettings = null, ConnectionSettings connSettings = null,
																	 IMessageReceiver<BrokeredMessage> receiver = null, IEventPublisher eventPublisher = null,
																	 IMessagingFactory<BrokeredMessage> messagingFactory = null)
			: base(listenerSettings, connSettings, receiver, eventPublisher, messagingFactory)
		{
		}
	}
}
