/*
 * A settings panel for a machine node, where the user picks a model series and a station number.
 * The constructor fills the series list, loads the message text, registers the two labels as
 * titles for the "[node],model" and "[node],StaNo" keys, and places the Default button.
 * DoDataExchange moves both values through the base class's DDX_Combo and DDX_Text under those
 * same keys. Before the exchange it checks the station number and falls back to the last accepted
 * value.
 */
namespace BradeVel.Drivers.FENVILOR {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
	using System.Resources;
	using System.Text;
	using System.Reflection;
    /// <summary>
    /// EditDriver sample SIO control.
    /// </summary>

    public class MachineSIOControl : BradeVel.BaseClasses.EditDriver.DriverControl {
        /// <summary>
        /// The number of max for DCode 
        /// </summary>
        const uint cuiMaxTCode = 255;
        /// <summary>
        /// The number of max for TrigPos 
        /// </summary>
        const uint cuiMaxTTrigPos = 30;
        /// <summary>
        /// The number of max for TBitStatus 
        /// </summary>
        const uint cuiMaxTBitStatus = 21;
        /// <summary>
        /// The number of max for TWave 
        /// </summary>
        const uint cuiMaxTWave = 5;      
		private System.Windows.Forms.ComboBox comSeries;
		private System.Windows.Forms.Button btDefault;
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lbSeriesMsg;
		private System.Windows.Forms.Label lbSeries;
		private System.Windows.Forms.Label lbStaNo;
		private System.Windows.Forms.NumericUpDown udStaNo;
		
