namespace IXVEVO.Displays.Common.Interop.Structures
{
	/// <summary>
	/// Win32 MONITORINFOEX: a display monitor's information.
	/// </summary>
	public struct MonitorInfoEx
	{
	}
}
