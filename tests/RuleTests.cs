/*
 * Pins down the edge cases that the panels and the reference dialog keep. These are how a spin box
 * falls back on bad input, which device types each group and model lists, when the address box
 * locks and when a save is refused. They also cover what replaces a stored address that does not
 * fit, and how the reference dialog fills, searches, selects and cancels. Each InlineData row is
 * one case; panels come from the shared Open and Device helpers, and results are read from the
 * controls and from the driver's API table for Id.
 */
using System.Linq;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using Xunit;
using static BradeVel.Drivers.FENVILOR.Tests.Panels;

namespace BradeVel.Drivers.FENVILOR.Tests
{
	/// <summary>The rules that the panels and the reference dialog rest on.</summary>
	public class RuleTests
	{
		private readonly DriverProperty driver = new DriverProperty();

		/// <summary>
		/// Bad input covers out-of-range values, a non-number and an empty box. From these rows,
		/// the station takes 12 but not 16 or 100, and the timeout refuses 0 and 1000.
		/// </summary>
		[Theory]
		[InlineData("guimachinesio", "udStaNo", "[node],StaNo", "12", "16")]
		[InlineData("guimachinesio", "udStaNo", "[node],StaNo", "12", "100")]
		[InlineData("guimachinesio", "udStaNo", "[node],StaNo", "12", "x")]
		[InlineData("guiportsio", "udTimeout", "[sio],timeout", "9", "0")]
		[InlineData("guiportsio", "udTimeout", "[sio],timeout", "9", "1000")]
		[InlineData("guiportsio", "udRetry", "[sio],retry", "9", "256")]
		[InlineData("guiportsio", "udRetry", "[sio],retry", "9", "-1")]
		[InlineData("guiportsio", "udTxWait", "[sio],txwait", "9", "256")]
		[InlineData("guiportsio", "udTxWait", "[sio],txwait", "9", "")]
		public void A_bad_number_goes_back_to_the_last_good_one_on_save(string group, string box, string key, string good, string bad)
		{
			DriverControl panel = Open<DriverControl>(driver, group);
			Control upDown = panel.ControlGet(box);
			Type(upDown, good);
			Assert.Equal(0u, panel.UpdateData(true));
			Type(upDown, bad);
			// The first save set the last good value. This second save still returns 0, so a bad
			// number is not refused but replaced, in both the table and the box.
			Assert.Equal(0u, panel.UpdateData(true));
			Assert.Equal(good, driver.DriverAPIs(Id)[key]);
			Assert.Equal(good, upDown.Text);
		}

		/// <summary>
		/// The lists grow with the model. Bit model 0 adds MFIN and RSEL to model 1's list, and
		/// word model 2 adds TSEL through STOP after model 1's FLASH. The system group offers only
		/// P.
		/// </summary>
		[Theory]
		[InlineData("guidsystemdevice", 0, "P")]
		[InlineData("guibitdevice", 0, "P PT PTC M IO ALM SV STR ZSTR DEC EXIN HOLD SBK MFIN RSEL")]
		[InlineData("guibitdevice", 1, "P PT PTC M IO ALM SV STR ZSTR DEC EXIN HOLD SBK")]
		[InlineData("guiworddevice", 2, "P PT PTC M IO ALM ZSET ESET PNT EMC JOG TDIN ARST HCL RESET FLASH TSEL STEP TRST STRP ZSTRP STOP")]
		[InlineData("guiworddevice", 1, "P PT PTC M IO ALM ZSET ESET PNT EMC JOG TDIN ARST HCL RESET FLASH")]
		public void The_type_list_follows_the_group_and_model(string group, ushort model, string types)
		{
			DriverControl panel = Device(driver, group, model, null);
			Assert.Equal(types.Split(' '), Get<ComboBox>(panel, "ComboDeviceType").Items.Cast<string>());
		}

