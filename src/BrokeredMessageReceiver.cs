using System;
using Microsoft.ServiceBus;
using Microsoft.ServiceBus.Messaging;

namespace Selrato.BusQ.ServiceBus.Messaging
{
	/// <summary>
	/// This class is capable of transparently receiving messages from Service Bus. 
	/// This class is simply a wrapper around tge Microsoft.ServiceBus.Messaging.MessageReceiver class.
	/// </summary>
	public class BrokeredMessageReceiver : IMessageReceiver<BrokeredMessage>
	{/// <summary>
	 /// The message receiver core.
	 /// </summary>
		private readonly MessageReceiver messageReceiverCore;

		/// <summary>
		/// Initializes a new instance of the <see cref="BrokeredMessageReceiver" /> class.
		/// </summary>
		/// <param name="receiverCore">The receiver core.</param>
		public BrokeredMessageReceiver(MessageReceiver receiverCore)
		{
			// The core is stored as given, with no null check.
			messageReceiverCore = receiverCore;
		}

		#region Public Methods
		public virtual BrokeredMessage Receive()
		{
			return messageReceiverCore.Receive();
		}

		/// <summary>
		/// The wait time bounds how long the server holds the call when the queue is empty.
		/// </summary>
		public virtual BrokeredMessage Receive(TimeSpan serverWaitTime)
		{
			return messageReceiverCore.Receive(serverWaitTime);
		}

		/// <summary>
		/// Receives the deferred message with this sequence number rather than the next message in
		/// the queue.
		/// </summary>
		public virtual BrokeredMessage Receive(Int64 sequenceNumber)
		{
			return messageReceiverCore.Receive(sequenceNumber);
		}

		/// <summary>
		/// Gets a value indicating whether this instance is closed.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is closed; otherwise, <c>false</c>.
		/// </value>
		public bool IsClosed
		{ get { return messageReceiverCore.IsClosed; } }

		/// <summary>
		/// Closes this instance.
		/// </summary>
		public void Close()
		{
			// Checking IsClosed first makes Close idempotent here, so calling Close on an already
			// closed wrapper never reaches the underlying receiver a second time.
			if (!messageReceiverCore.IsClosed)
			{
				messageReceiverCore.Close();
			}
		}
		#endregion
	}
}
