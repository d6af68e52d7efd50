using System;

namespace Selrato.BusQ.ServiceBus.Messaging
{
	/// <summary>
	/// Message receiver interface for transperant messaging implemntation
	/// </summary>
	/// <typeparam name="TMessage">The type of the message.</typeparam>
	public interface IMessageReceiver<TMessage>
	{
		/// <summary>
		/// Receives this instance.
		/// </summary>
		/// <returns> The message </returns>
		TMessage Receive();

		/// <summary>
		/// Receives the specified timeout.
		/// </summary>
		/// <param name="pollingTime">The timeout.</param>
		/// <returns> The message </returns>
		TMessage Receive(TimeSpan pollingTime);

		/// <summary>
		/// Receive a message from the queue using the sequence number.
		/// </summary>
		/// <param name="sequenceNumber">The message sequence number.</param>
		/// <returns> The message </returns>
		TMessage Receive(long sequenceNumber);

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