		/// <summary>
		/// A type can lock in one group or model and not in another. On model 0, IO locks on the
		/// word panel but takes an address on the bit panel, and EXIN locks on bit model 1 but not
		/// on model 0.
		/// </summary>
		[Theory]
		[InlineData("guiworddevice", 0, "IO", true)]
		[InlineData("guibitdevice", 0, "IO", false)]
		[InlineData("guibitdevice", 1, "EXIN", true)]
		[InlineData("guibitdevice", 0, "EXIN", false)]
		[InlineData("guiworddevice", 0, "JOG", true)]
		[InlineData("guiworddevice", 0, "PTC", false)]
		public void The_address_box_locks_for_a_type_that_takes_no_address(string group, ushort model, string type, bool locked)
		{
			DriverControl panel = Device(driver, group, model, null);
			panel.ControlGet("ComboDeviceType").Text = type;
			Assert.Equal(!locked, panel.ControlGet("EditAddress").Enabled);
			// With the box locked, the save stores the type name alone as the address.
			if (locked)
			{
				Assert.Equal(0u, panel.UpdateData(true));
				Assert.Equal(type, driver.DriverAPIs(Id)["dev,address"]);
			}
		}

		/// <summary>
		/// STR is locked on bit model 0, so its box stays empty. For P the button appends "." to
		/// "5".
		/// </summary>
		[Theory]
		[InlineData("P", "5.")]
		[InlineData("STR", "")]
		public void The_separator_button_adds_to_an_open_address_box_only(string type, string expected)
		{
			DriverControl panel = Device(driver, "guibitdevice", 0, null);
			panel.ControlGet("ComboDeviceType").Text = type;
			if (panel.ControlGet("EditAddress").Enabled)
				panel.ControlGet("EditAddress").Text = "5";
			Click(panel.ControlGet("BtnSep"));
			Assert.Equal(expected, panel.ControlGet("EditAddress").Text);
		}

		/// <summary>
		/// Either input makes UpdateData return uint.MaxValue and leaves the stored P001 as it was.
		/// </summary>
		[Theory]
		[InlineData("")]
		[InlineData("5x")]
		public void Save_refuses_a_missing_address_and_a_device_that_does_not_parse(string address)
		{
			DriverControl panel = Device(driver, "guiworddevice", 0, "P001");
			panel.ControlGet("EditAddress").Text = address;
			Assert.Equal(uint.MaxValue, panel.UpdateData(true));
			Assert.Equal("P001", driver.DriverAPIs(Id)["dev,address"]);
		}

		/// <summary>
		/// The fallback is type P with a zero address in the group's form: "000" for words and
		/// "000.00" for bits. It is written to the table at load time, before any save. MFIN does
		/// not fit bit model 1 because that model's list ends at SBK.
		/// </summary>
		[Theory]
		[InlineData("guiworddevice", 0, "XYZ1", "000", "P000")]
		[InlineData("guibitdevice", 1, "MFIN", "000.00", "P000.00")]
		public void Load_shows_the_default_address_when_the_stored_one_does_not_fit(string group, ushort model, string stored, string shown, string saved)
		{
			DriverControl panel = Device(driver, group, model, stored);
			Assert.Equal("P", panel.ControlGet("ComboDeviceType").Text);
			Assert.Equal(shown, panel.ControlGet("EditAddress").Text);
			Assert.Equal(saved, driver.DriverAPIs(Id)["dev,address"]);
		}

		/// <summary>
		/// Each row gives the tags the list must hold, in order, and the tag that starts selected.
		/// ZSET and SV are selected by their own names, and PT12302 is matched to PT***02.
		/// </summary>
		[Theory]
		[InlineData("guiworddevice", 0, "P001", "P000 P001 P002 P003", "P001")]
		[InlineData("guibitdevice", 0, "P000.01", "P000.00 P000.01 P000.02 P001 P002.00 P002.01 P003", "P000.01")]
		[InlineData("guiworddevice", 1, "ZSET", "IO000 IO001 ZSET ESET PNT EMC JOG TDIN ARST HCL RESET FLASH", "ZSET")]
		[InlineData("guibitdevice", 2, "SV", "IO000.00 IO000.01 IO001.00 SV STR ZSTR DEC EXIN HOLD SBK MFIN RSEL", "SV")]
		[InlineData("guiworddevice", 0, "PT12302", "PT***00 PT***01 PT***02 PT***03", "PT***02")]
		public void The_reference_list_holds_the_types_section_for_the_panels_mode(string group, ushort model, string device, string tags, string selected)
		{
			DriverControl panel = Device(driver, group, model, device);
			Reference(panel, dialog =>
			{
				Assert.Equal(tags.Split(' '), List(dialog).Items.Cast<object>().Select(Tag));
				Assert.Equal(selected, Tag(List(dialog).SelectedItem));
			});
		}

