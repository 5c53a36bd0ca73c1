using System;
using System.IO;
using IXVEVO.Displays.Display.Toast;
using IXVEVO.Displays.Display.Util;
using Xunit;

namespace IXVEVO.Displays.Display.Tests
{
	/// <summary>
	/// Toasts and common paths.
	/// </summary>
	public class ToastAndCommonTests
	{
		/// <summary>
		/// The toast carries title, message and image; an empty application name gives false and is logged.
		/// </summary>
		[Fact]
		public void PopupToastShowsTitleMessageAndImage()
		{
			var logger = new RecordingLogger();
			var output = new StringWriter();
			var standardOutput = Console.Out;
			// The toast is written to the console, so output is captured to compare its XML.
			Console.SetOut(output);

			try
			{
				Assert.True(new ToastHandler(logger).PopupToast("Brightness set", "IXVEVO Display Center", "IXVEVO", "logo.png"));
				Assert.False(new ToastHandler(logger).PopupToast("Brightness set", string.Empty));
			}
			finally
			{
				// Restored in finally, so a failed assertion still leaves later tests writing to
				// the real console.
				Console.SetOut(standardOutput);
			}

			// Trim drops the trailing newline. Only the first toast appears, because the failing
			// call writes nothing.
			Assert.Equal("IXVEVO Display Center: <toast><visual><binding template=\"ToastImageAndText03\"><image id=\"1\" src=\"logo.png\" /><text id=\"1\">IXVEVO</text><text id=\"2\">Brightness set</text></binding></visual></toast>", output.ToString().Trim());
			// The empty application name causes exactly one logged exception.
			Assert.Single(logger.Exceptions);
		}

		/// <summary>
		/// The Scheduler's folder and files, and the firmware folder.
		/// </summary>
		[Fact]
		public void CommonGivesSchedulerAndFirmwareLocations()
		{
			Assert.EndsWith(Constants.SchedulerPath, Util.Common.GetSchedulerPath());
			Assert.Equal(new[] { Constants.EnumTypeDll, Constants.DisplayHandlerDll, Constants.GetSetVcpManagerDll, Constants.SchedulerAppExe, Constants.SchedulerAppExeConfig, Constants.HinchDLLInfoXml }, Util.Common.GetSchedulerFileNames());
			Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Constants.FirmwarePath, Util.Common.GetFirmwarePath());
		}
	}
}
