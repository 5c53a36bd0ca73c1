using System;
using System.Runtime.InteropServices;
using System.Text;
using IXVEVO.Displays.Common.Interop.Structures;

namespace IXVEVO.Displays.Common.Interop
{
	/// <summary>
	/// Windows API calls for display devices and DDC/CI.
	/// </summary>
	public static class WinApi
	{
		/// <summary>
		/// Gets a display adapter, or a monitor of an adapter.
		/// </summary>
		/// <param name="lpDevice">Adapter name, or null for the adapters.</param>
		/// <param name="iDevNum">Index of the device.</param>
		/// <param name="lpDisplayDevice">Receives the device.</param>
		/// <param name="dwFlags">1 puts the device interface name in DeviceID.</param>
		/// <returns>True when the device exists.</returns>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool EnumDisplayDevices(string lpDevice, uint iDevNum, ref DisplayDevice lpDisplayDevice, uint dwFlags);

		/// <summary>
		/// Gets the length of a monitor's capabilities string, terminating null included.
		/// </summary>
		/// <param name="hMonitor">Physical monitor handle.</param>
		/// <param name="pdwCapabilitiesStringLengthInCharacters">Receives the length.</param>
		/// <returns>True on success.</returns>
		[DllImport("dxva2.dll")]
		public static extern bool GetCapabilitiesStringLength(IntPtr hMonitor, ref uint pdwCapabilitiesStringLengthInCharacters);

		/// <summary>
		/// Reads a monitor's capabilities string.
		/// </summary>
		/// <param name="hMonitor">Physical monitor handle.</param>
		/// <param name="pszASCIICapabilitiesString">Receives the string.</param>
		/// <param name="dwCapabilitiesStringLengthInCharacters">Length of the buffer.</param>
		/// <returns>True on success.</returns>
		[DllImport("dxva2.dll")]
		public static extern bool CapabilitiesRequestAndCapabilitiesReply(IntPtr hMonitor, StringBuilder pszASCIICapabilitiesString, uint dwCapabilitiesStringLengthInCharacters);

		/// <summary>
		/// Reads the current and maximum value of a VCP code.
		/// </summary>
		/// <param name="hMonitor">Physical monitor handle.</param>
		/// <param name="bVCPCode">VCP code.</param>
		/// <param name="pvct">Receives the code type.</param>
		/// <param name="pdwCurrentValue">Receives the current value.</param>
		/// <param name="pdwMaximumValue">Receives the maximum value.</param>
		/// <returns>True on success.</returns>
		[DllImport("dxva2.dll")]
		public static extern bool GetVCPFeatureAndVCPFeatureReply(IntPtr hMonitor, byte bVCPCode, ref IntPtr pvct, ref int pdwCurrentValue, ref int pdwMaximumValue);

		/// <summary>
		/// Sets the value of a VCP code.
		/// </summary>
		/// <param name="hMonitor">Physical monitor handle.</param>
		/// <param name="bVCPCode">VCP code.</param>
		/// <param name="dwNewValue">Value to set.</param>
		/// <returns>True on success.</returns>
		[DllImport("dxva2.dll")]
		public static extern bool SetVCPFeature(IntPtr hMonitor, byte bVCPCode, int dwNewValue);

		/// <summary>
		/// Gets the error code of the last failed call.
		/// </summary>
		/// <returns>Error code.</returns>
		[DllImport("kernel32.dll")]
		public static extern uint GetLastError();
	}
}
