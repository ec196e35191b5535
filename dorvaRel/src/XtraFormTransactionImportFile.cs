using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

using dorvaRel.UI;
using dorvaRel.Imports;

namespace dorvaRel
{
	/// <summary>
	/// Dialog that reads an account's transactions from a file and imports them. Init must run
	/// before GetTransactions.
	/// </summary>
	public class XtraFormTransactionImportFile : MyXtraForm
	{
		private bool _importCompleted;

		private IContainer components;

		private LayoutControl layoutControlMain;
		private LayoutControlGroup layoutControlGroup1;
		private XtraUserControlTransactionImport xtraUserControlTransactionImport;
		private LayoutControlItem layoutControlItem1;
		private SimpleButton simpleButtonImport;
		private SimpleButton simpleButtonCancel;
		private LayoutControlItem layoutControlItem2;
		private LayoutControlItem layoutControlItemCancel;
		private EmptySpaceItem emptySpaceItem1;

		public XtraFormTransactionImportFile()
		{
			this.InitializeComponent();
		}

		private void XtraFormTransactionImportFile_Load(object sender, EventArgs e)
		{
			this.xtraUserControlTransactionImport.ReadyToImport += this.xtraUserControlTransactionImportExport1_ReadyToImport;
			this.xtraUserControlTransactionImport.ImportCompleted += this.xtraUserControlTransactionImportExport1_ImportCompleted;
		}

		private void xtraUserControlTransactionImportExport1_ReadyToImport(object sender, EventArgs e)
		{
			this.SetImportExportReady();
		}

		public void SetImportExportReady()
		{
			this.simpleButtonImport.Enabled = true;
		}

		/// <summary>
		/// Once the import is done, Cancel is hidden and the Import button becomes "Zamknij", so
		/// the dialog can only end with OK.
		/// </summary>
		private void xtraUserControlTransactionImportExport1_ImportCompleted(object sender, EventArgs e)
		{
			this._importCompleted = true;
			this.simpleButtonImport.Text = "Zamknij";
			this.simpleButtonImport.Enabled = true;
			this.layoutControlItemCancel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
		}

		/// <summary>
		/// newestTransactionsOnTop means the file lists the newest operation first, so it is
		/// imported in reverse order.
		/// </summary>
		public void Init(IAccount.IAccount account, IFileImporter fileImporter, bool newestTransactionsOnTop, bool updateAccountBalance)
		{
			this.xtraUserControlTransactionImport.Init(account, fileImporter, newestTransactionsOnTop, updateAccountBalance);
		}

		/// <summary>
		/// Reads the file in the background; the Import button is enabled once all operations are
		/// read and qualified.
		/// </summary>
		public void GetTransactions()
		{
			this.xtraUserControlTransactionImport.LoadTransactionsFromFile();
		}

		private void simpleButtonCancel_Click(object sender, EventArgs e)
		{
			// A disabled Import button means the download is not ready yet or an import is
			// running. Either way, the import is cancelled before closing.
			if (!this.simpleButtonImport.Enabled)
				this.xtraUserControlTransactionImport.CancelImport();

			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void simpleButtonImport_Click(object sender, EventArgs e)
		{
			// After completion this button means close, and the dialog returns OK.
			if (this._importCompleted)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
				return;
			}

			// The button is disabled only when DoImport reports that the import started, so a
			// refused import leaves it clickable.
			if (this.xtraUserControlTransactionImport.DoImport())
				this.simpleButtonImport.Enabled = false;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            layoutControlMain = new LayoutControl();
            simpleButtonImport = new SimpleButton();
            xtraUserControlTransactionImport = new XtraUserControlTransactionImport();
            simpleButtonCancel = new SimpleButton();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            layoutControlItem2 = new LayoutControlItem();
            layoutControlItemCancel = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            ((ISupportInitialize)layoutControlMain).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)layoutControlItem2).BeginInit();
            ((ISupportInitialize)layoutControlItemCancel).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            SuspendLayout();
            // 
            // layoutControlMain
            // 
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(simpleButtonImport);
            layoutControlMain.Controls.Add(xtraUserControlTransactionImport);
            layoutControlMain.Controls.Add(simpleButtonCancel);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new System.Drawing.Point(0, 0);
            layoutControlMain.Margin = new Padding(3, 4, 3, 4);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroup1;
            layoutControlMain.Size = new System.Drawing.Size(798, 569);
            layoutControlMain.TabIndex = 0;
            layoutControlMain.Text = "Okno";
            // 
            // simpleButtonImport
            // 
            simpleButtonImport.Enabled = false;
            simpleButtonImport.Location = new System.Drawing.Point(508, 526);
            simpleButtonImport.Margin = new Padding(3, 4, 3, 4);
            simpleButtonImport.Name = "simpleButtonImport";
            simpleButtonImport.Size = new System.Drawing.Size(134, 27);
            simpleButtonImport.StyleController = layoutControlMain;
            simpleButtonImport.TabIndex = 5;
            simpleButtonImport.Text = "Importuj";
            simpleButtonImport.Click += new System.EventHandler(simpleButtonImport_Click);
            // 
            // xtraUserControlTransactionImport
            // 
            xtraUserControlTransactionImport.Location = new System.Drawing.Point(16, 16);
            xtraUserControlTransactionImport.Margin = new Padding(3, 5, 3, 5);
            xtraUserControlTransactionImport.Name = "xtraUserControlTransactionImport";
            xtraUserControlTransactionImport.Size = new System.Drawing.Size(766, 504);
            xtraUserControlTransactionImport.TabIndex = 4;
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Location = new System.Drawing.Point(648, 526);
            simpleButtonCancel.Margin = new Padding(3, 4, 3, 4);
            simpleButtonCancel.Name = "simpleButtonCancel";
            simpleButtonCancel.Size = new System.Drawing.Size(134, 27);
            simpleButtonCancel.StyleController = layoutControlMain;
            simpleButtonCancel.TabIndex = 6;
            simpleButtonCancel.Text = "Anuluj";
            simpleButtonCancel.Click += new System.EventHandler(simpleButtonCancel_Click);
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItem1, layoutControlItem2, layoutControlItemCancel, emptySpaceItem1 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(798, 569);
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = xtraUserControlTransactionImport;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(772, 510);
            layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Right;
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = simpleButtonImport;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new System.Drawing.Point(492, 510);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(140, 33);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItemCancel
            // 
            layoutControlItemCancel.Control = simpleButtonCancel;
            layoutControlItemCancel.CustomizationFormText = "layoutControlItem3";
            layoutControlItemCancel.Location = new System.Drawing.Point(632, 510);
            layoutControlItemCancel.Name = "layoutControlItemCancel";
            layoutControlItemCancel.Size = new System.Drawing.Size(140, 33);
            layoutControlItemCancel.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemCancel.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            emptySpaceItem1.Location = new System.Drawing.Point(0, 510);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(492, 33);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraFormTransactionImportFile
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(798, 569);
            Controls.Add(layoutControlMain);
            Margin = new Padding(3, 4, 3, 4);
            Name = "XtraFormTransactionImportFile";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Import operacji z pliku";
            Load += new EventHandler(XtraFormTransactionImportFile_Load);
            ((ISupportInitialize)layoutControlMain).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)layoutControlItem2).EndInit();
            ((ISupportInitialize)layoutControlItemCancel).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ResumeLayout(false);
        }
		#endregion
	}
}
