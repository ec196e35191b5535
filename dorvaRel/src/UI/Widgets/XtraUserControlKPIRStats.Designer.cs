namespace dorvaRel.UI.Widgets
{
    partial class XtraUserControlKPIRStats
    {
        private System.ComponentModel.IContainer components = null;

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
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.labelControlRozchodPoprzedniR = new DevExpress.XtraEditors.LabelControl();
            this.labelControlPrzychodPoprzedniR = new DevExpress.XtraEditors.LabelControl();
            this.linkLabelRefresh = new System.Windows.Forms.LinkLabel();
            this.labelControlRozchodR = new DevExpress.XtraEditors.LabelControl();
            this.labelControlPrzychodR = new DevExpress.XtraEditors.LabelControl();
            this.labelControlRozchodM = new DevExpress.XtraEditors.LabelControl();
            this.labelControlPrzychodM = new DevExpress.XtraEditors.LabelControl();
            this.labelControlPrzychodPoprzedniM = new DevExpress.XtraEditors.LabelControl();
            this.labelControlRozchodPoprzedniM = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupKPIR = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupStatsyAktualnyMiesiac = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodAktualnyM = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRochodAktualnyM = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupStatsyAktualnyRok = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodR = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRozchodR = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupStatsyPoprzedniMiesiac = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodPoprzedniM = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRochodPoprzedniM = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupStatsyPoprzedniRok = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPrzychodPoprzedniR = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRozchodPoprzedniR = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKPIR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyAktualnyMiesiac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodAktualnyM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRochodAktualnyM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyAktualnyRok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRozchodR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyPoprzedniMiesiac)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodPoprzedniM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRochodPoprzedniM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyPoprzedniRok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodPoprzedniR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRozchodPoprzedniR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.labelControlRozchodPoprzedniR);
            this.layoutControlMain.Controls.Add(this.labelControlPrzychodPoprzedniR);
            this.layoutControlMain.Controls.Add(this.linkLabelRefresh);
            this.layoutControlMain.Controls.Add(this.labelControlRozchodR);
            this.layoutControlMain.Controls.Add(this.labelControlPrzychodR);
            this.layoutControlMain.Controls.Add(this.labelControlRozchodM);
            this.layoutControlMain.Controls.Add(this.labelControlPrzychodM);
            this.layoutControlMain.Controls.Add(this.labelControlPrzychodPoprzedniM);
            this.layoutControlMain.Controls.Add(this.labelControlRozchodPoprzedniM);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(276, 322);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // labelControlRozchodPoprzedniR
            // 
            this.labelControlRozchodPoprzedniR.Location = new System.Drawing.Point(46, 219);
            this.labelControlRozchodPoprzedniR.Name = "labelControlRozchodPoprzedniR";
            this.labelControlRozchodPoprzedniR.Size = new System.Drawing.Size(94, 16);
            this.labelControlRozchodPoprzedniR.StyleController = this.layoutControlMain;
            this.labelControlRozchodPoprzedniR.TabIndex = 10;
            this.labelControlRozchodPoprzedniR.Text = "Rozchód roczny:";
            this.labelControlRozchodPoprzedniR.DoubleClick += new System.EventHandler(this.labelControlStats_DoubleClick);
            // 
            // labelControlPrzychodPoprzedniR
            // 
            this.labelControlPrzychodPoprzedniR.Location = new System.Drawing.Point(46, 197);
            this.labelControlPrzychodPoprzedniR.Name = "labelControlPrzychodPoprzedniR";
            this.labelControlPrzychodPoprzedniR.Size = new System.Drawing.Size(97, 16);
            this.labelControlPrzychodPoprzedniR.StyleController = this.layoutControlMain;
            this.labelControlPrzychodPoprzedniR.TabIndex = 9;
            this.labelControlPrzychodPoprzedniR.Text = "Przychód roczny:";
            this.labelControlPrzychodPoprzedniR.DoubleClick += new System.EventHandler(this.labelControlStats_DoubleClick);
            // 
            // linkLabelRefresh
            // 
            this.linkLabelRefresh.Location = new System.Drawing.Point(31, 256);
            this.linkLabelRefresh.Name = "linkLabelRefresh";
            this.linkLabelRefresh.Size = new System.Drawing.Size(193, 25);
            this.linkLabelRefresh.TabIndex = 8;
            this.linkLabelRefresh.TabStop = true;
            this.linkLabelRefresh.Text = "Odśwież";
            this.linkLabelRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabelRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRefresh_LinkClicked);
            // 
            // labelControlRozchodR
            // 
            this.labelControlRozchodR.Location = new System.Drawing.Point(46, 122);
            this.labelControlRozchodR.Name = "labelControlRozchodR";
            this.labelControlRozchodR.Size = new System.Drawing.Size(94, 16);
            this.labelControlRozchodR.StyleController = this.layoutControlMain;
            this.labelControlRozchodR.TabIndex = 7;
            this.labelControlRozchodR.Text = "Rozchód roczny:";
            this.labelControlRozchodR.DoubleClick += new System.EventHandler(this.labelControlStats_DoubleClick);
            // 
            // labelControlPrzychodR
            // 
            this.labelControlPrzychodR.Location = new System.Drawing.Point(46, 100);
            this.labelControlPrzychodR.Name = "labelControlPrzychodR";
            this.labelControlPrzychodR.Size = new System.Drawing.Size(97, 16);
            this.labelControlPrzychodR.StyleController = this.layoutControlMain;
            this.labelControlPrzychodR.TabIndex = 6;
            this.labelControlPrzychodR.Text = "Przychód roczny:";
            this.labelControlPrzychodR.DoubleClick += new System.EventHandler(this.labelControlStats_DoubleClick);
            // 
            // labelControlRozchodM
            // 
            this.labelControlRozchodM.Location = new System.Drawing.Point(46, -72);
            this.labelControlRozchodM.Name = "labelControlRozchodM";
            this.labelControlRozchodM.Size = new System.Drawing.Size(119, 16);
            this.labelControlRozchodM.StyleController = this.layoutControlMain;
            this.labelControlRozchodM.TabIndex = 5;
            this.labelControlRozchodM.Text = "Rozchód miesięczny:";
            this.labelControlRozchodM.DoubleClick += new System.EventHandler(this.labelControlStats_DoubleClick);
            // 
            // labelControlPrzychodM
            // 
            this.labelControlPrzychodM.Location = new System.Drawing.Point(46, -94);
            this.labelControlPrzychodM.Name = "labelControlPrzychodM";
            this.labelControlPrzychodM.Size = new System.Drawing.Size(122, 16);
            this.labelControlPrzychodM.StyleController = this.layoutControlMain;
            this.labelControlPrzychodM.TabIndex = 4;
            this.labelControlPrzychodM.Text = "Przychód miesięczny:";
            this.labelControlPrzychodM.DoubleClick += new System.EventHandler(this.labelControlStats_DoubleClick);
            // 
            // labelControlPrzychodPoprzedniM
            // 
            this.labelControlPrzychodPoprzedniM.Location = new System.Drawing.Point(46, 3);
            this.labelControlPrzychodPoprzedniM.Name = "labelControlPrzychodPoprzedniM";
            this.labelControlPrzychodPoprzedniM.Size = new System.Drawing.Size(122, 16);
            this.labelControlPrzychodPoprzedniM.StyleController = this.layoutControlMain;
            this.labelControlPrzychodPoprzedniM.TabIndex = 4;
            this.labelControlPrzychodPoprzedniM.Text = "Przychód miesięczny:";
            this.labelControlPrzychodPoprzedniM.DoubleClick += new System.EventHandler(this.labelControlStats_DoubleClick);
            // 
            // labelControlRozchodPoprzedniM
            // 
            this.labelControlRozchodPoprzedniM.Location = new System.Drawing.Point(46, 25);
            this.labelControlRozchodPoprzedniM.Name = "labelControlRozchodPoprzedniM";
            this.labelControlRozchodPoprzedniM.Size = new System.Drawing.Size(119, 16);
            this.labelControlRozchodPoprzedniM.StyleController = this.layoutControlMain;
            this.labelControlRozchodPoprzedniM.TabIndex = 5;
            this.labelControlRozchodPoprzedniM.Text = "Rozchód miesięczny:";
            this.labelControlRozchodPoprzedniM.DoubleClick += new System.EventHandler(this.labelControlStats_DoubleClick);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupKPIR});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(255, 508);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroupKPIR
            // 
            this.layoutControlGroupKPIR.CustomizationFormText = "Księga Przychodów i Rozchodów";
            this.layoutControlGroupKPIR.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupStatsyAktualnyMiesiac,
            this.layoutControlGroupStatsyAktualnyRok,
            this.layoutControlItem1,
            this.layoutControlGroupStatsyPoprzedniMiesiac,
            this.layoutControlGroupStatsyPoprzedniRok,
            this.emptySpaceItem1});
            this.layoutControlGroupKPIR.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupKPIR.Name = "layoutControlGroupKPIR";
            this.layoutControlGroupKPIR.Size = new System.Drawing.Size(229, 482);
            this.layoutControlGroupKPIR.Text = "Księga przychodów i rozchodów";
            // 
            // layoutControlGroupStatsyAktualnyMiesiac
            // 
            this.layoutControlGroupStatsyAktualnyMiesiac.CustomizationFormText = "Statystyki miesięczne";
            this.layoutControlGroupStatsyAktualnyMiesiac.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodAktualnyM,
            this.layoutControlItemRochodAktualnyM});
            this.layoutControlGroupStatsyAktualnyMiesiac.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupStatsyAktualnyMiesiac.Name = "layoutControlGroupStatsyAktualnyMiesiac";
            this.layoutControlGroupStatsyAktualnyMiesiac.Size = new System.Drawing.Size(199, 97);
            this.layoutControlGroupStatsyAktualnyMiesiac.Text = "Bieżący miesiąc";
            // 
            // layoutControlItemPrzychodAktualnyM
            // 
            this.layoutControlItemPrzychodAktualnyM.Control = this.labelControlPrzychodM;
            this.layoutControlItemPrzychodAktualnyM.CustomizationFormText = "Przychód";
            this.layoutControlItemPrzychodAktualnyM.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodAktualnyM.Name = "layoutControlItemPrzychodAktualnyM";
            this.layoutControlItemPrzychodAktualnyM.Size = new System.Drawing.Size(169, 22);
            this.layoutControlItemPrzychodAktualnyM.Text = "Przychód";
            this.layoutControlItemPrzychodAktualnyM.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPrzychodAktualnyM.TextVisible = false;
            // 
            // layoutControlItemRochodAktualnyM
            // 
            this.layoutControlItemRochodAktualnyM.Control = this.labelControlRozchodM;
            this.layoutControlItemRochodAktualnyM.CustomizationFormText = "RochodM";
            this.layoutControlItemRochodAktualnyM.Location = new System.Drawing.Point(0, 22);
            this.layoutControlItemRochodAktualnyM.Name = "layoutControlItemRochodAktualnyM";
            this.layoutControlItemRochodAktualnyM.Size = new System.Drawing.Size(169, 22);
            this.layoutControlItemRochodAktualnyM.Text = "RochodM";
            this.layoutControlItemRochodAktualnyM.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemRochodAktualnyM.TextVisible = false;
            // 
            // layoutControlGroupStatsyAktualnyRok
            // 
            this.layoutControlGroupStatsyAktualnyRok.CustomizationFormText = "Statystyki roczne";
            this.layoutControlGroupStatsyAktualnyRok.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodR,
            this.layoutControlItemRozchodR});
            this.layoutControlGroupStatsyAktualnyRok.Location = new System.Drawing.Point(0, 194);
            this.layoutControlGroupStatsyAktualnyRok.Name = "layoutControlGroupStatsyAktualnyRok";
            this.layoutControlGroupStatsyAktualnyRok.Size = new System.Drawing.Size(199, 97);
            this.layoutControlGroupStatsyAktualnyRok.Text = "Bieżący rok";
            // 
            // layoutControlItemPrzychodR
            // 
            this.layoutControlItemPrzychodR.Control = this.labelControlPrzychodR;
            this.layoutControlItemPrzychodR.CustomizationFormText = "PrzychodR";
            this.layoutControlItemPrzychodR.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodR.Name = "layoutControlItemPrzychodR";
            this.layoutControlItemPrzychodR.Size = new System.Drawing.Size(169, 22);
            this.layoutControlItemPrzychodR.Text = "PrzychodR";
            this.layoutControlItemPrzychodR.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPrzychodR.TextVisible = false;
            // 
            // layoutControlItemRozchodR
            // 
            this.layoutControlItemRozchodR.Control = this.labelControlRozchodR;
            this.layoutControlItemRozchodR.CustomizationFormText = "RochodR";
            this.layoutControlItemRozchodR.Location = new System.Drawing.Point(0, 22);
            this.layoutControlItemRozchodR.Name = "layoutControlItemRozchodR";
            this.layoutControlItemRozchodR.Size = new System.Drawing.Size(169, 22);
            this.layoutControlItemRozchodR.Text = "RochodR";
            this.layoutControlItemRozchodR.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemRozchodR.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.linkLabelRefresh;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 388);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(199, 31);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlGroupStatsyPoprzedniMiesiac
            // 
            this.layoutControlGroupStatsyPoprzedniMiesiac.CustomizationFormText = "Statystyki miesięczne";
            this.layoutControlGroupStatsyPoprzedniMiesiac.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodPoprzedniM,
            this.layoutControlItemRochodPoprzedniM});
            this.layoutControlGroupStatsyPoprzedniMiesiac.Location = new System.Drawing.Point(0, 97);
            this.layoutControlGroupStatsyPoprzedniMiesiac.Name = "layoutControlGroupStatsyPoprzedniMiesiac";
            this.layoutControlGroupStatsyPoprzedniMiesiac.Size = new System.Drawing.Size(199, 97);
            this.layoutControlGroupStatsyPoprzedniMiesiac.Text = "Poprzedni miesiąc";
            // 
            // layoutControlItemPrzychodPoprzedniM
            // 
            this.layoutControlItemPrzychodPoprzedniM.Control = this.labelControlPrzychodPoprzedniM;
            this.layoutControlItemPrzychodPoprzedniM.CustomizationFormText = "Przychód";
            this.layoutControlItemPrzychodPoprzedniM.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodPoprzedniM.Name = "layoutControlItemPrzychodPoprzedniM";
            this.layoutControlItemPrzychodPoprzedniM.Size = new System.Drawing.Size(169, 22);
            this.layoutControlItemPrzychodPoprzedniM.Text = "Przychód";
            this.layoutControlItemPrzychodPoprzedniM.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPrzychodPoprzedniM.TextVisible = false;
            // 
            // layoutControlItemRochodPoprzedniM
            // 
            this.layoutControlItemRochodPoprzedniM.Control = this.labelControlRozchodPoprzedniM;
            this.layoutControlItemRochodPoprzedniM.CustomizationFormText = "RochodM";
            this.layoutControlItemRochodPoprzedniM.Location = new System.Drawing.Point(0, 22);
            this.layoutControlItemRochodPoprzedniM.Name = "layoutControlItemRochodPoprzedniM";
            this.layoutControlItemRochodPoprzedniM.Size = new System.Drawing.Size(169, 22);
            this.layoutControlItemRochodPoprzedniM.Text = "RochodM";
            this.layoutControlItemRochodPoprzedniM.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemRochodPoprzedniM.TextVisible = false;
            // 
            // layoutControlGroupStatsyPoprzedniRok
            // 
            this.layoutControlGroupStatsyPoprzedniRok.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPrzychodPoprzedniR,
            this.layoutControlItemRozchodPoprzedniR});
            this.layoutControlGroupStatsyPoprzedniRok.Location = new System.Drawing.Point(0, 291);
            this.layoutControlGroupStatsyPoprzedniRok.Name = "layoutControlGroupStatsyPoprzedniRok";
            this.layoutControlGroupStatsyPoprzedniRok.Size = new System.Drawing.Size(199, 97);
            this.layoutControlGroupStatsyPoprzedniRok.Text = "Poprzedni rok";
            // 
            // layoutControlItemPrzychodPoprzedniR
            // 
            this.layoutControlItemPrzychodPoprzedniR.Control = this.labelControlPrzychodPoprzedniR;
            this.layoutControlItemPrzychodPoprzedniR.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemPrzychodPoprzedniR.Name = "layoutControlItemPrzychodPoprzedniR";
            this.layoutControlItemPrzychodPoprzedniR.Size = new System.Drawing.Size(169, 22);
            this.layoutControlItemPrzychodPoprzedniR.Text = "Przychód roczny:";
            this.layoutControlItemPrzychodPoprzedniR.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPrzychodPoprzedniR.TextVisible = false;
            // 
            // layoutControlItemRozchodPoprzedniR
            // 
            this.layoutControlItemRozchodPoprzedniR.Control = this.labelControlRozchodPoprzedniR;
            this.layoutControlItemRozchodPoprzedniR.Location = new System.Drawing.Point(0, 22);
            this.layoutControlItemRozchodPoprzedniR.Name = "layoutControlItemRozchodPoprzedniR";
            this.layoutControlItemRozchodPoprzedniR.Size = new System.Drawing.Size(169, 22);
            this.layoutControlItemRozchodPoprzedniR.Text = "Rozchód roczny:";
            this.layoutControlItemRozchodPoprzedniR.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemRozchodPoprzedniR.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 419);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(199, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraUserControlKPIRStats
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlKPIRStats";
            this.Size = new System.Drawing.Size(276, 322);
            this.Load += new System.EventHandler(this.XtraUserControlKPIRStats_Load);
            this.VisibleChanged += new System.EventHandler(this.XtraUserControlKPIRStats_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupKPIR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyAktualnyMiesiac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodAktualnyM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRochodAktualnyM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyAktualnyRok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRozchodR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyPoprzedniMiesiac)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodPoprzedniM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRochodPoprzedniM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupStatsyPoprzedniRok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPrzychodPoprzedniR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRozchodPoprzedniR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.LabelControl labelControlRozchodR;
        private DevExpress.XtraEditors.LabelControl labelControlPrzychodR;
        private DevExpress.XtraEditors.LabelControl labelControlRozchodM;
        private DevExpress.XtraEditors.LabelControl labelControlPrzychodM;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupStatsyAktualnyMiesiac;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodAktualnyM;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRochodAktualnyM;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupStatsyAktualnyRok;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodR;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRozchodR;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private System.Windows.Forms.LinkLabel linkLabelRefresh;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupKPIR;
        private DevExpress.XtraEditors.LabelControl labelControlPrzychodPoprzedniM;
        private DevExpress.XtraEditors.LabelControl labelControlRozchodPoprzedniM;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupStatsyPoprzedniMiesiac;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodPoprzedniM;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRochodPoprzedniM;
        private DevExpress.XtraEditors.LabelControl labelControlRozchodPoprzedniR;
        private DevExpress.XtraEditors.LabelControl labelControlPrzychodPoprzedniR;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupStatsyPoprzedniRok;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrzychodPoprzedniR;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRozchodPoprzedniR;
    }
}
