using System;
using System.Collections.Generic;
using IXVEVO.Displays.Display.DisplayManager;
using Xunit;

namespace IXVEVO.Displays.Display.Tests
{
	/// <summary>
	/// Monitors, capabilities and VCP values.
	/// </summary>
	public class MonitorTests
	{
		/// <summary>
		/// The monitors that a screen shows, with their UIDs; the adapter with no monitor is left out.
		/// </summary>
		[Fact]
		public void GetUidListGivesEachActiveMonitorWithItsUid()
		{
			var expected = new Dictionary<string, string>
			{
				{ "Display 0\\Monitor0", "UID4352" },
				{ "Display 1\\Monitor0", "UID4353" },
			};

			// Only monitors that are shown count, so the adapter without a monitor has no key.
			Assert.Equal(expected, new MonitorDataProcessor().GetUidList());
			Assert.Null(new ScreenObject().GetMonitor("Display 2\\Monitor0"));
		}

		/// <summary>
		/// The capabilities string; an invalid handle gives an empty string.
		/// </summary>
		[Fact]
		public void GetMonitorCapabilitiesReadsTheString()
		{
			Assert.Equal("(prot(monitor)type(lcd)model(IXV2701)cmds(01 02 03 0C E3 F3)vcp(10 60(0F 11) EA)mccs_ver(2.2))", MonitorHandler.GetMonitorCapabilities(new IntPtr(1)));
			// A handle the calls reject gives an empty string, not an exception.
			Assert.Equal(string.Empty, MonitorHandler.GetMonitorCapabilities(new IntPtr(9)));
		}

		/// <summary>
		/// A code's current value and maximum; an invalid handle gives Status false.
		/// </summary>
		[Fact]
		public void GetVcpFeatureReadsCurrentAndMaximum()
		{
			var brightness = MonitorHandler.GetVcpFeature(new IntPtr(2), 0x10);

			Assert.True(brightness.Status);
			Assert.Equal(50, brightness.CurrentValue);
			Assert.Equal(100, brightness.MaxValue);
			// The read fails on that handle, and Status reports it instead of a throw.
			Assert.False(MonitorHandler.GetVcpFeature(new IntPtr(9), 0x10).Status);
		}
	}
}
