// Stand-in for the WindowsAzure.ServiceBus client and its server: each factory keeps its queues in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Microsoft.ServiceBus.Messaging
{
	public enum ReceiveMode
	{
		PeekLock,
		ReceiveAndDelete
	}

	public class BrokeredMessage
	{
		private readonly object body;

		public BrokeredMessage(object body)
		{
			this.body = body;
		}

		public long SequenceNumber { get; internal set; }

		public T GetBody<T>()
		{
			return (T)body;
		}
	}

	public class MessagingFactory
	{
		private readonly Dictionary<string, List<BrokeredMessage>> queues = new Dictionary<string, List<BrokeredMessage>>();

		public static MessagingFactory CreateFromConnectionString(string connectionString)
		{
			// The connection string is ignored here and nothing is contacted, so the queues live
			// only in this factory's memory.
			return new MessagingFactory();
		}

		public bool IsClosed { get; private set; }

		public void Close()
		{
			IsClosed = true;
		}

		public MessageReceiver CreateMessageReceiver(string path, ReceiveMode mode)
		{
			// The receive mode is ignored here, so Take removes each received message at once,
			// unlike Service Bus in PeekLock mode, which only locks it until it is completed.
			return new MessageReceiver(Queue(path));
		}

		public MessageSender CreateMessageSender(string path)
		{
			return new MessageSender(Queue(path));
		}

		private List<BrokeredMessage> Queue(string path)
		{
			lock (queues)
			{
				if (!queues.TryGetValue(path, out var queue))
				{
					queues[path] = queue = new List<BrokeredMessage>();
				}
				return queue;
			}
		}
	}

	public class MessageSender
	{
		private static long lastSequenceNumber;
		private readonly List<BrokeredMessage> queue;

		internal MessageSender(List<BrokeredMessage> queue)
		{
			this.queue = queue;
		}

		public void Send(BrokeredMessage message)
		{
			lock (queue)
			{
				message.SequenceNumber = Interlocked.Increment(ref lastSequenceNumber);
				queue.Add(message);
				Monitor.PulseAll(queue);
			}
		}
	}

	public class MessageReceiver
	{
		private readonly List<BrokeredMessage> queue;

		internal MessageReceiver(List<BrokeredMessage> queue)
		{
			this.queue = queue;
		}

		public bool IsClosed { get; private set; }

		public BrokeredMessage Receive()
		{
			return Receive(TimeSpan.FromMinutes(1));
		}

		public BrokeredMessage Receive(TimeSpan serverWaitTime)
		{
			var deadline = DateTime.UtcNow + serverWaitTime;
			lock (queue)
			{
				TimeSpan left;
				while (queue.Count == 0 && !IsClosed && (left = deadline - DateTime.UtcNow) > TimeSpan.Zero)
				{
					Monitor.Wait(queue, left);
				}
				return IsClosed ? null : Take(queue.FirstOrDefault());
			}
		}

		public BrokeredMessage Receive(long sequenceNumber)
		{
			lock (queue)
			{
				return Take(queue.Find(m => m.SequenceNumber == sequenceNumber));
			}
		}

		public void Close()
		{
			lock (queue)
			{
				IsClosed = true;
				Monitor.PulseAll(queue);
			}
		}

		private BrokeredMessage Take(BrokeredMessage message)
		{
			queue.Remove(message);
			return message;
		}
	}
}
