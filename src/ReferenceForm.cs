/*
 * Shows a dialog that lists device entries read from one section of the text file at DevCtrl.path,
 * and lets the user search the list and pick an entry. DevCtrl.strDeviceType chooses the section.
 * Choosing an entry writes its device type and address straight into the shared DeviceControl and
 * repaints it, while Cancel puts back the values saved in the constructor. The old type and
 * address are saved before ControlInitialize runs, because preselecting an entry there already
 * overwrites DevCtrl. When the form is resized, the list and buttons move by the change since the
 * last recorded size.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Reflection;

namespace BradeVel.Drivers.FENVILOR
{
	/// <summary>
	/// ReferenceForm 的摘要描述。
	/// </summary>
	public class ReferenceForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lbDetail;
		private System.Windows.Forms.TextBox tbSearch;
		private System.Windows.Forms.Button btSearch;
		private System.Windows.Forms.Button btSelect;
		private System.Windows.Forms.Button btCancel;

		/// <summary>
		/// Form size at the last layout pass. ReferenceForm_SizeChanged grows the list by the
		/// difference from this size, moves the other controls by the same amount, and then stores
		/// the new size.
		/// </summary>
		private int iWindowWidth;
		private int iWindowHeight;
		/// <summary>
		/// Values DevCtrl held when the dialog opened. Cancel restores them, and for PT and PTC the
		/// first three characters of strOldAdd are kept in every address that is chosen.
		/// </summary>
		private string strOldAdd;
		private string strOldType;

		private ResourceManager m_resxString;
		/// <summary>
		/// Set at the end of ControlInitialize so that the first Paint scrolls the preselected
		/// entry to the top. ReferenceForm_Paint clears it, so this happens only once.
		/// </summary>
		private bool bPaint;

		private System.ComponentModel.Container components;

		/// <summary>
		/// The control this dialog edits in place. Selecting an entry writes strDeviceType,
		/// strAddress and strOldAddressValue on it directly.
		/// </summary>
		private DeviceControl DevCtrl;
		/// <summary>
		/// 建構函式
		/// </summary>
		public ReferenceForm(DeviceControl devicectrl)
		{
			//
			// Windows 窗體設計工具支援的必要項
			//
			InitializeComponent();
			DevCtrl = devicectrl;
			// These two are captured before ControlInitialize, because its preselection raises
			// SelectedIndexChanged, which already overwrites both fields.
			strOldType = DevCtrl.strDeviceType;
			strOldAdd = DevCtrl.strAddress;

			//建立語言環境對應模式
			m_resxString= new ResourceManager("BradeVel.Drivers.FENVILOR.String",Assembly.GetExecutingAssembly());

			//初始化
			ControlInitialize();			
		}

		/// <summary>
		/// 清除任何使用中的資源。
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

		#region Windows Form Designer generated code
		/// <summary>
		/// 此為 Windows Form 設計工具所需的方法
		/// 請不要使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReferenceForm));
			this.lbDetail = new System.Windows.Forms.ListBox();
			this.tbSearch = new System.Windows.Forms.TextBox();
			this.btSearch = new System.Windows.Forms.Button();
			this.btSelect = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbDetail
			// 
			this.lbDetail.AccessibleDescription = ((string)(resources.GetObject("lbDetail.AccessibleDescription")));
			this.lbDetail.AccessibleName = ((string)(resources.GetObject("lbDetail.AccessibleName")));
			this.lbDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbDetail.Anchor")));
			this.lbDetail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lbDetail.BackgroundImage")));
			this.lbDetail.ColumnWidth = ((int)(resources.GetObject("lbDetail.ColumnWidth")));
			this.lbDetail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbDetail.Dock")));
			this.lbDetail.Enabled = ((bool)(resources.GetObject("lbDetail.Enabled")));
			this.lbDetail.Font = ((System.Drawing.Font)(resources.GetObject("lbDetail.Font")));
			this.lbDetail.HorizontalExtent = ((int)(resources.GetObject("lbDetail.HorizontalExtent")));
			this.lbDetail.HorizontalScrollbar = ((bool)(resources.GetObject("lbDetail.HorizontalScrollbar")));
			this.lbDetail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbDetail.ImeMode")));
			this.lbDetail.IntegralHeight = ((bool)(resources.GetObject("lbDetail.IntegralHeight")));
			this.lbDetail.ItemHeight = ((int)(resources.GetObject("lbDetail.ItemHeight")));
			this.lbDetail.Location = ((System.Drawing.Point)(resources.GetObject("lbDetail.Location")));
			this.lbDetail.Name = "lbDetail";
			this.lbDetail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbDetail.RightToLeft")));
			this.lbDetail.ScrollAlwaysVisible = ((bool)(resources.GetObject("lbDetail.ScrollAlwaysVisible")));
			this.lbDetail.Size = ((System.Drawing.Size)(resources.GetObject("lbDetail.Size")));
			this.lbDetail.TabIndex = ((int)(resources.GetObject("lbDetail.TabIndex")));
			this.lbDetail.Visible = ((bool)(resources.GetObject("lbDetail.Visible")));
			this.lbDetail.DoubleClick += new System.EventHandler(this.lbDetail_DoubleClick);
			this.lbDetail.SelectedIndexChanged += new System.EventHandler(this.lbDetail_SelectedIndexChanged);
			// 
			// tbSearch
			// 
			this.tbSearch.AcceptsReturn = true;
			this.tbSearch.AccessibleDescription = ((string)(resources.GetObject("tbSearch.AccessibleDescription")));
			this.tbSearch.AccessibleName = ((string)(resources.GetObject("tbSearch.AccessibleName")));
			this.tbSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbSearch.Anchor")));
			this.tbSearch.AutoSize = ((bool)(resources.GetObject("tbSearch.AutoSize")));
			this.tbSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbSearch.BackgroundImage")));
			this.tbSearch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbSearch.Dock")));
			this.tbSearch.Enabled = ((bool)(resources.GetObject("tbSearch.Enabled")));
			this.tbSearch.Font = ((System.Drawing.Font)(resources.GetObject("tbSearch.Font")));
			this.tbSearch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbSearch.ImeMode")));
			this.tbSearch.Location = ((System.Drawing.Point)(resources.GetObject("tbSearch.Location")));
			this.tbSearch.MaxLength = ((int)(resources.GetObject("tbSearch.MaxLength")));
			this.tbSearch.Multiline = ((bool)(resources.GetObject("tbSearch.Multiline")));
			this.tbSearch.Name = "tbSearch";
			this.tbSearch.PasswordChar = ((char)(resources.GetObject("tbSearch.PasswordChar")));
			this.tbSearch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbSearch.RightToLeft")));
			this.tbSearch.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("tbSearch.ScrollBars")));
			this.tbSearch.Size = ((System.Drawing.Size)(resources.GetObject("tbSearch.Size")));
			this.tbSearch.TabIndex = ((int)(resources.GetObject("tbSearch.TabIndex")));
			this.tbSearch.Text = ((string)(resources.GetObject("tbSearch.Text")));
			this.tbSearch.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("tbSearch.TextAlign")));
			this.tbSearch.Visible = ((bool)(resources.GetObject("tbSearch.Visible")));
			this.tbSearch.WordWrap = ((bool)(resources.GetObject("tbSearch.WordWrap")));
			this.tbSearch.Leave += new System.EventHandler(this.tbSearch_Leave);
			this.tbSearch.Enter += new System.EventHandler(this.tbSearch_Enter);
			// 
			// btSearch
			// 
			this.btSearch.AccessibleDescription = ((string)(resources.GetObject("btSearch.AccessibleDescription")));
			this.btSearch.AccessibleName = ((string)(resources.GetObject("btSearch.AccessibleName")));
			this.btSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btSearch.Anchor")));
			this.btSearch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btSearch.BackgroundImage")));
			this.btSearch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btSearch.Dock")));
			this.btSearch.Enabled = ((bool)(resources.GetObject("btSearch.Enabled")));
			this.btSearch.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btSearch.FlatStyle")));
			this.btSearch.Font = ((System.Drawing.Font)(resources.GetObject("btSearch.Font")));
			this.btSearch.Image = ((System.Drawing.Image)(resources.GetObject("btSearch.Image")));
			this.btSearch.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btSearch.ImageAlign")));
			this.btSearch.ImageIndex = ((int)(resources.GetObject("btSearch.ImageIndex")));
			this.btSearch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btSearch.ImeMode")));
			this.btSearch.Location = ((System.Drawing.Point)(resources.GetObject("btSearch.Location")));
			this.btSearch.Name = "btSearch";
			this.btSearch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btSearch.RightToLeft")));
			this.btSearch.Size = ((System.Drawing.Size)(resources.GetObject("btSearch.Size")));
			this.btSearch.TabIndex = ((int)(resources.GetObject("btSearch.TabIndex")));
			this.btSearch.Text = ((string)(resources.GetObject("btSearch.Text")));
			this.btSearch.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btSearch.TextAlign")));
			this.btSearch.Visible = ((bool)(resources.GetObject("btSearch.Visible")));
			this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
			// 
			// btSelect
			// 
			this.btSelect.AccessibleDescription = ((string)(resources.GetObject("btSelect.AccessibleDescription")));
			this.btSelect.AccessibleName = ((string)(resources.GetObject("btSelect.AccessibleName")));
			this.btSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btSelect.Anchor")));
			this.btSelect.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btSelect.BackgroundImage")));
			this.btSelect.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btSelect.Dock")));
			this.btSelect.Enabled = ((bool)(resources.GetObject("btSelect.Enabled")));
			this.btSelect.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btSelect.FlatStyle")));
			this.btSelect.Font = ((System.Drawing.Font)(resources.GetObject("btSelect.Font")));
			this.btSelect.Image = ((System.Drawing.Image)(resources.GetObject("btSelect.Image")));
			this.btSelect.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btSelect.ImageAlign")));
			this.btSelect.ImageIndex = ((int)(resources.GetObject("btSelect.ImageIndex")));
			this.btSelect.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btSelect.ImeMode")));
			this.btSelect.Location = ((System.Drawing.Point)(resources.GetObject("btSelect.Location")));
			this.btSelect.Name = "btSelect";
			this.btSelect.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btSelect.RightToLeft")));
			this.btSelect.Size = ((System.Drawing.Size)(resources.GetObject("btSelect.Size")));
			this.btSelect.TabIndex = ((int)(resources.GetObject("btSelect.TabIndex")));
			this.btSelect.Text = ((string)(resources.GetObject("btSelect.Text")));
			this.btSelect.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btSelect.TextAlign")));
			this.btSelect.Visible = ((bool)(resources.GetObject("btSelect.Visible")));
			this.btSelect.Click += new System.EventHandler(this.btSelect_Click);
			// 
			// btCancel
			// 
			this.btCancel.AccessibleDescription = ((string)(resources.GetObject("btCancel.AccessibleDescription")));
			this.btCancel.AccessibleName = ((string)(resources.GetObject("btCancel.AccessibleName")));
			this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btCancel.Anchor")));
			this.btCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btCancel.BackgroundImage")));
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btCancel.Dock")));
			this.btCancel.Enabled = ((bool)(resources.GetObject("btCancel.Enabled")));
			this.btCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btCancel.FlatStyle")));
			this.btCancel.Font = ((System.Drawing.Font)(resources.GetObject("btCancel.Font")));
			this.btCancel.Image = ((System.Drawing.Image)(resources.GetObject("btCancel.Image")));
			this.btCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btCancel.ImageAlign")));
			this.btCancel.ImageIndex = ((int)(resources.GetObject("btCancel.ImageIndex")));
			this.btCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btCancel.ImeMode")));
			this.btCancel.Location = ((System.Drawing.Point)(resources.GetObject("btCancel.Location")));
			this.btCancel.Name = "btCancel";
			this.btCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btCancel.RightToLeft")));
			this.btCancel.Size = ((System.Drawing.Size)(resources.GetObject("btCancel.Size")));
			this.btCancel.TabIndex = ((int)(resources.GetObject("btCancel.TabIndex")));
			this.btCancel.Text = ((string)(resources.GetObject("btCancel.Text")));
			this.btCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btCancel.TextAlign")));
			this.btCancel.Visible = ((bool)(resources.GetObject("btCancel.Visible")));
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// ReferenceForm
			// 
			this.AcceptButton = this.btSelect;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.btCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btSelect);
			this.Controls.Add(this.btSearch);
			this.Controls.Add(this.tbSearch);
			this.Controls.Add(this.lbDetail);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ReferenceForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = ((string)(resources.GetObject("$this.Text")));
			this.SizeChanged += new System.EventHandler(this.ReferenceForm_SizeChanged);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ReferenceForm_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 視窗初始化
		/// </summary>
		public void ControlInitialize()
		{
			//先記錄目前的視窗尺寸
			iWindowWidth = this.Width;
			iWindowHeight = this.Height;
			
			//SEVS型號
			string strLine;					//一行字串
			string strIdentifier = "";		//指令型IO裝置名稱
			string strTag;					//裝置通訊位址
			string strTagOld = "";			//前次讀到的裝置通訊位址
			string strName;					//裝置名稱
			string strStart = null;			//輔助檔的寫入指令起始tag
			string strEnd = null;			//輔助檔的寫入指令結束tag

			//開啓SEVS型號的寫入指令檔
			StreamReader sr = File.OpenText(DevCtrl.path);
			// Each known device type reads its own bracketed section of the file. Any other type
			// falls back to the CMD section.
			switch (DevCtrl.strDeviceType)
			{
				case "P":
					strStart = "[P-SigData]";
					strEnd = "[P-SigDataEnd]";
					break;
				case "PT":
					strStart = "[PT-SigData]";
					strEnd = "[PT-SigDataEnd]";
					break;
				case "PTC":
					strStart = "[PTC-SigData]";
					strEnd = "[PTC-SigDataEnd]";
					break;
				case "M":
					strStart = "[M-SigData]";
					strEnd = "[M-SigDataEnd]";
					break;
				case "ALM":
					strStart = "[ALM-SigData]";
					strEnd = "[ALM-SigDataEnd]";
					break;
				default:
					strStart = "[CMD-SigData]";
					strEnd = "[CMD-SigDataEnd]";
					break;
			}
			do
			{
				// The start marker must be an exact whole line; without one the file is read to
				// its end and the list stays empty.
				strLine = sr.ReadLine();
			} while (strLine != null && strLine != strStart);


			//讀取SEVS輔助註解檔
			int index;
			int fieldStart, pos;
			bool mark = false;
			FENVILOR_DEVICE_TYPE devicetype;
			while (true)
			{
				strLine = sr.ReadLine();
				// The section ends at its end marker, or at the end of the file.
				if (strLine == null || strLine == strEnd)
					break;

				fieldStart = 0;
				// For every tab, adds 9 - (distance from the previous field start) % 9 pairs of
				// spaces to the end of the line. A tab at index 5 with fieldStart 0 adds 4 pairs,
				// that is 8 spaces. The line grows but the search moves on past each tab, so the
				// loop ends.
				while ((index = strLine.IndexOf("\t", fieldStart)) >= 0)
				{
					for (pos = (9 - (index - fieldStart) % 9); pos > 0; pos--)
					{
						strLine += "  ";
					}
					fieldStart = index + 1;
				}

				//找尋註解
				index = strLine.IndexOf("\t", 0);
				// Each entry line must hold a tab before its text. Without one, index is -1 and
				// Substring throws.
				strTag = strLine.Substring(0, index);
				strName = GetDeviceName(strTag);
				int posDot = strTag.IndexOf(".", 0);

				// A word tag held back from the previous line is listed only when this line does
				// not contain that tag. So D100 is dropped when D100.00 follows it, and kept when
				// nothing under it follows.
				if (mark == true)
				{
					//若為indirect bit位址, 則抓前一個當註解
					if (strTag.IndexOf(strIdentifier, 0) < 0)
					{
						lbDetail.Items.Add(strTagOld);
					}
				}

				devicetype = GetDeviceType(strName);

				//若為bit型而無此bit, 或bit型裝置而無對應的word, 或bit型但已有此bit裝置不再出現
				if ((DevCtrl.bBitDevice && devicetype == FENVILOR_DEVICE_TYPE.WORD_ONLY) ||
					(!DevCtrl.bBitDevice && (devicetype == FENVILOR_DEVICE_TYPE.BIT_ONLY)) ||
					(!DevCtrl.bBitDevice && posDot >= 0))
				{
					mark = false;
				}

					//若為bit型且此為word, 則先暫存
				else if (DevCtrl.bBitDevice && (strTag.IndexOf(".", 0) < 0) && (devicetype == FENVILOR_DEVICE_TYPE.BOTH))
				{
					// Keeps the word tag and its whole line until the next line shows whether bit
					// entries follow.
					strIdentifier = strTag;
					strTagOld = strLine;
					mark = true;
				}

					//若為bit型且此為bit, 則記錄註解
					//若為Number型而此為number, 則記錄註解
				else
				{
					lbDetail.Items.Add(strLine);
					mark = false;
				}
			}

			//關閉檔案
			sr.Close();

			//找出常為資料型裝置(如YW)
			if (mark == true)
			{
				// A word tag held on the last line of the section has no following line to decide
				// it, so it is listed here.
				lbDetail.Items.Add(strTagOld);
			}

			//判斷通訊位址否為多軸
			string strKeyWord = DevCtrl.strAddress;
			if ((DevCtrl.strDeviceType == "PT") || (DevCtrl.strDeviceType == "PTC"))
				strKeyWord = DevCtrl.strDeviceType + "***" + strKeyWord.Substring(3);
			else strKeyWord = DevCtrl.strDeviceType + strKeyWord;

			//搜尋並定位到相對應裝置
			if ((SearchIdentifier(strKeyWord, true) == false) && (lbDetail.Items.Count > 0))
			{
				// Setting SelectedIndex raises SelectedIndexChanged, which writes this entry into
				// DevCtrl. An empty list is left without a selection.
				lbDetail.SelectedIndex = 0;
			}

			//更新顯示內容
			bPaint = true;
		}

		/// <summary>
		/// 抓出裝置ID
		/// </summary>
		/// <param name="strDevice"></param>
		/// <returns>裝置ID</returns>
		private string GetDeviceName(string strDevice)
		{
			int index;

			//找出裝置ID
			for (index = 0; index < strDevice.Length; index++)
			{
				// Stops at the first character outside A–Z. ZSTR12.3 gives ZSTR, and a tag that
				// starts with a digit gives an empty name.
				if ((strDevice[index] < 'A') || (strDevice[index] > 'Z'))
				{
					break;
				}
			}

			//取出裝置ID
			return strDevice.Substring(0, index);
		}

		/// <summary>
		/// 判斷指定的裝置型態為何
		/// </summary>
		/// <param name="strdevicename"></param>
		/// <returns>enum(BIT_ONLY,WORD_ONLY,BOTH,UNKNOWN)</returns>
		private FENVILOR_DEVICE_TYPE GetDeviceType(string strdevicename)
		{
			// Any name not listed counts as BOTH. UNKNOWN is never returned here.
			switch (strdevicename)
			{
				case "SV":
				case "STR":
				case "ZSTR":
				case "DEC":
				case "EXIN":
				case "MFIN":
				case "HOLD":
				case "SBK":
				case "RSEL":
				case "STEPPN":
				case "SENS":
					return FENVILOR_DEVICE_TYPE.BIT_ONLY;

				case "TDIN":
				case "ARST":
				case "HCL":
				case "RESET":
				case "FLASH":
				case "ZSET":
				case "ESET":
				case "PNT":
				case "EMC":
				case "JOG":
				case "TSEL":
				case "STEP":
				case "TRST":
				case "STRP":
				case "ZSTRP":
				case "STOP":
				case "CND":
				case "TC":
					return FENVILOR_DEVICE_TYPE.WORD_ONLY;

				default:
					return FENVILOR_DEVICE_TYPE.BOTH;
			}
		}

		/// <summary>
		/// 依識別器尋找一裝置,並使該裝置選取
		/// </summary>
		/// <param name="strKeyWord"></param>
		/// <returns>是否搜尋到有此裝置</returns>
		private bool SearchIdentifier(string strKeyWord, bool bInit)
		{
			string strText;		//檢查文字
			int nCountStep = 0;	
			int nStart = -1;	//開始指標
			int nAlterIndex=0;  //可替代的indirect bit位置
			int nAlterCount=0;
			strKeyWord = strKeyWord.ToUpper();

			//若非初始型態則從目前位置開始搜尋
			if (bInit == false)
			{
				// A user search starts after the current selection and wraps to the top.
				// nCountStep ends the wrap once as many entries have been visited as the list
				// holds, so no entry is counted twice.
				nStart = lbDetail.SelectedIndex;
			}
		
			//搜尋每一個項目
			do
			{
				// nCountStep counts visited entries across both passes. With 5 entries and entry 3
				// selected, the search visits 4, then 0, 1, 2 and finally 3. With an empty list
				// neither loop runs and the search returns false.
				for(int i=(nStart + 1); (i<lbDetail.Items.Count) && (nCountStep<lbDetail.Items.Count); i++)
				{
					nCountStep ++;
					strText = lbDetail.Items[i].ToString().ToUpper();
					//初始則只需比較裝置型態
					if (bInit == true)
					{
						// During preselection only the start of each entry, cut to the keyword's
						// length, is compared, so the match is by prefix. A user search matches
						// anywhere in the entry.
						strText = strText.Substring(0, strKeyWord.Length);
					}
					if (strText.IndexOf(strKeyWord) != -1)
					{
						lbDetail.SetSelected(i, true);
						lbDetail.SelectedIndex = i;
						return true;
					}
					else if (DevCtrl.bBitDevice)
					{
						// For a bit keyword such as D100.05, every entry whose text before the
						// dot's position equals D100 counts as a candidate. Only nAlterIndex (the
						// last one) and the count are kept.
						int posDot = strKeyWord.IndexOf(".", 0);
						if ((posDot >= 0) && (strKeyWord.Substring(0, posDot) == strText.Substring(0, posDot)))
						{
							nAlterIndex = i;
							nAlterCount ++;
						}
					}
				}						
				// The second pass starts from the top. The do-while stops once every entry has
				// been counted.
				nStart = -1;
			} while (nCountStep < lbDetail.Items.Count);


            //比較可選位址後真的只有一個時才取用(bit型裝置)
            if (nAlterCount == 1)
            {
                // Used only when exactly one candidate exists. Two or more are treated as no
                // match.
                lbDetail.SetSelected(nAlterIndex, true);
                return true;
            }

			//搜尋不到
			return false;
		}

		/// <summary>
		/// 搜尋按下後的處理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btSearch_Click(object sender, System.EventArgs e)
		{
			//若輸入有值時
			if (tbSearch.Text.Length != 0)
			{
				bool bIdentify = SearchIdentifier(tbSearch.Text,false);

				//若沒有搜尋到符合的
				if (bIdentify == false)
				{
					MessageBox.Show(this,m_resxString.GetString("SearchNone"),m_resxString.GetString("TitleInfo"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

				//若無輸入不行搜尋
			else
			{
				MessageBox.Show(this, m_resxString.GetString("WarnInput"), m_resxString.GetString("TitleWarn"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

		/// <summary>
		/// 文字欄中按下Enter的處理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tbSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//按下Enter鍵搜尋
			if (e.KeyCode == Keys.Enter)
			{
				btSearch_Click(sender, e);
			}
		}

		/// <summary>
		/// 選取按下後的處理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btSelect_Click(object sender, System.EventArgs e)
		{
			//先跑到事件(lbDetail_SelectedIndexChanged)的處理確認可行性再離開
			if (lbDetail.SelectedItem != null)
				lbDetail_SelectedIndexChanged(sender, e);
			// Clears the static flag on DeviceControl after the choice is written.
			DeviceControl.bPaint = false;
			this.Close();
		}

		/// <summary>
		/// 取消按下後的處理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btCancel_Click(object sender, System.EventArgs e)
		{
			//裝置代號及通訊位址取消修改
			DevCtrl.strDeviceType = strOldType;
			// Puts back the type and address from the constructor and repaints DevCtrl at once.
			// Otherwise the changes made while browsing the list would stay.
			DevCtrl.strAddress = strOldAdd;
			DevCtrl.Invalidate();
			DevCtrl.Update();
			DeviceControl.bPaint = false;
			this.Close();
		}

		/// <summary>
		/// 滑鼠雙按所選項目後的處理(同選取按下後的處理)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lbDetail_DoubleClick(object sender, System.EventArgs e)
		{
			//滑鼠在列表框中找尋位置
			Point point = lbDetail.PointToClient(MousePosition);

			//若要確認為合理的位置(在選項之間)始可雙按
			if (lbDetail.IndexFromPoint(point) != -1)
			{
				// IndexFromPoint gives -1 in empty space below the last entry, so a double-click
				// there selects nothing.
				btSelect_Click(sender, e);
			}
		}

		/// <summary>
		/// 更新顯示時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReferenceForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (bPaint)
			{
				// Runs on the first paint after initialization only.
				lbDetail.TopIndex = lbDetail.SelectedIndex;
				bPaint = false;
			}
		}

		/// <summary>
		/// 當改變越窗大小時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ReferenceForm_SizeChanged(object sender, System.EventArgs e)
		{
			// If the form widens from 400 to 450, the list gets 50 wider and the controls below
			// move right by 50.
			lbDetail.Width += (this.Width - iWindowWidth);
			lbDetail.Height += (this.Height - iWindowHeight);

			//重新定位tbSearch
			Point pt = tbSearch.Location;
			Point pt2 = new Point((pt.X + (this.Width - iWindowWidth)), (pt.Y + (this.Height - iWindowHeight)));
			tbSearch.Location = pt2;

			//重新定位btSelect
			pt = btSelect.Location;
			pt2 = new Point((pt.X + (this.Width - iWindowWidth)), (pt.Y + (this.Height - iWindowHeight)));
			btSelect.Location = pt2;

			//重新定位btSearch
			pt = btSearch.Location;
			pt2 = new Point((pt.X + (this.Width - iWindowWidth)), (pt.Y + (this.Height - iWindowHeight)));
			btSearch.Location = pt2;

			//重新定位btCancel
			pt = btCancel.Location;
			pt2 = new Point((pt.X + (this.Width - iWindowWidth)), (pt.Y + (this.Height - iWindowHeight)));
			btCancel.Location = pt2;

			//重新記錄越窗大小
			iWindowWidth = this.Width;
			iWindowHeight = this.Height;

			//更新顯示
			this.Invalidate();
		}

		/// <summary>
		/// 當改變列表框中選取項目時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lbDetail_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//抓出選項字串
			string strSelect = lbDetail.SelectedItem.ToString();

			//抓出裝置位址
			int index = strSelect.IndexOf("\t", 0);
			// The address is the text before the first tab, so D100 plus a tab gives D100.
			string strAdd = strSelect.Substring(0, index);

			//抓出裝置ID
			string strName = GetDeviceName(strAdd);
			
			//更換裝置ID及位址
			if ((DevCtrl.strDeviceType == "PT") ||
				(DevCtrl.strDeviceType == "PTC"))
			{
				// PT and PTC keep their device type and join the old three-character prefix to the
				// entry's last two characters. Old address ABC12 with entry PT***07 gives ABC07.
				DevCtrl.strAddress = strOldAdd.Substring(0, 3) + strAdd.Substring((strAdd.Length - 2));
			}
			else
			{
				DevCtrl.strDeviceType = strName;
				DevCtrl.strAddress = strAdd.Substring(strName.Length);
			}


			//若為位元裝置且可能會造成位址未定義時
			int pos = DevCtrl.strAddress.IndexOf(".", 0);
			if (DevCtrl.bBitDevice && (GetDeviceType(strName) == FENVILOR_DEVICE_TYPE.BOTH) && (pos < 0))
			{
				// A bit device needs a bit part, so D100 becomes type D with address 100.00.
				DevCtrl.strAddress += ".00";
			}

			//因為已無需移動滑鼠所以改變所選值時重新記錄其值
			DevCtrl.strOldAddressValue = DevCtrl.strAddress;
			DevCtrl.Invalidate();
			DevCtrl.Update();
		}

		/// <summary>
		/// 當文字欄取得輸入焦點時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tbSearch_Enter(object sender, System.EventArgs e)
		{
			// While the search box has focus, Enter runs the search. ReferenceForm_Leave gives
			// Enter back to Select.
			this.AcceptButton = this.btSearch;
		}

		/// <summary>
		/// 當文字欄失去輸入焦點時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tbSearch_Leave(object sender, System.EventArgs e)
		{
			this.AcceptButton = this.btSelect;
		}
		
		/// <summary>
		/// 裝置型態列規
		/// </summary>
		public enum FENVILOR_DEVICE_TYPE
		{
			BIT_ONLY,
			WORD_ONLY,
			BOTH,
			UNKNOWN
		}
	}
}
