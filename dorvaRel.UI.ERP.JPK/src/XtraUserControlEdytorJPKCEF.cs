/*
 * Hosts a Chromium browser that renders a JPK XML file as an HTML page and writes the file back
 * once the page signals acknowledgement. LoadJPKFile parses a file into the shared JPKXMLFile, and
 * Load creates the browser and calls LoadWebBrowserPreview to render it. Page messages pass
 * through the main form to PerformJavascriptMessageReceived, which hands them to the file and
 * toggles the save button. The page shows whatever the file object holds when Load fires, so
 * callers load a file before the control loads.
 */
using CefSharp;
using CefSharp.Web;
using CefSharp.WinForms;
using DevExpress.XtraLayout;
using dorvaRel;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.JPK
{
  /// <summary>
  /// Shows the loaded JPK file as a declaration page in Chromium. Saving is possible only after the
  /// page reports that the instructions were acknowledged.
  /// </summary>
  public class XtraUserControlEdytorJPKCEF : MyXtraUserControl
  {
    /// <summary>
    /// Stays null until Load creates it outside design mode, so LoadWebBrowserPreview and the save
    /// handler can run only after Load.
    /// </summary>
    private ChromiumWebBrowser _chromiumWebBrowser;
    /// <summary>
    /// When true, page messages never change the save button, and each preview runs the page's
    /// setReadOnly script.
    /// </summary>
    protected bool _readOnlyMode = false;
    /// <summary>
    /// Path of the last file that loaded successfully; Save writes back to it, and it is null until
    /// LoadJPKFile succeeds.
    /// </summary>
    private string _xmlFile;
    /// <summary>
    /// One instance serves every load; LoadJPKFile calls Create on it rather than making a new
    /// object.
    /// </summary>
    private JPKXMLFile _JPKXMLFile = new JPKXMLFile();
    private IContainer components = null;
    private LayoutControl layoutControlMain;
    private LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraEditors.PanelControl panelControlBrowser;
    private LayoutControlItem layoutControlItem1;
    private DevExpress.XtraEditors.SimpleButton simpleButtonSave;
    private LayoutControlItem layoutControlItem2;
    private DevExpress.XtraEditors.ButtonEdit buttonEditPlikJPK;
    private LayoutControlItem layoutControlItemJPKFile;
    private OpenFileDialog openFileDialog1;

    public XtraUserControlEdytorJPKCEF()
    {
      this.InitializeComponent();
    }

    private void XtraUserControlEdytorJPKCEF_Load(object sender, EventArgs e)
    {
      if (dorvaRelUI.IsDesignMode)
        return;
      // Created in Load rather than the constructor so design mode never starts Chromium. The
      // placeholder page stays until LoadWebBrowserPreview replaces it.
      this._chromiumWebBrowser = new ChromiumWebBrowser(new HtmlString("<html><body><p>Trwa ładowanie danych... Proszę czekać.</p></body></html>", false, null), null);
      this._chromiumWebBrowser.JavascriptMessageReceived += new EventHandler<JavascriptMessageReceivedEventArgs>(this.JavascriptMessageReceived);
      // Must follow creation, because LoadWebBrowserPreview loads HTML into this browser.
      this.LoadWebBrowserPreview();
      this.panelControlBrowser.Controls.Add(this._chromiumWebBrowser);
    }

    public override void SetReadOnly(bool readOnly)
    {
      this._readOnlyMode = readOnly;
    }

    /// <summary>
    /// Returns Create's result; on failure the stored path and the editor text keep their previous
    /// values.
    /// </summary>
    public bool LoadJPKFile(string xmlFile)
    {
      if (this._JPKXMLFile.Create(xmlFile))
      {
        this._xmlFile = xmlFile;
        this.buttonEditPlikJPK.EditValue = xmlFile;
        return true;
      }
      return false;
    }

    public void LoadWebBrowserPreview()
    {
      string htmlOutput = this._JPKXMLFile.GetHTMLContent();
      this._chromiumWebBrowser.LoadHtml(htmlOutput, "http://crd.gov.pl/");
      // A file that cannot be saved forces read-only mode. Nothing here clears it again except
      // SetReadOnly(false).
      if (!this._JPKXMLFile.CanBeSaved())
      {
        this._readOnlyMode = true;
        this.simpleButtonSave.Enabled = false;
      }
      if (!this._readOnlyMode)
        return;
      // Runs once the loaded page has finished, so the page's setReadOnly function exists when it
      // is called.
      this._chromiumWebBrowser.ExecuteScriptAsyncWhenPageLoaded("setReadOnly()", false);
    }

    private void JavascriptMessageReceived(object sender, JavascriptMessageReceivedEventArgs e)
    {
      // Messages arrive off the UI thread, so handling is posted to the main form before any
      // control is touched.
      dorvaRelUI.MainForm.BeginInvoke(new EventHandler<JavascriptMessageReceivedEventArgs>(this.PerformJavascriptMessageReceived), sender, e);
    }

    private void PerformJavascriptMessageReceived(object sender, JavascriptMessageReceivedEventArgs e)
    {
      JPKJavascriptMessage jsMessage = e.ConvertMessageTo<JPKJavascriptMessage>();
      string output = "";
      // The message reaches the file even in read-only mode. Only the save button toggling is
      // skipped then.
      this._JPKXMLFile.ProcessJavaScriptMessage(jsMessage, out output);
      if (this._readOnlyMode)
        return;
      // Only these two outputs change the button; any other value, including the empty string set
      // above, leaves it as it is.
      switch (output)
      {
        case "SET_POUCZENIA":
          this.simpleButtonSave.Enabled = true;
          break;
        case "UNSET_POUCZENIA":
          this.simpleButtonSave.Enabled = false;
          break;
      }
    }

    private void simpleButtonSave_Click(object sender, EventArgs e)
    {
      // On failed validation nothing is written and the button stays enabled.
      if (!this._JPKXMLFile.ValidateJPK())
        return;
      // The file must be made schema compliant before Save writes it.
      this._JPKXMLFile.MakeJPKXMLSchemaCompilant();
      this._JPKXMLFile.Save(this._xmlFile);
      // _readOnlyMode stays false after a save, so a later SET_POUCZENIA message from the page
      // enables the button again.
      this._chromiumWebBrowser.ExecuteScriptAsyncWhenPageLoaded("setReadOnly()", false);
      this.simpleButtonSave.Enabled = false;
      ErrorSink.Instance.ShowInformation("Dane zostały zapisane do pliku JPK.");
    }

    private void buttonEditPlikJPK_ButtonClick(
      object sender,
      DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      // The short-circuit means LoadJPKFile runs only after OK; a cancelled dialog or a failed
      // Create leaves the current page unchanged.
      if (this.openFileDialog1.ShowDialog() != DialogResult.OK || !this.LoadJPKFile(this.openFileDialog1.FileName))
        return;
      // A file picked here always opens read-only, so page messages never enable the save button.
      this.SetReadOnly(true);
      this.LoadWebBrowserPreview();
    }

    /// <summary>
    /// The Chromium browser is a child of the panel, so it is disposed with the control tree in
    /// base.Dispose rather than through components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.layoutControlMain = new LayoutControl();
      this.buttonEditPlikJPK = new DevExpress.XtraEditors.ButtonEdit();
      this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
      this.panelControlBrowser = new DevExpress.XtraEditors.PanelControl();
      this.layoutControlGroup1 = new LayoutControlGroup();
      this.layoutControlItem1 = new LayoutControlItem();
      this.layoutControlItem2 = new LayoutControlItem();
      this.layoutControlItemJPKFile = new LayoutControlItem();
      this.openFileDialog1 = new OpenFileDialog();
      this.layoutControlMain.BeginInit();
      this.layoutControlMain.SuspendLayout();
      this.buttonEditPlikJPK.Properties.BeginInit();
      this.panelControlBrowser.BeginInit();
      this.layoutControlGroup1.BeginInit();
      this.layoutControlItem1.BeginInit();
      this.layoutControlItem2.BeginInit();
      this.layoutControlItemJPKFile.BeginInit();
      this.SuspendLayout();
      this.layoutControlMain.AllowCustomization = false;
      this.layoutControlMain.Controls.Add(this.buttonEditPlikJPK);
      this.layoutControlMain.Controls.Add(this.simpleButtonSave);
      this.layoutControlMain.Controls.Add(this.panelControlBrowser);
      this.layoutControlMain.Dock = DockStyle.Fill;
      this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
      this.layoutControlMain.Name = "layoutControlMain";
      this.layoutControlMain.Root = this.layoutControlGroup1;
      this.layoutControlMain.Size = new System.Drawing.Size(399, 364);
      this.layoutControlMain.TabIndex = 0;
      this.layoutControlMain.Text = "layoutControlMain";
      this.buttonEditPlikJPK.Location = new System.Drawing.Point(50, 12);
      this.buttonEditPlikJPK.Name = "buttonEditPlikJPK";
      this.buttonEditPlikJPK.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
      {
        new DevExpress.XtraEditors.Controls.EditorButton()
      });
      this.buttonEditPlikJPK.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.buttonEditPlikJPK.Size = new System.Drawing.Size(337, 20);
      this.buttonEditPlikJPK.StyleController = this.layoutControlMain;
      this.buttonEditPlikJPK.TabIndex = 6;
      this.buttonEditPlikJPK.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditPlikJPK_ButtonClick);
      this.simpleButtonSave.Enabled = false;
      this.simpleButtonSave.Location = new System.Drawing.Point(12, 330);
      this.simpleButtonSave.Name = "simpleButtonSave";
      this.simpleButtonSave.Size = new System.Drawing.Size(375, 22);
      this.simpleButtonSave.StyleController = this.layoutControlMain;
      this.simpleButtonSave.TabIndex = 5;
      this.simpleButtonSave.Text = "Akceptuję deklarację w podanej treści i zapisuję zmiany do pliku JPK";
      this.simpleButtonSave.Click += new EventHandler(this.simpleButtonSave_Click);
      this.panelControlBrowser.Location = new System.Drawing.Point(12, 36);
      this.panelControlBrowser.Name = "panelControlBrowser";
      this.panelControlBrowser.Size = new System.Drawing.Size(375, 290);
      this.panelControlBrowser.TabIndex = 4;
      this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutControlGroup1.GroupBordersVisible = false;
      this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[3]
      {
        this.layoutControlItem1,
        this.layoutControlItem2,
        this.layoutControlItemJPKFile
      });
      this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
      this.layoutControlGroup1.Name = "layoutControlGroup1";
      this.layoutControlGroup1.Size = new System.Drawing.Size(399, 364);
      this.layoutControlGroup1.TextVisible = false;
      this.layoutControlItem1.Control = this.panelControlBrowser;
      this.layoutControlItem1.Location = new System.Drawing.Point(0, 24);
      this.layoutControlItem1.Name = "layoutControlItem1";
      this.layoutControlItem1.Size = new System.Drawing.Size(379, 294);
      this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem1.TextVisible = false;
      this.layoutControlItem2.Control = this.simpleButtonSave;
      this.layoutControlItem2.Location = new System.Drawing.Point(0, 318);
      this.layoutControlItem2.Name = "layoutControlItem2";
      this.layoutControlItem2.Size = new System.Drawing.Size(379, 26);
      this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem2.TextVisible = false;
      this.layoutControlItemJPKFile.Control = this.buttonEditPlikJPK;
      this.layoutControlItemJPKFile.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItemJPKFile.Name = "layoutControlItemJPKFile";
      this.layoutControlItemJPKFile.Size = new System.Drawing.Size(379, 24);
      this.layoutControlItemJPKFile.Text = "Plik JPK";
      this.layoutControlItemJPKFile.TextLocation = DevExpress.Utils.Locations.Left;
      this.layoutControlItemJPKFile.TextSize = new System.Drawing.Size(35, 13);
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.layoutControlMain);
      this.Name = "XtraUserControlEdytorJPK";
      this.Size = new System.Drawing.Size(399, 364);
      this.Load += new EventHandler(this.XtraUserControlEdytorJPKCEF_Load);
      this.layoutControlMain.EndInit();
      this.layoutControlMain.ResumeLayout(false);
      this.buttonEditPlikJPK.Properties.EndInit();
      this.panelControlBrowser.EndInit();
      this.layoutControlGroup1.EndInit();
      this.layoutControlItem1.EndInit();
      this.layoutControlItem2.EndInit();
      this.layoutControlItemJPKFile.EndInit();
      this.ResumeLayout(false);
    }
  }
}
