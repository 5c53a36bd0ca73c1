using System;
using System.IO;
using System.Threading.Tasks;
using IXVEVO.Displays.DigitalSignature;
using IXVEVO.Displays.Display.Util;
using IXVEVO.Displays.Display.VCPManager;
using IXVEVO.Displays.Enum;
using IXVEVO.Displays.VcpManager;
using Xunit;

namespace IXVEVO.Displays.Display.Tests
{
	/// <summary>
	/// Plug-ins and display features on the monitor of handle 1.
	/// </summary>
	public class VcpTests
	{
		/// <summary>
		/// Physical monitor handle.
		/// </summary>
		private readonly IntPtr monitor = new IntPtr(1);

		/// <summary>
		/// Logger of the handler.
		/// </summary>
		private readonly RecordingLogger logger = new RecordingLogger();

		/// <summary>
		/// Handler under test.
		/// </summary>
		private readonly VcpHandler handler;

		/// <summary>
		/// Initializes a new instance of the <see cref="VcpTests"/> class.
		/// </summary>
		public VcpTests()
		{
			// xUnit builds a new instance per test, so each test starts with an empty logger.
			this.handler = new VcpHandler(new DllLoader(this.logger), this.logger);
		}

		/// <summary>
		/// The signed plug-ins load, and a model that the XML does not list gets its group's Default.
		/// </summary>
		[Fact]
		public void DllLoaderPicksTheDefaultManagerOfTheGroup()
		{
			var loader = new DllLoader(this.logger);

			// true picks the IXVEVO group. "IXV9999" is not in the XML, so the group's default
			// manager is returned.
			Assert.IsType<IxvevoVcpManager>(loader.GetClassInstance(true, "IXV9999"));
			Assert.IsType<DefaultVcpManager>(loader.GetClassInstance(false, "IXV9999"));
		}

		/// <summary>
		/// A listed class that the plug-in does not hold is logged, and the plug-ins listed after it still load.
		/// </summary>
		[Fact]
		public void DllLoaderGoesOnPastAClassThatIsNotFound()
		{
			var xmlPath = Path.Combine(Path.GetDirectoryName(typeof(DllLoader).Assembly.Location), Constants.HinchDLLXmlFileName);
			var xml = File.ReadAllText(xmlPath);
			// The entry is placed first, naming a class the plug-in lacks, so every listed entry
			// comes after it.
			File.WriteAllText(xmlPath, xml.Replace("<DllCollection>", "<DllCollection><dll Manufacturer=\"IXVEVO\" Model=\"IXV2701\"><name>IXVEVO.Displays.VcpManager.dll</name><class>IXVEVO.Displays.VcpManager.Missing</class></dll>"));

			try
			{
				Assert.IsType<IxvevoVcpManager>(new DllLoader(this.logger).GetClassInstance(true, "IXV9999"));
				Assert.NotEmpty(this.logger.Exceptions);
			}
			finally
			{
				// The file is restored in finally, so other tests read the unedited XML even if
				// this one fails.
				File.WriteAllText(xmlPath, xml);
			}
		}

		/// <summary>
		/// An unsigned file, and a signed file changed after signing, fail the signature check; the failure is logged.
		/// </summary>
		[Fact]
		public void CheckSignatureRefusesUnsignedAndChangedFiles()
		{
			var checker = new DigitalSignatureChecker(this.logger);
			// DllLoader's assembly is unsigned, so CreateFromSignedFile throws and the exception
			// is logged.
			Assert.False(checker.CheckSignature(typeof(DllLoader).Assembly.Location));
			Assert.NotEmpty(this.logger.Exceptions);

			var changed = Path.GetTempFileName();
			var file = File.ReadAllBytes(typeof(BaseVcpManager).Assembly.Location);
			// Flipping one bit a third of the way in keeps the file size but changes the digest.
			file[file.Length / 3] ^= 1;
			File.WriteAllBytes(changed, file);
			Assert.False(checker.CheckSignature(changed));
			File.Delete(changed);
		}

		/// <summary>
		/// A plain value; a negative value gives false and changes nothing.
		/// </summary>
		[Fact]
		public void BrightnessIsSetAndReadBack()
		{
			Assert.True(this.handler.ExecuteSetVcp(VcpFunction.Brightness, 30, false, "IXV2701", this.monitor));
			// A negative value is refused, so the read below still gives 30.
			Assert.False(this.handler.ExecuteSetVcp(VcpFunction.Brightness, -1, false, "IXV2701", this.monitor));

			Assert.Equal(30, this.handler.ExecuteGetVcp(VcpFunction.Brightness, false, "IXV2701", this.monitor, out var maximum, out var status));
			Assert.Equal(100, maximum);
			Assert.True(status);
		}

		/// <summary>
		/// A fixed value goes out by its SubVcpFunction and comes back as it.
		/// </summary>
		[Fact]
		public void InputSourceIsSetAndReadBackAsSubVcpFunction()
		{
			// The enum's ordinal is passed as the value, and the manager maps it to the VCP value.
			Assert.True(this.handler.ExecuteSetVcp(VcpFunction.InputSource, (int)SubVcpFunction.Hdmi1, false, "IXV2701", this.monitor));

			Assert.Equal(SubVcpFunction.Hdmi1, (SubVcpFunction)this.handler.ExecuteGetVcp(VcpFunction.InputSource, false, "IXV2701", this.monitor, out _, out var status));
			Assert.True(status);
		}

		/// <summary>
		/// A value behind a subcode, on an IXVEVO display only.
		/// </summary>
		[Fact]
		public void PartitionValueIsSetAndReadBackThroughItsSubcode()
		{
			Assert.True(this.handler.ExecuteSetVcp(VcpFunction.PartitionValue, 4, true, "IXV2701", this.monitor));

			Assert.Equal(4, this.handler.ExecuteGetVcp(VcpFunction.PartitionValue, true, "IXV2701", this.monitor, out _, out var status));
			Assert.True(status);
			// Without the IXVEVO flag the subcode feature is not found: -1 comes back with status
			// false.
			Assert.Equal(-1, this.handler.ExecuteGetVcp(VcpFunction.PartitionValue, false, "IXV2701", this.monitor, out _, out status));
			Assert.False(status);
		}

		/// <summary>
		/// The string behind a subcode, read four characters at a time.
		/// </summary>
		/// <returns>The test.</returns>
		[Fact]
		public async Task ReadStringValueOfVcpGivesTheWholeString()
		{
			// The string is read four characters per call and joined.
			Assert.Equal("1,2,3,4,6", await this.handler.ReadStringValueOfVcp(VcpFunction.AvailablePartitions, true, "IXV2701", this.monitor));
		}
	}
}
