using IXVEVO.Displays.Enum;

namespace IXVEVO.Displays.VcpManager
{
	/// <summary>
	/// VCP manager for IXVEVO displays: the standard codes and the partition features.
	/// </summary>
	public class IxvevoVcpManager : DefaultVcpManager
	{
		/// <summary>
		/// Manufacturer-specific VCP code of the partition features.
		/// </summary>
		private const byte PartitionVcpCode = 0xEA;

		/// <inheritdoc/>
		public override void GetHexValueOfVcpFunction(VcpFunction vcpFunction, ref bool isSubCodeRequired, ref FeatureType featureType, ref byte vcpCode, ref byte subVcpCode)
		{
			switch (vcpFunction)
			{
				case VcpFunction.PartitionValue:
					isSubCodeRequired = true;
					featureType = FeatureType.SubCodeWithContinuousValue;
					vcpCode = PartitionVcpCode;
					subVcpCode = 0x01;
					break;

				case VcpFunction.AvailablePartitions:
					isSubCodeRequired = true;
					vcpCode = PartitionVcpCode;
					subVcpCode = 0x02;
					break;

				default:
					base.GetHexValueOfVcpFunction(vcpFunction, ref isSubCodeRequired, ref featureType, ref vcpCode, ref subVcpCode);
					break;
			}
		}
	}
}
