/*
 * Drives the driver's property module the way the editor does and checks each result. Every test
 * opens a panel by group name through the shared Panels helpers, sets its controls and saves with
 * UpdateData(true). It then reads the driver's API table for Id, or opens a second panel to see
 * that loading gives back what was saved. The table holds the driver's stored codes rather than
 * the shown text, so several asserts show how one maps to the other.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using BradeVel.BaseClasses.EditDriver.Interface;
using Xunit;
using static BradeVel.Drivers.FENVILOR.Tests.Panels;

namespace BradeVel.Drivers.FENVILOR.Tests
{
	/// <summary>Each thing the driver gives the editor, through DriverProperty as the editor calls it.</summary>
	public class DriverPropertyTests
	{
		/// <summary>
		/// xUnit makes a new class instance for each test, so each test has its own DriverProperty.
		/// </summary>
		private readonly DriverProperty driver = new DriverProperty();

		/// <summary>
		/// Read again on each use. The Assert.Same below shows that DriverAPIs gives one table per
		/// id, which is why values a panel saves can be read here.
		/// </summary>
		private DriverAPIs Api
		{
			get { return driver.DriverAPIs(Id); }
		}

		[Theory]
		[InlineData("guiportsio", typeof(PortSIOControl))]
		[InlineData("guimachinesio", typeof(MachineSIOControl))]
		[InlineData("guibitdevice", typeof(DeviceControl))]
		[InlineData("guiworddevice", typeof(DeviceControl))]
		[InlineData("guidsystemdevice", typeof(DeviceControl))]
		[InlineData("guiunknown", null)]
		public void NewGUI_gives_the_groups_panel_joined_to_the_driver(string group, Type expected)
		{
			// A cast of null gives null, so the unknown group reaches the null check instead of
			// failing here.
			DriverControl panel = (DriverControl)driver.NewGUI(Id, group);
			if (expected == null)
			{
				Assert.Null(panel);
				return;
			}
			Assert.IsType(expected, panel);
			Assert.Equal(group, panel.Group);
			// Same, not Equal: the panel must write into the driver's own table, not into a copy
			// of it.
			Assert.Same(Api, panel.DriverAPIs);
		}

		[Fact]
		public void Name_and_maker_come_from_the_String_resources()
		{
			Assert.Equal("FENVILOR SIO", driver.GetPropertyName(Id));
			Assert.Equal("FENVILOR", driver.GetPropertyMakerName(Id));
		}

		[Theory]
		[InlineData("guibitdevice", true)]
		[InlineData("[sio,summary]", true)]
		[InlineData("[dev,summary]", false)]
		public void InQuiry_answers_1_for_a_key_the_driver_offers(string key, bool offered)
		{
			// "[dev,summary]" does not answer 1, and the summary test below gets null for that
			// key.
			Assert.Equal(offered, driver.InQuiry(Id, key) == 1);
		}

		[Fact]
		public void Port_panel_saves_and_loads_every_sio_setting()
		{
			PortSIOControl panel = Open<PortSIOControl>(driver, "guiportsio");
			ComboBox speed = Get<ComboBox>(panel, "cbSpeed");
			Assert.Equal(new[] { "2400", "4800", "9600", "19200", "38400", "57600", "115200" }, speed.Items.Cast<string>());
			// The station row is hidden on the port panel.
			Assert.False(panel.ControlGet("udStation").Visible);
			Button bnDefault = Get<Button>(panel, "bnDefault");
			// The Default button's right and bottom edges meet the panel's size, so the panel ends
			// exactly at that button.
			Assert.Equal(new Point(panel.Width, panel.Height), new Point(bnDefault.Right, bnDefault.Bottom));

			string[] radios = { "rdRS422_4", "rdLength8", "rdParityOdd", "rdStop2", "rdFlowEr" };
			foreach (string radio in radios)
				Get<RadioButton>(panel, radio).Checked = true;
			speed.SelectedIndex = 6;
			Type(panel.ControlGet("udTimeout"), "127");
			Type(panel.ControlGet("udRetry"), "0");
			Type(panel.ControlGet("udTxWait"), "255");
			Assert.Equal(0u, panel.UpdateData(true));
			string[] keys = { "siotype", "speed", "length", "parity", "stop", "flow", "timeout", "retry", "txwait" };
			// Choices are saved as codes. The second radio of a group is saved as "2" and the
			// third as "4". The speed is saved as the rate over 100, so 115200 gives "1152". The
			// spin boxes are saved as their plain numbers.
			Assert.Equal(new[] { "4", "1152", "2", "4", "2", "4", "127", "0", "255" }, keys.Select(key => Api["[sio]," + key]));

			PortSIOControl loaded = Open<PortSIOControl>(driver, "guiportsio");
			Assert.All(radios, radio => Assert.True(Get<RadioButton>(loaded, radio).Checked));
			// Loading turns "1152" back into the listed rate.
			Assert.Equal("115200", loaded.ControlGet("cbSpeed").Text);
			Assert.Equal(new[] { 127m, 0m, 255m }, new[] { "udTimeout", "udRetry", "udTxWait" }.Select(name => Get<NumericUpDown>(loaded, name).Value));
		}

		[Fact]
		public void Machine_panel_saves_loads_and_restores_its_defaults()
		{
			MachineSIOControl panel = Open<MachineSIOControl>(driver, "guimachinesio");
			ComboBox series = Get<ComboBox>(panel, "comSeries");
			Assert.Equal(new[] { "Si2", "CutyAxis2", "CutyAxis3" }, series.Items.Cast<string>());
			series.SelectedIndex = 2;
			Type(panel.ControlGet("udStaNo"), "15");
			Assert.Equal(0u, panel.UpdateData(true));
			// The series is saved as its list index: CutyAxis3 is at index 2.
			Assert.Equal("2", Api["[node],model"]);
			Assert.Equal("15", Api["[node],StaNo"]);

			MachineSIOControl loaded = Open<MachineSIOControl>(driver, "guimachinesio");
			Assert.Equal("CutyAxis3", loaded.ControlGet("comSeries").Text);
			Assert.Equal(15m, Get<NumericUpDown>(loaded, "udStaNo").Value);
			// Default resets the controls to Si2 and 0 and writes both to the table at once, with
			// no UpdateData call.
			Click(loaded.ControlGet("btDefault"));
			Assert.Equal("Si2", loaded.ControlGet("comSeries").Text);
			Assert.Equal(0m, Get<NumericUpDown>(loaded, "udStaNo").Value);
			Assert.Equal(new[] { "0", "0" }, new[] { Api["[node],model"], Api["[node],StaNo"] });
		}

		[Fact]
		public void Summaries_show_each_titled_setting_as_its_panel_shows_it()
		{
			Api["[node],model"] = "1";
			Api["[node],StaNo"] = "7";
			// Leading zeros in the speed code drop on the way to the summary, so "0096" shows as
			// 9600. Parity "2" shows as Even and model "1" as CutyAxis2, the same codes the panels
			// save.
			Api["[sio],speed"] = "0096";
			Api["[sio],parity"] = "2";
			Assert.Equal("Series : CutyAxis2" + Environment.NewLine + "Station number : 7", driver.GetPropertySummary(Id, "[node,summary]"));
			string port = (string)driver.GetPropertySummary(Id, "[sio,summary]");
			Assert.Contains("Speed (bps) : 9600", port);
			Assert.Contains("Parity : Even", port);
			// Timeout is never set here, so 3 is the value the summary gives before any save.
			Assert.Contains("Timeout (s) : 3", port);
			Assert.Null(driver.GetPropertySummary(Id, "[dev,summary]"));
		}

		[Fact]
		public void Device_panel_saves_the_drivers_notation_and_loads_it_back()
		{
			DriverControl panel = Device(driver, "guiworddevice", 0, null);
			panel.ControlGet("ComboDeviceType").Text = "P";
			panel.ControlGet("EditAddress").Text = "5";
			Assert.Equal(0u, panel.UpdateData(true));
			// The saved address is the type followed by the number padded to three digits: P and 5
			// give "P005".
			Assert.Equal("P005", Api["dev,address"]);

			DriverControl loaded = Device(driver, "guiworddevice", 0, "P005");
			Assert.Equal("P", loaded.ControlGet("ComboDeviceType").Text);
			// Loading splits "P005" back into type "P" and the padded number.
			Assert.Equal("005", loaded.ControlGet("EditAddress").Text);
		}

		[Fact]
		public void Reference_dialog_Select_writes_the_chosen_device_into_the_panel()
		{
			DriverControl panel = Device(driver, "guiworddevice", 0, "P001");
			Reference(panel, dialog =>
			{
				ListBox list = List(dialog);
				// The dialog opens with the panel's current device selected. Index 3 is P003,
				// which Select splits into type and address before the save.
				Assert.Equal("P001", Tag(list.SelectedItem));
				list.SelectedIndex = 3;
				Click(dialog.Controls["btSelect"]);
			});
			Assert.Equal("P", panel.ControlGet("ComboDeviceType").Text);
			Assert.Equal("003", panel.ControlGet("EditAddress").Text);
			Assert.Equal(0u, panel.UpdateData(true));
			Assert.Equal("P003", Api["dev,address"]);
		}
	}
}
