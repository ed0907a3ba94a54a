// Stand-in for the HMI screen editor's DriverProperty base class: the editor itself can't be had.
using System.Collections.Generic;
using BradeVel.BaseClasses.EditDriver.Interface;

namespace BradeVel.BaseClasses.EditDriver
{
	/// <summary>What NewGUI hands to the editor.</summary>
	public interface IDriverControl
	{
	}

	public class DriverProperty
	{
		private readonly Dictionary<uint, DriverAPIs> m_apis = new Dictionary<uint, DriverAPIs>();

		/// <summary>The one API object of a driver id, so a summary sees what a panel saved.</summary>
		public DriverAPIs DriverAPIs(uint DriverID)
		{
			DriverAPIs api;
			if (!m_apis.TryGetValue(DriverID, out api))
				m_apis[DriverID] = api = new DriverAPIs();
			return api;
		}

		public virtual IDriverControl NewGUI(uint DriverID, string Group)
		{
			return null;
		}

		/// <summary>1 where the driver gives a panel or a summary for the key, 0 otherwise.</summary>
		public virtual uint InQuiry(uint DriverID, string Key)
		{
			IDriverControl ctrl = NewGUI(DriverID, Key);
			if (ctrl != null)
			{
				((System.IDisposable)ctrl).Dispose();
				return 1;
			}
			return GetPropertySummary(DriverID, Key) != null ? 1u : 0u;
		}

		public virtual object GetPropertySummary(uint DriverID, string strKey)
		{
			return null;
		}

		public virtual object GetPropertyName(uint DriverID)
		{
			return null;
		}

		public virtual object GetPropertyMakerName(uint DriverID)
		{
			return null;
		}
	}
}
