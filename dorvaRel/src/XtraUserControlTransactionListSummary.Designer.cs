namespace dorvaRel
{
    partial class XtraUserControlTransactionListSummary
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSourceTransactionListSummary = new System.Windows.Forms.BindingSource(this.components);
            this.gridControlTransactionSummary = new DevExpress.XtraGrid.GridControl();
            this.gridViewTransactionSummary = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colgroupBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colgroupByName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransactionCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIncomeTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutgoTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiff = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionListSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTransactionSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTransactionSummary)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceTransactionListSummary
            // 
            this.bindingSourceTransactionListSummary.AllowNew = false;
            this.bindingSourceTransactionListSummary.DataSource = typeof(dorvaRel.ORM.Models.HistoriaOperacji.TransactionListGroupSummary);
            // 
            // gridControlTransactionSummary
            // 
            this.gridControlTransactionSummary.DataSource = this.bindingSourceTransactionListSummary;
            this.gridControlTransactionSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlTransactionSummary.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridControlTransactionSummary.Location = new System.Drawing.Point(0, 0);
            this.gridControlTransactionSummary.MainView = this.gridViewTransactionSummary;
            this.gridControlTransactionSummary.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridControlTransactionSummary.Name = "gridControlTransactionSummary";
            this.gridControlTransactionSummary.Size = new System.Drawing.Size(566, 226);
            this.gridControlTransactionSummary.TabIndex = 4;
            this.gridControlTransactionSummary.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewTransactionSummary});
            // 
            // gridViewTransactionSummary
            // 
            this.gridViewTransactionSummary.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colgroupBy,
            this.colgroupByName,
            this.colTransactionCount,
            this.colIncomeTotal,
            this.colOutgoTotal,
            this.colDiff});
            this.gridViewTransactionSummary.GridControl = this.gridControlTransactionSummary;
            this.gridViewTransactionSummary.Name = "gridViewTransactionSummary";
            this.gridViewTransactionSummary.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewTransactionSummary.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewTransactionSummary.OptionsBehavior.ReadOnly = true;
            this.gridViewTransactionSummary.OptionsCustomization.AllowGroup = false;
            this.gridViewTransactionSummary.OptionsMenu.EnableColumnMenu = false;
            this.gridViewTransactionSummary.OptionsMenu.EnableFooterMenu = false;
            this.gridViewTransactionSummary.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewTransactionSummary.OptionsView.ShowGroupPanel = false;
            this.gridViewTransactionSummary.OptionsView.ShowIndicator = false;
            // 
            // colgroupBy
            // 
            this.colgroupBy.Caption = "Wg";
            this.colgroupBy.FieldName = "TransactionGroupId";
            this.colgroupBy.Name = "colgroupBy";
            this.colgroupBy.OptionsColumn.AllowEdit = false;
            this.colgroupBy.OptionsColumn.ReadOnly = true;
            // 
            // colgroupByName
            // 
            this.colgroupByName.Caption = "Wg grupy operacji";
            this.colgroupByName.FieldName = "TransactionGroupName";
            this.colgroupByName.Name = "colgroupByName";
            this.colgroupByName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colgroupByName.OptionsColumn.ReadOnly = true;
            this.colgroupByName.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.colgroupByName.Visible = true;
            this.colgroupByName.VisibleIndex = 0;
            // 
            // colTransactionCount
            // 
            this.colTransactionCount.Caption = "Ilość";
            this.colTransactionCount.FieldName = "TransactionCount";
            this.colTransactionCount.Name = "colTransactionCount";
            this.colTransactionCount.OptionsColumn.ReadOnly = true;
            this.colTransactionCount.Visible = true;
            this.colTransactionCount.VisibleIndex = 1;
            // 
            // colIncomeTotal
            // 
            this.colIncomeTotal.Caption = "Kwota uznań";
            this.colIncomeTotal.FieldName = "IncomeTotal";
            this.colIncomeTotal.Name = "colIncomeTotal";
            this.colIncomeTotal.OptionsColumn.ReadOnly = true;
            this.colIncomeTotal.Visible = true;
            this.colIncomeTotal.VisibleIndex = 2;
            // 
            // colOutgoTotal
            // 
            this.colOutgoTotal.Caption = "Kwota obciążeń";
            this.colOutgoTotal.FieldName = "OutgoTotal";
            this.colOutgoTotal.Name = "colOutgoTotal";
            this.colOutgoTotal.OptionsColumn.ReadOnly = true;
            this.colOutgoTotal.Visible = true;
            this.colOutgoTotal.VisibleIndex = 3;
            // 
            // colDiff
            // 
            this.colDiff.Caption = "Różnica";
            this.colDiff.FieldName = "DiffTotal";
            this.colDiff.Name = "colDiff";
            this.colDiff.OptionsColumn.ReadOnly = true;
            this.colDiff.Visible = true;
            this.colDiff.VisibleIndex = 4;
            // 
            // XtraUserControlTransactionListSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControlTransactionSummary);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlTransactionListSummary";
            this.Size = new System.Drawing.Size(566, 226);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTransactionListSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlTransactionSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewTransactionSummary)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource bindingSourceTransactionListSummary;
        private DevExpress.XtraGrid.GridControl gridControlTransactionSummary;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewTransactionSummary;
        private DevExpress.XtraGrid.Columns.GridColumn colgroupBy;
        private DevExpress.XtraGrid.Columns.GridColumn colgroupByName;
        private DevExpress.XtraGrid.Columns.GridColumn colIncomeTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colOutgoTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colTransactionCount;
        private DevExpress.XtraGrid.Columns.GridColumn colDiff;
    }
}
