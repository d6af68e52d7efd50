/*
 * Sends each command-line argument to the "orders" queue while a listener, given no receiver of
 * its own, prints every message it receives with its sequence number.
 */
#:project ../src/Selrato.BusQ.ServiceBus.Messaging.csproj
using Microsoft.ServiceBus.Messaging;
using Selrato.BusQ.ServiceBus.Messaging;
using Selrato.BusQ.ServiceBus.Messaging.Events;

var factory = MessagingFactory.CreateFromConnectionString("Endpoint=sb://localhost/");
var listener = new BrokeredMessageListener(new ListenerSettings { PollingTime = TimeSpan.FromSeconds(1) },
	new ConnectionSettings { EntityPath = "orders" }, null, new Printer(), new BrokeredMessagingFactory(factory));
listener.Start();
var sender = factory.CreateMessageSender("orders");
foreach (var word in args)
{
	sender.Send(new BrokeredMessage(word));
}
// Gives the listener's background task time to receive; Stop then closes the receiver, so messages
// not yet received by then are never printed.
Thread.Sleep(500);
listener.Stop();

class Printer : IEventPublisher
{
	public void Publish<TEvent>(TEvent eventToPublish) where TEvent : EventBase
	{
		var message = ((MessageReceivedEvent<BrokeredMessage>)(EventBase)eventToPublish).Message;
		Console.WriteLine($"{message.SequenceNumber} {message.GetBody<string>()}");
	}
}
