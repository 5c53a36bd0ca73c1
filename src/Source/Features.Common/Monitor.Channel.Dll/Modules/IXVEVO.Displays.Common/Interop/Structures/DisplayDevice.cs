using System.Runtime.InteropServices;

namespace IXVEVO.Displays.Common.Interop.Structures
{
	/// <summary>
	/// Win32 DISPLAY_DEVICE: a display adapter or monitor.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct DisplayDevice
	{
		/// <summary>
		/// Size of the structure in bytes.
		/// </summary>
		public int cb;

		/// <summary>
		/// Device name.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string DeviceName;

		/// <summary>
		/// Device description.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string DeviceString;

		/// <summary>
		/// Device state flags.
		/// </summary>
		public int StateFlags;

		/// <summary>
		/// Device identifier, or device interface name.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string DeviceID;

		/// <summary>
		/// Registry key of the device.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string DeviceKey;
	}
}
