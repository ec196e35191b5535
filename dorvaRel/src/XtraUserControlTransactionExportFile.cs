/*
 * Collects the settings for exporting a list of bank transactions to a file and hands them to a
 * TransactionExporter. LoadData must run before the balance buttons or ExportToFile, because it
 * fills _data, which stays null until then. It also shows the account, detects the booking-date
 * order and proposes a date range. Choosing a format sets the save dialog filter, which extra tabs
 * are visible and which XSLT template is used. ExportToFile validates the input, blocks some
 * formats when the licence is not registered, can reverse the order and recompute running
 * balances, then starts the export. The exporter's completion is posted to the UI thread, which
 * updates the status, may open the file and re-raises ExportCompleted.
 */
using DevExpress.XtraEditors;
using dorvaRel.Base.Helpers;
using dorvaRel.Classes;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.Imports;
using dorvaRel.ORM.Models.HistoriaOperacji;
using dorvaRel.ORM.Models.JPK;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ITransaction;
using dorvaRel.Base.Classes;
using dorvaRel.Reports;

namespace dorvaRel
{
    public partial class XtraUserControlTransactionExportFile : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Set on every format change: an empty string for the built-in "XML" format, otherwise a
        /// path in the WB template folder. It is null until the first selection change.
        /// </summary>
        string _xsltTransformingFile = null;
        Account _account;
        /// <summary>
        /// A private copy of the caller's list. ExportToFile may reverse it in place and overwrite
        /// balances, so a second export sees those changes.
        /// </summary>
        List<TransactionList> _data;

        /// <summary>
        /// Created once per control. Its completion event is wired in the constructor, so every
        /// export started here reports back through te_ExportCompleted.
        /// </summary>
        TransactionExporter _transactionExporter = new TransactionExporter();

        public XtraUserControlTransactionExportFile()
        {
            InitializeComponent();
            _transactionExporter.ExportCompleted += te_ExportCompleted;
        }

        /// <summary>
        /// Write-only and read only in the Load handler, so it must be assigned before the control
        /// loads to have any effect.
        /// </summary>
        public DefaultFileExportersSettings.DefaultFileExporter DefaultFileExporter { private get; set; }

        public string ExporterName { get { return comboBoxEditFormat.Text; } }

        /// <summary>
        /// EditValue stays null until a file has been chosen, so this can return null.
        /// </summary>
        public string FileName { get { return (string)buttonEditOutputFile.EditValue; } }

        public string Encoding { get { return comboBoxEditEncoding.Text; } }

        private void XtraUserControlTransactionExportFile_Load(object sender, EventArgs e)
        {
            // Step order matters: the first format is selected, the templates are appended, and
            // only then can the default exporter override the format and encoding. The statement
            // name defaults to today's date as eight digits.
            if (!dorvaRelApp.IsDesignMode)
            {
                comboBoxEditFormat.SelectedIndex = 0;
                comboBoxEditEncoding.SelectedIndex = 0;

                LoadCustomXsltTemplates();

                SetDefaultFileExporter();

                textEditStatementName.Text = DateTime.Today.ToString("yyyyMMdd");
            }
        }

        private void SetDefaultFileExporter()
        {
            // When no default is set, the first format and the first encoding stay selected.
            if (DefaultFileExporter != null)
            {
                comboBoxEditFormat.Text = DefaultFileExporter.ExportName;
                comboBoxEditEncoding.Text = DefaultFileExporter.Encoding;
                saveFileDialog1.InitialDirectory = DefaultFileExporter.ExportFolderPath;
            }
        }

        private void LoadCustomXsltTemplates()
        {
            // Lists the .xslt files in the WB subfolder of the XSLT path and keeps the names
            // without extension. Directory.EnumerateFiles throws if that folder does not exist.
            IEnumerable<string> files = Directory.EnumerateFiles(Path.Combine(AppConfiguration.Instance.GetAppXsltPath, "WB"), "*.xslt").Select(s => { return Path.GetFileNameWithoutExtension(s); });

            var skipXSLTList = new[] { "MT940 - US", "MT940 - Millenet", "MT940 - Millenet - Mini" };


            // Excludes the listed MT940 templates, sorts the rest alphabetically and appends them
            // after the built-in "XML" entry.
            foreach (var item in files.Where(w => !skipXSLTList.Contains(w)).OrderBy(o => o))
            {
                comboBoxEditFormat.Properties.Items.Add(item);
            }
        }

