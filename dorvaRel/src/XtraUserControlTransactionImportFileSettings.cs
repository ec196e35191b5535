/*
 * A DevExpress user control that gathers the settings for importing bank transactions from a file
 * into one account and exposes them through read-only properties. On load it shows the account
 * name and selects the first format. That selection raises SelectedIndexChanged, which finds
 * importer classes by reflection and fills the importer lookup, the category filter and the
 * encoding list; a preset from DefaultFileImporter is applied after that. Choosing an importer
 * sets SelectedIFileImporter and copies its encoding, ordering flag and notes into the editors.
 * SelectedAccount must be set before the control loads, and ValidateData should pass before
 * callers read the values. For accounts with the file provider id, the source can also be a folder
 * or HTTP(s) address, and the drop-down button writes a configuration file for automatic imports
 * using the popup menu's source and option checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.TextEditController;

using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

using IAccount;


using dorvaRel.Base.Classes;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.Imports;
using DevExpress.XtraBars;

namespace dorvaRel
{
    public partial class XtraUserControlTransactionImportFileSettings : XtraUserControl
    {
        /// <summary>
        /// Account provider id that enables the mode where the source may be a file, folder or
        /// HTTP(s) address and a configuration file may be created; the Load handler and the
        /// input-button handler compare against it.
        /// </summary>
        private const int FileAccountProviderId = 900;

        /// <summary>
        /// Optional preset, settable only from outside and read once in Load by
        /// SetDefaultFileImporter, so it must be assigned before the control loads to have any
        /// effect.
        /// </summary>
        public DefaultFileImportersSettings.DefaultFileImporter DefaultFileImporter { private get; set; }
        /// <summary>
        /// Assigned only in lookUpEditImporter_EditValueChanged from the chosen lookup row;
        /// dropDownButtonCreateConfigFile_Click stores the assembly-qualified name of its runtime
        /// type.
        /// </summary>
        public IFileImporter SelectedIFileImporter { get; private set; }
        /// <summary>
        /// Load reads its full name and provider id, and the configuration file path is derived
        /// from its account number, so it must be set before the control is shown.
        /// </summary>
        public IAccount.IAccount SelectedAccount { get; set; }

        public XtraUserControlTransactionImportFileSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The editor disables free text, so this is empty or one of the six designer items, for
        /// example "CSV" or "Inne - własne".
        /// </summary>
        public string ImporterType
        {
            get
            {
                return comboBoxEditImporterType.Text;
            }
        }

        /// <summary>
        /// Holds a file path, a folder path or a typed HTTP(s) address depending on the account
        /// mode, and is null until something is entered.
        /// </summary>
        public string FileName
        {
            get
            {
                return (string)buttonEditInputFile.EditValue;
            }
        }

        /// <summary>
        /// Either a WebName taken from the loaded importers, "mazovia", or typed text; ValidateData
        /// checks it through ImporterTools.GetEncoding.
        /// </summary>
        public string Encoding
        {
            get
            {
                return comboBoxEditEncoding.Text;
            }
        }

        public string ImportParams
        {
            get
            {
                return textEditImportParams.Text;
            }
        }

        /// <summary>
        /// Null when the editor is empty, because the "as DateTime?" cast yields null for a null or
        /// non-date EditValue.
        /// </summary>
        public DateTime? ImportDate
        {
            get
            {
                return dateEditImportDate.EditValue as DateTime?;
            }
        }

        /// <summary>
        /// Reflects the check box, which importer selection and the preset overwrite.
        /// </summary>
        public bool NewestTransactionsOnTop
        {
            get
            {
                return this.checkEditNewestTransactionsOnTop.Checked;
            }
        }

        public bool CalculateTransactionsBalances
        {
            get
            {
                return this.checkEditCalculateTransactionsBalances.Checked;
            }
        }

        public bool UpdateAccountBalance
        {
            get
            {
                return this.checkEditUpdateAccountBalance.Checked;
            }
        }

        private void XtraUserControlTransactionImportFileSettings_Load(object sender, EventArgs e)
        {
            // Default notes text; it is replaced by the importer's Info once an importer is
            // chosen.
            memoEditNotes.Text = "Jeśli nie możesz znaleźć swojego banku na liście wyboru, poproś o przygotowanie dedykowanego modułu importu.\r\n\r\nW przypadku jakikolwiek trudności z importem operacji bankowych z pliku, zgłoś swój problem na support@helpdesk.example.";

            // In the designer no account is assigned, so all account-dependent setup is skipped
            // there.
            if (!dorvaRelApp.IsDesignMode)
            {
                textEditImportAccount.EditValue = SelectedAccount.AccountFullName;
                // Both option rows start hidden; LoadFileImportersByImporterType shows them again
                // for the formats that use them.
                this.layoutControlItemCalculateTransactionsBalances.Visibility = LayoutVisibility.Never;
                this.layoutControlItemNewestTransactionsOnTop.Visibility = LayoutVisibility.Never;
                // Selecting index 0 ("CSV") raises SelectedIndexChanged, which loads the CSV
                // importers and fills the lookup, category and encoding lists before the preset is
                // applied.
                comboBoxEditImporterType.SelectedIndex = 0;
                this.SetDefaultFileImporter();

                if (SelectedAccount != null && SelectedAccount.AccountProviderId == FileAccountProviderId)
                {
                    // The label changes and the read-only flags are lifted so a folder or URL can
                    // be typed. The open dialog's name and existence checks are turned off so a
                    // not-yet-existing name can be entered there as well.
                    this.layoutControlItemInputFile.Text = "Wskaż plik do importu \\ folder importu \\ adres HTTP(s)";
                    this.buttonEditInputFile.ReadOnly = false;
                    this.buttonEditInputFile.Properties.ReadOnly = false;
                    openFileDialog1.ValidateNames = false;
                    openFileDialog1.CheckFileExists = false;
                    openFileDialog1.CheckPathExists = false;
                }
                else
                {
                    // Other providers only pick a plain file, so the control for writing an
                    // automatic-import configuration is disabled.
                    this.dropDownButtonCreateConfigFile.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The importer type is written first because changing it reloads the lists and clears the
        /// encoding text. Setting the importer name can raise EditValueChanged, which overwrites
        /// the encoding and the ordering flag and clears the params. The later lines therefore put
        /// the preset's own values back.
        /// </summary>
        private void SetDefaultFileImporter()
        {
            if (DefaultFileImporter != null)
            {
                comboBoxEditImporterType.Text = DefaultFileImporter.ImporterType;
                this.lookUpEditImporter.Text = DefaultFileImporter.ImporterName;
                this.comboBoxEditEncoding.Text = DefaultFileImporter.Encoding;
                // The same folder seeds both dialogs, so either kind of source starts browsing
                // there.
                this.openFileDialog1.InitialDirectory = DefaultFileImporter.ImportFolderPath;
                this.folderBrowserDialog1.SelectedPath = DefaultFileImporter.ImportFolderPath;
                this.checkEditNewestTransactionsOnTop.Checked = DefaultFileImporter.NewestTransactionsOnTop;
                textEditImportParams.Text = DefaultFileImporter.ImportParams;
            }
        }

        /// <summary>
        /// The option rows are hidden first and LoadFileImportersByImporterType re-shows those the
        /// format uses. The reloaded importers then become the lookup source, and the category and
        /// encoding lists are rebuilt, which also clears their text.
        /// </summary>
        private void comboBoxEditImporterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.layoutControlItemNewestTransactionsOnTop.Visibility = LayoutVisibility.Never;
            this.layoutControlItemCalculateTransactionsBalances.Visibility = LayoutVisibility.Never;

            var importers = LoadFileImportersByImporterType();

            this.lookUpEditImporter.Properties.DataSource = importers;

            FillImporterCategoryComboBoxEdit(importers);
            FillEncodingComboBoxEdit(importers);
        }

        private void comboBoxEditImporterCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The empty category means no filter. Importers with a null category appear as "" in
            // the list, so choosing "" shows all of them.
            string category = comboBoxEditImporterCategory.Text ?? "";

            // Reloads the format's importers by reflection instead of filtering the current data
            // source. Example: category "A" keeps only importers whose ImporterCategory is exactly
            // "A".
            this.lookUpEditImporter.Properties.DataSource = LoadFileImportersByImporterType().Where(w => w.ImporterCategory == category || category == "").ToList();
        }

        /// <summary>
        /// Resolves the assembly that defines the format's base class, creates every qualifying
        /// importer in it and keeps only those derived from that base. As a side effect it sets the
        /// dialog filter index, which is 1-based into openFileDialog1.Filter (1 text, 2 xml, 3 xls,
        /// 4 xlsx, 5 all files), and sets which option rows are visible. Any other type text
        /// returns an empty list and changes nothing.
        /// </summary>
        private List<IFileImporter> LoadFileImportersByImporterType()
        {
            List<IFileImporter> ret = new List<IFileImporter>();
            Assembly asm = null;

            if (comboBoxEditImporterType.Text == "CSV")
            {
                asm = System.Reflection.Assembly.Load(typeof(ImportCSVBase).Assembly.FullName);
                ret.AddRange(this.LoadFileImporterParsers(asm).OfType<ImportCSVBase>().ToList());
                this.openFileDialog1.FilterIndex = 1;
                this.layoutControlItemEncoding.Visibility = LayoutVisibility.Always;
                this.layoutControlItemNewestTransactionsOnTop.Visibility = LayoutVisibility.Always;
            }
            else if (comboBoxEditImporterType.Text == "XML")
            {
                asm = System.Reflection.Assembly.Load(typeof(ImportXMLBase).Assembly.FullName);
                ret.AddRange(this.LoadFileImporterParsers(asm).OfType<ImportXMLBase>().ToList());
                this.openFileDialog1.FilterIndex = 2;
                this.layoutControlItemEncoding.Visibility = LayoutVisibility.Always;
                this.layoutControlItemNewestTransactionsOnTop.Visibility = LayoutVisibility.Always;
            }
            else if (comboBoxEditImporterType.Text == "MT940")
            {
                asm = System.Reflection.Assembly.Load(typeof(ImportMT940Base).Assembly.FullName);
                ret.AddRange(this.LoadFileImporterParsers(asm).OfType<ImportMT940Base>().ToList());
                this.openFileDialog1.FilterIndex = 5;
                this.layoutControlItemEncoding.Visibility = LayoutVisibility.Always;
                this.layoutControlItemNewestTransactionsOnTop.Visibility = LayoutVisibility.Always;
                // MT940 is the only format that shows the balance-calculation option.
                this.layoutControlItemCalculateTransactionsBalances.Visibility = LayoutVisibility.Always;
            }
            else if (comboBoxEditImporterType.Text == "XLS")
            {
                asm = System.Reflection.Assembly.Load(typeof(ImportXLSBase).Assembly.FullName);
                ret.AddRange(this.LoadFileImporterParsers(asm).OfType<ImportXLSBase>().ToList());
                this.openFileDialog1.FilterIndex = 3;
                // The spreadsheet formats hide the encoding row.
                this.layoutControlItemEncoding.Visibility = LayoutVisibility.Never;
                this.layoutControlItemNewestTransactionsOnTop.Visibility = LayoutVisibility.Always;
            }
            else if (comboBoxEditImporterType.Text == "XLSX")
            {
                asm = System.Reflection.Assembly.Load(typeof(ImportXLSXBase).Assembly.FullName);
                ret.AddRange(this.LoadFileImporterParsers(asm).OfType<ImportXLSXBase>().ToList());
                this.openFileDialog1.FilterIndex = 4;
                this.layoutControlItemEncoding.Visibility = LayoutVisibility.Never;
                this.layoutControlItemNewestTransactionsOnTop.Visibility = LayoutVisibility.Always;
            }
            else if (comboBoxEditImporterType.Text == "Inne - własne")
            {
                // Custom importers come from every DLL in the application's parsers folder, and no
                // base-type filter is applied to them. A missing folder yields an empty list.
                string parsersPath = dorvaRelApp.GetAppParsersPath();

                if (Directory.Exists(parsersPath))
                {
                    foreach (string fileName in Directory.GetFiles(parsersPath, "*.dll"))
                    {
                        asm = System.Reflection.Assembly.LoadFile(fileName);
                        ret.AddRange(this.LoadFileImporterParsers(asm));
                    }
                }

                this.openFileDialog1.FilterIndex = 5;
                this.layoutControlItemEncoding.Visibility = LayoutVisibility.Always;
                this.layoutControlItemNewestTransactionsOnTop.Visibility = LayoutVisibility.Always;
            }

            return ret;
        }

        /// <summary>
        /// Null categories count as "". The list is made distinct and sorted, and "" is inserted
        /// first if absent so the filter can be cleared. Example: categories "B", "A" give "", "A",
        /// "B".
        /// </summary>
        private void FillImporterCategoryComboBoxEdit(List<IFileImporter> list)
        {
            this.comboBoxEditImporterCategory.Text = "";
            this.comboBoxEditImporterCategory.Properties.Items.Clear();

            this.comboBoxEditImporterCategory.Properties.Items.AddRange(list.Select(s => s.ImporterCategory ?? "").Distinct().OrderBy(o => o).ToArray());

            if (!this.comboBoxEditImporterCategory.Properties.Items.Contains(""))
            {
                this.comboBoxEditImporterCategory.Properties.Items.Insert(0, "");
            }
        }

        /// <summary>
        /// Lists the distinct, sorted WebName values of the loaded importers and appends "mazovia",
        /// so that name is offered for every format.
        /// </summary>
        private void FillEncodingComboBoxEdit(List<IFileImporter> list)
        {
            this.comboBoxEditEncoding.Text = "";
            this.comboBoxEditEncoding.Properties.Items.Clear();

            this.comboBoxEditEncoding.Properties.Items.AddRange(list.Select(s => s.Encoding.WebName ?? "").OrderBy(o => o).Distinct().ToArray());

            this.comboBoxEditEncoding.Properties.Items.Add("mazovia");
        }

        /// <summary>
        /// A type qualifies if it is a class, is none of the five format bases, has a name not
        /// ending in "Base", implements IFileImporter and does not implement IFileImporterInternal.
        /// Each match is created with Activator.CreateInstance, which needs a parameterless
        /// constructor, and is kept only if the license check passes.
        /// </summary>
        private List<IFileImporter> LoadFileImporterParsers(Assembly a)
        {
            var ret = new List<IFileImporter>();

            foreach (Type type in a.GetTypes())
            {
                if (type.IsClass &&
                    type != typeof(ImportCSVBase) &&
                    type != typeof(ImportXMLBase) &&
                    type != typeof(ImportMT940Base) &&
                    type != typeof(ImportXLSBase) &&
                    type != typeof(ImportXLSXBase) &&
                    !type.Name.EndsWith("Base") && // Klasy bazowe także nie powinny być brane pod uwagę.
                    type.GetInterface(typeof(IFileImporterInternal).FullName) == null &&
                    type.GetInterface(typeof(IFileImporter).FullName) != null)
                {
                    IFileImporter importer = (IFileImporter)System.Activator.CreateInstance(type);

                    if (this.IsImporterLicensedTo(importer))
                    {
                        ret.Add(importer);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// An empty LicensedTo makes the importer available to all. Otherwise LicensedTo is a
        /// comma-separated list, and the importer is kept if any entry, lower-cased, occurs inside
        /// the lower-cased license id. Example: "abc,xyz" with license id "ID-XYZ-01" passes
        /// through "xyz".
        /// </summary>
        private bool IsImporterLicensedTo(IFileImporter importer)
        {
            if (!string.IsNullOrEmpty(importer.LicensedTo))
            {
                string license = dorvaRel.Configuration.ConfigurationManager.Instance.LicenseSettings.LicenseID.ToLower();

                if (!importer.LicensedTo.Split(',').Where(w => license.Contains(w.ToLower())).Any())
                    return false;
            }

            return true;
        }

        /// <summary>
        /// In file-provider mode the popup's source radio decides which dialog opens, and with the
        /// HTTP source no dialog opens, so the address is typed instead. Other accounts always get
        /// the file dialog. Each successful pick clears any error left by ValidateData.
        /// </summary>
        private void buttonEditInputFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (SelectedAccount.AccountProviderId == FileAccountProviderId)
            {
                if (barCheckItemImportFromFile.Checked)
                {
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        this.buttonEditInputFile.EditValue = openFileDialog1.FileName;
                        this.dxErrorProvider1.SetError(this.buttonEditInputFile, string.Empty);
                    }
                }
                else if (barCheckItemImportFromFolder.Checked)
                {
                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    {
                        this.buttonEditInputFile.EditValue = folderBrowserDialog1.SelectedPath;
                        this.dxErrorProvider1.SetError(this.buttonEditInputFile, string.Empty);
                    }
                }
            }
            else
            {
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    this.buttonEditInputFile.EditValue = openFileDialog1.FileName;
                    this.dxErrorProvider1.SetError(this.buttonEditInputFile, string.Empty);
                }
            }
        }

        /// <summary>
        /// Runs the base validation, then checks the source, the importer and the encoding in turn,
        /// setting or clearing an error on each editor so every problem is shown at once. Passing
        /// false skips the file-existence check, so folders and URLs are accepted when creating a
        /// configuration.
        /// </summary>
        public bool ValidateData(bool validateFilename = true)
        {
            bool ret = base.Validate();

            if (string.IsNullOrEmpty(this.buttonEditInputFile.Text))
            {
                this.dxErrorProvider1.SetError(this.buttonEditInputFile, "Podaj źródło importu");
                ret = false;
            }
            else if (validateFilename && !File.Exists(this.buttonEditInputFile.Text))
            {
                this.dxErrorProvider1.SetError(this.buttonEditInputFile, "Wskaż plik do importu");
                ret = false;
            }
            else
            {
                this.dxErrorProvider1.SetError(this.buttonEditInputFile, string.Empty);
            }

            if (this.lookUpEditImporter.EditValue == null)
            {
                this.dxErrorProvider1.SetError(this.lookUpEditImporter, "Wybierz typ importu");
                ret = false;
            }
            else
            {
                this.dxErrorProvider1.SetError(this.lookUpEditImporter, string.Empty);
            }

            string encoding = comboBoxEditEncoding.Text;

            if (string.IsNullOrEmpty(encoding))
            {
                this.dxErrorProvider1.SetError(this.comboBoxEditEncoding, "Wybierz kodowanie znaków.");
                ret = false;
            }
            else
            {
                try
                {
                    // The returned encoding is discarded; the call only tests whether the name
                    // resolves, and any exception marks it invalid.
                    dorvaRel.Imports.ImporterTools.GetEncoding(encoding);
                    this.dxErrorProvider1.SetError(this.comboBoxEditEncoding, string.Empty);
                }
                catch (Exception)
                {
                    this.dxErrorProvider1.SetError(this.comboBoxEditEncoding, "Wybierz poprawne kodowanie znaków.");
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Copies the chosen importer's encoding, ordering flag and info into the editors and
        /// clears the import params.
        /// </summary>
        private void lookUpEditImporter_EditValueChanged(object sender, EventArgs e)
        {
            SelectedIFileImporter = (IFileImporter)lookUpEditImporter.EditValue;
            comboBoxEditEncoding.Text = SelectedIFileImporter.Encoding.WebName;
            this.checkEditNewestTransactionsOnTop.Checked = SelectedIFileImporter.NewestTransactionsOnTop;
            textEditImportParams.Text = "";
            memoEditNotes.Text = SelectedIFileImporter.Info;
        }

        private void dropDownButtonCreateConfigFile_Click(object sender, EventArgs e)
        {
            if (this.ValidateData(false))
            {
                string filename = this.FileName;

                // "FILE" remains the type when no radio is checked.
                string dataSourceType = "FILE";

                if (barCheckItemImportFromFile.Checked)
                    dataSourceType = "FILE";
                else if (barCheckItemImportFromFolder.Checked)
                    dataSourceType = "FOLDER";
                else if (barCheckItemImportFromHTTP.Checked)
                    dataSourceType = "HTTP";

                if (filename.ToUpper().StartsWith("HTTP"))
                    dataSourceType = "HTTP";
                else if (!File.Exists(filename) && Directory.Exists(filename))
                    dataSourceType = "FOLDER";

                // The assembly-qualified type name is stored so that the importer class can be
                // identified from the configuration file.
                string fileImporterType = this.SelectedIFileImporter.GetType().AssemblyQualifiedName;
                string encoding = this.Encoding;
                string importParams = this.ImportParams;
                bool newestTransactionsOnTop = this.NewestTransactionsOnTop;
                bool deleteFileAfterImport = barCheckItemDeleteFileAfterImport.Checked;
                bool createFileBackup = barCheckItemCreateFileBackup.Checked;
                bool multiFileImport = barCheckItemMultiFileImport.Checked;

                // The destination path depends only on the account number, so each account has one
                // configuration file path.
                string destFileName = ImportPlikowyKonfiguracja.GetConfigFileFullPath(SelectedAccount.AccountNumber);

                ImportPlikowyKonfiguracja.CreateConfiguration(destFileName, dataSourceType, filename, fileImporterType, encoding, newestTransactionsOnTop, importParams, deleteFileAfterImport, createFileBackup, multiFileImport);

                ErrorSink.Instance.ShowInformation("Plik konfiguracyjny został zapisany - '" + destFileName + "'.");
            }
        }

        /// <summary>
        /// Choosing the file source turns on delete and backup and turns off multi-file import.
        /// </summary>
        private void barCheckItemImportFromFile_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (barCheckItemImportFromFile.Checked)
            {
                barCheckItemDeleteFileAfterImport.Checked = true;
                barCheckItemCreateFileBackup.Checked = true;
                barCheckItemMultiFileImport.Checked = false;
            }
        }

        /// <summary>
        /// Choosing the folder source turns on delete and backup and leaves multi-file import as it
        /// was.
        /// </summary>
        private void barCheckItemImportFromFolder_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (barCheckItemImportFromFolder.Checked)
            {
                barCheckItemDeleteFileAfterImport.Checked = true;
                barCheckItemCreateFileBackup.Checked = true;
            }
        }

        /// <summary>
        /// Choosing the HTTP source turns off delete, backup and multi-file import.
        /// </summary>
        private void barCheckItemImportFromHTTP_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (barCheckItemImportFromHTTP.Checked)
            {
                barCheckItemDeleteFileAfterImport.Checked = false;
                barCheckItemCreateFileBackup.Checked = false;
                barCheckItemMultiFileImport.Checked = false;
            }
        }
    }
}
