using System;
using System.Diagnostics.Tracing;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IXVEVO.Displays.Common.Interop;
using IXVEVO.Displays.Display.Util;
using IXVEVO.Displays.Enum;
using IXVEVO.Displays.Log;

namespace IXVEVO.Displays.Display.VCPManager
{
	/// <summary>
	/// This will handle VCP data.
	/// </summary>
	public class VcpHandler
	{
		/// <summary>
		/// Dll loader.
		/// </summary>
		private readonly DllLoader dllLoader;

		/// <summary>
		/// Logging.
		/// </summary>
		private readonly ILogger logger;

		/// <summary>
		/// Initializes a new instance of the <see cref="VcpHandler"/> class.
		/// </summary>
		/// <param name="dllLoader">Dll loader object.</param>
		/// <param name="logger">Logging object.</param>
		public VcpHandler(DllLoader dllLoader, ILogger logger)
		{
			this.dllLoader = dllLoader;
			this.logger = logger;
		}

		/// <summary>
		/// Execute set vcp operation.
		/// </summary>
		/// <param name="feature">Vcp functions.</param>
		/// <param name="inputValue">Input values.</param>
		/// <param name="isHp">Is hp or not.</param>
		/// <param name="monitorProductName">Monitor product.</param>
		/// <param name="monitorHandle">Monitor handle.</param>
		/// <returns>Result of operation.</returns>
		public bool ExecuteSetVcp(VcpFunction feature, int inputValue, bool isHp, string monitorProductName, IntPtr monitorHandle)
		{
			// Negative values are rejected before any class lookup or monitor I/O.
			if (inputValue < 0)
			{
				return false;
			}

			// This method has no try block, so exceptions from lookup, conversion or the set call
			// reach the caller.
			var baseVcpManager = this.dllLoader.GetClassInstance(isHp, monitorProductName);
			var isSubCodeReq = false;
			var featType = default(FeatureType);
			byte vcpCommand = 0;
			byte subVcpCommand = 0;
			baseVcpManager.GetHexValueOfVcpFunction(feature, ref isSubCodeReq, ref featType, ref vcpCommand, ref subVcpCommand);

			switch (featType)
			{
				case FeatureType.SubCodeWithContinuousValue:
					{
						if (isSubCodeReq)
						{
							// The subcode is placed above the value bits. See
							// AddSubCodeWithContinuousValue.
							inputValue = this.AddSubCodeWithContinuousValue(subVcpCommand, inputValue);
						}

						break;
					}

				case FeatureType.SubCodeWithFixedValue:
					{
						// For fixed-value features, inputValue is read as a SubVcpFunction and
						// replaced by that function's hex code.
						baseVcpManager.GetHexValueOfSubVcp((SubVcpFunction)inputValue, out var vcpValueHex);
						inputValue = vcpValueHex;

						break;
					}

				default:
					break;
			}

			return WinApi.SetVCPFeature(monitorHandle, vcpCommand, inputValue);
		}

