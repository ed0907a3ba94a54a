/*
 * Two driver editor panels live here: a device-address picker and a serial-port settings panel.
 * DeviceControl fills a combo box with device-type prefixes for its group (system, bit or word)
 * and keeps a table from device-type code to prefix. Its DoDataExchange sends "prefix + address"
 * through m_api's StringToDeviceItem and DeviceItemToString, reads the type code back from the
 * encoded bytes to find the prefix, and then splits the result back into the two controls.
 * ControlInitialize has to run before DoDataExchange, because while the table is empty every
 * exchange fails. PortSIOControl binds radio buttons, a baud-rate combo and three numeric fields
 * to "[sio]" keys, and puts back the last accepted number when an entry is out of range or will
 * not parse.
 */
using System;
using System.Reflection;
using System.IO;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;

using BradeVel.BaseClasses;
using BradeVel.BaseClasses.EditDriver;
using BradeVel.BaseClasses.EditDriver.Interface;

namespace BradeVel.Drivers.FENVILOR
{
	/// <summary>
	/// DeviceControl の概要の説明です。
	/// </summary>
	public class DeviceControl : BradeVel.BaseClasses.EditDriver.DeviceControl
	{
		/// <summary>
		/// Full path of the reference data file, built in bnRef_Click.
		/// </summary>
		public string	path;						//パス十
		public string	strDeviceType;
		public string	strAddress;
		public bool		bBitDevice;
		/// <summary>
		/// Static, so every instance shares it; bnRef_Click sets it, and while it is set
		/// DeviceControl_Paint writes strDeviceType and strAddress back into the controls.
		/// </summary>
		public static bool bPaint;					//参照ボタンからコントロール再表示したかどうかのフラグ。
		private Button bnRef;
		/// <summary>
		/// Text the address box held when it last lost focus; it is restored when the user picks a
		/// type that takes an address.
		/// </summary>
		public string	strOldAddressValue = "0";	//直前に選択されていたアドレス

		/// <summary>
		/// Group string passed to ControlInitialize; the IO, WRG, OEC and OD types need no address
		/// only when this is "guiworddevice".
		/// </summary>
		private string strAccessType;				//使用している(ワード、ビット)
		/// <summary>
		/// Model passed to ControlInitialize; it chooses the reference file and decides whether
		/// EXIN and STEPPN take an address.
		/// </summary>
		private ushort		usModelSeries;

		private System.ComponentModel.Container components = null;
		private ComboBox ComboDeviceType;
		private TextBox EditAddress;
		private ResourceManager m_resxString;		//resxファイルにアクセス

