using System;
using IXVEVO.Displays.Common.Interop.Structures;

namespace IXVEVO.Displays.Display.Structures
{
	/// <summary>
	/// Combines Monitor Handle and MonitorInfo.
	/// </summary>
	public class MonitorInfoWithHandle
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MonitorInfoWithHandle"/> class.
		/// </summary>
		/// <param name="monitorHandle">Monitor handle.</param>
		/// <param name="monitorInfo">Monitor info.</param>
		/// <param name="userfriendlyname">user friendly name.</param>
		/// <param name="uid">Uid of monitor.</param>
		public MonitorInfoWithHandle(IntPtr monitorHandle, MonitorInfoEx monitorInfo, string userfriendlyname, string uid)
		{
			this.MonitorHandle = monitorHandle;
			this.MonitorInfo = monitorInfo;
			this.UseFriendlyName = userfriendlyname;
			this.Uid = uid;
		}

		/// <summary>
		/// Gets the monitor handle.
		/// </summary>
		public IntPtr MonitorHandle { get; private set; }

		/// <summary>
		/// Gets the monitor info.
		/// </summary>
		public MonitorInfoEx MonitorInfo { get; private set; }

		/// <summary>
		/// Gets the UserFriendly Name of monitor.
		/// </summary>
		public string UseFriendlyName { get; private set; }

		/// <summary>
		/// Gets the Uid of the Monitor.
		/// </summary>
		public string Uid { get; private set; }
	}
}
