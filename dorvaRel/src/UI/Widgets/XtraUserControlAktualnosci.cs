/*
 * Shows news documents in a read-only rich text view inside a layout. On load it shows a local
 * docx from the application folder, if one exists. PobierzAktualnosci replaces that with the
 * current news downloaded from NewsUrl. When the user scrolls to the bottom,
 * PobierzWiecejAktualnosci downloads the current and the older news, merges them off-screen and
 * loads the result. After the merged document has been laid out, DocumentLayout_DocumentFormatted
 * restores the scroll position saved before the reload.
 */
namespace dorvaRel.UI.Widgets
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.API.Native;
    using DevExpress.XtraRichEdit.Export;
    using dorvaRel;
    using dorvaRel.Configuration.Settings;

    public class XtraUserControlAktualnosci : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>The news folder's address: the NewsUrl setting of the program's config, or the site's own.</summary>
        static string NewsUrl => System.Configuration.ConfigurationManager.AppSettings["NewsUrl"] ?? "http://news.example/Dokumentacja/";

        #region Controls
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraRichEdit.RichEditControl richEditControlAktualnosci;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAktualnosci;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupAktualnosci;
        #endregion Controls

        public XtraUserControlAktualnosci()
        {
            this.InitializeComponent();
        }

        private void XtraUserControlAktualnosci_Load(object sender, EventArgs e)
        {
            // The scroll bar is found among the rich edit's child controls; if there is none,
            // scrolling never triggers the extra download.
            this.vScrollBar = this.richEditControlAktualnosci.Controls.OfType<DevExpress.XtraEditors.VScrollBar>().FirstOrDefault();
            if (this.vScrollBar != null)
            {
                this.vScrollBar.ValueChanged += this.VScrollBar_ValueChanged;
            }
            // A missing local file is not an error; the view just stays empty until a download
            // fills it.
            string dorvaRel_aktualnosci = Path.Combine(dorvaRel.dorvaRelApp.GetAppPath(), "dorvaRel_aktualnosci.docx");
            if (File.Exists(dorvaRel_aktualnosci))
            {
                this.richEditControlAktualnosci.LoadDocument(dorvaRel_aktualnosci, DocumentFormat.OpenXml);
            }
        }

        /// <summary>
        /// Subscribed only for a reload started by PobierzWiecejAktualnosci, so it restores the
        /// scroll position for that reload alone.
        /// </summary>
        private void DocumentLayout_DocumentFormatted(object sender, EventArgs e)
        {
            // Unsubscribing first means later formatting passes, such as after a resize, do not
            // jump the view back to the saved position.
            this.richEditControlAktualnosci.DocumentLayout.DocumentFormatted -= DocumentLayout_DocumentFormatted;
            // BeginInvoke posts the work to run after this layout event returns, so the scroll
            // value is set against the finished layout.
            BeginInvoke((MethodInvoker)delegate {
                this.richEditControlAktualnosci.VerticalScrollValue = this._vScrollPos;
                if (this.richEditControlAktualnosci.IsUpdateLocked)
                {
                    this.richEditControlAktualnosci.EndUpdate();
                }
                this.richEditControlAktualnosci.Invalidate();
            });
        }

        /// <summary>
        /// Vertical scroll bar of the rich edit, or null if Load found none.
        /// </summary>
        private DevExpress.XtraEditors.VScrollBar vScrollBar;

        private void VScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Value can reach at most Maximum - LargeChange + 1, so this fires only at the very
            // bottom; e.g. Maximum 1000 and LargeChange 100 trigger at 901.
            if (this.vScrollBar.Value >= this.vScrollBar.Maximum - this.vScrollBar.LargeChange + 1)
            {
                if (!this._moreLoaded)
                {
                    this.PobierzWiecejAktualnosci();
                    // The async call returns at its first await, so the flag is set while the
                    // download is still running, and further scroll events do not start a second
                    // one.
                    this._moreLoaded = true;
                }
            }
        }

        /// <summary>
        /// True once the extra news has been requested; reset on a download failure so a later
        /// scroll retries.
        /// </summary>
        private bool _moreLoaded = false;
        /// <summary>
        /// Vertical scroll value saved before the merged document is loaded, and restored after it
        /// has been laid out.
        /// </summary>
        private long _vScrollPos = 0;

        /// <summary>
        /// Replaces the shown document with the downloaded current news and adds a note that more
        /// will follow. When the download fails, the document shown so far stays.
        /// </summary>
        public async void PobierzAktualnosci()
        {
            try
            {
                // Only a WebException is handled, so a failed download leaves the current document
                // in place.
                using (WebClient wc = new WebClient())
                using (MemoryStream ms = new MemoryStream(await wc.DownloadDataTaskAsync(NewsUrl + "dorvaRel_aktualnosci.docx")))
                {
                    this.richEditControlAktualnosci.LoadDocument(ms, DocumentFormat.OpenXml);
                    Document document = this.richEditControlAktualnosci.Document;
                    document.AppendSingleLineText("Ciąg dalszy załaduje się za chwilę...");
                }
            }
            catch (WebException)
            {
            }
        }

        /// <summary>
        /// Loads the current news followed by the older news as one document, keeping the reader's
        /// scroll position.
        /// </summary>
        public async void PobierzWiecejAktualnosci()
        {
            try
            {
                // The handler is attached before the document is loaded, so it sees the formatting
                // pass of the new content.
                this.richEditControlAktualnosci.DocumentLayout.DocumentFormatted += DocumentLayout_DocumentFormatted;
                this._vScrollPos = this.richEditControlAktualnosci.VerticalScrollValue;

                // The two files are merged in an off-screen document server, so the visible
                // control is reloaded only once, with the finished result.
                using (RichEditDocumentServer wordProcessor = new RichEditDocumentServer())
                {
                    using (WebClient wc = new WebClient())
                    {
                        byte[] byteArrayIn = await wc.DownloadDataTaskAsync(NewsUrl + "dorvaRel_aktualnosci.docx");
                        wordProcessor.LoadDocument(new MemoryStream(byteArrayIn), DocumentFormat.OpenXml);

                        byte[] byteArrayIn2 = await wc.DownloadDataTaskAsync(NewsUrl + "dorvaRel_aktualnosci_old.docx");
                        wordProcessor.Document.AppendDocumentContent(new MemoryStream(byteArrayIn2), DocumentFormat.OpenXml);
                    }
                    using (MemoryStream docStrm = new MemoryStream())
                    {
                        wordProcessor.SaveDocument(docStrm, DocumentFormat.OpenXml);
                        // Rewinds the stream so LoadDocument reads the saved document from its
                        // start.
                        docStrm.Position = 0;
                        this.richEditControlAktualnosci.LoadDocument(docStrm, DocumentFormat.OpenXml);
                    }
                }
            }
            catch (WebException)
            {
                // Undoes the subscription and the once-only flag, so scrolling to the bottom can
                // try again.
                this.richEditControlAktualnosci.DocumentLayout.DocumentFormatted -= DocumentLayout_DocumentFormatted;
                this._moreLoaded = false;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.richEditControlAktualnosci = new DevExpress.XtraRichEdit.RichEditControl();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemAktualnosci = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupAktualnosci = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAktualnosci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAktualnosci)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.richEditControlAktualnosci);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(497, 368);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "Okno";
            // 
            // richEditControlAktualnosci
            // 
            this.richEditControlAktualnosci.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.richEditControlAktualnosci.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.richEditControlAktualnosci.Location = new System.Drawing.Point(24, 42);
            this.richEditControlAktualnosci.Name = "richEditControlAktualnosci";
            this.richEditControlAktualnosci.Options.Behavior.ShowPopupMenu = DevExpress.XtraRichEdit.DocumentCapability.Hidden;
            this.richEditControlAktualnosci.ReadOnly = true;
            this.richEditControlAktualnosci.ShowCaretInReadOnly = false;
            this.richEditControlAktualnosci.Size = new System.Drawing.Size(449, 302);
            this.richEditControlAktualnosci.TabIndex = 4;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupAktualnosci});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(497, 368);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemAktualnosci
            // 
            this.layoutControlItemAktualnosci.Control = this.richEditControlAktualnosci;
            this.layoutControlItemAktualnosci.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAktualnosci.Name = "layoutControlItemAktualnosci";
            this.layoutControlItemAktualnosci.Size = new System.Drawing.Size(453, 306);
            this.layoutControlItemAktualnosci.Text = "Aktualności";
            this.layoutControlItemAktualnosci.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutControlItemAktualnosci.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAktualnosci.TextVisible = false;
            // 
            // layoutControlGroupAktualnosci
            // 
            this.layoutControlGroupAktualnosci.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemAktualnosci});
            this.layoutControlGroupAktualnosci.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupAktualnosci.Name = "layoutControlGroupAktualnosci";
            this.layoutControlGroupAktualnosci.Size = new System.Drawing.Size(477, 348);
            this.layoutControlGroupAktualnosci.Text = "Aktualności";
            // 
            // XtraUserControlAktualnosci
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlAktualnosci";
            this.Size = new System.Drawing.Size(497, 368);
            this.Load += new EventHandler(this.XtraUserControlAktualnosci_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAktualnosci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupAktualnosci)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned by InitializeComponent, so the null check skips this
            // step.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
