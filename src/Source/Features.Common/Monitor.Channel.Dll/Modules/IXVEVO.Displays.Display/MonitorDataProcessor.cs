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

			var usbDisplay = new DisplayDevice();
			usbDisplay.cb = Marshal.SizeOf(usbDisplay);

			for (uint id = 0; WinApi.EnumDisplayDevices(null, id, ref usbDisplay, 0); id++)
			{
				WinApi.EnumDisplayDevices(usbDisplay.DeviceName, 0, ref usbDisplay, 1);

				if (string.IsNullOrEmpty(usbDisplay.DeviceName) && string.IsNullOrEmpty(usbDisplay.DeviceID))
				{
					continue;
				}

				string[] deviceIdStr = null;
				Screen screenDetails = this.GetDisplayResolution(usbDisplay.DeviceName);

				if (usbDisplay.DeviceID.Contains("#") && usbDisplay.DeviceID.Contains("&"))
				{
					deviceIdStr = usbDisplay.DeviceID.Split('#')[2].Split('&');
				}

				if (screenDetails != null && deviceIdStr != null && deviceIdStr.Length > 3 && !string.IsNullOrEmpty(usbDisplay.DeviceName))
				{
					uidList.Add(usbDisplay.DeviceName, deviceIdStr[3]);
				}

				usbDisplay.cb = Marshal.SizeOf(usbDisplay);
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
