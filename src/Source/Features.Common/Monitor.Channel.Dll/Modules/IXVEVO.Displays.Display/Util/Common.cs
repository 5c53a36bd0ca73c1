using System;
using System.Collections.Generic;

namespace IXVEVO.Displays.Display.Util
{
	/// <summary>
	/// Common Methods.
	/// </summary>
	public static class Common
	{
		/// <summary>
		/// This Will provide file path of the Scheduler.
		/// </summary>
		/// <returns>file path of the Scheduler.</returns>
		public static string GetSchedulerPath()
		{
			return Environment.GetEnvironmentVariable("ProgramData") + "\\" + @"\IXVEVO\IXVEVO Display Center\Scheduler";
		}

		/// <summary>
		/// This Will provide file names of the Scheduler.
		/// </summary>
		/// <returns>file names of the Scheduler.</returns>
		public static List<string> GetSchedulerFileNames()
		{
			return new List<string>
				{
					"IXVEVO.Displays.Enum.dll",
					"IXVEVO.Displays.Display.dll",
					"IXVEVO.Displays.VcpManager.dll",
					"HPDM.SchedulerApp.exe",
					"HPDM.SchedulerApp.exe.config",
					"HinchDLLInfo.xml"
				};
		}

		/// <summary>
		/// Gets the Firmware Path.
		/// </summary>
		/// <returns>Firmware path.</returns>
		public static string GetFirmwarePath()
		{
			return $"{Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)}\\IXVEVO\\Firmware\\";
		}
	}
}
