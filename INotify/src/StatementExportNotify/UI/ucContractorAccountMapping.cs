/*
 * A WinForms user control that edits contractor mapping rows in a grid, reads extra rows from a
 * tab-separated file and writes all rows back out in the same layout. The host hands its list to
 * LoadData, the grid binds to it, and the clear, import and export handlers all work on that list
 * through _data. A checkbox, shown only after EnableMapToKontoKsiegowe(true), changes the header
 * of the account column and is read back through MapToKontoKsiegowe. LoadData should come first,
 * because before it _data is an empty private list that the grid does not show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace INotify.StatementExportNotify.UI
{
    /// <summary>
    /// Grid editor for the mapping rows, with CSV import and export. The rows are the list last
    /// passed to LoadData.
    /// </summary>
    public class ucContractorAccountMapping : UserControl
    {
        private IContainer components = null;
        private DataGridView dataGridViewContractorAccount;
        /// <summary>
        /// The designer types this source by ContractorAccountMapping so the columns can be laid
        /// out before any data exists.
        /// </summary>
        private BindingSource contractorAccountMappingBindingSource;
        /// <summary>
        /// LoadData replaces this list, so handlers must read the field each time rather than keep
        /// a copy.
        /// </summary>
        private BindingList<ContractorAccountMapping> _data = new BindingList<ContractorAccountMapping>();
        private Button buttonClearAll;
        private CheckBox checkBoxMapToKontoKsiegowe;
        private Button buttonImportCSV;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private Button buttonExportCSV;
        private TableLayoutPanel tableLayoutPanelMain;
        private DataGridViewTextBoxColumn ColumnTransactionType;
        private DataGridViewTextBoxColumn contractorDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn MappingAction;
        private DataGridViewTextBoxColumn contractorAccountDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn ContractorType;

        /// <summary>
        /// No rows are bound here; the grid stays on the empty designer source until LoadData.
        /// </summary>
        public ucContractorAccountMapping()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Visibility and enabled state are set together. The designer starts the checkbox hidden
        /// and disabled until the host calls this.
        /// </summary>
        public void EnableMapToKontoKsiegowe(bool enabled)
        {
            this.checkBoxMapToKontoKsiegowe.Enabled = checkBoxMapToKontoKsiegowe.Visible = enabled;
        }

        /// <summary>
        /// Setting a different value raises CheckedChanged, so the account column header follows a
        /// value set from code too.
        /// </summary>
        public bool MapToKontoKsiegowe
        {
            get { return this.checkBoxMapToKontoKsiegowe.Checked; }
            set { this.checkBoxMapToKontoKsiegowe.Checked = value; }
        }

        /// <summary>
        /// BindingList wraps the given list rather than copying it, so grid edits, clearing and
        /// imports change the caller's list.
        /// </summary>
        public void LoadData(List<ContractorAccountMapping> list)
        {
            // A null list makes the BindingList constructor throw.
            _data = new BindingList<ContractorAccountMapping>(list);
            // Binding straight to the list replaces the designer's BindingSource. The columns
            // still bind by DataPropertyName because AutoGenerateColumns is false.
            dataGridViewContractorAccount.DataSource = _data;            
        }

        private void buttonClearAll_Click(object sender, EventArgs e)
        {
            // Clearing raises a list reset, so the grid empties without rebinding.
            _data.Clear();
        }

        /// <summary>
        /// The designer header "Rachunek bankowy podmiotu" is never shown once loaded, because this
        /// sets one of the two texts at once; unchecked, it becomes "Rachunek bankowy kontrahenta".
        /// </summary>
        private void ucContractorAccountMapping_Load(object sender, EventArgs e)
        {
            SetGridColumnDescriptions();
        }

        /// <summary>
        /// The account column header follows the checkbox. It runs on load and on every change of
        /// the box.
        /// </summary>
        private void SetGridColumnDescriptions()
        {
            if(this.checkBoxMapToKontoKsiegowe.Checked)
            {
                this.contractorAccountDataGridViewTextBoxColumn.HeaderText = "Konto księgowe kontrahenta";
            }
            else
            {
                this.contractorAccountDataGridViewTextBoxColumn.HeaderText = "Rachunek bankowy kontrahenta";
            }
        }

        private void checkBoxMapToKontoKsiegowe_CheckedChanged(object sender, EventArgs e)
        {
            SetGridColumnDescriptions();
        }

        private void buttonImportCSV_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Wskaż plik tekstowy w formacie CSV z separatorem TAB i kolumnami jak w tabeli powyżej.\r\nWiersze z pliku zostaną dopisane do istniejących już zapisów.",
                "Mapowanie kontrahentów",MessageBoxButtons.OK, MessageBoxIcon.Information);            

            // Cancelling the dialog leaves the rows unchanged.
            if(this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The whole file is read as UTF-8 in one go.
                string[] strArr = File.ReadAllLines(this.openFileDialog1.FileName,Encoding.UTF8);

                //Skip first row with column headers
                for (int i = 1; i < strArr.Length; i++)
                {
                    // StringSplitOptions.None keeps empty fields, so a blank cell still holds its
                    // column position. The fifth column is optional and becomes an empty string
                    // when absent. Rows are appended to the current list, not replaced.
                    string[] strArrTmp = strArr[i].Split(new[] { "\t" }, StringSplitOptions.None);
                    // A blank line splits into one empty field, so it is skipped here along with
                    // any other line that has fewer than four fields.
                    if (strArrTmp.Length < 4)
                        continue;
                    // Fields after the fifth are ignored, so a six-field line keeps only its first
                    // five.
                    _data.Add(new ContractorAccountMapping { TransactionType = strArrTmp[0], Keywords = strArrTmp[1], 
                        MappingAction = strArrTmp[2], ContractorAccount = strArrTmp[3], ContractorType= (strArrTmp.Length>4)?strArrTmp[4]:""});
                }
            }            
        }

        private void buttonExportCSV_Click(object sender, EventArgs e)
        {            
            // Cancelling writes nothing.
            if(this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                StringBuilder stringBuilder = new StringBuilder();
                // The header row comes from the grid headers with line breaks removed. For
                // example, "Typ operacji\r\n" becomes "Typ operacji". Import skips this first
                // line.
                stringBuilder.AppendLine(string.Join("\t", new string[]
                {
                    this.dataGridViewContractorAccount.Columns[0].HeaderText.Replace("\r\n",""),
                    this.dataGridViewContractorAccount.Columns[1].HeaderText.Replace("\r\n",""),
                    this.dataGridViewContractorAccount.Columns[2].HeaderText.Replace("\r\n",""),
                    this.dataGridViewContractorAccount.Columns[3].HeaderText.Replace("\r\n",""),
                    this.dataGridViewContractorAccount.Columns[4].HeaderText.Replace("\r\n","")                    
                }));

                // Values are written unquoted, so a tab or line break inside a value would shift
                // the columns when the file is imported again. A null property becomes an empty
                // field, because string.Join treats null elements as empty.
                for (int i = 0; i < _data.Count; i++)
                {
                    // The field order here must match the order import reads: type, keywords,
                    // action, account, contractor type.
                    var cols = string.Join("\t", new string[] {_data[i].TransactionType, _data[i].Keywords,
                        _data[i].MappingAction,_data[i].ContractorAccount,_data[i].ContractorType });
                    stringBuilder.AppendLine(cols);
                }

                string outText = stringBuilder.ToString();
                // Encoding.UTF8 writes a byte order mark, which ReadAllLines with the same
                // encoding accepts. Because import skips the first line, the mark only ever sits
                // in the header row.
                File.WriteAllText(this.saveFileDialog1.FileName, outText, Encoding.UTF8);
            }
        }

        /// <summary>
        /// components holds the BindingSource. The child controls are disposed by the base class
        /// through the Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Columns bind by DataPropertyName, so renaming a ContractorAccountMapping property means
        /// updating the matching column here, and export relies on these five columns staying in
        /// this order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridViewContractorAccount = new System.Windows.Forms.DataGridView();
            this.contractorAccountMappingBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buttonClearAll = new System.Windows.Forms.Button();
            this.checkBoxMapToKontoKsiegowe = new System.Windows.Forms.CheckBox();
            this.buttonImportCSV = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.buttonExportCSV = new System.Windows.Forms.Button();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.ColumnTransactionType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contractorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MappingAction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contractorAccountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContractorType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewContractorAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractorAccountMappingBindingSource)).BeginInit();
            this.tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewContractorAccount
            // 
            this.dataGridViewContractorAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewContractorAccount.AutoGenerateColumns = false;
            this.dataGridViewContractorAccount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewContractorAccount.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnTransactionType,
            this.contractorDataGridViewTextBoxColumn,
            this.MappingAction,
            this.contractorAccountDataGridViewTextBoxColumn,
            this.ContractorType});
            this.tableLayoutPanelMain.SetColumnSpan(this.dataGridViewContractorAccount, 4);
            this.dataGridViewContractorAccount.DataSource = this.contractorAccountMappingBindingSource;
            this.dataGridViewContractorAccount.Location = new System.Drawing.Point(4, 4);
            this.dataGridViewContractorAccount.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridViewContractorAccount.Name = "dataGridViewContractorAccount";
            this.dataGridViewContractorAccount.Size = new System.Drawing.Size(879, 295);
            this.dataGridViewContractorAccount.TabIndex = 0;
            // 
            // contractorAccountMappingBindingSource
            // 
            this.contractorAccountMappingBindingSource.DataSource = typeof(global::INotify.StatementExportNotify.ContractorAccountMapping);
            // 
            // buttonClearAll
            // 
            this.buttonClearAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonClearAll.Location = new System.Drawing.Point(715, 309);
            this.buttonClearAll.Margin = new System.Windows.Forms.Padding(4);
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Size = new System.Drawing.Size(164, 28);
            this.buttonClearAll.TabIndex = 1;
            this.buttonClearAll.Text = "Wyczyść wszystko";
            this.buttonClearAll.UseVisualStyleBackColor = true;
            this.buttonClearAll.Click += new System.EventHandler(this.buttonClearAll_Click);
            // 
            // checkBoxMapToKontoKsiegowe
            // 
            this.checkBoxMapToKontoKsiegowe.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkBoxMapToKontoKsiegowe.AutoSize = true;
            this.checkBoxMapToKontoKsiegowe.Enabled = false;
            this.checkBoxMapToKontoKsiegowe.Location = new System.Drawing.Point(37, 312);
            this.checkBoxMapToKontoKsiegowe.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxMapToKontoKsiegowe.Name = "checkBoxMapToKontoKsiegowe";
            this.checkBoxMapToKontoKsiegowe.Size = new System.Drawing.Size(279, 21);
            this.checkBoxMapToKontoKsiegowe.TabIndex = 2;
            this.checkBoxMapToKontoKsiegowe.Text = "Mapuj bezpośrednio na konto księgowe";
            this.checkBoxMapToKontoKsiegowe.UseVisualStyleBackColor = true;
            this.checkBoxMapToKontoKsiegowe.Visible = false;
            this.checkBoxMapToKontoKsiegowe.CheckedChanged += new System.EventHandler(this.checkBoxMapToKontoKsiegowe_CheckedChanged);
            // 
            // buttonImportCSV
            // 
            this.buttonImportCSV.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonImportCSV.Location = new System.Drawing.Point(360, 309);
            this.buttonImportCSV.Margin = new System.Windows.Forms.Padding(4);
            this.buttonImportCSV.Name = "buttonImportCSV";
            this.buttonImportCSV.Size = new System.Drawing.Size(164, 28);
            this.buttonImportCSV.TabIndex = 3;
            this.buttonImportCSV.Text = "Importuj z pliku CSV...";
            this.buttonImportCSV.UseVisualStyleBackColor = true;
            this.buttonImportCSV.Click += new System.EventHandler(this.buttonImportCSV_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Pliki CSV (*.csv)|*.csv|Wszystkie pliki (*.*)|*.*";
            // 
            // buttonExportCSV
            // 
            this.buttonExportCSV.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonExportCSV.Location = new System.Drawing.Point(535, 309);
            this.buttonExportCSV.Margin = new System.Windows.Forms.Padding(4);
            this.buttonExportCSV.Name = "buttonExportCSV";
            this.buttonExportCSV.Size = new System.Drawing.Size(169, 28);
            this.buttonExportCSV.TabIndex = 4;
            this.buttonExportCSV.Text = "Eksportuj do pliku CSV...";
            this.buttonExportCSV.UseVisualStyleBackColor = true;
            this.buttonExportCSV.Click += new System.EventHandler(this.buttonExportCSV_Click);
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 4;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelMain.Controls.Add(this.buttonClearAll, 3, 1);
            this.tableLayoutPanelMain.Controls.Add(this.dataGridViewContractorAccount, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.checkBoxMapToKontoKsiegowe, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonExportCSV, 2, 1);
            this.tableLayoutPanelMain.Controls.Add(this.buttonImportCSV, 1, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(887, 343);
            this.tableLayoutPanelMain.TabIndex = 5;
            // 
            // ColumnTransactionType
            // 
            this.ColumnTransactionType.DataPropertyName = "TransactionType";
            this.ColumnTransactionType.HeaderText = "Typ operacji\r\n";
            this.ColumnTransactionType.Name = "ColumnTransactionType";
            this.ColumnTransactionType.Width = 150;
            // 
            // contractorDataGridViewTextBoxColumn
            // 
            this.contractorDataGridViewTextBoxColumn.DataPropertyName = "Keywords";
            this.contractorDataGridViewTextBoxColumn.HeaderText = "Opis operacji\r\n(słowa kluczowe lub wyrażenie regex:)";
            this.contractorDataGridViewTextBoxColumn.Name = "contractorDataGridViewTextBoxColumn";
            this.contractorDataGridViewTextBoxColumn.Width = 150;
            // 
            // MappingAction
            // 
            this.MappingAction.DataPropertyName = "MappingAction";
            this.MappingAction.HeaderText = "Akcja";
            this.MappingAction.Name = "MappingAction";
            this.MappingAction.Width = 60;
            // 
            // contractorAccountDataGridViewTextBoxColumn
            // 
            this.contractorAccountDataGridViewTextBoxColumn.DataPropertyName = "ContractorAccount";
            this.contractorAccountDataGridViewTextBoxColumn.HeaderText = "Rachunek bankowy podmiotu";
            this.contractorAccountDataGridViewTextBoxColumn.Name = "contractorAccountDataGridViewTextBoxColumn";
            this.contractorAccountDataGridViewTextBoxColumn.Width = 260;
            // 
            // ContractorType
            // 
            this.ContractorType.DataPropertyName = "ContractorType";
            this.ContractorType.HeaderText = "Typ podmiotu";
            this.ContractorType.Name = "ContractorType";
            this.ContractorType.Width = 80;
            // 
            // ucContractorAccountMapping
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ucContractorAccountMapping";
            this.Size = new System.Drawing.Size(887, 343);
            this.Load += new System.EventHandler(this.ucContractorAccountMapping_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewContractorAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contractorAccountMappingBindingSource)).EndInit();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
