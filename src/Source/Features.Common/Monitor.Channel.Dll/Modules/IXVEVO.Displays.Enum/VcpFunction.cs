namespace IXVEVO.Displays.Enum
{
	/// <summary>
	/// Display features that a VCP manager maps to VCP codes.
	/// </summary>
	public enum VcpFunction
	{
		/// <summary>
		/// Luminance of the display.
		/// </summary>
		Brightness,

		/// <summary>
		/// Input that the display shows.
		/// </summary>
		InputSource,

		/// <summary>
		/// Partition of the IXVEVO display's screen.
		/// </summary>
		PartitionValue,

		/// <summary>
		/// Partitions available per monitor on the IXVEVO display.
		/// </summary>
		AvailablePartitions,
	}
}
