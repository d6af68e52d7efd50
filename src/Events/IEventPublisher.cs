namespace Selrato.BusQ.ServiceBus.Messaging.Events
{
	/// <summary>
	/// Publishes events; the library's caller hands in its own.
	/// </summary>
	public interface IEventPublisher
	{
		/// <summary>
		/// Publishes the specified event.
		/// </summary>
		void Publish<TEvent>(TEvent eventToPublish) where TEvent : EventBase;
	}
}
