// Stand-in for the HMI screen editor's driver API object: the driver's settings, and the
// driver runtime's device conversion. The editor itself can't be had.
using System.Collections.Generic;
using System.Globalization;

namespace BradeVel.BaseClasses.EditDriver.Interface
{
	public class DriverAPIs
	{
		/// <summary>The editor's defaults: the fallbacks of the panels and the first choice of every other setting.</summary>
		internal static readonly Dictionary<string, string> Defaults = new Dictionary<string, string>
		{
			{ "[sio],siotype", "1" }, { "[sio],speed", "0024" }, { "[sio],length", "1" },
			{ "[sio],parity", "1" }, { "[sio],stop", "1" }, { "[sio],flow", "1" },
			{ "[sio],timeout", "3" }, { "[sio],retry", "2" }, { "[sio],txwait", "0" },
			{ "[node],model", "0" }, { "[node],StaNo", "0" },
		};

		/// <summary>The driver's device type codes.</summary>
		private static readonly Dictionary<string, ushort> Types = new Dictionary<string, ushort>
		{
			{ "P", 128 }, { "PT", 129 }, { "PTC", 145 }, { "M", 130 }, { "IO", 131 }, { "ALM", 132 },
			{ "SV", 224 }, { "STR", 225 }, { "ZSTR", 226 }, { "DEC", 227 }, { "EXIN", 228 },
			{ "HOLD", 229 }, { "SBK", 230 }, { "MFIN", 231 }, { "RSEL", 234 },
			{ "TDIN", 96 }, { "ARST", 97 }, { "HCL", 98 }, { "RESET", 99 }, { "FLASH", 100 },
			{ "ZSET", 101 }, { "ESET", 102 }, { "PNT", 103 }, { "EMC", 104 }, { "JOG", 105 },
			{ "TSEL", 106 }, { "STEP", 107 }, { "TRST", 108 }, { "STRP", 109 }, { "ZSTRP", 110 }, { "STOP", 111 },
		};

		private readonly Dictionary<string, string> m_values = new Dictionary<string, string>(Defaults);

		public string this[string key]
		{
			get { string value; return m_values.TryGetValue(key, out value) ? value : null; }
			set { m_values[key] = value; }
		}

		/// <summary>
		/// Reads "type letters, decimal address[.bit]" into a device item: byte 0 is 1 when there is
		/// an address, byte 1 the bit, bytes 2-3 the type code and bytes 4-5 the address, little-endian.
		/// </summary>
		/// <returns>0 on success.</returns>
		public int StringToDeviceItem(ushort model, string device, ref byte[] buf, bool bit)
		{
			if (device == null)
				return 1;
			int i = 0;
			while (i < device.Length && device[i] >= 'A' && device[i] <= 'Z')
				i++;
			ushort type;
			if (!Types.TryGetValue(device.Substring(0, i), out type))
				return 1;
			string address = device.Substring(i), bitText = null;
			int dot = bit ? address.IndexOf('.') : -1;
			if (dot >= 0)
			{
				bitText = address.Substring(dot + 1);
				address = address.Substring(0, dot);
			}
			ushort number = 0;
			byte bitNo = 0;
			if (address.Length > 0 && !ushort.TryParse(address, NumberStyles.None, CultureInfo.InvariantCulture, out number))
				return 2;
			if (bitText != null && (address.Length == 0 || !byte.TryParse(bitText, NumberStyles.None, CultureInfo.InvariantCulture, out bitNo) || bitNo > 15))
				return 3;
			buf = new byte[] { (byte)(address.Length > 0 ? 1 : 0), bitNo, (byte)type, (byte)(type >> 8), (byte)number, (byte)(number >> 8) };
			return 0;
		}

		/// <summary>Prints a device item in the driver's notation: "P005", or "P005.03" for a bit.</summary>
		/// <returns>0 on success.</returns>
		public int DeviceItemToString(ushort model, byte[] buf, ref string device, bool bit)
		{
			if (buf == null || buf.Length < 6)
				return 1;
			ushort type = (ushort)(buf[2] | (buf[3] << 8));
			foreach (KeyValuePair<string, ushort> entry in Types)
			{
				if (entry.Value != type)
					continue;
				device = entry.Key;
				if (buf[0] != 0)
				{
					device += ((ushort)(buf[4] | (buf[5] << 8))).ToString("000");
					if (bit)
						device += "." + buf[1].ToString("00");
				}
				return 0;
			}
			return 1;
		}

		/// <summary>The model's default address for a device group (0 system, 1 bit, 2 word): P, address 0.</summary>
		public int GetDefaultAddress(ushort model, byte devType, ref byte[] buf)
		{
			return StringToDeviceItem(model, "P0", ref buf, devType == 1);
		}
	}
}
