using System;
using BradeVel.BaseClasses.EditDriver;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BradeVel.Drivers.FENVILOR.Tests
{
	public class DriverPropertyTests
	{
		[Theory]
		[InlineData("guiportsio", typeof(PortSIOControl))]
		[InlineData("guimachinesio", typeof(MachineSIOControl))]
		[InlineData("guibitdevice", typeof(DeviceControl))]
		[InlineData("guiworddevice", typeof(DeviceControl))]
		[InlineData("guidsystemdevice", typeof(DeviceControl))]
		[InlineData("guiunknown", null)]
		public void NewGUI_gives_the_groups_panel_joined_to_the_driver(string group, Type expected)
		{
			DriverProperty driver = new DriverProperty();
			DriverControl panel = (DriverControl)driver.NewGUI(1, group);
			if (expected == null)
			{
				Assert.Null(panel);
				return;
			}
			Assert.IsType(expected, panel);
			Assert.Equal(group, panel.Group);
			Assert.Same(driver.DriverAPIs(1), panel.DriverAPIs);
		}
	}
}
