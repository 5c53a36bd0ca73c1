/*
 * Shared constant values for the display module. They include registry value names and key paths,
 * file names and path fragments for the scheduler and firmware folders, separators used when
 * splitting scheduler argument text, and element names read from toast template XML. There are
 * also small integer values and the registry names used for logging settings. The class holds no
 * state, only compile-time constants.
 */
namespace IXVEVO.Displays.Display.Util
{
	/// <summary>
	/// Constants used in the DLL.
	/// </summary>
	public class Constants
	{
		#region Registry Constants
		public const string RegistryCapabilityString = "CAPABILITYSTRING";

		public const string RegistrySerialNumber = "SERIALNUMBER";

		public const string RegistryPartNumber = "PARTNUMBER";

		public const string RegistryManufacturer = "MANUFACTURER";

		public const string RegistryProductNameDesc = "PRODUCTNAMEDESCRIPTION";

		public const string RegistryYoM = "YOM";

		public const string RegistryUserFriendlyName = "USERFRIENDLYNAME";

		public const string RegistryDscString = "DSCSTRING";

		public const string RegistryProductCodeIDString = "PRODUCTCODEIDSTRING";

		public const string RegistryScreenSize = "SCREENSIZE";

		public const string RegistryConnectionType = "CONNECTIONTYPE";

		public const string RegistryAutoPivotStateKey = "AUTOPIVOTVALUE";

		public const string RegistryAutoPivotStateTrueValue = "True";

		public const string RegistryAutoPivotStateFalseValue = "False";

		public const string RegistryAutoPivotVcpKey = "AUTOPIVOTVCP";

		public const string RegistryWatchChangedKey = "WHATCHANGED";

		public const string RegistryPartionValue = "PARTITIONVALUE";

		public const string RegistryPartitionPosition = "PARTITIONPOSITION";

		public const string RegistryFirmwareUpdateHandleFalseValue = "False";

		/// <summary>
		/// This subkey sits under the REG_KEY_NAME path below, one level deeper.
		/// </summary>
		public const string REG_CUSTOM_KEY_NAME = @"Software\IXVEVO\DisplayCenter\CustomPartitions";

		public const string REG_KEY_NAME = @"Software\IXVEVO\DisplayCenter";

		public const string RegistryEulaKey = "EULA";

		public const int RegistryWatchChangedValue = 3;
		#endregion

		public const string RegistryHelperApplicationStartUpKeyKey = "HPDC";

		/// <summary>
		/// This is the Windows Run key. A value placed here under the name at the line above makes
		/// the app start at user logon.
		/// </summary>
		public const string RegistryApplicationStartUpPath = @"Software\Microsoft\Windows\CurrentVersion\Run";

		/// <summary>
		/// Holds the same string as HinchDLLInfoXml further down.
		/// </summary>
		public const string HinchDLLXmlFileName = "HinchDLLInfo.xml";

		/// <summary>
		/// Split characters for scheduler argument text: '~' separates arguments, '#' separates a
		/// VCP code from its value, and '|' separates serial numbers.
		/// </summary>
		public const char SchedulerArgumentSplitter = '~';

		public const char SchedulerVcpCodeAndValueSplitter = '#';

		public const char SchedulerSerialNumberSplitter = '|';

		/// <summary>
		/// These are the element and attribute names ToastHandler looks up in the toast template
		/// XML.
		/// </summary>
		public const string ToastTextElement = "text";

		public const string ToastImageElement = "image";

		public const string ToastImageSourceAttribute = "src";

		public const string BackgroundApplicationName = "IXVEVO Display Center Helper.exe";

		#region FilePaths-Scheduler
		/// <summary>
		/// Both fragments start with a backslash so they can be appended straight to a base folder
		/// path, and FirmwarePath also ends with one so a file name can follow directly.
		/// </summary>
		public const string SchedulerPath = @"\IXVEVO\IXVEVO Display Center\Scheduler";

		public const string FirmwarePath = @"\IXVEVO\Firmware\";
		#endregion

		#region Common Dlls and Exe Path Constants
		/// <summary>
		/// These six file names match the list that Common.GetSchedulerFileNames returns.
		/// </summary>
		public const string EnumTypeDll = "IXVEVO.Displays.Enum.dll";

		public const string DisplayHandlerDll = "IXVEVO.Displays.Display.dll";

		public const string GetSetVcpManagerDll = "IXVEVO.Displays.VcpManager.dll";

		public const string SchedulerAppExe = "HPDM.SchedulerApp.exe";

		public const string SchedulerAppExeConfig = "HPDM.SchedulerApp.exe.config";

		public const string HinchDLLInfoXml = "HinchDLLInfo.xml";
		#endregion

		#region Common Constants Value
		public const int THREE = 3;

		public const int TWO = 2;

		public const int ZERO = 0;

		public const int ONE = 1;

		public const int INVALID = -1;

		public const int VcpExecutionDelay = 200;
		#endregion

		public const string HostInitialStarterSchedulerName = "DisplayInitialServiceTask";

		#region Values
		/// <summary>
		/// "00" is zero as two hex digits, and 0xFF is 255, the largest byte value.
		/// </summary>
		public const string ZeroByteString = "00";

		public const int ByteMaxValue = 0xFF;
		#endregion

		public const string PartitionShiftKey = "PartitionShiftKey";

		/// <summary>
		/// 0x4A is the id of the Windows WM_COPYDATA message, used to pass a block of data between
		/// windows.
		/// </summary>
		public const int CopyDataMessage = 0x4A; //// DECIMAL VALUE 74

		public const string LogRegPath = @"SOFTWARE\IXVEVO";

		#region Logging Constants
		public const string Displays = "Displays";

		public const string LogLevel = "LogLevel";
		#endregion
	}
}