		/// <summary>
		/// Execute get vcp operation.
		/// </summary>
		/// <param name="vcpFunction">Vcp to be read.</param>
		/// <param name="isHpDisplay">Is hp or not.</param>
		/// <param name="monitorProductName">Monitor product name.</param>
		/// <param name="monitorHandle">Monitor handle.</param>
		/// <param name="maxVal">Max value.</param>
		/// <param name="executionStatus">Excution status.</param>
		/// <returns>Result of operation.</returns>
		public int ExecuteGetVcp(VcpFunction vcpFunction, bool isHpDisplay, string monitorProductName, IntPtr monitorHandle, out int maxVal, out bool executionStatus)
		{
			var currentValue = Constants.INVALID;
			var baseVcpManager = this.dllLoader.GetClassInstance(isHpDisplay, monitorProductName);
			maxVal = 0;
			executionStatus = false;
			var isSubCodeReq = false;
			var featType = default(FeatureType);
			byte vcpCommand = 0;
			byte subVcpCommand = 0;

			try
			{
				baseVcpManager.GetHexValueOfVcpFunction(vcpFunction, ref isSubCodeReq, ref featType, ref vcpCommand, ref subVcpCommand);

				// A subcode feature is read by first writing its read bit, then reading the
				// feature back.
				if (isSubCodeReq)
				{
					var readBit = this.GetReadBitOfSubCode(subVcpCommand);
					currentValue = this.ExecuteGetVcpOfSubCodeArchitect(monitorHandle, vcpCommand, readBit, featType, out maxVal, out executionStatus);
				}
				else
				{
					var vcpFeatureModel = MonitorHandler.GetVcpFeature(monitorHandle, vcpCommand);
					if (vcpFeatureModel != null)
					{
						currentValue = vcpFeatureModel.CurrentValue;
						maxVal = vcpFeatureModel.MaxValue;
						executionStatus = vcpFeatureModel.Status;
					}
				}

				// Maps the raw byte back to the SubVcpFunction number, so callers see the same
				// numbering they pass to ExecuteSetVcp.
				if (featType == FeatureType.SubCodeWithFixedValue)
				{
					currentValue = (int)baseVcpManager.GetSubVcpFunctionOfByte(currentValue, vcpFunction);
				}
			}
			catch (Exception ex)
			{
				// On failure the method returns whatever currentValue, maxVal and executionStatus
				// held when the exception occurred.
				this.logger?.LogException(ex);
			}

			return currentValue;
		}

		/// <summary>
		/// This Method executes Vcp with PartitionTrim Syntax.
		/// </summary>
		/// <param name="vcpFunction">vcp Function.</param>
		/// <param name="isHpDisplay">Is Hp Display.</param>
		/// <param name="monitorProductName">Monitor ProductName.</param>
		/// <param name="monitorHandle">monitorHandle.</param>
		/// <returns>Get Set Status.</returns>
		public async Task<string> ReadStringValueOfVcp(VcpFunction vcpFunction, bool isHpDisplay, string monitorProductName, IntPtr monitorHandle)
		{
			var vcpAvailablePartitionCountPerMonitor = string.Empty;

			try
			{
				var isSubCodeReq = false;
				var featType = default(FeatureType);
				byte vcpCommand = 0;
				byte subVcpCommand = 0;
				this.dllLoader.GetClassInstance(isHpDisplay, monitorProductName).GetHexValueOfVcpFunction(vcpFunction, ref isSubCodeReq, ref featType, ref vcpCommand, ref subVcpCommand);
				var vcpValueBuilder = new StringBuilder();

				if (isSubCodeReq)
				{
					var readBit = this.GetReadBitOfSubCode(subVcpCommand);
					// At most Constants.ByteMaxValue + 1 consecutive read bits are tried, starting
					// at the subcode's read bit.
					var maxReadBit = readBit + Constants.ByteMaxValue;

					while (readBit <= maxReadBit)
					{
						var maxVal = Constants.INVALID;
						var currentValue = Constants.INVALID;
						var status = false;

						// The write, delay and read run on the thread pool so the blocking
						// Thread.Sleep does not hold the caller.
						await Task.Run(() => { currentValue = this.ExecuteGetVcpOfSubCodeArchitect(monitorHandle, vcpCommand, readBit, featType, out maxVal, out status); }).ConfigureAwait(false);

						if (status)
						{
							// Each successful read adds four chars: max high byte, max low byte,
							// current high byte, current low byte. For example, max 0x4142 and
							// current 0x4344 append "ABCD".
							var maxValHighByteBits = (maxVal & 0xFF00) >> 8;
							var maxValLowByteBits = maxVal & 0xFF;
							var readValHighByteBits = (currentValue & 0xFF00) >> 8;
							var readValLowByteBits = currentValue & 0xFF;
							vcpValueBuilder.Append(new[] { (char)maxValHighByteBits, (char)maxValLowByteBits, (char)readValHighByteBits, (char)readValLowByteBits });

							// A zero byte ends the sequence. The four chars from this last read
							// are already appended, and the trailing ones are trimmed at the
							// return.
							if (maxValHighByteBits == 0 || maxValLowByteBits == 0 || readValHighByteBits == 0)
							{
								break; // No more values to be read or Num of monitors exceeded
							}
							else if (readValLowByteBits == 0)
							{
								break; // No more values to be read or Num of monitors exceeded
							}
						}
						else
						{
							// A failed read stops the loop, and the text read so far is still
							// returned.
							this.logger.WriteLog(EventLevel.Error, $"VcpHandler::ReadStringValueOfVcp- Reading failed for the VCP Command:{vcpCommand} with read bit:{readBit}");
							break;
						}

						readBit++;
					}

					if (vcpValueBuilder.Length > 0)
					{
						vcpAvailablePartitionCountPerMonitor = vcpValueBuilder.ToString();
					}
				}
			}
			catch (Exception ex)
			{
				this.logger?.LogException(ex);
			}

			// Removes trailing '\0' chars left by zero bytes. Returns an empty string if nothing
			// was read or an exception occurred before any append.
			return vcpAvailablePartitionCountPerMonitor.TrimEnd('\0');
		}

