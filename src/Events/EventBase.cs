namespace Selrato.BusQ.ServiceBus.Messaging.Events
{
	/// <summary>
	/// The base of published events.
	/// </summary>
	public abstract class EventBase
	{
	}
}
