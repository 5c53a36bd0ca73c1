using System;
using System.Text;
using IXVEVO.Displays.Common.Interop;

namespace IXVEVO.Displays.Display
{
	/// <summary>
	/// Monitor Handler Class.
	/// </summary>
	public class MonitorHandler
	{
		/// <summary>
		/// Get MonitorCapabilities of selected monitor.
		/// </summary>
		/// <param name="monitorHandle">Monitor handle.</param>
		/// <returns>Capabilities string.</returns>
		public static string GetMonitorCapabilities(IntPtr monitorHandle)
		{
			uint capabilitiesStringLength = 0;

			if (!WinApi.GetCapabilitiesStringLength(monitorHandle, ref capabilitiesStringLength))
			{
				WinApi.GetLastError();
			}

			var capabilityString = new StringBuilder(Convert.ToInt32(capabilitiesStringLength));

			if (!WinApi.CapabilitiesRequestAndCapabilitiesReply(monitorHandle, capabilityString, capabilitiesStringLength))
			{
				WinApi.GetLastError();
			}

			return capabilityString.ToString();
		}

		/// <summary>
		/// Gets the VCP feature value from monitor device.
		/// </summary>
		/// <param name="monitorHandle">Monitor handle.</param>
		/// <param name="vcpCode">Vcp code to get current value.</param>
		/// <returns>Vcp feature object.</returns>
		public static VcpFeatureModel GetVcpFeature(IntPtr monitorHandle, byte vcpCode)
		{
			var vcpFeature = new VcpFeatureModel();
			vcpFeature.Status = WinApi.GetVCPFeatureAndVCPFeatureReply(monitorHandle, vcpCode, ref vcpFeature.NullVal, ref vcpFeature.CurrentValue, ref vcpFeature.MaxValue);

			return vcpFeature;
		}
	}
}
