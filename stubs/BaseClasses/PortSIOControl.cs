// Stand-in for the HMI screen editor's PortSIOControl base class: the editor itself can't be had.
using System.Drawing;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>The serial port panel: one radio group or box a "[sio]" setting.</summary>
	public class PortSIOControl : DriverControl
	{
		private int m_top = 8;

		public PortSIOControl()
		{
			Radios("siotype", "Interface", "rdRS232c", "RS-232C", "rdRS422_2", "RS-422 2-wire", "rdRS422_4", "RS-422 4-wire");
			Row("speed", "Speed (bps)", new ComboBox { Name = "cbSpeed", DropDownStyle = ComboBoxStyle.DropDownList });
			Radios("length", "Data length", "rdLength7", "7 bits", "rdLength8", "8 bits");
			Radios("parity", "Parity", "rdParityNone", "None", "rdParityEven", "Even", "rdParityOdd", "Odd");
			Radios("stop", "Stop bits", "rdStop1", "1 bit", "rdStop2", "2 bits");
			Radios("flow", "Flow control", "rdFlowNone", "None", "rdFlowXONXOFF", "XON/XOFF", "rdFlowEr", "ER");
			Row("timeout", "Timeout (s)", UpDown("udTimeout"));
			Row("retry", "Retry", UpDown("udRetry"));
			Row("txwait", "Send wait (ms)", UpDown("udTxWait"));
			Row(null, "Station", UpDown("udStation")).Name = "lbStation";
			Button bnDefault = new Button { Name = "bnDefault", Text = "Default", Location = new Point(8, m_top) };
			bnDefault.Click += delegate { SetDefaultValue(true); };
			Controls.Add(bnDefault);
		}

		private static NumericUpDown UpDown(string name)
		{
			return new NumericUpDown { Name = name, Maximum = 255, Width = 70 };
		}

		private Label Row(string key, string title, Control ctrl)
		{
			Label label = new Label { Text = title, Location = new Point(8, m_top + 3), AutoSize = true };
			ctrl.Location = new Point(130, m_top);
			Controls.Add(label);
			Controls.Add(ctrl);
			if (key != null)
				m_TitleTbl["[sio]," + key] = title;
			m_top += 28;
			return label;
		}

		private void Radios(string key, string title, params string[] namesAndTexts)
		{
			GroupBox box = new GroupBox { Text = title, Location = new Point(8, m_top), Size = new Size(384, 44) };
			for (int i = 0; i < namesAndTexts.Length; i += 2)
				box.Controls.Add(new RadioButton { Name = namesAndTexts[i], Text = namesAndTexts[i + 1], Location = new Point(10 + 60 * i, 16), Size = new Size(116, 22) });
			Controls.Add(box);
			m_TitleTbl["[sio]," + key] = title;
			m_top += 50;
		}
	}
}
