/*
 * Collects an import name, format, encoding and input file, checks them, then reads the file and
 * passes its text to a PaymentOrdersExporter for the given account. Init must be called first: it
 * stores the account and session manager, builds the exporter, gives it AttachSMEvents as the
 * routine that subscribes this control to session-manager events, fills both combo lists and sets
 * defaults. Session-manager events are moved onto the UI thread with BeginInvoke. Their handlers
 * then update the status label, raise ImportCompleted and add a result line to the read-only notes
 * memo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using dorvaRel.Imports;
using dorvaRel.Configuration.Settings;
using dorvaRel.SessionManager;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;

namespace dorvaRel
{
    public partial class XtraUserControlExportTransferOrdersSettings : DevExpress.XtraEditors.XtraUserControl
    {
        
        private Classes.AccountManaged _am;
        private ISessionManagerImportPaymentOrders _smOrdersImport;

        private PaymentOrdersExporter _transferOrdersExporter;

        public XtraUserControlExportTransferOrdersSettings()
        {
            InitializeComponent();
        }

        private void XtraUserControlExportTransferOrdersSettings_Load(object sender, EventArgs e)
        {
            
        }

        public void Init(Classes.AccountManaged am, ISessionManagerImportPaymentOrders smOrdersImport)
        {
            _am = am;
            _smOrdersImport = smOrdersImport;

            //Init Exporter
            _transferOrdersExporter = new PaymentOrdersExporter(_am, _smOrdersImport);
            // The exporter receives the subscription routine instead of the control subscribing
            // itself. AttachSMEvents subscribes whichever session-manager instance it is handed,
            // which need not be _smOrdersImport.
            _transferOrdersExporter.AttachISMOrdersImportEvents(AttachSMEvents);

            //Load supported import formats and encodings
            LoadSupportedFormatsAndEncodings();
            // InitCtrls selects index 0 in both combos, so it has to run after
            // LoadSupportedFormatsAndEncodings has filled them.
            InitCtrls();
        }

        private void LoadSupportedFormatsAndEncodings()
        {
            this.comboBoxEditImportFormat.Properties.Items.AddRange(_smOrdersImport.SupportedImportFormats);
            this.comboBoxEditImportEncoding.Properties.Items.AddRange(_smOrdersImport.SupportedImportEncodings);
        }

        private void InitCtrls()
        {
            comboBoxEditImportFormat.SelectedIndex = 0;
            comboBoxEditImportEncoding.SelectedIndex = 0;

            // The default name is the fixed prefix (10 characters) plus today's date as yyyy-MM-dd
            // (10 characters), 20 in all. That fits within the 50-character MaxLength set on the
            // next line.
            textEditImportName.Text = "emSzmal 3 " + DateTime.Today.ToString("yyyy-MM-dd");
            textEditImportName.Properties.MaxLength = 50;

            memoEditNotes.Text = "";
        }

        private void buttonEditInputFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The path is stored and its error mark cleared only when the dialog returns OK.
            // Cancelling leaves the previous path and any error unchanged.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                buttonEditInputFile.EditValue = openFileDialog1.FileName;
                dxErrorProvider1.SetError(buttonEditInputFile, string.Empty);
            }
        }

        /// <summary>
        /// Starts from the result of the control's own Validate, then checks every field without
        /// stopping at the first failure. This way all invalid fields are marked in one pass, and
        /// each field that passes has its earlier error cleared.
        /// </summary>
        public bool ValidateData()
        {
            bool validated = this.Validate();

            if (this.comboBoxEditImportFormat.EditValue == null) 
            {
                dxErrorProvider1.SetError(comboBoxEditImportFormat, "Wybierz typ importowanych zleceń.");
                validated = false;
            }
            else
            {
                dxErrorProvider1.SetError(comboBoxEditImportFormat, string.Empty);
            }

            if (this.comboBoxEditImportEncoding.EditValue == null) 
            {
                dxErrorProvider1.SetError(comboBoxEditImportEncoding, "Wybierz kodowanie znaków");
                validated = false;
            }
            else
            {
                dxErrorProvider1.SetError(comboBoxEditImportEncoding, string.Empty);
            }

            if (string.IsNullOrEmpty(buttonEditInputFile.Text)) 
            {
                dxErrorProvider1.SetError(buttonEditInputFile, "Podaj nazwę pliku");
                validated = false;
            }
            else
            {
                dxErrorProvider1.SetError(buttonEditInputFile, string.Empty);
            }


            return validated;
        }

        public event EventHandler ImportCompleted;
        protected void OnImportCompleted()
        {
            if (ImportCompleted != null)
                ImportCompleted(this, EventArgs.Empty);
        }

        /// <summary>
        /// Reads the whole file as text, using the Encoding that ImporterTools.GetEncoding returns
        /// for the encoding combo's display text. The format is also passed as combo text, and the
        /// exporter is given only the file name without its directory. Call ValidateData first,
        /// since an empty path is not checked here.
        /// </summary>
        public void ExportTransferOrders()
        {
            //Params
            string importName = textEditImportName.Text;
            string importFile = buttonEditInputFile.Text;
            string importFormat = comboBoxEditImportFormat.Text;
            string importEncoding = comboBoxEditImportEncoding.Text;

            Encoding encode = ImporterTools.GetEncoding(importEncoding);
            string importData = System.IO.File.ReadAllText(importFile, encode);

            _transferOrdersExporter.ExportOrders(_am, importData, importFormat, encode, System.IO.Path.GetFileName(importFile), importName);
            
        }

        #region CTRLEvents
        private void AttachSMEvents(ISessionManagerImportPaymentOrders smOrdersImport)
        {

            smOrdersImport.ConnectionStatusChanged += new ConnectionStatusChangedEH(_smOrdersImport_ConnectionStatusChanged);
            smOrdersImport.ImportPaymentOrdersCompleted += new ImportPaymentOrdersCompletedEH(SmOrdersImport_OrdersImportCompleted);
        }

        
        /// <summary>
        /// The event can arrive on a non-UI thread. BeginInvoke queues the label update on the UI
        /// thread without blocking the sender, and events raised before the control's handle exists
        /// are ignored.
        /// </summary>
        protected void _smOrdersImport_ConnectionStatusChanged(object sender, ConnectionStatusChangedEventArgs e)
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new ConnectionStatusChangedEH(_smOrdersImport_PerformConnectionStatusChanged), new object[] { sender, e });
            }
        }

        private void _smOrdersImport_PerformConnectionStatusChanged(object sender, ConnectionStatusChangedEventArgs e)
        {

            this.labelConnectionStatus.Text = SessionManagerStateInfo.ConnectionStatusToString(e.ConnectionStatus);
        }


        #region SMOrdersImportEvents
        protected void SmOrdersImport_OrdersImportCompleted(object sender, ImportPaymentOrdersCompletedEA e)
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new ImportPaymentOrdersCompletedEH(SmOrdersImport_PerformOrdersImportCompleted), new object[] { sender, e });
            }
        }

        /// <summary>
        /// ImportCompleted is raised before the memo is updated. Each result is appended after a
        /// CRLF, so the first message leaves a blank first line, since InitCtrls starts the memo
        /// empty. Any ImportStatus text follows on its own line.
        /// </summary>
        private void SmOrdersImport_PerformOrdersImportCompleted(object sender, ImportPaymentOrdersCompletedEA e)
        {
            OnImportCompleted();
            string msg = "";

            if (e.ImportSuccessful)
            {
                msg = "Import zleceń przelewów z pliku " + e.ImportFileName + " zakończony pomyślnie.";
            }
            else
            {
                msg = "Import zleceń przelewów z pliku " + e.ImportFileName + " zakończony niepowodzeniem.";
            }

            if (!string.IsNullOrEmpty(e.ImportStatus)) msg += "\r\n" + e.ImportStatus;
            this.memoEditNotes.Text += "\r\n" + msg;
        }
        #endregion SMOrdersImportEvents

        /// <summary>
        /// A freshly created delegate removes the earlier subscription because delegate equality
        /// compares target and method, not the instance.
        /// </summary>
        private void DetachSMEvents()
        {
            _smOrdersImport.ConnectionStatusChanged -= new ConnectionStatusChangedEH(_smOrdersImport_ConnectionStatusChanged);
            _smOrdersImport.ImportPaymentOrdersCompleted -= new ImportPaymentOrdersCompletedEH(SmOrdersImport_OrdersImportCompleted);
        }
        #endregion CTRLEvents

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
