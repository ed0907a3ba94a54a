// Stand-in for the HMI screen editor's DriverControl base class: the editor itself can't be had.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver.Interface;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>A settings panel: exchanges its controls with the driver's settings.</summary>
	public class DriverControl : UserControl, IDriverControl
	{
		protected DriverAPIs m_api;
		/// <summary>Exchange key to title, for the summary.</summary>
		protected Hashtable m_TitleTbl = new Hashtable();
		/// <summary>The controls exchanged under each key, in the order of the exchange.</summary>
		private readonly Dictionary<string, List<Control>> m_exchanged = new Dictionary<string, List<Control>>();

		public DriverAPIs DriverAPIs
		{
			get { return m_api; }
			set { m_api = value; }
		}

		public string Group { get; set; }

		public virtual uint DoDataExchange(bool bSave)
		{
			return 0;
		}

		public uint UpdateData(bool bSave)
		{
			return DoDataExchange(bSave);
		}

		/// <summary>Loads the panel and gives a line for each titled key: the title and the value shown.</summary>
		public object GetSummary()
		{
			UpdateData(false);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, List<Control>> entry in m_exchanged)
			{
				string title = m_TitleTbl[entry.Key] as string;
				if (title == null)
					continue;
				Control shown = entry.Value.Find(c => !(c is RadioButton) || ((RadioButton)c).Checked);
				if (shown is NumericUpDown)
					lines.Add(title + " : " + ((NumericUpDown)shown).Value);
				else
					lines.Add(title + " : " + (shown == null ? "" : shown.Text));
			}
			return string.Join(Environment.NewLine, lines.ToArray());
		}

		/// <summary>Writes the editor's defaults for the keys this panel exchanges, and shows them when asked.</summary>
		public void SetDefaultValue(bool bShow)
		{
			if (m_exchanged.Count == 0)
				DoDataExchange(false);
			foreach (string key in m_exchanged.Keys)
			{
				string value;
				if (DriverAPIs.Defaults.TryGetValue(key, out value))
					m_api[key] = value;
			}
			if (bShow)
				UpdateData(false);
		}

		public Control ControlGet(string name)
		{
			Control[] found = Controls.Find(name, true);
			return found.Length > 0 ? found[0] : null;
		}

		public void ControlShow(string name, bool bShow)
		{
			ControlGet(name).Visible = bShow;
		}

		/// <summary>A combo shows the choice whose code is stored; saving stores the code of the choice shown.</summary>
		public void DDX_Combo(bool bSave, ComboBox combo, string key, string[] codes)
		{
			Exchanged(key, combo);
			if (!bSave)
				combo.SelectedIndex = Array.IndexOf(codes, m_api[key]);
			else if (combo.SelectedIndex >= 0)
				m_api[key] = codes[combo.SelectedIndex];
		}

		public void DDX_Combo(bool bSave, string name, string key, string[] codes)
		{
			DDX_Combo(bSave, (ComboBox)ControlGet(name), key, codes);
		}

		public void DDX_Text(bool bSave, Control ctrl, string key)
		{
			Exchanged(key, ctrl);
			if (bSave)
			{
				m_api[key] = ctrl.Text;
				return;
			}
			string value = m_api[key] ?? "";
			if (ctrl is NumericUpDown && value.Length > 0)
				((NumericUpDown)ctrl).Value = decimal.Parse(value);
			ctrl.Text = value;
		}

		/// <summary>A radio is checked when its code is stored; saving stores the code of the checked one.</summary>
		public void DDX_Radio(bool bSave, string name, string key, string code)
		{
			RadioButton radio = (RadioButton)ControlGet(name);
			Exchanged(key, radio);
			if (!bSave)
				radio.Checked = m_api[key] == code;
			else if (radio.Checked)
				m_api[key] = code;
		}

		private void Exchanged(string key, Control ctrl)
		{
			List<Control> ctrls;
			if (!m_exchanged.TryGetValue(key, out ctrls))
				m_exchanged[key] = ctrls = new List<Control>();
			if (!ctrls.Contains(ctrl))
				ctrls.Add(ctrl);
		}
	}
}