        /// <summary>
        /// Raised on the UI thread after the exporter finishes, with this control as sender.
        /// </summary>
        public event TransactionExporter.ExportCompletedEH ExportCompleted;
        protected void OnExportCompleted(TransactionExporter.ExportCompletedEA e)
        {
            ExportCompleted?.Invoke(this, e);
        }

        private void comboBoxEditFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            string filter = "Wszystkie pliki (*.*)|*.*";

            // Both optional tabs are hidden first, so at most one of them is shown again below.
            layoutControlGroupPodmiotInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlGroupParametryEksportu.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            string XSLTPath = Path.Combine(AppConfiguration.Instance.GetAppXsltPath, "WB");

            // The checks are substring tests taken in order, so the first match wins. For example,
            // a template named "JPK_WB XML" takes the XML branch and never shows the Podmiot tab.
            if (comboBoxEditFormat.Text.Contains("XML"))
            {
                saveFileDialog1.DefaultExt = ".xml";
                filter = "Plik XML (*.xml)|*.xml|" + filter;
            }
            else if (comboBoxEditFormat.Text.Contains("CSV"))
            {
                saveFileDialog1.DefaultExt = ".csv";
                filter = "Plik CSV/TXT(*.csv)|*.csv|" + filter;
            }
            else if (comboBoxEditFormat.Text.Contains("TXT"))
            {
                saveFileDialog1.DefaultExt = ".txt";
                filter = "Plik CSV/TXT(*.txt)|*.txt|" + filter;
            }
            else if (comboBoxEditFormat.Text.Contains("HTML"))
            {
                saveFileDialog1.DefaultExt = ".html";
                filter = "Plik XHTML (*.html)|*.html|" + filter;
            }
            else if (comboBoxEditFormat.Text.Contains("MT940"))
            {
                saveFileDialog1.DefaultExt = ".mt940";
                filter = "Plik MT940 (*.mt940)|*.sta|" + filter;
                layoutControlGroupParametryEksportu.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else if (comboBoxEditFormat.Text.Contains("JPK_WB"))
            {
                saveFileDialog1.DefaultExt = ".xml";
                filter = "Plik JPK (*.xml)|*.xml|" + filter;

                layoutControlGroupPodmiotInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                saveFileDialog1.DefaultExt = "";
            }


            // Only the exact text "XML" means no transformation. Any other name, even one
            // containing XML, maps to "<name>.xslt" in the WB folder.
            if (comboBoxEditFormat.Text != "XML")
            {
                _xsltTransformingFile = Path.Combine(XSLTPath, comboBoxEditFormat.Text + ".xslt");
            }
            else
            {
                _xsltTransformingFile = "";
            }

            saveFileDialog1.Filter = filter;
            saveFileDialog1.FilterIndex = 0;
        }

