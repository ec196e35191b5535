namespace dorvaRel.UI.Ogolne
{
    partial class XtraFormAuthCode
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraEditors.TextEdit textEditAuthCode;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemButtonOK;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAuthCode;
        private DevExpress.XtraEditors.PictureEdit pictureEditGryph;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGraph;
        private System.Windows.Forms.PictureBox pictureBoxCaptcha;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCaptcha;
        private DevExpress.XtraEditors.LabelControl labelControlMsgInfo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMsgInfo;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevExpress.XtraEditors.LabelControl labelControlCodeNoHint;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCodeNoHint;
        private System.Windows.Forms.Timer timerAutoCancelation;
        private System.Windows.Forms.Timer timerOTPExchange;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormAuthCode));
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.labelControlCodeNoHint = new DevExpress.XtraEditors.LabelControl();
            this.labelControlMsgInfo = new DevExpress.XtraEditors.LabelControl();
            this.pictureBoxCaptcha = new System.Windows.Forms.PictureBox();
            this.pictureEditGryph = new DevExpress.XtraEditors.PictureEdit();
            this.textEditAuthCode = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemButtonOK = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAuthCode = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGraph = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMsgInfo = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemCodeNoHint = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCaptcha = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.timerAutoCancelation = new System.Windows.Forms.Timer(this.components);
            this.timerOTPExchange = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCaptcha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditGryph.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAuthCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAuthCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMsgInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCodeNoHint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCaptcha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.labelControlCodeNoHint);
            this.layoutControlMain.Controls.Add(this.labelControlMsgInfo);
            this.layoutControlMain.Controls.Add(this.pictureBoxCaptcha);
            this.layoutControlMain.Controls.Add(this.pictureEditGryph);
            this.layoutControlMain.Controls.Add(this.textEditAuthCode);
            this.layoutControlMain.Controls.Add(this.simpleButtonOK);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(543, 229);
            this.layoutControlMain.TabIndex = 0;
            // 
            // labelControlCodeNoHint
            // 
            this.labelControlCodeNoHint.Location = new System.Drawing.Point(125, 65);
            this.labelControlCodeNoHint.Name = "labelControlCodeNoHint";
            this.labelControlCodeNoHint.Size = new System.Drawing.Size(402, 15);
            this.labelControlCodeNoHint.StyleController = this.layoutControlMain;
            this.labelControlCodeNoHint.TabIndex = 9;
            this.labelControlCodeNoHint.Text = "Pomoc:";
            // 
            // labelControlMsgInfo
            // 
            this.labelControlMsgInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlMsgInfo.Location = new System.Drawing.Point(16, 197);
            this.labelControlMsgInfo.Name = "labelControlMsgInfo";
            this.labelControlMsgInfo.Size = new System.Drawing.Size(511, 16);
            this.labelControlMsgInfo.StyleController = this.layoutControlMain;
            this.labelControlMsgInfo.TabIndex = 8;
            this.labelControlMsgInfo.Text = "*";
            // 
            // pictureBoxCaptcha
            // 
            this.pictureBoxCaptcha.Location = new System.Drawing.Point(125, 86);
            this.pictureBoxCaptcha.Name = "pictureBoxCaptcha";
            this.pictureBoxCaptcha.Size = new System.Drawing.Size(402, 33);
            this.pictureBoxCaptcha.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxCaptcha.TabIndex = 7;
            this.pictureBoxCaptcha.TabStop = false;
            // 
            // pictureEditGryph
            // 
            this.pictureEditGryph.EditValue = global::dorvaRel.Properties.Resources.auth_sms;
            this.pictureEditGryph.Location = new System.Drawing.Point(16, 16);
            this.pictureEditGryph.Name = "pictureEditGryph";
            this.pictureEditGryph.Size = new System.Drawing.Size(103, 156);
            this.pictureEditGryph.StyleController = this.layoutControlMain;
            this.pictureEditGryph.TabIndex = 6;
            // 
            // textEditAuthCode
            // 
            this.textEditAuthCode.Location = new System.Drawing.Point(125, 35);
            this.textEditAuthCode.Name = "textEditAuthCode";
            this.textEditAuthCode.Size = new System.Drawing.Size(402, 22);
            this.textEditAuthCode.StyleController = this.layoutControlMain;
            this.textEditAuthCode.TabIndex = 5;
            this.textEditAuthCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEditAuthCode_KeyPress);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Location = new System.Drawing.Point(125, 125);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(402, 27);
            this.simpleButtonOK.StyleController = this.layoutControlMain;
            this.simpleButtonOK.TabIndex = 4;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemButtonOK,
            this.layoutControlItemAuthCode,
            this.layoutControlItemGraph,
            this.layoutControlItemMsgInfo,
            this.emptySpaceItem1,
            this.layoutControlItemCodeNoHint,
            this.layoutControlItemCaptcha});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(543, 229);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemButtonOK
            // 
            this.layoutControlItemButtonOK.Control = this.simpleButtonOK;
            this.layoutControlItemButtonOK.CustomizationFormText = "Przycisk OK";
            this.layoutControlItemButtonOK.Location = new System.Drawing.Point(109, 109);
            this.layoutControlItemButtonOK.Name = "layoutControlItemButtonOK";
            this.layoutControlItemButtonOK.Size = new System.Drawing.Size(408, 33);
            this.layoutControlItemButtonOK.Text = "Przycisk OK";
            this.layoutControlItemButtonOK.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemButtonOK.TextVisible = false;
            // 
            // layoutControlItemAuthCode
            // 
            this.layoutControlItemAuthCode.Control = this.textEditAuthCode;
            this.layoutControlItemAuthCode.CustomizationFormText = "Wprowadź kod";
            this.layoutControlItemAuthCode.Location = new System.Drawing.Point(109, 0);
            this.layoutControlItemAuthCode.MinSize = new System.Drawing.Size(186, 40);
            this.layoutControlItemAuthCode.Name = "layoutControlItemAuthCode";
            this.layoutControlItemAuthCode.Size = new System.Drawing.Size(408, 49);
            this.layoutControlItemAuthCode.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemAuthCode.Text = "Wprowadź jednorazowy kod dostępu:";
            this.layoutControlItemAuthCode.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemAuthCode.TextSize = new System.Drawing.Size(216, 16);
            // 
            // layoutControlItemGraph
            // 
            this.layoutControlItemGraph.Control = this.pictureEditGryph;
            this.layoutControlItemGraph.CustomizationFormText = "Obrazek";
            this.layoutControlItemGraph.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemGraph.MaxSize = new System.Drawing.Size(109, 0);
            this.layoutControlItemGraph.MinSize = new System.Drawing.Size(109, 24);
            this.layoutControlItemGraph.Name = "layoutControlItemGraph";
            this.layoutControlItemGraph.Size = new System.Drawing.Size(109, 162);
            this.layoutControlItemGraph.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemGraph.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGraph.TextVisible = false;
            // 
            // layoutControlItemMsgInfo
            // 
            this.layoutControlItemMsgInfo.Control = this.labelControlMsgInfo;
            this.layoutControlItemMsgInfo.CustomizationFormText = "Wprowadzasz dane dla rachunku:";
            this.layoutControlItemMsgInfo.Location = new System.Drawing.Point(0, 162);
            this.layoutControlItemMsgInfo.Name = "layoutControlItemMsgInfo";
            this.layoutControlItemMsgInfo.Size = new System.Drawing.Size(517, 41);
            this.layoutControlItemMsgInfo.Text = "Wprowadzasz dane dla rachunku:";
            this.layoutControlItemMsgInfo.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemMsgInfo.TextSize = new System.Drawing.Size(216, 16);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(109, 142);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(408, 20);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemCodeNoHint
            // 
            this.layoutControlItemCodeNoHint.Control = this.labelControlCodeNoHint;
            this.layoutControlItemCodeNoHint.CustomizationFormText = "Pomoc";
            this.layoutControlItemCodeNoHint.Location = new System.Drawing.Point(109, 49);
            this.layoutControlItemCodeNoHint.MinSize = new System.Drawing.Size(67, 17);
            this.layoutControlItemCodeNoHint.Name = "layoutControlItemCodeNoHint";
            this.layoutControlItemCodeNoHint.Size = new System.Drawing.Size(408, 21);
            this.layoutControlItemCodeNoHint.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemCodeNoHint.Text = "Pomoc";
            this.layoutControlItemCodeNoHint.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCodeNoHint.TextVisible = false;
            // 
            // layoutControlItemCaptcha
            // 
            this.layoutControlItemCaptcha.Control = this.pictureBoxCaptcha;
            this.layoutControlItemCaptcha.CustomizationFormText = "Captcha";
            this.layoutControlItemCaptcha.Location = new System.Drawing.Point(109, 70);
            this.layoutControlItemCaptcha.MinSize = new System.Drawing.Size(104, 24);
            this.layoutControlItemCaptcha.Name = "layoutControlItemCaptcha";
            this.layoutControlItemCaptcha.Size = new System.Drawing.Size(408, 39);
            this.layoutControlItemCaptcha.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemCaptcha.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemCaptcha.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCaptcha.TextVisible = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // timerAutoCancelation
            // 
            this.timerAutoCancelation.Interval = 300000;
            this.timerAutoCancelation.Tick += new System.EventHandler(this.timerAutoCancelation_Tick);
            // 
            // timerOTPExchange
            // 
            this.timerOTPExchange.Interval = 5000;
            this.timerOTPExchange.Tick += new System.EventHandler(this.timerOTPExchange_Tick);
            // 
            // XtraFormAuthCode
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(543, 229);
            this.Controls.Add(this.layoutControlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XtraFormAuthCode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dodatkowe uwierzytelnianie";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.XtraFormAuthCode_FormClosed);
            this.Load += new System.EventHandler(this.XtraFormAuthCode_Load);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.XtraFormAuthCode_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCaptcha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditGryph.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAuthCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAuthCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMsgInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCodeNoHint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCaptcha)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
