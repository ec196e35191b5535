/*
 * Builds a DevExpress "about" panel that shows the program's title, version and author, plus three
 * links: one opens a local license file, one asks the update service whether a newer version
 * exists, and one downloads a hot fix archive. The Load handler fills in the labels, and each
 * link's Click handler calls one action. Both network actions build their address from UpdatesUrl,
 * which is read from AppSettings on every access. Outcomes and errors are reported through
 * ErrorSink.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using dorvaRel.Classes;
using dorvaRel.Configuration;

namespace dorvaRel.UI.Widgets
{
    public class XtraUserControlOprogramie : XtraUserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>The update service's address: the UpdatesUrl setting of the program's config, or the service's own.</summary>
        static string UpdatesUrl => System.Configuration.ConfigurationManager.AppSettings["UpdatesUrl"] ?? "https://updates.example/";

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private LayoutControlGroup layoutControlGroupMain;
        private LabelControl labelControlAplikacjaTytul;
        private LayoutControlItem layoutControlItemAplikacjaTytul;
        private LabelControl labelControlAplikacjaAutor;
        private LayoutControlItem layoutControlItemAplikacjaAutor;
        private LayoutControlGroup layoutControlGroupOProgramie;
        private LabelControl labelControlAplikacjaWersja;
        private LayoutControlItem layoutControlItemAplikacjaWersja;
        private EmptySpaceItem emptySpaceItem1;
        private HyperlinkLabelControl hyperlinkLabelControlAplikacjaLicencja;
        private LayoutControlItem layoutControlItemAplikacjaLicencja;
        private HyperlinkLabelControl hyperlinkLabelControlCheckUpdate;
        private LayoutControlItem layoutControlItem1;
        private HyperlinkLabelControl hyperlinkLabelControlDownloadHotFixes;
        private LayoutControlItem layoutControlItem2;
        private EmptySpaceItem emptySpaceItem2;

        public XtraUserControlOprogramie()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on Load and replaces the designer's placeholder label texts. For example, an
        /// APP_VER of "3.1" shows "wersja: 3.1".
        /// </summary>
        private void XtraUserControlOprogramie_Load(object sender, EventArgs e)
        {
            labelControlAplikacjaTytul.Text = "emSzmal 3";
            labelControlAplikacjaWersja.Text = "wersja: " + dorvaRelApp.APP_VER;
            labelControlAplikacjaAutor.Text = "autor: Jan Nowak";
        }

        private void hyperlinkLabelControlAplikacjaLicencja_Click(object sender, EventArgs e)
        {
            // If license.rtf is absent from the application path, the click does nothing and shows
            // no message.
            var toFile = Path.Combine(dorvaRelApp.GetAppPath(), "license.rtf");
            if (File.Exists(toFile))
                Process.Start(toFile);
        }

        private void hyperlinkLabelControlCheckUpdate_Click(object sender, EventArgs e)
        {
            SprawdzAktualizacje();
        }

        /// <summary>
        /// Public, so it can also be called from outside the panel. Because it runs from the UI
        /// thread, the code after await resumes there, and CheckActualVersion runs on the UI
        /// thread. Only a WebException is routed to ErrorSink.
        /// </summary>
        public async void SprawdzAktualizacje()
        {
            try
            {
                using (var wc = new System.Net.WebClient())
                {
                    // For an APP_VER of "3.1", the request goes to UpdatesUrl + "?appVersion=3.1".
                    var _buf = wc.DownloadStringTaskAsync(new System.Uri(UpdatesUrl + "?appVersion=" + dorvaRelApp.APP_VER));
                    var _text = await _buf;
                    WebUpdate.CheckActualVersion(_text, true);
                }
            }
            catch (WebException e)
            {
                ErrorSink.Instance.CatchAndDisplayError(e);
            }
        }

        private void hyperlinkLabelControlDownloadHotFixes_Click(object sender, EventArgs e)
        {
            PobierzHotFixes();
        }

        /// <summary>
        /// Tests write access by creating an empty file at the path and then deleting it. Any
        /// existing file at that path is truncated and then removed. Only an
        /// UnauthorizedAccessException makes it return false.
        /// </summary>
        private static bool HasWritePermission(string testFile)
        {
            try
            {
                File.Create(testFile).Close();
                File.Delete(testFile);
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }

            return true;
        }

        private void PobierzHotFixes()
        {
            // UpdatesUrl is concatenated directly, so the configured value needs a trailing "/" to
            // form this path.
            string __url = UpdatesUrl + "pobierz/";
            // For an APP_VER of "3.1", the file is saved as dorvaRelHF3.1.zip in the startup path.
            // It is fetched from UpdatesUrl + "pobierz/dorvaRelHF3.1.zip", because GetFileName
            // reuses the same name.
            var toFile = Path.Combine(AppConfiguration.Instance.ApplicationStartupPath,
                "dorvaRelHF" + dorvaRelApp.APP_VER + ".zip");
            if (!HasWritePermission(toFile))
            {
                ErrorSink.Instance.ShowAlert("Brak wystarczających uprawnień do wykonania tej akcji.");
                return;
            }

            try
            {
                using (var wc = new System.Net.WebClient())
                {
                    // DownloadFile is synchronous and blocks the calling thread until the file is
                    // written.
                    wc.DownloadFile(new Uri(__url + Path.GetFileName(toFile)), toFile);
                }

                ErrorSink.Instance.ShowAlert("Pobrano pakiet aktualizacji Hot Fix.\r\nMożesz zrestarować aplikację.");
            }
            catch (WebException e)
            {
                // Response is null when no HTTP reply arrived, for example on a connection
                // failure. A 404 means no package exists for this version and produces a plain
                // notice instead of an error dialog.
                if (e.Response != null)
                {
                    if (((HttpWebResponse)e.Response).StatusCode == HttpStatusCode.NotFound)
                        ErrorSink.Instance.ShowAlert("Brak pakietu aktualizacji Hot Fix.");
                    else
                        ErrorSink.Instance.CatchAndDisplayError(e);
                }
                else
                    ErrorSink.Instance.CatchAndDisplayError(e);
            }
            catch (Exception e)
            {
                ErrorSink.Instance.CatchAndDisplayError(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control appears where its LayoutControlItem places it inside the group.
        /// AllowCustomization is false, so users cannot rearrange the items at runtime. The
        /// BeginInit/SuspendLayout calls at the start and the EndInit/ResumeLayout calls at the end
        /// bracket all of the setup.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            hyperlinkLabelControlDownloadHotFixes = new HyperlinkLabelControl();
            hyperlinkLabelControlCheckUpdate = new HyperlinkLabelControl();
            hyperlinkLabelControlAplikacjaLicencja = new HyperlinkLabelControl();
            labelControlAplikacjaWersja = new LabelControl();
            labelControlAplikacjaAutor = new LabelControl();
            labelControlAplikacjaTytul = new LabelControl();
            layoutControlGroupMain = new LayoutControlGroup();
            layoutControlGroupOProgramie = new LayoutControlGroup();
            layoutControlItemAplikacjaTytul = new LayoutControlItem();
            layoutControlItemAplikacjaWersja = new LayoutControlItem();
            layoutControlItemAplikacjaAutor = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            layoutControlItemAplikacjaLicencja = new LayoutControlItem();
            layoutControlItem1 = new LayoutControlItem();
            layoutControlItem2 = new LayoutControlItem();
            emptySpaceItem2 = new EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)layoutControlMain).BeginInit();
            layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupMain).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupOProgramie).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemAplikacjaTytul).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemAplikacjaWersja).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemAplikacjaAutor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemAplikacjaLicencja).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
            SuspendLayout();
            // 
            // layoutControlMain
            // 
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(hyperlinkLabelControlDownloadHotFixes);
            layoutControlMain.Controls.Add(hyperlinkLabelControlCheckUpdate);
            layoutControlMain.Controls.Add(hyperlinkLabelControlAplikacjaLicencja);
            layoutControlMain.Controls.Add(labelControlAplikacjaWersja);
            layoutControlMain.Controls.Add(labelControlAplikacjaAutor);
            layoutControlMain.Controls.Add(labelControlAplikacjaTytul);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Location = new System.Drawing.Point(0, 0);
            layoutControlMain.Margin = new Padding(3, 4, 3, 4);
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroupMain;
            layoutControlMain.Size = new System.Drawing.Size(210, 234);
            layoutControlMain.TabIndex = 0;
            layoutControlMain.Text = "Okno";
            // 
            // hyperlinkLabelControlDownloadHotFixes
            // 
            hyperlinkLabelControlDownloadHotFixes.Cursor = Cursors.Hand;
            hyperlinkLabelControlDownloadHotFixes.Location = new System.Drawing.Point(31, 166);
            hyperlinkLabelControlDownloadHotFixes.Name = "hyperlinkLabelControlDownloadHotFixes";
            hyperlinkLabelControlDownloadHotFixes.Size = new System.Drawing.Size(124, 16);
            hyperlinkLabelControlDownloadHotFixes.StyleController = layoutControlMain;
            hyperlinkLabelControlDownloadHotFixes.TabIndex = 10;
            hyperlinkLabelControlDownloadHotFixes.Text = "Pobierz pakiet Hot Fix";
            hyperlinkLabelControlDownloadHotFixes.Click += hyperlinkLabelControlDownloadHotFixes_Click;
            // 
            // hyperlinkLabelControlCheckUpdate
            // 
            hyperlinkLabelControlCheckUpdate.Appearance.ForeColor = System.Drawing.Color.RoyalBlue;
            hyperlinkLabelControlCheckUpdate.Appearance.Options.UseForeColor = true;
            hyperlinkLabelControlCheckUpdate.Cursor = Cursors.Hand;
            hyperlinkLabelControlCheckUpdate.LinkBehavior = LinkBehavior.AlwaysUnderline;
            hyperlinkLabelControlCheckUpdate.Location = new System.Drawing.Point(31, 134);
            hyperlinkLabelControlCheckUpdate.Margin = new Padding(3, 4, 3, 4);
            hyperlinkLabelControlCheckUpdate.Name = "hyperlinkLabelControlCheckUpdate";
            hyperlinkLabelControlCheckUpdate.Size = new System.Drawing.Size(121, 16);
            hyperlinkLabelControlCheckUpdate.StyleController = layoutControlMain;
            hyperlinkLabelControlCheckUpdate.TabIndex = 9;
            hyperlinkLabelControlCheckUpdate.Text = "Sprawdź aktualizację";
            hyperlinkLabelControlCheckUpdate.Click += hyperlinkLabelControlCheckUpdate_Click;
            // 
            // hyperlinkLabelControlAplikacjaLicencja
            // 
            hyperlinkLabelControlAplikacjaLicencja.Appearance.ForeColor = System.Drawing.Color.RoyalBlue;
            hyperlinkLabelControlAplikacjaLicencja.Appearance.Options.UseForeColor = true;
            hyperlinkLabelControlAplikacjaLicencja.Cursor = Cursors.Hand;
            hyperlinkLabelControlAplikacjaLicencja.LinkBehavior = LinkBehavior.AlwaysUnderline;
            hyperlinkLabelControlAplikacjaLicencja.Location = new System.Drawing.Point(31, 102);
            hyperlinkLabelControlAplikacjaLicencja.Margin = new Padding(3, 4, 3, 4);
            hyperlinkLabelControlAplikacjaLicencja.Name = "hyperlinkLabelControlAplikacjaLicencja";
            hyperlinkLabelControlAplikacjaLicencja.Size = new System.Drawing.Size(106, 16);
            hyperlinkLabelControlAplikacjaLicencja.StyleController = layoutControlMain;
            hyperlinkLabelControlAplikacjaLicencja.TabIndex = 8;
            hyperlinkLabelControlAplikacjaLicencja.Text = "Licencja programu";
            hyperlinkLabelControlAplikacjaLicencja.Click += hyperlinkLabelControlAplikacjaLicencja_Click;
            // 
            // labelControlAplikacjaWersja
            // 
            labelControlAplikacjaWersja.Location = new System.Drawing.Point(31, 58);
            labelControlAplikacjaWersja.Margin = new Padding(3, 4, 3, 4);
            labelControlAplikacjaWersja.Name = "labelControlAplikacjaWersja";
            labelControlAplikacjaWersja.Size = new System.Drawing.Size(44, 16);
            labelControlAplikacjaWersja.StyleController = layoutControlMain;
            labelControlAplikacjaWersja.TabIndex = 7;
            labelControlAplikacjaWersja.Text = "wersja:";
            // 
            // labelControlAplikacjaAutor
            // 
            labelControlAplikacjaAutor.Location = new System.Drawing.Point(31, 80);
            labelControlAplikacjaAutor.Margin = new Padding(3, 4, 3, 4);
            labelControlAplikacjaAutor.Name = "labelControlAplikacjaAutor";
            labelControlAplikacjaAutor.Size = new System.Drawing.Size(35, 16);
            labelControlAplikacjaAutor.StyleController = layoutControlMain;
            labelControlAplikacjaAutor.TabIndex = 6;
            labelControlAplikacjaAutor.Text = "autor:";
            // 
            // labelControlAplikacjaTytul
            // 
            labelControlAplikacjaTytul.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            labelControlAplikacjaTytul.Appearance.ForeColor = System.Drawing.Color.RoyalBlue;
            labelControlAplikacjaTytul.Appearance.Options.UseFont = true;
            labelControlAplikacjaTytul.Appearance.Options.UseForeColor = true;
            labelControlAplikacjaTytul.Location = new System.Drawing.Point(31, 19);
            labelControlAplikacjaTytul.Margin = new Padding(3, 4, 3, 4);
            labelControlAplikacjaTytul.Name = "labelControlAplikacjaTytul";
            labelControlAplikacjaTytul.Size = new System.Drawing.Size(148, 33);
            labelControlAplikacjaTytul.StyleController = layoutControlMain;
            labelControlAplikacjaTytul.TabIndex = 4;
            labelControlAplikacjaTytul.Text = "emSzmal 3";
            // 
            // layoutControlGroupMain
            // 
            layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroupMain.GroupBordersVisible = false;
            layoutControlGroupMain.Items.AddRange(new BaseLayoutItem[] { layoutControlGroupOProgramie });
            layoutControlGroupMain.Name = "layoutControlGroupMain";
            layoutControlGroupMain.Size = new System.Drawing.Size(210, 248);
            layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlGroupOProgramie
            // 
            layoutControlGroupOProgramie.Items.AddRange(new BaseLayoutItem[] { layoutControlItemAplikacjaTytul, layoutControlItemAplikacjaWersja, layoutControlItemAplikacjaAutor, emptySpaceItem1, layoutControlItemAplikacjaLicencja, layoutControlItem1, layoutControlItem2, emptySpaceItem2 });
            layoutControlGroupOProgramie.Location = new System.Drawing.Point(0, 0);
            layoutControlGroupOProgramie.Name = "layoutControlGroupOProgramie";
            layoutControlGroupOProgramie.Size = new System.Drawing.Size(184, 222);
            layoutControlGroupOProgramie.Text = "O programie";
            // 
            // layoutControlItemAplikacjaTytul
            // 
            layoutControlItemAplikacjaTytul.Control = labelControlAplikacjaTytul;
            layoutControlItemAplikacjaTytul.Location = new System.Drawing.Point(0, 0);
            layoutControlItemAplikacjaTytul.Name = "layoutControlItemAplikacjaTytul";
            layoutControlItemAplikacjaTytul.Size = new System.Drawing.Size(154, 39);
            layoutControlItemAplikacjaTytul.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemAplikacjaTytul.TextVisible = false;
            // 
            // layoutControlItemAplikacjaWersja
            // 
            layoutControlItemAplikacjaWersja.Control = labelControlAplikacjaWersja;
            layoutControlItemAplikacjaWersja.Location = new System.Drawing.Point(0, 39);
            layoutControlItemAplikacjaWersja.Name = "layoutControlItemAplikacjaWersja";
            layoutControlItemAplikacjaWersja.Size = new System.Drawing.Size(154, 22);
            layoutControlItemAplikacjaWersja.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemAplikacjaWersja.TextVisible = false;
            // 
            // layoutControlItemAplikacjaAutor
            // 
            layoutControlItemAplikacjaAutor.Control = labelControlAplikacjaAutor;
            layoutControlItemAplikacjaAutor.Location = new System.Drawing.Point(0, 61);
            layoutControlItemAplikacjaAutor.Name = "layoutControlItemAplikacjaAutor";
            layoutControlItemAplikacjaAutor.Size = new System.Drawing.Size(154, 22);
            layoutControlItemAplikacjaAutor.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemAplikacjaAutor.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new System.Drawing.Point(0, 105);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new System.Drawing.Size(154, 10);
            emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemAplikacjaLicencja
            // 
            layoutControlItemAplikacjaLicencja.Control = hyperlinkLabelControlAplikacjaLicencja;
            layoutControlItemAplikacjaLicencja.Location = new System.Drawing.Point(0, 83);
            layoutControlItemAplikacjaLicencja.Name = "layoutControlItemAplikacjaLicencja";
            layoutControlItemAplikacjaLicencja.Size = new System.Drawing.Size(154, 22);
            layoutControlItemAplikacjaLicencja.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItemAplikacjaLicencja.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = hyperlinkLabelControlCheckUpdate;
            layoutControlItem1.Location = new System.Drawing.Point(0, 115);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(154, 22);
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = hyperlinkLabelControlDownloadHotFixes;
            layoutControlItem2.Location = new System.Drawing.Point(0, 147);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(154, 22);
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new System.Drawing.Point(0, 137);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new System.Drawing.Size(154, 10);
            emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // XtraUserControlOprogramie
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControlMain);
            Margin = new Padding(3, 4, 3, 4);
            Name = "XtraUserControlOprogramie";
            Size = new System.Drawing.Size(210, 234);
            Load += XtraUserControlOprogramie_Load;
            ((System.ComponentModel.ISupportInitialize)layoutControlMain).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupMain).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlGroupOProgramie).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemAplikacjaTytul).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemAplikacjaWersja).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemAplikacjaAutor).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItemAplikacjaLicencja).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
            ResumeLayout(false);
        }
    }
}
