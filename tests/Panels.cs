using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BradeVel.Drivers.FENVILOR.Tests
{
	/// <summary>Opens the driver's panels the way the host does, and acts on them as a user would.</summary>
	static class Panels
	{
		public const uint Id = 1;

		public static T Open<T>(DriverProperty driver, string group) where T : DriverControl
		{
			T panel = (T)driver.NewGUI(Id, group);
			panel.UpdateData(false);
			return panel;
		}

		/// <summary>A device panel for a group and model, loaded from a stored address.</summary>
		public static BradeVel.BaseClasses.EditDriver.DeviceControl Device(DriverProperty driver, string group, ushort model, string address)
		{
			driver.DriverAPIs(Id)["dev,model"] = model.ToString();
			driver.DriverAPIs(Id)["dev,address"] = address;
			BradeVel.BaseClasses.EditDriver.DeviceControl panel = (BradeVel.BaseClasses.EditDriver.DeviceControl)driver.NewGUI(Id, group);
			panel.ControlInitialize(group, model, address);
			panel.UpdateData(false);
			return panel;
		}

		public static T Get<T>(DriverControl panel, string name) where T : Control
		{
			return (T)panel.ControlGet(name);
		}

		public static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>Types into a number box as a user does: into its edit box, to be read on the next use.</summary>
		public static void Type(Control upDown, string text)
		{
			upDown.Controls.OfType<TextBox>().Single().Text = text;
			typeof(UpDownBase).GetProperty("UserEdit", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(upDown, true);
		}

		public static ListBox List(Form dialog)
		{
			return (ListBox)dialog.Controls["lbDetail"];
		}

		public static string Tag(object entry)
		{
			return entry.ToString().Split('\t')[0];
		}

		/// <summary>
		/// Clicks the panel's reference button, acts on the dialog while it is open, then cancels it
		/// if it is still open. A message box is closed at once and fails the test.
		/// </summary>
		public static void Reference(DriverControl panel, Action<Form> act)
		{
			Exception error = null;
			bool acted = false;
			Form owner = new Form();
			Timer timer = new Timer { Interval = 20 };
			owner.Controls.Add(panel);
			owner.Show();
			timer.Tick += delegate
			{
				foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f != owner && !(f is ReferenceForm)).ToList())
				{
					error = error ?? new Exception("a message box opened: " + other.GetType() + " " + other.Text);
					other.Close();
				}
				Form dialog = Application.OpenForms.OfType<ReferenceForm>().FirstOrDefault(f => f.Visible);
				if (acted || dialog == null)
					return;
				acted = true;
				try
				{
					act(dialog);
				}
				catch (Exception e)
				{
					error = error ?? e;
				}
				if (dialog.Visible)
					Click(dialog.Controls["btCancel"]);
			};
			timer.Start();
			Click(panel.Controls["bnRef"]);
			timer.Dispose();
			owner.Controls.Remove(panel);
			owner.Dispose();
			if (!acted)
				error = error ?? new Exception("the reference dialog did not open");
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}
	}
}
