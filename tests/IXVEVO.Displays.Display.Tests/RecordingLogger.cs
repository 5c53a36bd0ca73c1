using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using IXVEVO.Displays.Log;

namespace IXVEVO.Displays.Display.Tests
{
	/// <summary>
	/// Logger that keeps what it is given.
	/// </summary>
	public class RecordingLogger : ILogger
	{
		/// <summary>
		/// Gets the messages written.
		/// </summary>
		public List<string> Messages { get; } = new List<string>();

		/// <summary>
		/// Gets the exceptions logged.
		/// </summary>
		public List<Exception> Exceptions { get; } = new List<Exception>();

		/// <inheritdoc/>
		public void WriteLog(EventLevel level, string message)
		{
			// The level is dropped, so tests can check only the message text.
			this.Messages.Add(message);
		}

		/// <inheritdoc/>
		public void LogException(Exception exception)
		{
			// Exceptions are kept in the order they were logged.
			this.Exceptions.Add(exception);
		}
	}
}