        /// <summary>
        /// Starts at 0 and is reassigned at the end of every DoDataExchange, so it holds the value
        /// a bad entry falls back to.
        /// </summary>
        decimal decStaNoOldVal;         // store the value of last correction.
        /// <summary>
        /// Create the EditDriver Sample Port SIOControl.
        /// </summary>
        public MachineSIOControl() {
            //
            // Required for Windows Form Designer supoort
            //
            InitializeComponent();
            // Resource base name follows the namespace, for example
            // "BradeVel.Drivers.FENVILOR.String".
            string resourcesPath = string.Format("{0}.String", GetType().Namespace);
            ResourceManager stringResource = new ResourceManager(resourcesPath,Assembly.GetExecutingAssembly());
            // There are three entries, matching the three values "0", "1" and "2" given to
            // DDX_Combo in DoDataExchange, so keep both lists in step when editing either.
            comSeries.Items.Add("Si2");
            comSeries.Items.Add("CutyAxis2");
            comSeries.Items.Add("CutyAxis3");
            lbSeriesMsg.Text = stringResource.GetString("SeriesMsg");
            this.Group = "guimachinesio";
            
            // The keys must match those used in DoDataExchange for the titles to pair with the
            // exchanged values.
            m_TitleTbl[string.Format("[node],{0}","StaNo")] = lbStaNo.Text;
            m_TitleTbl[string.Format("[node],{0}","model")] = lbSeries.Text;
            // This runs after InitializeComponent so both sizes are already loaded. For example, a
            // 400x300 panel with a 75x23 button puts the button at (325,277).
            btDefault.Location = new Point(Size.Width - btDefault.Size.Width, Size.Height - btDefault.Size.Height);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
          if( disposing ) {
            if(components != null) {
              components.Dispose();
            }
          }
          base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
	System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MachineSIOControl));
	this.lbSeries = new System.Windows.Forms.Label();
	this.comSeries = new System.Windows.Forms.ComboBox();
	this.lbSeriesMsg = new System.Windows.Forms.Label();
	this.lbStaNo = new System.Windows.Forms.Label();
	this.udStaNo = new System.Windows.Forms.NumericUpDown();
	this.btDefault = new System.Windows.Forms.Button();
	((System.ComponentModel.ISupportInitialize)(this.udStaNo)).BeginInit();
	this.SuspendLayout();
	// 
	// lbSeries
	// 
	this.lbSeries.AccessibleDescription = resources.GetString("lbSeries.AccessibleDescription");
	this.lbSeries.AccessibleName = resources.GetString("lbSeries.AccessibleName");
	this.lbSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbSeries.Anchor")));
	this.lbSeries.AutoSize = ((bool)(resources.GetObject("lbSeries.AutoSize")));
	this.lbSeries.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbSeries.Dock")));
	this.lbSeries.Enabled = ((bool)(resources.GetObject("lbSeries.Enabled")));
	this.lbSeries.Font = ((System.Drawing.Font)(resources.GetObject("lbSeries.Font")));
	this.lbSeries.Image = ((System.Drawing.Image)(resources.GetObject("lbSeries.Image")));
	this.lbSeries.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSeries.ImageAlign")));
	this.lbSeries.ImageIndex = ((int)(resources.GetObject("lbSeries.ImageIndex")));
	this.lbSeries.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbSeries.ImeMode")));
	this.lbSeries.Location = ((System.Drawing.Point)(resources.GetObject("lbSeries.Location")));
	this.lbSeries.Name = "lbSeries";
	this.lbSeries.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbSeries.RightToLeft")));
	this.lbSeries.Size = ((System.Drawing.Size)(resources.GetObject("lbSeries.Size")));
	this.lbSeries.TabIndex = ((int)(resources.GetObject("lbSeries.TabIndex")));
	this.lbSeries.Text = resources.GetString("lbSeries.Text");
	this.lbSeries.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSeries.TextAlign")));
	this.lbSeries.Visible = ((bool)(resources.GetObject("lbSeries.Visible")));
	// 
	// comSeries
	// 
	this.comSeries.AccessibleDescription = resources.GetString("comSeries.AccessibleDescription");
	this.comSeries.AccessibleName = resources.GetString("comSeries.AccessibleName");
	this.comSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comSeries.Anchor")));
	this.comSeries.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comSeries.BackgroundImage")));
	this.comSeries.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comSeries.Dock")));
	this.comSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	this.comSeries.Enabled = ((bool)(resources.GetObject("comSeries.Enabled")));
	this.comSeries.Font = ((System.Drawing.Font)(resources.GetObject("comSeries.Font")));
	this.comSeries.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comSeries.ImeMode")));
	this.comSeries.IntegralHeight = ((bool)(resources.GetObject("comSeries.IntegralHeight")));
	this.comSeries.ItemHeight = ((int)(resources.GetObject("comSeries.ItemHeight")));
	this.comSeries.Location = ((System.Drawing.Point)(resources.GetObject("comSeries.Location")));
	this.comSeries.MaxDropDownItems = ((int)(resources.GetObject("comSeries.MaxDropDownItems")));
	this.comSeries.MaxLength = ((int)(resources.GetObject("comSeries.MaxLength")));
	this.comSeries.Name = "comSeries";
	this.comSeries.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comSeries.RightToLeft")));
	this.comSeries.Size = ((System.Drawing.Size)(resources.GetObject("comSeries.Size")));
	this.comSeries.TabIndex = ((int)(resources.GetObject("comSeries.TabIndex")));
	this.comSeries.Text = resources.GetString("comSeries.Text");
	this.comSeries.Visible = ((bool)(resources.GetObject("comSeries.Visible")));
	// 
	// lbSeriesMsg
	// 
	this.lbSeriesMsg.AccessibleDescription = resources.GetString("lbSeriesMsg.AccessibleDescription");
	this.lbSeriesMsg.AccessibleName = resources.GetString("lbSeriesMsg.AccessibleName");
	this.lbSeriesMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbSeriesMsg.Anchor")));
	this.lbSeriesMsg.AutoSize = ((bool)(resources.GetObject("lbSeriesMsg.AutoSize")));
	this.lbSeriesMsg.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbSeriesMsg.Dock")));
	this.lbSeriesMsg.Enabled = ((bool)(resources.GetObject("lbSeriesMsg.Enabled")));
	this.lbSeriesMsg.Font = ((System.Drawing.Font)(resources.GetObject("lbSeriesMsg.Font")));
	this.lbSeriesMsg.Image = ((System.Drawing.Image)(resources.GetObject("lbSeriesMsg.Image")));
	this.lbSeriesMsg.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSeriesMsg.ImageAlign")));
	this.lbSeriesMsg.ImageIndex = ((int)(resources.GetObject("lbSeriesMsg.ImageIndex")));
	this.lbSeriesMsg.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbSeriesMsg.ImeMode")));
	this.lbSeriesMsg.Location = ((System.Drawing.Point)(resources.GetObject("lbSeriesMsg.Location")));
	this.lbSeriesMsg.Name = "lbSeriesMsg";
	this.lbSeriesMsg.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbSeriesMsg.RightToLeft")));
	this.lbSeriesMsg.Size = ((System.Drawing.Size)(resources.GetObject("lbSeriesMsg.Size")));
	this.lbSeriesMsg.TabIndex = ((int)(resources.GetObject("lbSeriesMsg.TabIndex")));
	this.lbSeriesMsg.Text = resources.GetString("lbSeriesMsg.Text");
	this.lbSeriesMsg.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbSeriesMsg.TextAlign")));
	this.lbSeriesMsg.Visible = ((bool)(resources.GetObject("lbSeriesMsg.Visible")));
	// 
	// lbStaNo
	// 
	this.lbStaNo.AccessibleDescription = resources.GetString("lbStaNo.AccessibleDescription");
	this.lbStaNo.AccessibleName = resources.GetString("lbStaNo.AccessibleName");
	this.lbStaNo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbStaNo.Anchor")));
	this.lbStaNo.AutoSize = ((bool)(resources.GetObject("lbStaNo.AutoSize")));
	this.lbStaNo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbStaNo.Dock")));
	this.lbStaNo.Enabled = ((bool)(resources.GetObject("lbStaNo.Enabled")));
	this.lbStaNo.Font = ((System.Drawing.Font)(resources.GetObject("lbStaNo.Font")));
	this.lbStaNo.Image = ((System.Drawing.Image)(resources.GetObject("lbStaNo.Image")));
	this.lbStaNo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbStaNo.ImageAlign")));
	this.lbStaNo.ImageIndex = ((int)(resources.GetObject("lbStaNo.ImageIndex")));
	this.lbStaNo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbStaNo.ImeMode")));
	this.lbStaNo.Location = ((System.Drawing.Point)(resources.GetObject("lbStaNo.Location")));
	this.lbStaNo.Name = "lbStaNo";
	this.lbStaNo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbStaNo.RightToLeft")));
	this.lbStaNo.Size = ((System.Drawing.Size)(resources.GetObject("lbStaNo.Size")));
	this.lbStaNo.TabIndex = ((int)(resources.GetObject("lbStaNo.TabIndex")));
	this.lbStaNo.Text = resources.GetString("lbStaNo.Text");
	this.lbStaNo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbStaNo.TextAlign")));
	this.lbStaNo.Visible = ((bool)(resources.GetObject("lbStaNo.Visible")));
	// 
	// udStaNo
	// 
	this.udStaNo.AccessibleDescription = resources.GetString("udStaNo.AccessibleDescription");
	this.udStaNo.AccessibleName = resources.GetString("udStaNo.AccessibleName");
	this.udStaNo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("udStaNo.Anchor")));
	this.udStaNo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("udStaNo.Dock")));
	this.udStaNo.Enabled = ((bool)(resources.GetObject("udStaNo.Enabled")));
	this.udStaNo.Font = ((System.Drawing.Font)(resources.GetObject("udStaNo.Font")));
	this.udStaNo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("udStaNo.ImeMode")));
	this.udStaNo.Location = ((System.Drawing.Point)(resources.GetObject("udStaNo.Location")));
	this.udStaNo.Maximum = new System.Decimal(new int[] {
																																									  15,
																																									  0,
																																									  0,
																																									  0});
	this.udStaNo.Name = "udStaNo";
	this.udStaNo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("udStaNo.RightToLeft")));
	this.udStaNo.Size = ((System.Drawing.Size)(resources.GetObject("udStaNo.Size")));
	this.udStaNo.TabIndex = ((int)(resources.GetObject("udStaNo.TabIndex")));
	this.udStaNo.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("udStaNo.TextAlign")));
	this.udStaNo.ThousandsSeparator = ((bool)(resources.GetObject("udStaNo.ThousandsSeparator")));
	this.udStaNo.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("udStaNo.UpDownAlign")));
	this.udStaNo.Visible = ((bool)(resources.GetObject("udStaNo.Visible")));
	// 
	// btDefault
	// 
	this.btDefault.AccessibleDescription = resources.GetString("btDefault.AccessibleDescription");
	this.btDefault.AccessibleName = resources.GetString("btDefault.AccessibleName");
	this.btDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btDefault.Anchor")));
	this.btDefault.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btDefault.BackgroundImage")));
	this.btDefault.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btDefault.Dock")));
	this.btDefault.Enabled = ((bool)(resources.GetObject("btDefault.Enabled")));
	this.btDefault.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btDefault.FlatStyle")));
	this.btDefault.Font = ((System.Drawing.Font)(resources.GetObject("btDefault.Font")));
	this.btDefault.Image = ((System.Drawing.Image)(resources.GetObject("btDefault.Image")));
	this.btDefault.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btDefault.ImageAlign")));
	this.btDefault.ImageIndex = ((int)(resources.GetObject("btDefault.ImageIndex")));
	this.btDefault.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btDefault.ImeMode")));
	this.btDefault.Location = ((System.Drawing.Point)(resources.GetObject("btDefault.Location")));
	this.btDefault.Name = "btDefault";
	this.btDefault.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btDefault.RightToLeft")));
	this.btDefault.Size = ((System.Drawing.Size)(resources.GetObject("btDefault.Size")));
	this.btDefault.TabIndex = ((int)(resources.GetObject("btDefault.TabIndex")));
	this.btDefault.Text = resources.GetString("btDefault.Text");
	this.btDefault.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btDefault.TextAlign")));
	this.btDefault.Visible = ((bool)(resources.GetObject("btDefault.Visible")));
	this.btDefault.Click += new System.EventHandler(this.btDefault_Click);
	// 
	// $this
	// 
	this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
	this.AccessibleName = resources.GetString("$this.AccessibleName");
	this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
	this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
	this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
	this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
	this.Controls.Add(this.btDefault);
	this.Controls.Add(this.udStaNo);
	this.Controls.Add(this.lbStaNo);
	this.Controls.Add(this.lbSeriesMsg);
	this.Controls.Add(this.comSeries);
	this.Controls.Add(this.lbSeries);
	this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
	this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
	this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
	this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
	this.Name = "MachineSIOControl";
	this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
	this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
	((System.ComponentModel.ISupportInitialize)(this.udStaNo)).EndInit();
	this.ResumeLayout(false);

}
        #endregion  Designer generated code

        /// <summary>
        /// Correct the all items.
        /// </summary>
        /// <param name="bSave">Sets in order to make the initial value and in order to ratify an input value.</param>
        /// <returns> 0: Normal end.</returns>
        public override uint DoDataExchange(bool bSave){
            uint iCheck;
            DDX_Combo(bSave, comSeries,        string.Format("[node],{0}","model"),
                      new string[] {"0","1","2"});       
			// Text must be one or two characters and parse as uint. Input such as "", "123" or
			// "-1" takes the else branch.
			if (udStaNo.Text.Length > 0 && udStaNo.Text.Length < 3 && uint.TryParse(udStaNo.Text, out iCheck)) {
                //save check..
                if (bSave && (0  > iCheck  || iCheck > 15)){
                    udStaNo.Text = decStaNoOldVal.ToString();
                    udStaNo.Value = decStaNoOldVal;
                }            
            }
            else {
                // Unparsable or overlong text is reset whether or not bSave is set.
                udStaNo.Text = decStaNoOldVal.ToString();
                udStaNo.Value = decStaNoOldVal;
            }
            DDX_Text(bSave, udStaNo, string.Format("[node],{0}","StaNo"));
            // The value just exchanged becomes the fallback for the next call.
            decStaNoOldVal = udStaNo.Value;
            return 0;
        }        
        /// <summary>
        /// When Default button is clicked.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event object.</param>
        private void btDefault_Click(object sender, System.EventArgs e){
            // The true argument is passed straight to the base class's SetDefaultValue.
            SetDefaultValue(true);
        }
	}
}
