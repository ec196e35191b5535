/*
 * Hosts an Edge WebView2 browser that renders a JPK XML file as HTML and writes the file back once
 * the page posts an acknowledgement. The constructor starts InitializeAsync, which creates a
 * browser environment in the user's app-data folder and starts the core; a successful start
 * attaches the page-message handler. LoadWebBrowserPreview, called from Load and after picking a
 * file, awaits the same environment before navigating. Page messages are posted to the main form,
 * passed to the shared JPKXMLFile, and toggle the save button unless _readOnlyMode is set.
 */
using DevExpress.XtraLayout;
using dorvaRel;
using dorvaRel.Base.Classes;
using dorvaRel.Configuration;
using dorvaRel.UI;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.JPK
{
  /// <summary>
  /// Edge variant of the JPK declaration editor. Saving is enabled only by the page's
  /// acknowledgement message.
  /// </summary>
  public class XtraUserControlEdytorJPKWebView2 : MyXtraUserControl
  {
    protected CoreWebView2Environment _env;
    /// <summary>
    /// Assigned before InitializeAsync's first await, so it is already set when the constructor
    /// returns outside design mode, and LoadWebBrowserPreview awaits the same environment instead
    /// of creating another.
    /// </summary>
    private Task<CoreWebView2Environment> _envTask;
    /// <summary>
    /// When true, page messages never change the save button, and each preview runs setReadOnly in
    /// the page.
    /// </summary>
    protected bool _readOnlyMode = false;
    private string _xmlFile;
    private JPKXMLFile _JPKXMLFile = new JPKXMLFile();
    private IContainer components = null;
    private LayoutControl layoutControlMain;
    private LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraEditors.ButtonEdit buttonEditPlikJPK;
    private DevExpress.XtraEditors.SimpleButton simpleButtonSave;
    private WebView2 webView;
    private LayoutControlItem layoutControlItem1;
    private LayoutControlItem layoutControlItem2;
    private LayoutControlItem layoutControlItemJPKFile;
    private OpenFileDialog openFileDialog1;

    public XtraUserControlEdytorJPKWebView2()
    {
      this.InitializeComponent();
      if (dorvaRelUI.IsDesignMode)
        return;
      // Async void, so the constructor returns before the browser is ready. Load may run
      // LoadWebBrowserPreview while initialization is still pending.
      this.InitializeAsync();
    }

    /// <summary>
    /// The completion handler is attached before EnsureCoreWebView2Async so its event cannot be
    /// missed; without it no message handler is ever attached.
    /// </summary>
    private async void InitializeAsync()
    {
      this.webView.CoreWebView2InitializationCompleted += new EventHandler<CoreWebView2InitializationCompletedEventArgs>(this.WebView_CoreWebView2InitializationCompleted);
      string appDataFilePath = AppConfiguration.Instance.GetUserAppDataPath();
      // A null browser folder uses the installed WebView2 runtime. The user data folder is the
      // application's per-user data path.
      this._envTask = CoreWebView2Environment.CreateAsync(null, appDataFilePath);
      this._env = await this._envTask;
      await this.webView.EnsureCoreWebView2Async(this._env);
    }

    private void WebView_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
    {
      // Page messages are handled only after a successful start. On failure this handler throws
      // with the runtime's message and stack trace.
      if (e.IsSuccess)
        this.Initialized();
      else
        throw new Exception("Wystąpił błąd podczas inicjacji przeglądarki Edge:\r\n" + e.InitializationException.Message + "\r\n" + e.InitializationException.StackTrace);
    }

    private void Initialized()
    {
      this.AttachEventHandlers();
    }

    private void XtraUserControlEdytorJPKWebView2_Load(object sender, EventArgs e)
    {
      if (dorvaRelUI.IsDesignMode)
        return;
      this.LoadWebBrowserPreview();
    }

    /// <summary>
    /// Until this runs the control receives no page messages, so saving cannot be enabled before
    /// the browser has started successfully.
    /// </summary>
    private void AttachEventHandlers()
    {
      this.webView.WebMessageReceived += new EventHandler<CoreWebView2WebMessageReceivedEventArgs>(this.WebView_WebMessageReceived);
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

    /// <summary>
    /// Being async void, callers such as the file picker continue before the page is navigated, and
    /// Load can reach here while InitializeAsync is still awaiting.
    /// </summary>
    public async void LoadWebBrowserPreview()
    {
      string htmlOutput = this._JPKXMLFile.GetHTMLContent();
      // Waits for the browser core, because NavigateToString and ExecuteScriptAsync need
      // CoreWebView2 to exist.
      await this.webView.EnsureCoreWebView2Async(this._envTask != null ? await this._envTask : _env);
      this.webView.NavigateToString(htmlOutput);
      // A file that cannot be saved forces read-only mode and disables the save button for good,
      // unless SetReadOnly(false) is called.
      if (!this._JPKXMLFile.CanBeSaved())
      {
        this._readOnlyMode = true;
        this.simpleButtonSave.Enabled = false;
      }
      if (!this._readOnlyMode)
        return;
      await this.webView.ExecuteScriptAsync("setReadOnly()");
    }

    private void WebView_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
    {
      // Posted to the main form so the save button is changed on the UI thread.
      dorvaRelUI.MainForm.BeginInvoke(new EventHandler<CoreWebView2WebMessageReceivedEventArgs>(this.PerformWebMessageReceived), sender, e);
    }

    private void PerformWebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
    {
      // The page posts a JSON object, which is read from WebMessageAsJson.
      JPKJavascriptMessage jsMessage = JSONSerializer.Deserialize<JPKJavascriptMessage>(e.WebMessageAsJson);
      string output = "";
      // ProcessJavaScriptMessage fills output with a command string; read-only mode suppresses
      // only the button change that follows.
      this._JPKXMLFile.ProcessJavaScriptMessage(jsMessage, out output);
      if (this._readOnlyMode)
        return;
      // Any output other than these two leaves the button as it is.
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

    /// <summary>
    /// If ValidateJPK fails nothing is written and the button stays enabled; after a save
    /// _readOnlyMode stays false, so a later SET_POUCZENIA message enables it again.
    /// </summary>
    private void simpleButtonSave_Click(object sender, EventArgs e)
    {
      if (!this._JPKXMLFile.ValidateJPK())
        return;
      this._JPKXMLFile.MakeJPKXMLSchemaCompilant();
      this._JPKXMLFile.Save(this._xmlFile);
      // The script is not awaited. The button is disabled at once, whatever the script's outcome.
      this.webView.ExecuteScriptAsync("setReadOnly()");
      this.simpleButtonSave.Enabled = false;
      ErrorSink.Instance.ShowInformation("Dane zostały zapisane do pliku JPK.");
    }

    private void buttonEditPlikJPK_ButtonClick(
      object sender,
      DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      // A cancelled dialog skips LoadJPKFile through the short-circuit; a failed Create leaves the
      // shown page and the saved path as they were.
      if (this.openFileDialog1.ShowDialog() != DialogResult.OK || !this.LoadJPKFile(this.openFileDialog1.FileName))
        return;
      // A file picked here always opens read-only, so page messages never enable saving.
      this.SetReadOnly(true);
      this.LoadWebBrowserPreview();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Unlike the Chromium variant, the WebView2 control sits directly in the layout, and the
    /// picker handler is attached through Properties.ButtonClick.
    /// </summary>
    private void InitializeComponent()
    {
      this.layoutControlMain = new LayoutControl();
      this.buttonEditPlikJPK = new DevExpress.XtraEditors.ButtonEdit();
      this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
      this.webView = new WebView2();
      this.layoutControlGroup1 = new LayoutControlGroup();
      this.layoutControlItem1 = new LayoutControlItem();
      this.layoutControlItem2 = new LayoutControlItem();
      this.layoutControlItemJPKFile = new LayoutControlItem();
      this.openFileDialog1 = new OpenFileDialog();
      this.layoutControlMain.BeginInit();
      this.layoutControlMain.SuspendLayout();
      this.buttonEditPlikJPK.Properties.BeginInit();
      this.layoutControlGroup1.BeginInit();
      this.layoutControlItem1.BeginInit();
      this.layoutControlItem2.BeginInit();
      this.layoutControlItemJPKFile.BeginInit();
      this.SuspendLayout();
      this.layoutControlMain.Controls.Add(this.buttonEditPlikJPK);
      this.layoutControlMain.Controls.Add(this.simpleButtonSave);
      this.layoutControlMain.Controls.Add(this.webView);
      this.layoutControlMain.Dock = DockStyle.Fill;
      this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
      this.layoutControlMain.Name = "layoutControlMain";
      this.layoutControlMain.Root = this.layoutControlGroup1;
      this.layoutControlMain.Size = new System.Drawing.Size(415, 373);
      this.layoutControlMain.TabIndex = 0;
      this.layoutControlMain.Text = "layoutControl1";
      this.buttonEditPlikJPK.Location = new System.Drawing.Point(50, 12);
      this.buttonEditPlikJPK.Name = "buttonEditPlikJPK";
      this.buttonEditPlikJPK.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
      {
        new DevExpress.XtraEditors.Controls.EditorButton()
      });
      this.buttonEditPlikJPK.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.buttonEditPlikJPK.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditPlikJPK_ButtonClick);
      this.buttonEditPlikJPK.Size = new System.Drawing.Size(353, 20);
      this.buttonEditPlikJPK.StyleController = this.layoutControlMain;
      this.buttonEditPlikJPK.TabIndex = 6;
      this.simpleButtonSave.Enabled = false;
      this.simpleButtonSave.Location = new System.Drawing.Point(12, 339);
      this.simpleButtonSave.Name = "simpleButtonSave";
      this.simpleButtonSave.Size = new System.Drawing.Size(391, 22);
      this.simpleButtonSave.StyleController = this.layoutControlMain;
      this.simpleButtonSave.TabIndex = 5;
      this.simpleButtonSave.Text = "Akceptuję deklarację w podanej treści i zapisuję zmiany do pliku JPK";
      this.simpleButtonSave.Click += new EventHandler(this.simpleButtonSave_Click);
      this.webView.Location = new System.Drawing.Point(12, 36);
      this.webView.Name = "webView";
      this.webView.Size = new System.Drawing.Size(391, 299);
      this.webView.TabIndex = 4;
      this.webView.ZoomFactor = 1.0;
      this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutControlGroup1.GroupBordersVisible = false;
      this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[3]
      {
        this.layoutControlItem1,
        this.layoutControlItem2,
        this.layoutControlItemJPKFile
      });
      this.layoutControlGroup1.Name = "layoutControlGroup1";
      this.layoutControlGroup1.Size = new System.Drawing.Size(415, 373);
      this.layoutControlGroup1.TextVisible = false;
      this.layoutControlItem1.Control = this.webView;
      this.layoutControlItem1.Location = new System.Drawing.Point(0, 24);
      this.layoutControlItem1.Name = "layoutControlItem1";
      this.layoutControlItem1.Size = new System.Drawing.Size(395, 303);
      this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem1.TextVisible = false;
      this.layoutControlItem2.Control = this.simpleButtonSave;
      this.layoutControlItem2.Location = new System.Drawing.Point(0, 327);
      this.layoutControlItem2.Name = "layoutControlItem2";
      this.layoutControlItem2.Size = new System.Drawing.Size(395, 26);
      this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
      this.layoutControlItem2.TextVisible = false;
      this.layoutControlItemJPKFile.Control = this.buttonEditPlikJPK;
      this.layoutControlItemJPKFile.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItemJPKFile.Name = "layoutControlItemJPKFile";
      this.layoutControlItemJPKFile.Size = new System.Drawing.Size(395, 24);
      this.layoutControlItemJPKFile.Text = "Plik JPK";
      this.layoutControlItemJPKFile.TextSize = new System.Drawing.Size(35, 13);
      this.openFileDialog1.FileName = "openFileDialog1";
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.layoutControlMain);
      this.Name = "XtraUserControlEdytorJPK2";
      this.Size = new System.Drawing.Size(415, 373);
      this.Load += new EventHandler(this.XtraUserControlEdytorJPKWebView2_Load);
      this.layoutControlMain.EndInit();
      this.layoutControlMain.ResumeLayout(false);
      this.buttonEditPlikJPK.Properties.EndInit();
      this.layoutControlGroup1.EndInit();
      this.layoutControlItem1.EndInit();
      this.layoutControlItem2.EndInit();
      this.layoutControlItemJPKFile.EndInit();
      this.ResumeLayout(false);
    }
  }
}