		/// <summary>
		/// The type is what is left of the device once the address is cut off its end: "P000.01"
		/// less "001.00" is "P". A bit tag without a bit part, such as P001, gives "001.00".
		/// Choosing PT***03 while the device is PT12302 gives "12303".
		/// </summary>
		[Theory]
		[InlineData("guibitdevice", "P000.01", "P001", "001.00")]
		[InlineData("guiworddevice", "PT12302", "PT***03", "12303")]
		public void Select_turns_the_chosen_tag_into_the_panels_address(string group, string device, string tag, string address)
		{
			DriverControl panel = Device(driver, group, 0, device);
			Reference(panel, dialog =>
			{
				ListBox list = List(dialog);
				list.SelectedIndex = list.Items.Cast<object>().Select(Tag).ToList().IndexOf(tag);
				Click(dialog.Controls["btSelect"]);
			});
			Assert.Equal(device.Substring(0, device.Length - address.Length), panel.ControlGet("ComboDeviceType").Text);
			Assert.Equal(address, panel.ControlGet("EditAddress").Text);
		}

		[Fact]
		public void Search_wraps_past_the_end_of_the_list()
		{
			// The search starts at P003, the last entry, and wraps to P000. The lowercase "p000"
			// still finds the uppercase tag.
			DriverControl panel = Device(driver, "guiworddevice", 0, "P003");
			Reference(panel, dialog =>
			{
				dialog.Controls["tbSearch"].Text = "p000";
				Click(dialog.Controls["btSearch"]);
				Assert.Equal("P000", Tag(List(dialog).SelectedItem));
			});
		}

		[Fact]
		public void A_device_file_without_the_types_section_gives_an_empty_list_that_Select_leaves()
		{
			// The file has a P section only, while the panel's type is ALM.
			DeviceControl panel = (DeviceControl)Device(driver, "guiworddevice", 0, "P001");
			panel.path = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(panel.path, "[P-SigData]\nP000\tParameter 000\n[P-SigDataEnd]\n");
			panel.strDeviceType = "ALM";
			panel.strAddress = "001";
			ReferenceForm dialog = null;
			// The dialog is built on a pool thread with a ten-second wait. A reading loop that
			// never finds the section then fails the test instead of stopping the run.
			Assert.True(System.Threading.Tasks.Task.Run(() => dialog = new ReferenceForm(panel)).Wait(10000), "the dialog hangs reading the file");
			Assert.Empty(List(dialog).Items);
			// With nothing listed, Select leaves the panel's type and address as they were.
			Click(dialog.Controls["btSelect"]);
			Assert.Equal("ALM", panel.strDeviceType);
			Assert.Equal("001", panel.strAddress);
			System.IO.File.Delete(panel.path);
		}

		[Fact]
		public void Cancel_puts_the_old_type_and_address_back()
		{
			DriverControl panel = Device(driver, "guibitdevice", 0, "SV");
			Reference(panel, dialog =>
			{
				// Selecting a row updates the panel while the dialog is still open. Cancel then
				// restores SV and its empty address.
				List(dialog).SelectedIndex = 0;
				Assert.Equal("IO", panel.ControlGet("ComboDeviceType").Text);
				Click(dialog.Controls["btCancel"]);
			});
			Assert.Equal("SV", panel.ControlGet("ComboDeviceType").Text);
			Assert.Equal("", panel.ControlGet("EditAddress").Text);
		}
	}
}