		/// <summary>
		/// This method will execute Vcp with SubCode and return the value.
		/// </summary>
		/// <param name="monitorHandle">monitor handle.</param>
		/// <param name="vcpCommand">VcpCode.</param>
		/// <param name="readBit">readBit.</param>
		/// <param name="featureType">Vcp FeatType.</param>
		/// <param name="maxVal">maxVal.</param>
		/// <param name="executionStatus">executionStatus.</param>
		/// <returns>CurrentValue.</returns>
		private int ExecuteGetVcpOfSubCodeArchitect(IntPtr monitorHandle, byte vcpCommand, int readBit, FeatureType featureType, out int maxVal, out bool executionStatus)
		{
			int currentValue = Constants.INVALID;
			maxVal = 0;
			executionStatus = false;
			// The read bit is written first, then the delay gives the monitor time so the
			// following read returns the selected value.
			WinApi.SetVCPFeature(monitorHandle, vcpCommand, readBit);
			Thread.Sleep(Constants.VcpExecutionDelay);
			var vcpFeatureModel = MonitorHandler.GetVcpFeature(monitorHandle, vcpCommand);

			if (vcpFeatureModel != null)
			{
				maxVal = vcpFeatureModel.MaxValue;
				executionStatus = vcpFeatureModel.Status;

				if (featureType == FeatureType.SubCodeWithContinuousValue || featureType == FeatureType.SubCodeWithFixedValue)
				{
					// For subcode features only element 0 of the bytes is kept. On a little-endian
					// machine that is the low byte, so 0x1234 gives 0x34.
					currentValue = BitConverter.GetBytes(vcpFeatureModel.CurrentValue)[0];
				}
				else
				{
					currentValue = vcpFeatureModel.CurrentValue;
				}
			}

			return currentValue;
		}

		/// <summary>
		/// This method will Convert SubCode into read bit.
		/// </summary>
		/// <param name="subCodeByte">SubCode of VcpCode.</param>
		/// <returns>converted SubCode.</returns>
		private int GetReadBitOfSubCode(byte subCodeByte)
		{
			// The subcode's hex digits followed by Constants.ZeroByteString are parsed as hex,
			// which shifts the subcode left by four bits per appended character. Bit 15 is then
			// set. With a two-character string, subcode 0x12 gives 0x1200 | 0x8000 = 0x9200.
			return int.Parse($"{subCodeByte:X}" + Constants.ZeroByteString, NumberStyles.HexNumber) | 0x8000;
		}

		/// <summary>
		/// This method will add subCode with continuous value.
		/// </summary>
		/// <param name="subCodeByte">SubCode of VcpCode.</param>
		/// <param name="value">Value to be added with SubValue.</param>
		/// <returns>Added Subcode and Value.</returns>
		private int AddSubCodeWithContinuousValue(byte subCodeByte, int value)
		{
			// Same shift as the read bit but without bit 15, and the value is ORed in. With a
			// two-character string, subcode 0x12 and value 0x34 give 0x1234. Value bits that reach
			// the subcode's position merge with it.
			return int.Parse($"{subCodeByte:X}" + Constants.ZeroByteString, NumberStyles.HexNumber) | value;
		}
	}
}
