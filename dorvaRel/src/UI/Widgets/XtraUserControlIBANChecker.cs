/*
 * Looks up which bank an account number belongs to by calling a web service. The button handler
 * strips spaces and hyphens from the entered number and builds the query URL from the
 * IbanServiceUrl app setting, or from a fixed fallback address. It then starts an asynchronous
 * download. The completed handler parses the JSON reply and writes bank, branch and SWIFT on
 * separate lines into a read-only memo. When nothing was found or the request failed, it shows a
 * Polish message instead. Entering the number field clears both the field and the memo.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace dorvaRel.UI.Widgets
{
    

    /// <summary>
    /// XtraUserControlIBANChecker - sprawdź IBAN
    /// 
    /// DevExpress - DevExpress.XtraEditors.XtraUserControl
	/// </summary>
	public partial class XtraUserControlIBANChecker : MyXtraUserControl
    {
        /// <summary>
        /// Filled by Newtonsoft.Json; keys missing from the reply leave their property null.
        /// </summary>
        private class IBANCheckerResponse
        {
            public String Bank { get; set; }
            public String Branch { get; set; }
            public String Swift { get; set; }            
        }

        public XtraUserControlIBANChecker()
        {
            InitializeComponent();            
        }        

        private void simpleButtonSearch_Click(object sender, EventArgs e)
        {
            WebClient webClient = new WebClient();
            webClient.Encoding = System.Text.Encoding.UTF8;
            // The handler is attached before the request starts. Because the download is started
            // from the UI thread, WebClient raises DownloadStringCompleted on that thread, so the
            // handler can update the controls directly.
            webClient.DownloadStringCompleted += new DownloadStringCompletedEventHandler(webClient_DownloadStringCompleted);
            // Cleared before the request so the result lines below can be appended with +=.
            memoEditBankInfo.Text = String.Empty;
            // The cursor is set back to the arrow in webClient_DownloadStringCompleted.
            Cursor.Current = Cursors.WaitCursor;
            // Spaces and hyphens are removed, so "12 3456-78" is sent as "12345678"; no length or
            // digit check is made here.
            webClient.DownloadStringAsync(new Uri(String.Format((System.Configuration.ConfigurationManager.AppSettings["IbanServiceUrl"] ?? "https://vendor.example/services/serviceIBAN.php") + "?iban={0}", textEditIBAN.Text.Replace(" ", "").Replace("-", ""))));
        }

        private void webClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            Cursor.Current = Cursors.Arrow;

            // A failed, cancelled or empty reply all show the same retry message.
            if (e.Error == null && !e.Cancelled && !String.IsNullOrEmpty(e.Result))
            {
                // For an empty JSON object "{}", all three properties stay null, which leads to
                // the not-found message below.
                IBANCheckerResponse response = Newtonsoft.Json.JsonConvert.DeserializeObject<IBANCheckerResponse>(e.Result);

                // Only Bank decides whether anything was found; a missing Branch or Swift still
                // prints an empty line.
                if (response.Bank != null)
                {
                    memoEditBankInfo.Text += (response.Bank ?? String.Empty) + Environment.NewLine;
                    memoEditBankInfo.Text += (response.Branch ?? String.Empty) + Environment.NewLine;
                    memoEditBankInfo.Text += (response.Swift ?? String.Empty) + Environment.NewLine;
                }
                else
                {
                    memoEditBankInfo.Text = "Brak informacji o podanym numerze rachunku.";
                }
            }
            else
            {
                memoEditBankInfo.Text = "Serwer nie odpowiedział - spróbuj ponownie za chwilę.";
            }
        }       

        /// <summary>
        /// Runs each time the field gains focus, including when returning to it after a lookup, so
        /// the shown result is lost as soon as the field is entered again.
        /// </summary>
        private void textEditIBAN_Enter(object sender, EventArgs e)
        {
            // Entering the field clears the previous number and its result.
            textEditIBAN.Text = memoEditBankInfo.Text = String.Empty;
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
            this.memoEditBankInfo = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
            this.textEditIBAN = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupExpand = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemTitle = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCheck = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBankInfo = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditBankInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIBAN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupExpand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBankInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.memoEditBankInfo);
            this.layoutControlMain.Controls.Add(this.simpleButtonSearch);
            this.layoutControlMain.Controls.Add(this.textEditIBAN);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(331, 168);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // memoEditBankInfo
            // 
            this.memoEditBankInfo.Location = new System.Drawing.Point(24, 108);
            this.memoEditBankInfo.MinimumSize = new System.Drawing.Size(0, 40);
            this.memoEditBankInfo.Name = "memoEditBankInfo";
            this.memoEditBankInfo.Properties.ReadOnly = true;
            this.memoEditBankInfo.Size = new System.Drawing.Size(266, 40);
            this.memoEditBankInfo.StyleController = this.layoutControlMain;
            this.memoEditBankInfo.TabIndex = 6;
            // 
            // simpleButtonSearch
            // 
            this.simpleButtonSearch.Location = new System.Drawing.Point(24, 82);
            this.simpleButtonSearch.Name = "simpleButtonSearch";
            this.simpleButtonSearch.Size = new System.Drawing.Size(266, 22);
            this.simpleButtonSearch.StyleController = this.layoutControlMain;
            this.simpleButtonSearch.TabIndex = 5;
            this.simpleButtonSearch.Text = "Sprawdź numer rachunku";
            this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
            // 
            // textEditIBAN
            // 
            this.textEditIBAN.Location = new System.Drawing.Point(24, 58);
            this.textEditIBAN.Name = "textEditIBAN";
            this.textEditIBAN.Properties.MaxLength = 255;
            this.textEditIBAN.Size = new System.Drawing.Size(266, 20);
            this.textEditIBAN.StyleController = this.layoutControlMain;
            this.textEditIBAN.TabIndex = 4;
            this.textEditIBAN.Enter += new System.EventHandler(this.textEditIBAN_Enter);
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "layoutControlGroupMain";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupExpand});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(314, 172);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlGroupExpand
            // 
            this.layoutControlGroupExpand.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroupExpand.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemTitle,
            this.layoutControlItemCheck,
            this.layoutControlItemBankInfo});
            this.layoutControlGroupExpand.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupExpand.Name = "layoutControlGroupExpand";
            this.layoutControlGroupExpand.Size = new System.Drawing.Size(294, 152);
            this.layoutControlGroupExpand.Text = "Jaki to bank?";
            // 
            // layoutControlItemTitle
            // 
            this.layoutControlItemTitle.Control = this.textEditIBAN;
            this.layoutControlItemTitle.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemTitle.Name = "layoutControlItemTitle";
            this.layoutControlItemTitle.Size = new System.Drawing.Size(270, 40);
            this.layoutControlItemTitle.Text = "Wprowadź 26-cyfrowy numer rachunku";
            this.layoutControlItemTitle.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemTitle.TextSize = new System.Drawing.Size(189, 13);
            // 
            // layoutControlItemCheck
            // 
            this.layoutControlItemCheck.Control = this.simpleButtonSearch;
            this.layoutControlItemCheck.CustomizationFormText = "Sprawdź";
            this.layoutControlItemCheck.Location = new System.Drawing.Point(0, 40);
            this.layoutControlItemCheck.Name = "layoutControlItemCheck";
            this.layoutControlItemCheck.Size = new System.Drawing.Size(270, 26);
            this.layoutControlItemCheck.Text = "Sprawdź";
            this.layoutControlItemCheck.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCheck.TextVisible = false;
            // 
            // layoutControlItemBankInfo
            // 
            this.layoutControlItemBankInfo.Control = this.memoEditBankInfo;
            this.layoutControlItemBankInfo.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemBankInfo.Location = new System.Drawing.Point(0, 66);
            this.layoutControlItemBankInfo.Name = "layoutControlItemBankInfo";
            this.layoutControlItemBankInfo.Size = new System.Drawing.Size(270, 44);
            this.layoutControlItemBankInfo.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBankInfo.TextVisible = false;
            // 
            // XtraUserControlIBANChecker
            // 
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlIBANChecker";
            this.Size = new System.Drawing.Size(331, 168);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditBankInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditIBAN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupExpand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBankInfo)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
