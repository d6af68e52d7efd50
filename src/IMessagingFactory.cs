using Microsoft.ServiceBus.Messaging;

namespace Selrato.BusQ.ServiceBus.Messaging
{
	/// <summary>
	/// Messaging factory for transperant messaging implemntation
	/// </summary>
	/// <typeparam name="TMessage">The type of the message.</typeparam>
	public interface IMessagingFactory<TMessage>
	{
		/// <summary>
		/// Creates a new message receiver.
		/// </summary>
		/// <param name="entityPath">The entity path.</param>
		/// <param name="receiveMode">The receive mode.</param>
		/// <returns></returns>
		IMessageReceiver<TMessage> CreateMessageReceiver(string entityPath, ReceiveMode receiveMode);

		/// <summary>
		/// Gets a value indicating whether this instance is closed.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is closed; otherwise, <c>false</c>.
		/// </value>
		bool IsClosed { get; }

		/// <summary>
		/// Closes this instance.
		/// </summary>
		void Close();
	}
}
