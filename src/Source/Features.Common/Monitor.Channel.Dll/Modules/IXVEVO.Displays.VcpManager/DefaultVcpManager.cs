/*
 * Maps each supported VcpFunction to its MCCS VCP code and translates input-source names to and
 * from their MCCS values. Only Brightness and InputSource are known here, and any other function
 * throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXVEVO.Displays.Enum;

namespace IXVEVO.Displays.VcpManager
{
	/// <summary>
	/// VCP manager for any display: the MCCS standard codes.
	/// </summary>
	public class DefaultVcpManager : BaseVcpManager
	{
		/// <summary>
		/// MCCS values of the input sources.
		/// </summary>
		private static readonly Dictionary<SubVcpFunction, int> InputSourceValues = new Dictionary<SubVcpFunction, int>
		{
			{ SubVcpFunction.DisplayPort1, 0x0F },
			{ SubVcpFunction.Hdmi1, 0x11 },
		};

		/// <inheritdoc/>
		public override void GetHexValueOfVcpFunction(VcpFunction vcpFunction, ref bool isSubCodeRequired, ref FeatureType featureType, ref byte vcpCode, ref byte subVcpCode)
		{
			switch (vcpFunction)
			{
				// Only the code is set, so featureType and isSubCodeRequired keep the values the
				// caller passed in.
				case VcpFunction.Brightness:
					vcpCode = 0x10;
					break;

				case VcpFunction.InputSource:
					featureType = FeatureType.SubCodeWithFixedValue;
					vcpCode = 0x60;
					break;

				default:
					throw new NotSupportedException($"{vcpFunction} is not supported by {this.GetType().Name}.");
			}
		}

		/// <inheritdoc/>
		public override void GetHexValueOfSubVcp(SubVcpFunction subVcpFunction, out int vcpValueHex)
		{
			// The indexer throws KeyNotFoundException for any sub-function other than DisplayPort1
			// or Hdmi1.
			vcpValueHex = InputSourceValues[subVcpFunction];
		}

		/// <inheritdoc/>
		public override SubVcpFunction GetSubVcpFunctionOfByte(int vcpValue, VcpFunction vcpFunction)
		{
			// This is the reverse lookup, so 0x11 gives Hdmi1. An unmatched value makes First
			// throw InvalidOperationException, and vcpFunction is not used.
			return InputSourceValues.First(inputSource => inputSource.Value == vcpValue).Key;
		}
	}
}
