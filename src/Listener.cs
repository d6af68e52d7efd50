using System.Threading.Tasks;
using Selrato.BusQ.ServiceBus.Messaging.Events;

namespace Selrato.BusQ.ServiceBus.Messaging
{
	/// <summary>
	/// Listens on a queue and publishes each message that arrives as a <see cref="MessageReceivedEvent{TMessage}" />.
	/// </summary>
	/// <typeparam name="TMessage">The type of the message.</typeparam>
	public abstract class Listener<TMessage>
	{
		private readonly ListenerSettings listenerSettings;
		private readonly ConnectionSettings connSettings;
		private readonly IEventPublisher eventPublisher;
		private readonly IMessagingFactory<TMessage> messagingFactory;
		private IMessageReceiver<TMessage> receiver;
		private Task listening;

		protected Listener(ListenerSettings listenerSettings, ConnectionSettings connSettings,
											 IMessageReceiver<TMessage> receiver, IEventPublisher eventPublisher,
											 IMessagingFactory<TMessage> messagingFactory)
		{
			this.listenerSettings = listenerSettings;
			this.connSettings = connSettings;
			this.receiver = receiver;
			this.eventPublisher = eventPublisher;
			this.messagingFactory = messagingFactory;
		}

		/// <summary>
		/// Starts listening on a background task.
		/// </summary>
		public void Start()
		{
			receiver = receiver ?? messagingFactory.CreateMessageReceiver(connSettings.EntityPath, connSettings.ReceiveMode);
			listening = Task.Run(() =>
			{
				while (!receiver.IsClosed)
				{
					var message = receiver.Receive(listenerSettings.PollingTime);
					if (message != null)
					{
						eventPublisher.Publish(new MessageReceivedEvent<TMessage> { Message = message });
					}
				}
			});
		}

		/// <summary>
		/// Stops listening: closes the receiver, then the messaging factory.
		/// </summary>
		public void Stop()
		{
			receiver.Close();
			messagingFactory?.Close();
			listening.Wait();
		}
	}
}
