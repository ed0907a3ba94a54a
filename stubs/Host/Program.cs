// Stand-in for the HMI screen editor, which can't be had: it loads the driver's property module
// the way the editor does, opens its panels, and shows the summaries and saved device addresses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using BradeVel.BaseClasses.EditDriver.Interface;

namespace BradeVel.Host
{
	static class Program
	{
		const uint DriverID = 1;
		static readonly string[] Groups = { "guiportsio", "guimachinesio", "guibitdevice", "guiworddevice", "guidsystemdevice" };
		static readonly DriverProperty Driver = new BradeVel.Drivers.FENVILOR.DriverProperty();
		static readonly Dictionary<string, string> Addresses = new Dictionary<string, string>();
		static TextBox Report;

		[STAThread]
		static void Main()
		{
			Form main = new Form { Text = Driver.GetPropertyName(DriverID) + " - " + Driver.GetPropertyMakerName(DriverID), ClientSize = new Size(560, 360) };
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 64 };
			foreach (string group in Groups)
			{
				if (Driver.InQuiry(DriverID, group) != 1)
					continue;
				Button button = new Button { Text = group, AutoSize = true };
				button.Click += delegate { Open(main, group); };
				buttons.Controls.Add(button);
			}
			Report = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
			main.Controls.Add(Report);
			main.Controls.Add(buttons);
			ShowReport();
			Application.Run(main);
		}

		/// <summary>Opens a group's panel in a modal dialog: OK saves it, Cancel does not.</summary>
		static void Open(Form owner, string group)
		{
			DriverControl panel = (DriverControl)Driver.NewGUI(DriverID, group);
			DriverAPIs api = Driver.DriverAPIs(DriverID);
			DeviceControl device = panel as DeviceControl;
			if (device != null)
			{
				string address;
				Addresses.TryGetValue(group, out address);
				api["dev,model"] = api["[node],model"];
				api["dev,address"] = address;
				device.ControlInitialize(group, Convert.ToUInt16(api["dev,model"]), address);
			}
			panel.UpdateData(false);
			using (Form dialog = new Form { Text = group, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
			{
				dialog.ClientSize = new Size(panel.Width + 16, panel.Height + 52);
				panel.Location = new Point(8, 8);
				Button ok = new Button { Text = "OK", Location = new Point(dialog.ClientSize.Width - 168, panel.Bottom + 12) };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(dialog.ClientSize.Width - 84, panel.Bottom + 12) };
				ok.Click += delegate
				{
					if (panel.UpdateData(true) == 0)
						dialog.DialogResult = DialogResult.OK;
				};
				dialog.Controls.AddRange(new Control[] { panel, ok, cancel });
				dialog.CancelButton = cancel;
				dialog.ShowDialog(owner);
			}
			if (device != null)
				Addresses[group] = api["dev,address"];
			ShowReport();
		}

		static void ShowReport()
		{
			string text = "[node,summary]" + Environment.NewLine + Driver.GetPropertySummary(DriverID, "[node,summary]") + Environment.NewLine + Environment.NewLine
				+ "[sio,summary]" + Environment.NewLine + Driver.GetPropertySummary(DriverID, "[sio,summary]") + Environment.NewLine;
			foreach (KeyValuePair<string, string> address in Addresses)
				text += Environment.NewLine + address.Key + " : " + address.Value;
			Report.Text = text;
			Console.WriteLine(text);
			Console.WriteLine();
		}
	}
}
