using System;

namespace IXVEVO.Displays.Display
{
	/// <summary>
	/// VCP feature model.
	/// </summary>
	public class VcpFeatureModel
	{
		/// <summary>
		/// Gets or sets current value of vcp code.
		/// </summary>
		public int CurrentValue;

		/// <summary>
		/// Gets or sets maximum value of vcp code.
		/// </summary>
		public int MaxValue;

		/// <summary>
		/// Gets or sets execution status.
		/// </summary>
		public bool Status;

		/// <summary>
		/// Gets or sets nullpointer value.
		/// </summary>
		public IntPtr NullVal = IntPtr.Zero;
	}
}
