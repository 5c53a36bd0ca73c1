namespace IXVEVO.Displays.Enum
{
	/// <summary>
	/// How the value of a display feature is written and read.
	/// </summary>
	public enum FeatureType
	{
		/// <summary>
		/// The value as it is.
		/// </summary>
		ContinuousValue,

		/// <summary>
		/// A value within a range, behind a subcode.
		/// </summary>
		SubCodeWithContinuousValue,

		/// <summary>
		/// One of the fixed values named by <see cref="SubVcpFunction"/>.
		/// </summary>
		SubCodeWithFixedValue,
	}
}