        private void buttonEditOutputFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                buttonEditOutputFile.EditValue = saveFileDialog1.FileName;
                // Clears the error mark that ValidateData may have put on the file field.
                dxErrorProvider1.SetError(buttonEditOutputFile, null);
            }
        }


        public void LoadData(Account account, List<TransactionList> data, Podmiot podmiot)
        {
            _account = account;

            // Locking the caller's list while copying means any writer that uses the same lock
            // cannot change it mid-copy.
            lock (data)
            {
                _data = data.Clone();
            }

            if (_account != null)
            {
                textEditAccount.Text = account.AccountFullName;
                textEditCustomAccountNumber.Text = account.AccountNumber;
            }
            else
            {
                textEditAccount.Text = "(Nie podano)";
                textEditCustomAccountNumber.Text = "";
            }

            bool orderASC = false;
            bool orderDESC = false;
            bool orderRandom = false;
            DetectTransactionOrder(ref orderASC, ref orderDESC, ref orderRandom);


            // Descending data pre-checks the reverse option, so the file is written oldest first.
            // The texts are appended to the existing captions.
            if (orderDESC)
            {
                labelControlTransactionsOrder.Text += " malejąco (po dacie księgowania)";
                checkEditExportInReverseOrder.Text += " (zalecane)";
                checkEditExportInReverseOrder.Checked = true;
            }
            else if (orderASC)
            {
                labelControlTransactionsOrder.Text += " rosnąco (po dacie księgowania)";
                checkEditExportInReverseOrder.Text += " (niewymagane)";
            }
            else if (orderRandom)
            {
                labelControlTransactionsOrder.Text += " losowo (po dacie księgowania)";
                checkEditExportInReverseOrder.Text += " (nieistotne)";
            }

            // The cast to DateTime? makes Min and Max return null on an empty list instead of
            // throwing, so the JPK limit dates are used instead.
            var startDate = _data.Min(m => (DateTime?)m.TransactionBookingDate) ?? XMLExporter.JPK_MIN_DATE;
            var endDate = _data.Max(m => (DateTime?)m.TransactionBookingDate) ?? XMLExporter.JPK_MAX_DATE;

            dateEditStartDate.EditValue = startDate;
            dateEditEndDate.EditValue = endDate;

            xtraUserControlPodmiot1.LoadData(podmiot);
        }

        /// <summary>
        /// Sets at most one flag. The ascending pass is tried first; equal dates count as in order.
        /// Examples: dates 1,1,1 or a single item give ascending; 5,3,3,1 breaks the ascending pass
        /// at index 1 and completes the descending one; 1,3,2 breaks both and gives random. An
        /// empty list sets no flag.
        /// </summary>
        private void DetectTransactionOrder(ref bool orderASC, ref bool orderDESC, ref bool orderRandom)
        {
            if (_data.Count > 0)
            {
                DateTime d = _data[0].TransactionBookingDate;
                for (int i = 0; i <= _data.Count - 1; i++)
                {
                    if (_data[i].TransactionBookingDate < d)
                    { 
                        break; 
                    }
                    else
                    {
                        d = _data[i].TransactionBookingDate;
                    }


                    // Reaching the last index without a break means every step was non-decreasing.
                    if (i == _data.Count - 1)
                    {
                        orderASC = true;
                    }
                }

                if (!orderASC)
                {
                    d = _data[0].TransactionBookingDate;
                    for (int i = 0; i <= _data.Count - 1; i++)
                    {
                        if (_data[i].TransactionBookingDate > d)
                        {
                            break;
                        }
                        else
                        {
                            d = _data[i].TransactionBookingDate;
                        }

                        if (i == _data.Count - 1)
                        {
                            orderDESC = true;
                        }
                    }
                }

                if (!orderASC && !orderDESC)
                {
                    orderRandom = true;
                }
            }
        }

        /// <summary>
        /// Derives the balance before the chronologically first transaction from that transaction's
        /// balance after itself minus its amount. When reversal is checked, the list is descending,
        /// so that transaction is the last element. Example: balance 1000 after an amount of -200
        /// gives 1200, and the end balance is 1200 plus the sum of all amounts. An empty list gives
        /// 0 for both.
        /// </summary>
        private void simpleButtonCalcStartEndBalance_Click(object sender, EventArgs e)
        {
            decimal balanceBefore = 0.0m;
            if (_data.Count > 0)
            {
                if (checkEditExportInReverseOrder.Checked)
                {
                    balanceBefore = _data[_data.Count - 1].TransactionBalance - _data[_data.Count - 1].TransactionAmount;
                }
                else
                {
                    balanceBefore = _data[0].TransactionBalance - _data[0].TransactionAmount;
                }

            }
            spinEditStartBalance.EditValue = balanceBefore;

            var sumTransactions = _data.Sum(s => s.TransactionAmount);

            spinEditEndBalance.EditValue = balanceBefore + sumTransactions;
        }

        private void simpleButtonCalcEndSaldo_Click(object sender, EventArgs e)
        {
            // Uses whatever start balance the user entered, not one derived from the data.
            decimal balanceBefore = Convert.ToDecimal(spinEditStartBalance.EditValue);

            var sumTransactions = _data.Sum(s => s.TransactionAmount);

            spinEditEndBalance.EditValue = balanceBefore + sumTransactions;
        }

        public void ExportToFile()
        {
            if (ValidateData())
            {
                // Unregistered licences stop here for MT940 and JPK_WB formats, after validation,
                // without starting an export.
                if (!ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion)
                {
                    if (comboBoxEditFormat.Text.Contains("MT940"))
                    {
                        ErrorSink.Instance.ShowInformation("Wybrany typ eksportu nie jest dostępny w wersji DEMO.");
                        return;
                    }
                    else if (comboBoxEditFormat.Text.Contains("JPK_WB"))
                    {
                        ErrorSink.Instance.ShowInformation("Wybrany typ eksportu nie jest dostępny w wersji DEMO.");
                        return;
                    }
                }

                string customAccountNumber = textEditCustomAccountNumber.Text ?? "";

                var startDate = dateEditStartDate.DateTime;
                var endDate = dateEditEndDate.DateTime;
                decimal startBalance = Convert.ToDecimal(spinEditStartBalance.EditValue);
                decimal endBalance = Convert.ToDecimal(spinEditEndBalance.EditValue);
                Encoding encoding = GetOutputEncoding();

                labelControlStatus.Text = "Sortowanie operacji...";
                // The reversal is in place and one-shot. The checkbox is unchecked and disabled
                // and the order label hidden, so a repeated export does not flip the order back.
                if (checkEditExportInReverseOrder.Checked)
                {
                    _data.Reverse();

                    layoutControlItemOrderInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;


                    checkEditExportInReverseOrder.Enabled = false;
                    checkEditExportInReverseOrder.Checked = false;
                }

                labelControlStatus.Text = "Wyznaczanie saldo po operacji...";
                // Runs after the reversal, so running balances follow the order in which the
                // transactions are written.
                if (checkEditReCalcSaldaPoOperacji.Checked)
                {
                    ReCalcSaldoPoOperacji(startBalance);
                }

                labelControlStatus.Text = "Eksport w trakcie wykonywania...";
                // Passes the file field's text, the selected XSLT path (empty for plain XML) and
                // the separator text. The separator box is shown only for MT940, but its value is
                // always sent.
                _transactionExporter.StartExport(
                    _account,
                    customAccountNumber,
                    _data,
                    textEditStatementName.Text,
                    startDate, endDate,
                    startBalance, endBalance,
                    xtraUserControlPodmiot1.Item,
                    buttonEditOutputFile.Text,
                    _xsltTransformingFile, encoding,
                    false, comboBoxEditDecimalSeprator.Text);
            }
        }

        /// <summary>
        /// Writes a running balance into each transaction in list order. Example: start 100 with
        /// amounts 50 and -20 gives 150 and then 130.
        /// </summary>
        private void ReCalcSaldoPoOperacji(decimal startBalance)
        {
            decimal sum = 0.0m;
            foreach (var item in _data)
            {
                sum += item.TransactionAmount;
                item.TransactionBalance = startBalance + sum;
            }

        }

        private Encoding GetOutputEncoding()
        {
            // The encoding is resolved from the combo text by ImporterTools.
            return ImporterTools.GetEncoding(comboBoxEditEncoding.Text);
        }

        private void te_ExportCompleted(object sender, TransactionExporter.ExportCompletedEA e)
        {
            // BeginInvoke queues the handling on the control's UI thread and returns without
            // waiting for it.
            this.BeginInvoke(new TransactionExporter.ExportCompletedEH(te_PerformExportCompleted), sender, e);
        }

        private void te_PerformExportCompleted(object sender, TransactionExporter.ExportCompletedEA e)
        {
            labelControlStatus.Text = "Eksport zakończony.";

            if (checkEditOpenFileAfterExport.Checked)
            {
                // Opens the written file through Process.Start with the output path.
                System.Diagnostics.Process.Start(buttonEditOutputFile.Text);
            }

            OnExportCompleted(e);
        }


        /// <summary>
        /// Sprawdza czy wprowadzone dane są poprawne
        /// </summary>
        /// <returns>true - gdy dane są poprawne, false - w przypadku odnalezienia błędów</returns>
        public bool ValidateData()
        {
            // Checks every rule instead of stopping at the first failure, so every invalid field
            // is marked at once. An empty error string clears an earlier mark.
            bool valid = true;

            if (string.IsNullOrEmpty(buttonEditOutputFile.Text))
            {
                dxErrorProvider1.SetError(buttonEditOutputFile, "Podaj nazwę pliku");
                valid = false;
            }
            else
            {
                dxErrorProvider1.SetError(buttonEditOutputFile, string.Empty);
            }

            // The subject details are validated only for JPK_WB formats, the only case in which
            // that tab is shown.
            if (comboBoxEditFormat.Text.Contains("JPK_WB"))
            {
                if (!xtraUserControlPodmiot1.ValidateData())
                {
                    valid = false;
                }
            }

            return valid;
        }
    }
}
