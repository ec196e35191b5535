/*
 * Shows a read-only .docx document inside a rich-edit editor placed in a layout control. When the
 * control loads, it opens the copy kept in the application folder, if there is one. A later call
 * to PobierzHistorieWersji can swap that content for a copy downloaded over HTTP. Both paths feed
 * the same editor, so the last successful load is what stays on screen.
 */
using DevExpress.XtraRichEdit;
using System;
using System.IO;
using System.Net;

namespace dorvaRel.UI.Widgets
{
    /// <summary>
    /// XtraUserControlHistoriaWersji - historia wersji
    /// 
    /// DevExpress - DevExpress.XtraEditors.XtraUserControl
	/// </summary>
	public partial class XtraUserControlHistoriaWersji : DevExpress.XtraEditors.XtraUserControl
    {
        public XtraUserControlHistoriaWersji()
        {
            InitializeComponent();
        }


        private void XtraUserControlHistoriaWersji_Load(object sender, EventArgs e)
		{
			string file = Path.Combine(dorvaRelApp.GetAppPath(), "dorvaRel_historia_wersji.docx");
            // A missing file is not an error; the editor simply stays empty until
            // PobierzHistorieWersji is called.
            if (File.Exists(file))
            {
				this.richEditControlHistoriaWersji.LoadDocument(file, DocumentFormat.OpenXml);
			}
        }

		/// <summary>
		/// Replaces whatever the Load handler showed with the copy downloaded from the service; the
		/// whole file is read into memory first. When the download fails, the document shown so far
		/// stays.
		/// </summary>
		public async void PobierzHistorieWersji()
		{
			// Only WebException is swallowed; an exception thrown by LoadDocument, such as for
			// content it cannot read, is not caught here.
			try
			{
				using (var webClient = new WebClient())
				{
					// When this is called from the UI thread, the code after this await resumes on
					// that thread, so the editor is updated on its own thread.
					var dataBytes = await webClient.DownloadDataTaskAsync("https://vendor.example/Dokumentacja/dorvaRel_historia_wersji.docx");

					// The stream is disposed as soon as LoadDocument returns.
					using (MemoryStream memoryStream = new MemoryStream(dataBytes))
					{
						richEditControlHistoriaWersji.LoadDocument(memoryStream, DocumentFormat.OpenXml);
					}
				}
			}
			catch (WebException)
			{
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.richEditControlHistoriaWersji = new DevExpress.XtraRichEdit.RichEditControl();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemHistoriaWersji = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupHistoriaWersji = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHistoriaWersji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupHistoriaWersji)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.richEditControlHistoriaWersji);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(253, 361);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // richEditControlHistoriaWersji
            // 
            this.richEditControlHistoriaWersji.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControlHistoriaWersji.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richEditControlHistoriaWersji.Location = new System.Drawing.Point(24, 42);
            this.richEditControlHistoriaWersji.Name = "richEditControlHistoriaWersji";
            this.richEditControlHistoriaWersji.Options.Behavior.ShowPopupMenu = DevExpress.XtraRichEdit.DocumentCapability.Hidden;
            this.richEditControlHistoriaWersji.ReadOnly = true;
            this.richEditControlHistoriaWersji.ShowCaretInReadOnly = false;
            this.richEditControlHistoriaWersji.Size = new System.Drawing.Size(205, 295);
            this.richEditControlHistoriaWersji.TabIndex = 5;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupHistoriaWersji});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(253, 361);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemHistoriaWersji
            // 
            this.layoutControlItemHistoriaWersji.Control = this.richEditControlHistoriaWersji;
            this.layoutControlItemHistoriaWersji.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemHistoriaWersji.Name = "layoutControlItemHistoriaWersji";
            this.layoutControlItemHistoriaWersji.Size = new System.Drawing.Size(209, 299);
            this.layoutControlItemHistoriaWersji.Text = "Historia wersji";
            this.layoutControlItemHistoriaWersji.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemHistoriaWersji.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemHistoriaWersji.TextVisible = false;
            // 
            // layoutControlGroupHistoriaWersji
            // 
            this.layoutControlGroupHistoriaWersji.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemHistoriaWersji});
            this.layoutControlGroupHistoriaWersji.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupHistoriaWersji.Name = "layoutControlGroupHistoriaWersji";
            this.layoutControlGroupHistoriaWersji.Size = new System.Drawing.Size(233, 341);
            this.layoutControlGroupHistoriaWersji.Text = "Historia wersji";
            // 
            // XtraUserControlHistoriaWersji
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlHistoriaWersji";
            this.Size = new System.Drawing.Size(253, 361);
            this.Load += new System.EventHandler(this.XtraUserControlHistoriaWersji_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHistoriaWersji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupHistoriaWersji)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
