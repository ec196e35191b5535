namespace dorvaRel
{
    partial class XtraUserControlTransactionList
    {
        /// <summary> 
        /// Wymagana zmienna projektowa.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary> 
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować 
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.xtraUserControlTransactionListSummary1 = new dorvaRel.XtraUserControlTransactionListSummary();
            this.xtraUserControlTransactionListGrid1 = new dorvaRel.XtraUserControlTransactionListGrid();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupAll = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemGridView = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemStats = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.xtraUserControlTransactionListFilter1 = new dorvaRel.XtraUserControlTransactionListFilter();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStats)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.Controls.Add(this.xtraUserControlTransactionListSummary1);
            this.layoutControlMain.Controls.Add(this.xtraUserControlTransactionListGrid1);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(359, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.OptionsCustomizationForm.ShowLoadButton = false;
            this.layoutControlMain.OptionsCustomizationForm.ShowRedoButton = false;
            this.layoutControlMain.OptionsCustomizationForm.ShowSaveButton = false;
            this.layoutControlMain.OptionsCustomizationForm.ShowUndoButton = false;
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(376, 385);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Okno";
            // 
            // xtraUserControlTransactionListSummary1
            // 
            this.xtraUserControlTransactionListSummary1.Location = new System.Drawing.Point(24, 317);
            this.xtraUserControlTransactionListSummary1.Name = "xtraUserControlTransactionListSummary1";
            this.xtraUserControlTransactionListSummary1.Size = new System.Drawing.Size(328, 44);
            this.xtraUserControlTransactionListSummary1.TabIndex = 7;
            // 
            // xtraUserControlTransactionListGrid1
            // 
            this.xtraUserControlTransactionListGrid1.Location = new System.Drawing.Point(24, 43);
            this.xtraUserControlTransactionListGrid1.Name = "xtraUserControlTransactionListGrid1";
            this.xtraUserControlTransactionListGrid1.Size = new System.Drawing.Size(328, 249);
            this.xtraUserControlTransactionListGrid1.TabIndex = 6;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "Grupa główna";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupAll});
            this.layoutControlGroupMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(376, 385);
            this.layoutControlGroupMain.Text = "Grupa główna";
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlGroupAll
            // 
            this.layoutControlGroupAll.CustomizationFormText = "Lista operacji z wybranych rachunków";
            this.layoutControlGroupAll.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemGridView,
            this.layoutControlItemStats,
            this.splitterItem1});
            this.layoutControlGroupAll.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupAll.Name = "layoutControlGroupAll";
            this.layoutControlGroupAll.Size = new System.Drawing.Size(356, 365);
            this.layoutControlGroupAll.Text = "Lista operacji z wybranych rachunków";
            // 
            // layoutControlItemGridView
            // 
            this.layoutControlItemGridView.Control = this.xtraUserControlTransactionListGrid1;
            this.layoutControlItemGridView.CustomizationFormText = "Lista operacji";
            this.layoutControlItemGridView.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemGridView.Name = "layoutControlItemGridView";
            this.layoutControlItemGridView.Size = new System.Drawing.Size(332, 253);
            this.layoutControlItemGridView.Text = "Lista operacji";
            this.layoutControlItemGridView.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGridView.TextVisible = false;
            // 
            // layoutControlItemStats
            // 
            this.layoutControlItemStats.Control = this.xtraUserControlTransactionListSummary1;
            this.layoutControlItemStats.CustomizationFormText = "Podsumowanie - statystyki";
            this.layoutControlItemStats.Location = new System.Drawing.Point(0, 258);
            this.layoutControlItemStats.Name = "layoutControlItemStats";
            this.layoutControlItemStats.Size = new System.Drawing.Size(332, 64);
            this.layoutControlItemStats.Text = "Podsumowanie - statystyki";
            this.layoutControlItemStats.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemStats.TextSize = new System.Drawing.Size(128, 13);
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 253);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(332, 5);
            // 
            // xtraUserControlTransactionListFilter1
            // 
            this.xtraUserControlTransactionListFilter1.Dock = System.Windows.Forms.DockStyle.Left;
            this.xtraUserControlTransactionListFilter1.Location = new System.Drawing.Point(0, 0);
            this.xtraUserControlTransactionListFilter1.Name = "xtraUserControlTransactionListFilter1";
            this.xtraUserControlTransactionListFilter1.Size = new System.Drawing.Size(359, 385);
            this.xtraUserControlTransactionListFilter1.TabIndex = 1;
            // 
            // XtraUserControlTransactionList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Controls.Add(this.xtraUserControlTransactionListFilter1);
            this.Name = "XtraUserControlTransactionList";
            this.Size = new System.Drawing.Size(735, 385);
            this.Load += new System.EventHandler(this.XtraUserControlTransactionList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemStats)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAll;
        private XtraUserControlTransactionListGrid xtraUserControlTransactionListGrid1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGridView;
        private XtraUserControlTransactionListFilter xtraUserControlTransactionListFilter1;
        private XtraUserControlTransactionListSummary xtraUserControlTransactionListSummary1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemStats;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
    }
}
