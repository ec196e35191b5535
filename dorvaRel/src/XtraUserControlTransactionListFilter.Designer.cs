namespace dorvaRel
{
    partial class XtraUserControlTransactionListFilter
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
            this.navBarControlFilter = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupBasicFilter = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupAdvFilter = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlFilter)).BeginInit();
            this.SuspendLayout();
            // 
            // navBarControlFilter
            // 
            this.navBarControlFilter.ActiveGroup = this.navBarGroupBasicFilter;
            this.navBarControlFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.navBarControlFilter.CausesValidation = false;
            this.navBarControlFilter.ContentButtonHint = null;
            this.navBarControlFilter.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroupBasicFilter,
            this.navBarGroupAdvFilter});
            this.navBarControlFilter.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItem1});
            this.navBarControlFilter.Location = new System.Drawing.Point(0, 0);
            this.navBarControlFilter.Name = "navBarControlFilter";
            this.navBarControlFilter.OptionsNavPane.ExpandedWidth = ((int)(((long)(280))));
            this.navBarControlFilter.OptionsNavPane.ShowOverflowPanel = false;
            this.navBarControlFilter.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
            this.navBarControlFilter.Size = new System.Drawing.Size(280, 382);
            this.navBarControlFilter.StoreDefaultPaintStyleName = true;
            this.navBarControlFilter.TabIndex = 0;
            this.navBarControlFilter.Text = "Filtr";
            this.navBarControlFilter.ActiveGroupChanged += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.navBarControlFilter_ActiveGroupChanged);
            this.navBarControlFilter.Resize += new System.EventHandler(this.navBarControl_Resize);
            // 
            // navBarGroupBasicFilter
            // 
            this.navBarGroupBasicFilter.Caption = "Filtr główny";
            this.navBarGroupBasicFilter.Expanded = true;
            this.navBarGroupBasicFilter.Name = "navBarGroupBasicFilter";
            // 
            // navBarGroupAdvFilter
            // 
            this.navBarGroupAdvFilter.Caption = "Filtr zaawansowany / użytkownika";
            this.navBarGroupAdvFilter.Name = "navBarGroupAdvFilter";
            // 
            // navBarItem1
            // 
            this.navBarItem1.Caption = "Filtr główny";
            this.navBarItem1.Name = "navBarItem1";
            // 
            // XtraUserControlTransactionListFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navBarControlFilter);
            this.Name = "XtraUserControlTransactionListFilter";
            this.Size = new System.Drawing.Size(280, 382);
            this.Load += new System.EventHandler(this.XtraUserControlTransactionListFilter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControlFilter)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraNavBar.NavBarControl navBarControlFilter;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupBasicFilter;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroupAdvFilter;
        private DevExpress.XtraNavBar.NavBarItem navBarItem1;

    }
}
