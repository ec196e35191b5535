/*
 * Lists archive documents from the repository by a backslash-separated folder path picked in the
 * breadcrumb, and lets the user add, delete, view, export, describe and move them. On load the
 * breadcrumb tree is rebuilt from the repository's folder paths and the list is queried for the
 * selected path. Every later path change queries the list again. Edit mode lets only the Opis cell
 * be edited; a posted row is validated and its description is written back by Id. Cut stores the
 * checked rows' ids in a list that survives folder changes, and paste moves those ids into the
 * current folder, clears the list and reloads.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using dorvaRel.Base.Helpers;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Archiwum;
using dorvaRel.UI.ERP.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Archiwum
{
    public partial class XtraUserControlArchiwumList : MyXtraUserControl
    {
        /// <summary>
        /// Caption and value of the single root breadcrumb node. AddItem and ValidatePath both
        /// require a path to start with this text.
        /// </summary>
        private const string ROOT_NODE_CAPTION = "Archiwum";
        /// <summary>
        /// The list currently bound to the grid; each LoadData replaces it.
        /// </summary>
        private List<ArchiwumList> _data;
        /// <summary>
        /// Size limit in bytes (10 * 1024 * 1024). AddItem accepts only files strictly smaller than
        /// this.
        /// </summary>
        private const int MAX_FILE_SIZE = 10485760; //10 MB
        /// <summary>
        /// Ids gathered by cut, kept across folder navigation until a paste succeeds. Ids are
        /// appended without removing duplicates, so cutting the same row twice stores its id twice
        /// and paste moves it twice.
        /// </summary>
        private List<int> _wytnijIds = new List<int>();

        /// <summary>
        /// Mirrors the Edit check button. SaveData and ValidateGrid validate only while this is
        /// true.
        /// </summary>
        private bool _editMode;


        public XtraUserControlArchiwumList()
        {
            InitializeComponent();
        }

        #region Form Events

        /// <summary>
        /// In design mode the repository is not touched, so the control can render in the designer
        /// without data.
        /// </summary>
        private void XtraUserControlArchiwumList_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                FillSlowniki();

                InitControls();
            }
        }

        #endregion

        #region My methods

        private void FillSlowniki()
        {
        }

        /// <summary>
        /// Order matters: the buttons are disabled before any data arrives, and the breadcrumb must
        /// hold its nodes before RefreshData reads its Path.
        /// </summary>
        private void InitControls()
        {
            //Ustawienie valoścli domyślnych
            SetDefaults();

            //Pobierz scieżki folderów do listy
            var foldersPathsList = dorvaRelRepository.Instance.Archiwum.GetArchwiumFolderPaths();
            //Załaduj listę ścieżek folderów do Breadcrumba
            LoadFolderPaths(foldersPathsList);

            // At this point the selected node is the root node set in the designer, so the first
            // query uses the root path.
            RefreshData();
        }

        /// <summary>
        /// The filter is built with seven entries. FilterIndex is 1-based, so 6 preselects
        /// "Wszystkie obsługiwane formaty".
        /// </summary>
        private void SetDefaults()
        {
            openFileDialog1.FileName = "";
            openFileDialog1.Filter = "";
            openFileDialog1.Filter += "Plik PDF|*.pdf";
            openFileDialog1.Filter += "|Plik graficzny|*.bmp;*.jpg;*.jpeg;*.png;*.tif;*.tiff;*.gif";
            openFileDialog1.Filter += "|Plik tekstowy|*.txt;*.rft;*.docx;*.doc;*.odt";
            openFileDialog1.Filter += "|Plik XML|*.xml";
            openFileDialog1.Filter += "|Arkusz kalkulacyjny|*.xls;*.xlsx";
            openFileDialog1.Filter += "|Wszystkie obsługiwane formaty|*.pdf;*.bmp;*.jpg;*.jpeg;*.png;*.tif;*.tiff;*.gif;*.txt;*.rft;*.docx;*.doc;*.odt;*.xml;*.xls;*.xlsx";
            openFileDialog1.Filter += "|Wszystkie pliki|*.*";
            openFileDialog1.FilterIndex = 6;

            // These buttons stay disabled until FocusedRowChanged sees a data row.
            simpleButtonShow.Enabled = simpleButtonExport.Enabled = simpleButtonDelete.Enabled = false;
        }

        /// <summary>
        /// Clears and rebuilds the tree under the root node. Each path is split on backslashes and
        /// its first segment is skipped as the root. For example, "Archiwum\Faktury\Umowy" adds
        /// Faktury under the root and Umowy under Faktury. A later "Archiwum\Faktury\Kopie" reuses
        /// that Faktury node instead of adding a second one.
        /// </summary>
        private void LoadFolderPaths(List<string> pathsList)
        {
            var rootCrumb = breadCrumbEditPath.Properties.Nodes[0];
            rootCrumb.ChildNodes.Clear();

            foreach (var item in pathsList)
            {
                var firstRun = true;
                var crumb = rootCrumb;
                foreach (var folder in item.Split('\\'))
                {
                    if (firstRun == true)
                    {
                        firstRun = false;
                        continue;
                    }

                    // Looks the folder up by caption among the current node's children. Because
                    // this method reuses existing nodes, it never creates two siblings with the
                    // same caption, which SingleOrDefault would reject.
                    var addedCrumb = crumb.ChildNodes.Where(w => w.Caption == folder).SingleOrDefault();
                    if (addedCrumb == null)
                    {
                        addedCrumb = new BreadCrumbNode(folder);
                        crumb.ChildNodes.Add(addedCrumb);
                    }
                    crumb = addedCrumb;
                }
            }
        }
        
        private void DoSearch()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Leading and trailing backslashes are removed, so "Archiwum\Faktury\" is queried
                // as "Archiwum\Faktury". This is the same form AddItem and paste store.
                var folder = breadCrumbEditPath.Path.Trim('\\');

                var resultList = dorvaRelRepository.Instance.Archiwum.GetArchwiumListByFolder(folder);

                LoadData(resultList);
            }
            finally
            {
                // Runs even when the query throws, so the wait cursor is always reset.
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Null when the grid is empty or focus is on a row that holds no ArchiwumList.
        /// </summary>
        public ArchiwumList Item
        {
            get
            {
                return gridViewArchiwumList.GetFocusedRow() as ArchiwumList;
            }
        }

        /// <summary>
        /// Returns the rows ticked with the check-box selector. IsDataRow filters out non-data
        /// handles, and an empty list comes back when nothing is ticked.
        /// </summary>
        public List<ArchiwumList> SelectedItems
        {
            get
            {
                List<ArchiwumList> selectedItems = new List<ArchiwumList>();
                foreach (var rowHandle in gridViewArchiwumList.GetSelectedRows())
                {
                    if (gridViewArchiwumList.IsDataRow(rowHandle))
                    {
                        selectedItems.Add((ArchiwumList) gridViewArchiwumList.GetRow(rowHandle));
                    }
                }
                return selectedItems;
            }
        }

        public void LoadData(List<ArchiwumList> data)
        {
            _data = data;

            // Replacing the binding source's data rebinds the grid. The focused-row handler then
            // re-enables or disables the buttons.
            bindingSourceArchiwumList.DataSource = _data;
        }

        public void RefreshData()
        {
            DoSearch();
        }

        /// <summary>
        /// Fetches the full record by the focused row's Id and takes the extension of NazwaPliku,
        /// with the dot removed and upper-cased. That value chooses the viewer, which opens
        /// non-modally. An extension outside these lists opens nothing, for example a ".zip" picked
        /// through "Wszystkie pliki", and so does a name without an extension, which gives "".
        /// </summary>
        public void ShowItem(bool readOnly)
        {
            if (Item != null)
            {
                var record = dorvaRelRepository.Instance.Archiwum.GetArchiwumById(Item.Id);
                if (record != null)
                {
                    var ext = System.IO.Path.GetExtension(record.NazwaPliku).Trim('.').ToUpper(); //PDF, TXT
                    
                    if (ext == "PNG" ||
                        ext == "JPEG" ||
                        ext == "JPG" ||
                        ext == "GIF" ||
                        ext == "BMP" ||
                        ext == "TIF" ||
                        ext == "TIFF")
                    {
                        var imageViewer = new XtraFormImageViewer();
                        imageViewer.LoadFromBytes(record.ZawartoscPliku);
                        imageViewer.Show();
                    }
                    else if (ext == "PDF")
                    {
                        var m_PdfViewer = new XtraFormPDFViewer();
                        m_PdfViewer.LoadFromBytes(record.ZawartoscPliku);
                        m_PdfViewer.Show();
                    }
                    else if (ext == "TXT" ||
                             ext == "RFT" ||
                             ext == "DOC" ||
                             ext == "DOCX" ||
                             ext == "ODT")
                    {
                        var m_TextViewer = new XtraFormTextViewer();
                        m_TextViewer.LoadFromBytes(record.ZawartoscPliku, ext);
                        m_TextViewer.Show();
                    }
                    else if (ext == "XML")
                    {
                        // XML is pretty-printed first and then re-encoded as UTF-8, so the text
                        // viewer receives formatted bytes under the "XML" extension.
                        var xmlText = TextExt.XMLPrettyPrint(record.ZawartoscPliku, true);

                        var m_TextViewer = new XtraFormTextViewer();
                        m_TextViewer.LoadFromBytes(Encoding.UTF8.GetBytes(xmlText), ext);
                        m_TextViewer.Show();
                    }
                    else if (ext == "XLS" ||
                             ext == "XLSX")
                    {
                        var m_SpreadSheetViewer = new XtraFormSpreadSheetViewer();
                        m_SpreadSheetViewer.LoadFromBytes(record.ZawartoscPliku, ext);
                        m_SpreadSheetViewer.Show();
                    }
                }
            }
        }

        public void AddItem()
        {
            // A path outside the root is reported by throwing rather than by a message box, so the
            // exception reaches the button's Click caller.
            if (!breadCrumbEditPath.Path.StartsWith(ROOT_NODE_CAPTION))
            {
                throw new Exception("Niepoprawny folder pliku - ścieżka musi wskazywać na '" + ROOT_NODE_CAPTION + "'.");
            }

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                var path = openFileDialog1.FileName;
                if (System.IO.File.Exists(path) == true)
                {
                    // Strict comparison: a file of 10485759 bytes is stored, while one of 10485760
                    // bytes falls to the exception below.
                    if (new System.IO.FileInfo(path).Length < MAX_FILE_SIZE)
                    {
                        var information = new ArchiwumDetails();
                        // Stored with backslashes trimmed, the same form DoSearch queries, so the
                        // new row shows up after RefreshData.
                        information.Folder = breadCrumbEditPath.Path.Trim('\\');
                        information.NazwaPliku = System.IO.Path.GetFileName(path);
                        information.ZawartoscPliku = System.IO.File.ReadAllBytes(path);
                        // An empty description rather than null, so ValidateRow's null check
                        // accepts the row if it is later edited.
                        information.Opis = "";
                        //Zapisanie wpisu w bazie
                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            dorvaRelRepository.Instance.Archiwum.AddArchiwum(information);
                        }
                        finally
                        {
                            Cursor.Current = Cursors.Arrow;
                        }

                        RefreshData();
                    }
                    else
                    {
                        throw new Exception("Plik przekracza dozwolony rozmiar - " + MAX_FILE_SIZE + " bajtów.");
                    }
                }
            }
        }

        public void DeleteItem()
        {
            if (Item != null)
            {
                var message = "Czy na pewno chcesz usunąć wybrany plik - '" + Item.NazwaPliku + "'?";
                // The second button, No, is the default, so pressing Enter does not delete.
                if (DevExpress.XtraEditors.XtraMessageBox.Show(message, dorvaRelUI.MainFormAppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    dorvaRelRepository.Instance.Archiwum.DeleteArchwiumById(Item.Id);
                    RefreshData();
                }
            }
        }

        /// <summary>
        /// Fetches the record by the focused row's Id and offers its stored file name in the save
        /// dialog. The file's bytes are then written to the chosen path with WriteAllBytes, which
        /// replaces an existing file there.
        /// </summary>
        public void EksportujNaDysk()
        {
            if (Item != null)
            {
                var data = dorvaRelRepository.Instance.Archiwum.GetArchiwumById(Item.Id);

                saveFileDialog1.FileName = data.NazwaPliku;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        System.IO.File.WriteAllBytes(saveFileDialog1.FileName, data.ZawartoscPliku);
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Arrow;
                    }
                }
            }
        }

        #endregion

        #region Control Events

        private void simpleButtonShow_Click(object sender, EventArgs e)
        {
            ShowItem(true);
        }

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            AddItem();
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            DeleteItem();
        }

        /// <summary>
        /// Show, Export and Delete all act on the focused row, so they are enabled exactly when
        /// that row is a data row. Add, Edit and the command menu are not affected.
        /// </summary>
        private void gridViewArchiwumList_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (gridViewArchiwumList.IsDataRow(e.FocusedRowHandle))
            {
                simpleButtonShow.Enabled = simpleButtonExport.Enabled = simpleButtonDelete.Enabled = true;
            }
            else
            {
                simpleButtonShow.Enabled = simpleButtonExport.Enabled = simpleButtonDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Every navigation, including nodes created from a typed path, reloads the list for the
        /// new path.
        /// </summary>
        private void breadCrumbEditPath_PathChanged(object sender, DevExpress.XtraEditors.BreadCrumbPathChangedEventArgs e)
        {
            DoSearch();
        }
        
        /// <summary>
        /// A typed path is rejected unless it starts with the root caption. An accepted path gets
        /// its missing nodes created, so a new folder can be typed and then filled through AddItem
        /// or paste.
        /// </summary>
        private void breadCrumbEditPath_Properties_ValidatePath(object sender, BreadCrumbValidatePathEventArgs e)
        {
            if (!e.Path.StartsWith(ROOT_NODE_CAPTION))
            {
                e.ValidationResult = BreadCrumbValidatePathResult.Cancel;
            }
            else
            {
                e.ValidationResult = BreadCrumbValidatePathResult.CreateNodes;                
            }
        }

        private void breadCrumbEditPath_Properties_NewNodeAdding(object sender, DevExpress.XtraEditors.BreadCrumbNewNodeAddingEventArgs e)
        {
            e.Node.PopulateOnDemand = true; //check on demand node
        }
        
        private void simpleButtonExport_Click(object sender, EventArgs e)
        {
            EksportujNaDysk();
        }

        private void checkButtonEdit_CheckedChanged(object sender, EventArgs e)
        {
            if(checkButtonEdit.Checked)
            {
                SetEditMode(true);
            }
            else
            {
                SetEditMode(false);
            }
        }

        /// <summary>
        /// Only the Opis column can take edits here, because every other column has AllowEdit set
        /// to false in the designer.
        /// </summary>
        private void SetEditMode(bool editMode = false)
        {
            _editMode = editMode;

            this.gridViewArchiwumList.OptionsBehavior.Editable = editMode;
            this.gridViewArchiwumList.OptionsBehavior.ReadOnly = !editMode;
        }

        /// <summary>
        /// Outside edit mode nothing can have changed, so this returns true without validating. In
        /// edit mode it returns the result of ValidateData.
        /// </summary>
        public bool SaveData()
        {
            var result = false;
            if (_editMode)
            {
                if (ValidateData())
                {
                    result = true;
                }
            }
            else
            {
                result = true;
            }

            return result;
        }

        public bool ValidateData()
        {
            // Validate raises the Validating events of the child controls, including the grid
            // handler below. ValidateGrid then runs explicitly only if that pass succeeded.
            var validateRootContainer = this.Validate();
            if (validateRootContainer)
            {
                validateRootContainer = ValidateGrid();
            }

            return validateRootContainer;
        }

        #endregion ControlEvents

        #region Validations Events

        private bool ValidateGrid()
        {
            var validateGrid = true;
            if (_editMode)
            {
                // Posts any pending cell edit. This returns false when the ValidateRow handler
                // rejects the row, and the method stops there.
                var isValid = this.gridViewArchiwumList.UpdateCurrentRow();
                if (isValid == false)
                {
                    return false;
                }

                if (!ValidateRow(this.gridViewArchiwumList.FocusedRowHandle))
                {
                    validateGrid = false;
                }
            }

            return validateGrid;
        }

        /// <summary>
        /// Only data rows and the new-item row are checked; any other handle passes. Opis fails
        /// when it is null or longer than OpisMaxLength, and the error message is attached to the
        /// Opis column.
        /// </summary>
        private bool ValidateRow(int rowHandle)
        {
            if (this.gridViewArchiwumList.IsDataRow(rowHandle) || this.gridViewArchiwumList.IsNewItemRow(rowHandle))
            {
                var cellValue = this.gridViewArchiwumList.GetRowCellValue(rowHandle, colOpis);
                if (cellValue == null)
                {
                    this.gridViewArchiwumList.SetColumnError(colOpis, "Opis jest błędny.");
                    return false;
                }

                if ((cellValue.ToString() ?? "").Length > ORM.Archiwum.Columns.OpisMaxLength)
                {
                    this.gridViewArchiwumList.SetColumnError(colOpis, "Maksymalna długość opisu to " + ORM.Archiwum.Columns.OpisMaxLength + " znaków.");
                    return false;
                }
            }

            return true;
        }

        private void myXtraGridControlArchiwumList_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling keeps focus in the grid while the focused row is invalid.
            e.Cancel = !ValidateGrid();
        }

        private void gridViewArchiwumList_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            // Old errors are cleared first, so a corrected row no longer shows a stale column
            // error.
            gridViewArchiwumList.ClearColumnErrors();

            e.Valid = ValidateRow(e.RowHandle);
        }

        private void gridViewArchiwumList_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Ignore suppresses the grid's own error dialog. The row stays in edit mode and the
            // column error set by ValidateRow is what the user sees.
            e.ExceptionMode = ExceptionMode.Ignore;
        }

        /// <summary>
        /// The grid raises this only after a row has passed validation and been posted. Only Opis
        /// is saved, keyed by the row's Id.
        /// </summary>
        private void gridViewArchiwumList_RowUpdated(object sender, RowObjectEventArgs e)
        {
            var row = e.Row as ArchiwumList;
            if (row != null)
            {
                dorvaRelRepository.Instance.Archiwum.SetArchiwumOpis(row.Id, row.Opis);
            }
        }

        #endregion Validation

        private void barButtonItemWytnij_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ZbierzIdsdoOperacjiWytnij();
        }

        private void ZbierzIdsdoOperacjiWytnij()
        {
            // Appends to any ids cut earlier rather than replacing them, so cuts from several
            // folders build up until one paste.
            _wytnijIds.AddRange(SelectedItems.Select(s => s.Id).ToArray());
        }

        private void barButtonItemWklej_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WykonajOperacjeWklej();
        }
        
        private void WykonajOperacjeWklej()
        {
            if (_wytnijIds.Count > 0)
            {
                // The target folder is trimmed the same way as in DoSearch and AddItem.
                var folder = breadCrumbEditPath.Path.Trim('\\');
                try
                {
                    foreach (var item in _wytnijIds)
                    {
                        dorvaRelRepository.Instance.Archiwum.SetArchiwumFolder(item, folder);
                    }
                }
                finally
                {
                    Cursor.Current = Cursors.Arrow;
                }
                // Reached only when every move succeeded. If SetArchiwumFolder throws, the
                // exception propagates and the list is kept, so a retry sends every id again.
                _wytnijIds.Clear();
                RefreshData();
            }
        }

        /// <summary>
        /// Runs each time the menu opens. Paste is enabled only when cut ids are waiting, and Cut
        /// only when at least one row is ticked.
        /// </summary>
        private void popupMenuActions_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_wytnijIds.Count > 0)
            {
                barButtonItemWklej.Enabled = true;
            }
            else
            {
                barButtonItemWklej.Enabled = false;
            }

            if (this.SelectedItems.Count > 0)
            {
                barButtonItemWytnij.Enabled = true;
            }
            else
            {
                barButtonItemWytnij.Enabled = false;
            }

            
        }

        private void dropDownButtonActions_Click(object sender, EventArgs e)
        {
            // Opens the popup menu explicitly when the button is clicked.
            dropDownButtonActions.ShowDropDown();
        }
    }
}
