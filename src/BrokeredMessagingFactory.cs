using Microsoft.ServiceBus.Messaging;

namespace Selrato.BusQ.ServiceBus.Messaging
{
	/// <summary>
	/// This class is simply a wrapper around the Microsoft.ServiceBus.Messaging.MessagingFactory class.
	/// </summary>
	public class BrokeredMessagingFactory : IMessagingFactory<BrokeredMessage>
	{
		/// <summary>
		/// The messaging factory core.
		/// </summary>
		private readonly MessagingFactory messagingFactoryCore;

		/// <summary>
		/// Initializes a new instance of the <see cref="BrokeredMessagingFactory" /> class.
		/// </summary>
		public BrokeredMessagingFactory(MessagingFactory factoryCore)
		{
			messagingFactoryCore = factoryCore;
		}

		public IMessageReceiver<BrokeredMessage> CreateMessageReceiver(string entityPath, ReceiveMode receiveMode)
		{
			return new BrokeredMessageReceiver(messagingFactoryCore.CreateMessageReceiver(entityPath, receiveMode));
		}

		public bool IsClosed
		{ get { return messagingFactoryCore.IsClosed; } }

		public void Close()
		{
			messagingFactoryCore.Close();
		}
	}
}
