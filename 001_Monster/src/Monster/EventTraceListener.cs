/*
 * Trace listener that forwards each Write and WriteLine message to its events; with no
 * subscribers, the message is dropped.
 */
using System;
using System.Diagnostics;

namespace Monster
{
	public class EventTraceListener : TraceListener
	{
		public event Action<string> OnWrite;
		public event Action<string> OnWriteLine;

		public override void Write(string message)
		{
			OnWrite?.Invoke(message);
		}

		public override void WriteLine(string message)
		{
			OnWriteLine?.Invoke(message);
		}
	}
}
