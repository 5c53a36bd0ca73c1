using IXVEVO.Displays.Enum;

namespace IXVEVO.Displays.VcpManager
{
	/// <summary>
	/// Maps display features to the VCP codes and values of a group of displays.
	/// </summary>
	public abstract class BaseVcpManager
	{
		/// <summary>
		/// Gets the VCP code of a display feature.
		/// </summary>
		/// <param name="vcpFunction">Display feature.</param>
		/// <param name="isSubCodeRequired">Set to true when the feature sits behind a subcode.</param>
		/// <param name="featureType">Receives how the value is written and read.</param>
		/// <param name="vcpCode">Receives the VCP code.</param>
		/// <param name="subVcpCode">Receives the subcode.</param>
		public abstract void GetHexValueOfVcpFunction(VcpFunction vcpFunction, ref bool isSubCodeRequired, ref FeatureType featureType, ref byte vcpCode, ref byte subVcpCode);

		/// <summary>
		/// Gets the VCP value of a fixed value.
		/// </summary>
		/// <param name="subVcpFunction">Fixed value.</param>
		/// <param name="vcpValueHex">Receives the VCP value.</param>
		public abstract void GetHexValueOfSubVcp(SubVcpFunction subVcpFunction, out int vcpValueHex);

		/// <summary>
		/// Gets the fixed value that a VCP value of a feature stands for.
		/// </summary>
		/// <param name="vcpValue">VCP value read from the display.</param>
		/// <param name="vcpFunction">Display feature.</param>
		/// <returns>Fixed value.</returns>
		public abstract SubVcpFunction GetSubVcpFunctionOfByte(int vcpValue, VcpFunction vcpFunction);
	}
}