		public DeviceControl()
		{
			// この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();

			// Maps an int device-type code to its prefix string; it starts empty here and is
			// filled by ControlInitialize.
			m_Tbl = new Hashtable();

			// コントロールを取得
			ComboDeviceType = (ComboBox)ControlGet("ComboDeviceType");
			EditAddress = (TextBox)ControlGet("EditAddress");

			// イベントハンドラ登録
			ComboDeviceType.SelectedIndexChanged += new EventHandler(ComboDeviceType_SelectedIndexChanged);

			// EditAddressLostFocusイベント登録
			EditAddress.LostFocus += new EventHandler(EditAddress_LostFocus);
			// Supplies the data folder name and the warning texts used by bnRef_Click.
			m_resxString = new ResourceManager("BradeVel.Drivers.FENVILOR.String",
				Assembly.GetExecutingAssembly());

		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviceControl));
			this.bnRef = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// bnRef
			// 
			this.bnRef.AccessibleDescription = ((string)(resources.GetObject("bnRef.AccessibleDescription")));
			this.bnRef.AccessibleName = ((string)(resources.GetObject("bnRef.AccessibleName")));
			this.bnRef.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bnRef.Anchor")));
			this.bnRef.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnRef.BackgroundImage")));
			this.bnRef.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bnRef.Dock")));
			this.bnRef.Enabled = ((bool)(resources.GetObject("bnRef.Enabled")));
			this.bnRef.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bnRef.FlatStyle")));
			this.bnRef.Font = ((System.Drawing.Font)(resources.GetObject("bnRef.Font")));
			this.bnRef.Image = ((System.Drawing.Image)(resources.GetObject("bnRef.Image")));
			this.bnRef.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnRef.ImageAlign")));
			this.bnRef.ImageIndex = ((int)(resources.GetObject("bnRef.ImageIndex")));
			this.bnRef.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bnRef.ImeMode")));
			this.bnRef.Location = ((System.Drawing.Point)(resources.GetObject("bnRef.Location")));
			this.bnRef.Name = "bnRef";
			this.bnRef.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bnRef.RightToLeft")));
			this.bnRef.Size = ((System.Drawing.Size)(resources.GetObject("bnRef.Size")));
			this.bnRef.TabIndex = ((int)(resources.GetObject("bnRef.TabIndex")));
			this.bnRef.Text = resources.GetString("bnRef.Text");
			this.bnRef.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnRef.TextAlign")));
			this.bnRef.Visible = ((bool)(resources.GetObject("bnRef.Visible")));
			this.bnRef.Click += new System.EventHandler(this.bnRef_Click);
			// 
			// DeviceControl
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.bnRef);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "DeviceControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.DeviceControl_Paint);
			this.Controls.SetChildIndex(this.bnRef, 0);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Adds each prefix to the combo and records its code in m_Tbl, so a code decoded later
		/// maps to text the combo can show. Calling this twice adds the combo items again, while
		/// table keys are simply overwritten. An unknown group leaves both empty.
		/// </summary>
		public override void ControlInitialize(string strGroup,ushort usModel,string strAddress)
		{
			strAccessType=strGroup;				//使用状態を退避
			usModelSeries = usModel;
			switch(strGroup)
			{
				case "guidsystemdevice":			//システム
					// The system group hides the separator button and offers only P.
					ControlShow("BtnSep",false);
					ComboDeviceType.Items.Add("P");
					m_Tbl[128]="P";
					break;

				case "guibitdevice":				//ビット
					// Bit addresses use "." between their parts, as in the "000.00" default that
					// DeviceControl_Paint writes.
					SetSeparator(".");

					ComboDeviceType.Items.Add("P");
					m_Tbl[128]="P";

					ComboDeviceType.Items.Add("PT");
					m_Tbl[129]="PT";

					ComboDeviceType.Items.Add("PTC");
					m_Tbl[145]="PTC";

					ComboDeviceType.Items.Add("M");
					m_Tbl[130]="M";

					ComboDeviceType.Items.Add("IO");
					m_Tbl[131]="IO";

					ComboDeviceType.Items.Add("ALM");
					m_Tbl[132]="ALM";

					ComboDeviceType.Items.Add("SV");
					m_Tbl[224]="SV";

					ComboDeviceType.Items.Add("STR");
					m_Tbl[225]="STR";

					ComboDeviceType.Items.Add("ZSTR");
					m_Tbl[226]="ZSTR";

					ComboDeviceType.Items.Add("DEC");
					m_Tbl[227]="DEC";

					ComboDeviceType.Items.Add("EXIN");
					m_Tbl[228]="EXIN";

					ComboDeviceType.Items.Add("HOLD");
					m_Tbl[229]="HOLD";

					ComboDeviceType.Items.Add("SBK");
					m_Tbl[230]="SBK";

					// Models 0 and 2 get two extra bit types; other models do not.
					if((usModel==0)||(usModel==2))		// Si2,CutyAxis3
					{
						ComboDeviceType.Items.Add("MFIN");
						m_Tbl[231]="MFIN";

						ComboDeviceType.Items.Add("RSEL");
						m_Tbl[234]="RSEL";
					}
					break;

				case "guiworddevice":						//ワード
					ControlShow("BtnSep",false);
					ComboDeviceType.Items.Add("P");
					m_Tbl[128]="P";

					ComboDeviceType.Items.Add("PT");
					m_Tbl[129]="PT";

					ComboDeviceType.Items.Add("PTC");
					m_Tbl[145]="PTC";

					ComboDeviceType.Items.Add("M");
					m_Tbl[130]="M";

					ComboDeviceType.Items.Add("IO");
					m_Tbl[131]="IO";

					ComboDeviceType.Items.Add("ALM");
					m_Tbl[132]="ALM";

					ComboDeviceType.Items.Add("ZSET");
					m_Tbl[101]="ZSET";

					ComboDeviceType.Items.Add("ESET");
					m_Tbl[102]="ESET";

					ComboDeviceType.Items.Add("PNT");
					m_Tbl[103]="PNT";

					ComboDeviceType.Items.Add("EMC");
					m_Tbl[104]="EMC";

					ComboDeviceType.Items.Add("JOG");
					m_Tbl[105]="JOG";

					ComboDeviceType.Items.Add("TDIN");
					m_Tbl[96]="TDIN";

					ComboDeviceType.Items.Add("ARST");
					m_Tbl[97]="ARST";

					ComboDeviceType.Items.Add("HCL");
					m_Tbl[98]="HCL";

					ComboDeviceType.Items.Add("RESET");
					m_Tbl[99]="RESET";

					ComboDeviceType.Items.Add("FLASH");
					m_Tbl[100]="FLASH";

					// As in the bit group, models 0 and 2 add six more word types.
					if((usModel==0)||(usModel==2))		// Si2,CutyAxis3
					{
						ComboDeviceType.Items.Add("TSEL");
						m_Tbl[106]="TSEL";

						ComboDeviceType.Items.Add("STEP");
						m_Tbl[107]="STEP";

						ComboDeviceType.Items.Add("TRST");
						m_Tbl[108]="TRST";

						ComboDeviceType.Items.Add("STRP");
						m_Tbl[109]="STRP";

						ComboDeviceType.Items.Add("ZSTRP");
						m_Tbl[110]="ZSTRP";

						ComboDeviceType.Items.Add("STOP");
						m_Tbl[111]="STOP";
					}
					break;

			}
		}

		/// <summary>
		/// Returns 0 on success and uint.MaxValue on failure. The model used for encoding is read
		/// from "dev,model" each time, not taken from usModelSeries.
		/// </summary>
		public override uint DoDataExchange(bool bSave)
		{
			if(m_Tbl.Count==0)
			{
				return uint.MaxValue;
			}

			// モデル系列を取得
			ushort	usModel	= Convert.ToUInt16(m_api["dev,model"]);

			if(bSave)
			{
				//デバイス新規*********************************
					if(ComboDeviceType.SelectedIndex==-1)
						return uint.MaxValue;
					// An empty address is allowed only for types that need none.
					if(EditAddress.Text.Length<=0 && IsNoAddressDevice(ComboDeviceType.Text)==false)
						return uint.MaxValue;

				string strDevice;
				bool bBit			= false;
				byte[] buf			= null;

					// For example, prefix "PT" and address "5" give "PT5", which is parsed and
					// then rewritten in its normal form.
					strDevice = ComboDeviceType.Text + EditAddress.Text;
					if(this.Group == "guibitdevice")
					{
						bBit=true;
						bBitDevice=true;
					}
					// Both conversions must return 0 before the result is trusted; any other
					// result falls through to uint.MaxValue.
					if(m_api.StringToDeviceItem(usModel,strDevice, ref buf,bBit)==0)		//デバイスデータを作成
					{
						if(m_api.DeviceItemToString(usModel, buf,ref strDevice,bBit)==0)		//デバイス表記に修正
						{
							// デバイスタイプを設定
							ushort usDevType	= (ushort)(buf[2]|(buf[3]<<8));

							// The type code is little-endian in bytes 2 and 3; for example,
							// buf[2]=128 and buf[3]=0 give 128, which the table maps to "P".
							object objDevice=m_Tbl[(int)usDevType];
							if(objDevice!=null)
							{
								if((string)objDevice!="")
								{
									// デバイスの種類、アドレスを、DBに設定する
									ComboDeviceType.Text=(string)objDevice;
									// Strips the prefix from the normal-form string, so "PT5"
									// shows "PT" in the combo and "5" in the address box.
									EditAddress.Text=strDevice.Substring(((string)objDevice).Length);

									if(IsNoAddressDevice((string)objDevice))
									{
										EditAddress.Enabled=false;
										EditAddress.Text="";
									}

									// The full normal-form string is stored, even for types whose
									// address box is cleared.
									m_api["dev,address"]=strDevice;
									return 0;
								}
							}
						}
					}
			}
			else
			{
				// Default-address category: 0 for system, 1 for bit, 2 for word.
				byte	DevType	= 3;
				if(this.Group == "guidsystemdevice")
				{
					DevType	= 0;
				}
				else if(this.Group == "guibitdevice")
				{
					DevType	= 1;
					bBitDevice=true;
				}
				else
				{
					DevType	= 2;
				}

				string	strDevice=(string)m_api["dev,address"];

				bool bBit = false;
				if(this.Group == "guibitdevice")
				{
					bBit	= true;
				}
				byte[] buf = null;
				// When the stored address parses and its type is in the table, it is shown and the
				// method returns 0; otherwise the default address below is used.
				if(m_api.StringToDeviceItem(usModel,strDevice, ref buf,bBit)==0)
				{
					//デバイスデータをデバイス表記に修正
					m_api.DeviceItemToString(usModel, buf, ref strDevice,bBit);

					// デバイスタイプを設定
					ushort usDevType	= (ushort)(buf[2]|(buf[3]<<8));
					object objDevice=m_Tbl[(int)usDevType];
					if(objDevice!=null)
					{
						if((string)objDevice!="")
						{
							// 画面に設定
							ComboDeviceType.Text=(string)objDevice;
							EditAddress.Text=strDevice.Substring(((string)objDevice).Length);
							//（指令デバイス（ボタン）以外のものはアドレスを入力不可にする）
							if(IsNoAddressDevice((string)objDevice))
							{
								EditAddress.Enabled=false;
								EditAddress.Text="";
							}
							return 0;
						}
					}
				}
					 
				// Init Address.
				m_api.GetDefaultAddress(usModel,DevType,ref buf);
				// The default is written to "dev,address" and the load path runs again, now
				// reading that default.
				m_api.DeviceItemToString(usModel, buf, ref strDevice,bBit);

				m_api["dev,address"]=strDevice;
				return DoDataExchange(bSave);
			}
			return uint.MaxValue;
		}

		/// <summary>
		/// Ignores appended text while the address box is disabled, so types without an address
		/// stay empty.
		/// </summary>
		public override void AddAddressString(string strAdd)
		{
			if (EditAddress.Enabled)
				base.AddAddressString(strAdd);
		}

		/// <summary>
		/// Saves the current entry, checks that the reference file exists, falls back to address
		/// "0" if saving fails, records the selection for DeviceControl_Paint, then opens
		/// ReferenceForm modally.
		/// </summary>
		private void bnRef_Click(object sender, System.EventArgs e)
		{
			//参照ボタンが押された時、
			//バグ対策：アドレス入力が空欄の場合、アドレスを０にしてから次の処理を行う
			UpdateData(true);
			// Model 0, model 1 and any other value each choose their own file name.
			string strSDFFileName;
			//sdfファイル名を決める
			if (usModelSeries == 0)		// Si2
			{
				strSDFFileName = "Si2.sdf";
			}
			else if (usModelSeries==1)	// CutyAxis2
			{
				strSDFFileName = "CutyAxis2.sdf";
			}
			else						// CutyAxis3
			{
				strSDFFileName = "CutyAxis3.sdf";
			}

			Assembly assembly = Assembly.GetAssembly(this.GetType());
			// The path is the folder of this assembly plus a separator, then the resource folder
			// name, then the file name.
			path =string.Format("{0}{1}", Path.GetDirectoryName(assembly.Location), Path.DirectorySeparatorChar);
			path=path+m_resxString.GetString("SDFDir")+strSDFFileName;
			if(!File.Exists(path))
			{
				MessageBox.Show(this, m_resxString.GetString("NotExists"), m_resxString.GetString("TitleWarn"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// When the save does not return 0, for example because the address is empty, the
			// address is set to "0" and the save is repeated.
			if(UpdateData(true)!=0)
			{
				EditAddress.Text="0";
				UpdateData(true);
			}

			// 現在表示しているデバイスと、アドレスを退避する
			bPaint=true;

			strDeviceType=ComboDeviceType.Text;
			strAddress=EditAddress.Text;

			// The dialog receives this control so it can work with the picker while it is open.
			new ReferenceForm(this).ShowDialog();
		}

		/// <summary>
		/// While bPaint is set, each repaint puts the saved selection back into the controls.
		/// </summary>
		private void DeviceControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(bPaint==true)
			{
				// With no saved address, the first type is selected and a zero address in the
				// group's format is written: "000.00" for bit, "000" otherwise.
				if(strAddress==null)	//アドレス入力が未入力の時、SI型の場合デバイスタイプとアドレスの初期化を行う
				{
					ComboDeviceType.SelectedIndex=0;
					if(this.Group == "guibitdevice")
						EditAddress.Text="000.00";
					else
						EditAddress.Text="000";
				}
				else
				{
					ComboDeviceType.Text=strDeviceType;
					EditAddress.Text=strAddress;
				}
			}
		}

		//デバイスタイプを変更した時、アドレスを入力不可にするか、入力可能にするかの処理
		private void ComboDeviceType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Keep these cases in step with IsNoAddressDevice, because the save check relies on
			// that method and this handler enables or disables the box.
			switch(ComboDeviceType.Text)
			{
				case "P":
				case "PT":
				case "M":
				case "ALM":
				case "ALMWRG":
				case "S":
				case "VV":
				case "T":
				case "BP":
				case "TC":
				case "CND":
				case "PTC":
					EditAddress.Enabled=true;
					// Brings back the address that was there before a switch to a type with no
					// address.
					EditAddress.Text=strOldAddressValue;
					break;
				case "IO":
				case "WRG":
				case "OEC":
				case "OD":
					if(strAccessType=="guiworddevice"){
						EditAddress.Enabled=false;
						EditAddress.Text="";
						break;
					}
					EditAddress.Enabled=true;
					EditAddress.Text=strOldAddressValue;
					break;
				case "EXIN":			// 外部停止
				case "STEPPN":		// 外部ポイント位置
					// Only model 1 treats EXIN and STEPPN as needing no address.
					if(usModelSeries != 1){
						EditAddress.Enabled=true;
						EditAddress.Text=strOldAddressValue;
					}else{
						EditAddress.Enabled=false;
						EditAddress.Text="";
					}
					break;
				default:
					EditAddress.Enabled=false;
					EditAddress.Text="";
					break;
			}
		}

		//アドレス入力が不要なデバイスタイプの時、TRUEを返す
		private bool IsNoAddressDevice(string strType)
		{
			// Returns false when the type takes an address; any name not listed, including an
			// empty string, returns true.
			switch(strType)
			{
				case "P":
				case "PT":
				case "M":
				case "ALM":
				case "ALMWRG":
				case "S":
				case "VV":
				case "T":
				case "BP":
				case "TC":
				case "CND":
				case "PTC":
					return false;
				case "IO":
				case "WRG":
				case "OEC":
				case "OD":
					if(strAccessType=="guiworddevice"){
						return true;
					}
					return false;
				case "EXIN":				// 外部停止
				case "STEPPN":			// 外部ポイント位置
					if(usModelSeries != 1){
						return false;
					}else{
						return true;
					}
			}
			return true;
		}

		//テキストボックスの中に入力があった場合、入力前の状態を弁護しておく
		private void EditAddress_LostFocus(object sender, System.EventArgs e)
		{
			// Remembering the text here lets ComboDeviceType_SelectedIndexChanged restore it after
			// a switch to a type with no address and back.
			strOldAddressValue = EditAddress.Text;
		}

	}

	/// <summary>
	/// PortSIOControl の概要の説明です。
	/// </summary>
	public class PortSIOControl : BradeVel.BaseClasses.EditDriver.PortSIOControl
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Last accepted values for timeout, retry and transmit wait; they start at 3, 2 and 0, and
		/// invalid entries revert to them.
		/// </summary>
		private decimal		decTimeoutOldVal	= 3;
		private decimal		decRetryOldVal		= 2;
		private decimal		decTxWaitOldVal;

		public PortSIOControl()
		{
			// この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();

			// Combox に 2400、4800、・・・・のセットします
			ComboBox cbSpeed             = (ComboBox)ControlGet("cbSpeed");
			cbSpeed.Items.Clear();
			// Displayed rates; DoDataExchange lists the stored codes in the same order, so
			// position 2 pairs 9600 with "0096".
			cbSpeed.Items.AddRange(new object[]{"2400", "4800", "9600", "19200", "38400", "57600", "115200"});

			// [局番]設定は不要
			ControlShow("lbStation",false);
			// The station number setting is hidden for this driver.
			ControlShow("udStation",false);

			// [規定値に戻す]ボタンをダイアログ右下に表示
			Button		bnDefault	= (Button)ControlGet("bnDefault");
			// Places the button in the bottom-right corner; for example, a 400x300 panel with a
			// 75x23 button gives (325, 277).
			bnDefault.Location		= new Point(this.Size.Width-bnDefault.Size.Width, this.Size.Height-bnDefault.Size.Height);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PortSIOControl));
			// 
			// PortSIOControl
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "PortSIOControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

		}
		#endregion

		/*
		**----------------------------------------------------------
		**	機　能：DB書き込み、読み出しを行う関数
		**	引　数：bool	bSave	trueならば GUI から DB へ, falseならば DBからGUIへ
		**	戻り値：0:成功　failure: エラー内容
		*/
		public override uint DoDataExchange(bool bSave)
		{
			// Each option in a group shares one key and writes its own value, such as 1, 2 or 4
			// for siotype.
			DDX_Radio(bSave,"rdRS232c", string.Format("[sio],{0}", "siotype"),"1");
			DDX_Radio(bSave,"rdRS422_2", string.Format("[sio],{0}", "siotype"),"2");
			DDX_Radio(bSave,"rdRS422_4", string.Format("[sio],{0}", "siotype"),"4");
			DDX_Combo(bSave,"cbSpeed",	string.Format("[sio],{0}", "speed"),
				new string[]{"0024", "0048", "0096", "0192", "0384", "0576", "1152"});
			DDX_Radio(bSave,"rdLength7", string.Format("[sio],{0}", "length"),"1");
			DDX_Radio(bSave,"rdLength8", string.Format("[sio],{0}", "length"),"2");
			DDX_Radio(bSave,"rdParityNone", string.Format("[sio],{0}", "parity"),"1");
			DDX_Radio(bSave,"rdParityEven", string.Format("[sio],{0}", "parity"),"2");
			DDX_Radio(bSave,"rdParityOdd", string.Format("[sio],{0}", "parity"),"4");
			DDX_Radio(bSave,"rdStop1", string.Format("[sio],{0}", "stop"),"1");
			DDX_Radio(bSave,"rdStop2", string.Format("[sio],{0}", "stop"),"2");
			DDX_Radio(bSave,"rdFlowNone", string.Format("[sio],{0}", "flow"),"1");
			DDX_Radio(bSave,"rdFlowXONXOFF", string.Format("[sio],{0}", "flow"),"2");
			DDX_Radio(bSave,"rdFlowEr", string.Format("[sio],{0}", "flow"),"4");

			//タイムアウト時間エディット
			uint ret;
			NumericUpDown udTimeout = (NumericUpDown)ControlGet("udTimeout");
			// Text of four or more characters, or text that does not parse, reverts to the last
			// value in both directions. When saving, the value must also be between 1 and 127, so
			// "200" reverts, for example to 3.
			if (udTimeout.Text.Length < 4 && uint.TryParse(udTimeout.Text, out ret))
			{
				if (bSave && (ret < 1 || 127 < ret))
				{
					udTimeout.Text = decTimeoutOldVal.ToString();
					udTimeout.Value = decTimeoutOldVal;
				}
			}
			else
			{
				udTimeout.Text = decTimeoutOldVal.ToString();
				udTimeout.Value = decTimeoutOldVal;
			}
			DDX_Text(bSave, udTimeout, string.Format("[sio],{0}", "timeout"));
			// The value just exchanged becomes the fallback for the next call.
			decTimeoutOldVal = udTimeout.Value;

			//送信時のリトライ回数エディット
			NumericUpDown udRetry = (NumericUpDown)ControlGet("udRetry");
			// The retry count is limited to three characters and, when saving, to at most 255.
			if (udRetry.Text.Length < 4 && uint.TryParse(udRetry.Text, out ret))
			{
				if (bSave && (ret < 0 || 255 < ret))
				{
					udRetry.Text = decRetryOldVal.ToString();
					udRetry.Value = decRetryOldVal;
				}
			}
			else
			{
				udRetry.Text = decRetryOldVal.ToString();
				udRetry.Value = decRetryOldVal;
			}
			DDX_Text(bSave, udRetry, string.Format("[sio],{0}", "retry"));
			decRetryOldVal = udRetry.Value;

			NumericUpDown udTxWait = (NumericUpDown)ControlGet("udTxWait");
			// The transmit wait uses the same checks as retry, and its first fallback is 0.
			if (udTxWait.Text.Length < 4 && uint.TryParse(udTxWait.Text, out ret))
			{
				if (bSave && (ret < 0 || 255 < ret))
				{
					udTxWait.Text = decTxWaitOldVal.ToString();
					udTxWait.Value = decTxWaitOldVal;
				}
			}
			else
			{
				udTxWait.Text = decTxWaitOldVal.ToString();
				udTxWait.Value = decTxWaitOldVal;
			}
			DDX_Text(bSave, udTxWait, string.Format("[sio],{0}", "txwait"));
			decTxWaitOldVal = udTxWait.Value;

			// Always returns 0; an invalid entry is corrected instead of being reported.
			return 0;
		}

	}
}
