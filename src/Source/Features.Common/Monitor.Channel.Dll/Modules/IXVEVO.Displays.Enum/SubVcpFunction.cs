namespace IXVEVO.Displays.Enum
{
	/// <summary>
	/// Fixed values of display features.
	/// </summary>
	public enum SubVcpFunction
	{
		/// <summary>
		/// Input source DisplayPort 1.
		/// </summary>
		DisplayPort1,

		/// <summary>
		/// Input source HDMI 1.
		/// </summary>
		Hdmi1,
	}
}
