/*
 * Supplies a driver's property information: it builds the settings control for a requested group
 * and answers summary, name and maker-name queries. NewGUI maps a group string to a control, then
 * hands it the driver's APIs and its group. GetPropertySummary reuses NewGUI for two summary keys
 * and returns that control's summary. The name and maker name come from a string resource named
 * after the namespace.
 */
using System;
using System.Resources;
using System.Text;
using System.Reflection;

namespace BradeVel.Drivers.FENVILOR {
	/// <summary>
	/// EditDriver sample port SIO property.
	/// </summary>
	public class DriverProperty : BradeVel.BaseClasses.EditDriver.DriverProperty {
		/// <summary> 
		/// Create EditDriver sample port SIO property.
		/// </summary>
		public DriverProperty( ) {
		}

		/// <summary>
		/// The bit, word and system device groups all get a DeviceControl; any other group string,
		/// including null, matches no branch.
		/// </summary>
		public override BradeVel.BaseClasses.EditDriver.IDriverControl NewGUI( uint DriverID, string Group ) {
			BradeVel.BaseClasses.EditDriver.IDriverControl ctrl = null;

            if (Group == "guiportsio") {
                ctrl = new PortSIOControl();
            }
            else if (Group == "guimachinesio") {
                ctrl = new MachineSIOControl();
            }
            else if (Group == "guibitdevice") {
                ctrl = new DeviceControl();
            }
            else if (Group == "guiworddevice") {
                ctrl = new DeviceControl();
            }

            else if (Group == "guidsystemdevice") {
                ctrl = new DeviceControl();
            }
			// Unknown groups return null here, before the casts below, so no APIs are fetched for
			// them.
			if (ctrl == null) return null;
			( ctrl as BradeVel.BaseClasses.EditDriver.DriverControl ).DriverAPIs = this.DriverAPIs( DriverID );
			( ctrl as BradeVel.BaseClasses.EditDriver.DriverControl ).Group = Group;
			return ctrl;
		}
        /// <summary>
        ///   Checks whether Driver function is a supported property as property of driver function.
        /// </summary>
        /// <param name="DriverID">Driver system ID.</param>
        /// <param name="Key">Item string.</param>
        /// <returns>1:OK  other:error.</returns>
        public override uint InQuiry( uint DriverID, string Key ) {
            return base.InQuiry(DriverID, Key);
        }

		/// <summary>
		/// Each call builds a fresh control just to read its summary, so the result comes from that
		/// control's own state.
		/// </summary>
		public override object GetPropertySummary( uint DriverID, string strKey ) {
			BradeVel.BaseClasses.EditDriver.DriverControl pGUI = null;
			switch ( strKey )
            {
			    // "[node,summary]" uses the machine control and "[sio,summary]" the port control;
			    // any other key leaves pGUI null and returns null.
			    case "[node,summary]": 
					pGUI = NewGUI( DriverID, "guimachinesio" ) as BradeVel.BaseClasses.EditDriver.DriverControl;
					break;
				case "[sio,summary]":
					pGUI = NewGUI( DriverID, "guiportsio" ) as BradeVel.BaseClasses.EditDriver.DriverControl;
					break;
			}
			if ( pGUI == null ) return null;
			return pGUI.GetSummary( );
		}		

		public override object GetPropertyName(uint DriverID) 
		{
			// The base name comes from the runtime type's namespace, so a subclass in another
			// namespace looks up a different resource.
			string resourcesPath = string.Format("{0}.String", GetType().Namespace);
			ResourceManager stringResource = new ResourceManager(resourcesPath,Assembly.GetExecutingAssembly());
			return stringResource.GetString("Name");
		}
		
		public override object GetPropertyMakerName(uint DriverID) 
		{
			string resourcesPath = string.Format("{0}.String", GetType().Namespace);
			ResourceManager stringResource = new ResourceManager(resourcesPath,Assembly.GetExecutingAssembly());
			return stringResource.GetString("Makername");
		}
	}
}
