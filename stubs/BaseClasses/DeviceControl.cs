// Stand-in for the HMI screen editor's DeviceControl base class: the editor itself can't be had.
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>A device address panel: a type list, an address box and a separator button.</summary>
	public class DeviceControl : DriverControl
	{
		/// <summary>Type code to type name, filled by the driver.</summary>
		protected Hashtable m_Tbl;
		private readonly TextBox m_address;
		private readonly Button m_separator;

		public DeviceControl()
		{
			ComboBox type = new ComboBox { Name = "ComboDeviceType", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(8, 8), Width = 80 };
			m_address = new TextBox { Name = "EditAddress", Location = new Point(94, 8), Width = 90 };
			m_separator = new Button { Name = "BtnSep", Location = new Point(190, 7), Size = new Size(28, 23) };
			m_separator.Click += delegate { AddAddressString(m_separator.Text); };
			Controls.AddRange(new Control[] { type, m_address, m_separator });
		}

		public virtual void ControlInitialize(string strGroup, ushort usModel, string strAddress)
		{
		}

		public void SetSeparator(string strSeparator)
		{
			m_separator.Text = strSeparator;
		}

		/// <summary>Adds the text to the address box.</summary>
		public virtual void AddAddressString(string strAdd)
		{
			m_address.AppendText(strAdd);
		}
	}
}
