/*
 * Runs the library against one monitor from the command line: it lists monitor ids, reads the
 * capabilities and one raw VCP code, then sets and reads back each Feature=value pair through a
 * VcpHandler. It then prints the partition list, the toast result and the scheduler and firmware
 * paths. Arguments are positional: handle, model and flag come first, the VCP code and toast
 * message come last, and the pairs sit between them.
 */
using System;
using System.Diagnostics.Tracing;
using System.Linq;
using IXVEVO.Displays.Display.Toast;
using IXVEVO.Displays.Display.VCPManager;
using IXVEVO.Displays.Enum;
using IXVEVO.Displays.Log;

namespace IXVEVO.Displays.Display.Example
{
	/// <summary>
	/// Example caller of the monitor channel.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Runs the library's jobs on one monitor.
		/// </summary>
		/// <param name="args">Monitor handle, model, whether it is an IXVEVO display, Feature=value pairs, VCP code in hex, toast message.</param>
		public static void Main(string[] args)
		{
			var monitor = new IntPtr(int.Parse(args[0]));
			var model = args[1];
			var isIxvevo = bool.Parse(args[2]);
			// Second-to-last argument, parsed as hex below, so "60" becomes 0x60.
			var vcpCode = args[args.Length - 2];
			var logger = new ConsoleLogger();

			foreach (var uid in new MonitorDataProcessor().GetUidList())
			{
				Console.WriteLine($"Monitor {uid.Key}: {uid.Value}");
			}

			Console.WriteLine($"Capabilities: {MonitorHandler.GetMonitorCapabilities(monitor)}");
			var vcpFeature = MonitorHandler.GetVcpFeature(monitor, Convert.ToByte(vcpCode, 16));
			Console.WriteLine($"VCP {vcpCode}: {vcpFeature.CurrentValue} of {vcpFeature.MaxValue}, status {vcpFeature.Status}");

			var vcpHandler = new VcpHandler(new DllLoader(logger), logger);

			// With seven arguments, Skip(3).Take(2) yields args[3] and args[4]. With exactly five
			// there are no pairs.
			foreach (var featureValue in args.Skip(3).Take(args.Length - 5).Select(pair => pair.Split('=')))
			{
				var feature = (VcpFunction)System.Enum.Parse(typeof(VcpFunction), featureValue[0]);
				// A value that is not an integer is taken as a SubVcpFunction name, as in
				// InputSource=Hdmi1, and its enum number is passed on.
				var isFixedValue = !int.TryParse(featureValue[1], out var value);

				if (isFixedValue)
				{
					value = (int)System.Enum.Parse(typeof(SubVcpFunction), featureValue[1]);
				}

				var isSet = vcpHandler.ExecuteSetVcp(feature, value, isIxvevo, model, monitor);
				// Reading right after the set shows what the monitor now holds for the feature.
				var readValue = vcpHandler.ExecuteGetVcp(feature, isIxvevo, model, monitor, out var maxValue, out var status);
				// For named values, the read number is cast back to SubVcpFunction so it prints as
				// a name again.
				Console.WriteLine($"{feature}={featureValue[1]}: set {isSet}, reads {(isFixedValue ? ((SubVcpFunction)readValue).ToString() : readValue.ToString())} of {maxValue}, status {status}");
			}

			Console.WriteLine($"Available partitions: {vcpHandler.ReadStringValueOfVcp(VcpFunction.AvailablePartitions, isIxvevo, model, monitor).Result}");
			Console.WriteLine($"Toast shown: {new ToastHandler(logger).PopupToast(args[args.Length - 1], "IXVEVO Display Center", "IXVEVO Displays", "ixvevo.png")}");
			Console.WriteLine($"Scheduler: {Util.Common.GetSchedulerPath()} holds {string.Join(", ", Util.Common.GetSchedulerFileNames())}");
			Console.WriteLine($"Firmware: {Util.Common.GetFirmwarePath()}");
		}

		/// <summary>
		/// Logger that writes to the console.
		/// </summary>
		private class ConsoleLogger : ILogger
		{
			/// <inheritdoc/>
			public void WriteLog(EventLevel level, string message)
			{
				Console.WriteLine($"[{level}] {message}");
			}

			/// <inheritdoc/>
			public void LogException(Exception exception)
			{
				Console.WriteLine($"[Exception] {exception.Message}");
			}
		}
	}
}
