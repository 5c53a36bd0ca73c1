using System;
using System.Diagnostics.Tracing;

namespace IXVEVO.Displays.Log
{
	/// <summary>
	/// Logging interface that the callers of the display modules hand in.
	/// </summary>
	public interface ILogger
	{
		/// <summary>
		/// Writes a message at a level.
		/// </summary>
		/// <param name="level">Level of the message.</param>
		/// <param name="message">Message to write.</param>
		void WriteLog(EventLevel level, string message);

		/// <summary>
		/// Logs an exception.
		/// </summary>
		/// <param name="exception">Exception to log.</param>
		void LogException(Exception exception);
	}
}
