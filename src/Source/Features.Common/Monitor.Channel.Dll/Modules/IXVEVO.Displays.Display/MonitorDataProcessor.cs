using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using IXVEVO.Displays.Common.Interop;
using IXVEVO.Displays.Common.Interop.Structures;

namespace IXVEVO.Displays.Display
{
	/// <summary>
	/// This class will give list of monitor Uids.
	/// </summary>
	public class MonitorDataProcessor
	{
		/// <summary>
		/// This Method will give the list of connected and active monitors with UIDs.
		/// </summary>
		/// <returns>This is Display device list.</returns>
		public Dictionary<string, string> GetUidList()
		{
			var uidList = new Dictionary<string, string>();

			var displayDevice = new DisplayDevice();
			// EnumDisplayDevices requires cb to hold the structure size before each call, or the
			// call fails.
			displayDevice.cb = Marshal.SizeOf(displayDevice);

			for (uint id = 0; WinApi.EnumDisplayDevices(null, id, ref displayDevice, 0); id++)
			{
				// A second call with the adapter's name and flag 1 fills the same structure with
				// the first attached monitor, and DeviceID comes back as a '#'-separated interface
				// path.
				WinApi.EnumDisplayDevices(displayDevice.DeviceName, 0, ref displayDevice, 1);

				if (string.IsNullOrEmpty(displayDevice.DeviceName) && string.IsNullOrEmpty(displayDevice.DeviceID))
				{
					continue;
				}

				string[] deviceIdStr = null;
				Screen screenDetails = this.GetDisplayResolution(displayDevice.DeviceName);

				if (displayDevice.DeviceID.Contains("#") && displayDevice.DeviceID.Contains("&"))
				{
					// Takes the third '#' segment and splits it on '&'. For example,
					// "A#B#C&D&E&F#G" gives { "C", "D", "E", "F" }, and entry 3 is "F".
					deviceIdStr = displayDevice.DeviceID.Split('#')[2].Split('&');
				}

				if (screenDetails != null && deviceIdStr != null && deviceIdStr.Length > 3 && !string.IsNullOrEmpty(displayDevice.DeviceName))
				{
					// Dictionary.Add throws if the same DeviceName appears twice.
					uidList.Add(displayDevice.DeviceName, deviceIdStr[3]);
				}

				// Sets cb again so the next adapter enumeration gets a correctly sized structure.
				displayDevice.cb = Marshal.SizeOf(displayDevice);
			}

			return uidList;
		}

		/// <summary>
		/// Gets the Screen resolution object with the help of display name.
		/// </summary>
		/// <param name="displayName">Monitor Num name.</param>
		/// <returns> Screen Object.</returns>
		private Screen GetDisplayResolution(string displayName)
		{
			var selectedScreenObject = new DisplayManager.ScreenObject();
			selectedScreenObject.ScreenInstance = selectedScreenObject.GetMonitor(displayName);

			return selectedScreenObject.ScreenInstance;
		}
	}
}
