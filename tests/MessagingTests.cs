/*
 * These tests run the listener and a receiver against the in-memory factory. The test class serves
 * as the event publisher and collects each received message in a list, and xUnit creates a new
 * instance, with a new factory and empty queues, for each test.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.ServiceBus.Messaging;
using Selrato.BusQ.ServiceBus.Messaging;
using Selrato.BusQ.ServiceBus.Messaging.Events;
using Xunit;

public class MessagingTests : IEventPublisher
{
	private readonly List<BrokeredMessage> published = new List<BrokeredMessage>();
	private readonly MessagingFactory factory = MessagingFactory.CreateFromConnectionString("Endpoint=sb://localhost/");

	void IEventPublisher.Publish<TEvent>(TEvent eventToPublish)
	{
		published.Add((eventToPublish as MessageReceivedEvent<BrokeredMessage>).Message);
	}

	[Fact]
	public void ListenerPublishesEachMessageUntilStopped()
	{
		var sender = factory.CreateMessageSender("orders");
		var listener = new BrokeredMessageListener(new ListenerSettings { PollingTime = TimeSpan.FromMilliseconds(50) },
			new ConnectionSettings { EntityPath = "orders" }, null, this, new BrokeredMessagingFactory(factory));
		// "first" is queued before Start and "second" after, so the listener must pick up both a
		// waiting message and a new one.
		sender.Send(new BrokeredMessage("first"));
		listener.Start();
		sender.Send(new BrokeredMessage("second"));
		// Waits at most five seconds; on a timeout the assertion below reports the missing
		// messages.
		SpinWait.SpinUntil(() => published.Count == 2, 5000);
		listener.Stop();
		Assert.Equal(new[] { "first", "second" }, published.ConvertAll(m => m.GetBody<string>()));
		Assert.True(factory.IsClosed);
	}

	[Fact]
	public void ReceiverTakesMessagesInTurnOrBySequenceNumber()
	{
		var sender = factory.CreateMessageSender("orders");
		var messages = new[] { new BrokeredMessage(1), new BrokeredMessage(2), new BrokeredMessage(3) };
		Array.ForEach(messages, sender.Send);
		var receiver = new BrokeredMessageReceiver(factory.CreateMessageReceiver("orders", ReceiveMode.PeekLock));
		// Traced: the plain Receive takes message 1 from the head, Receive by number takes message
		// 3 out of turn, and message 2 is then left alone, so the final 50 ms receive times out
		// with null.
		Assert.Same(messages[0], receiver.Receive());
		Assert.Same(messages[2], receiver.Receive(messages[2].SequenceNumber));
		Assert.Same(messages[1], receiver.Receive(TimeSpan.FromSeconds(1)));
		Assert.Null(receiver.Receive(TimeSpan.FromMilliseconds(50)));
		receiver.Close();
		// A second Close is called to show that closing again does not throw.
		receiver.Close();
		Assert.True(receiver.IsClosed);
	}
}
