/*
 * A DevExpress grid control that, at runtime, builds a context menu. Its show, edit, add and
 * delete items call an IMenuStripActions owner. Its other items copy the focused cell, export to
 * an xlsx file, or reset the stored view layout. The menu is attached on Load only when an owner
 * has been assigned by then. MyXtraUserControl reads KeepLookChanges and the static GetLCName to
 * save and restore this grid's view layout. Resetting removes the stored layout for the logged
 * user and clears KeepLookChanges, so the current look is not written back.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using dorvaRel.ORM;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace dorvaRel.UI
{
    /// <summary>
    ///  Kontrolka z GridView xtra
    ///  z MenuStrip 
    ///  menu włączone jako właściowść Controlki - wystarczy tylko takie dodać na formularz
    /// </summary>
    [ToolboxItem(true)]
    public class MyXtraGridControl : GridControl
    {
        /// <summary>
        /// MyXtraUserControl reads this flag. When it is false, the stored view layout is neither
        /// restored on load nor saved. ResetujUstawieniaListy sets it to false.
        /// </summary>
        [Browsable(true)]
        public bool KeepLookChanges { get; set; } = true;
        /// <summary>
        /// Backing field for AllowCustomization. Only the false state has an effect, through
        /// SetCustomization.
        /// </summary>
        private bool _allowCustomization = true;
        /// <summary>
        /// The tooltip controller is created in both design and run mode. The menu is built only at
        /// runtime, so in the designer contextMenuStripActions stays null.
        /// </summary>
        public MyXtraGridControl()
        {
            InitializeComponent();
            ToolTipController = new ToolTipController();
            // The base handler does nothing. Derived grids override it to supply tooltip content.
            ToolTipController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;
            if (!dorvaRelUI.IsDesignMode)
            {
                InitMenuStripActions();
            }
        }

        /// <summary>
        /// Override point for tooltips. The base implementation leaves the event args untouched, so
        /// no tooltip is shown.
        /// </summary>
        protected virtual void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {

        }

        /// <summary>
        /// Runs after the owner and AllowCustomization have been set in code. A false value set
        /// before Load is therefore applied here as well as in the setter.
        /// </summary>
        private void MyXtraGridControl_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                SetCustomization();
                // Without an owner the menu is never attached, and EnhanceContextMenu and
                // EnhanceContextMenuSeparator then see whatever ContextMenuStrip was already set,
                // possibly null.
                if (IMenuStripActionsOwner != null)
                    this.ContextMenuStrip = contextMenuStripActions;
            }
        }

        #region UI MenuStrip handling

        private ContextMenuStrip contextMenuStripActions;
        private ToolStripMenuItem toolStripMenuItemEdytuj;
        private ToolStripMenuItem toolStripMenuItemPokaz;

        private ToolStripSeparator toolStripSeparatorAUDActions;
        private ToolStripSeparator toolStripSeparatorGridActions;
        private ToolStripSeparator toolStripSeparatorCustomActions;
        private ToolStripMenuItem toolStripMenuItemDodaj;
        private ToolStripMenuItem toolStripMenuItemUsun;
        public ToolStripMenuItem toolStripMenuItemKopiujKomorke;
        private ToolStripMenuItem toolStripMenuItemEksportujExcel;
        private ToolStripMenuItem toolStripMenuItemResetujUstawieniaListy;

        /// <summary>
        /// Creates the items, then fixes their order through AddRange. Items appended later by
        /// EnhanceContextMenu land after the trailing separator.
        /// </summary>
        private void InitMenuStripActions()
        {
            contextMenuStripActions = new ContextMenuStrip();
            toolStripMenuItemPokaz = new ToolStripMenuItem();
            toolStripSeparatorAUDActions = new ToolStripSeparator();
            toolStripMenuItemEdytuj = new ToolStripMenuItem();
            toolStripSeparatorGridActions = new ToolStripSeparator();
            toolStripMenuItemDodaj = new ToolStripMenuItem();
            toolStripMenuItemUsun = new ToolStripMenuItem();
            toolStripSeparatorCustomActions = new ToolStripSeparator();
            toolStripMenuItemKopiujKomorke = new ToolStripMenuItem();
            toolStripMenuItemEksportujExcel = new ToolStripMenuItem();
            toolStripMenuItemResetujUstawieniaListy = new ToolStripMenuItem();

            // Display order: Pokaż, separator, Edytuj, Dodaj, Usuń, separator, copy cell, export,
            // reset layout, separator.
            contextMenuStripActions.Items.AddRange(new ToolStripItem[] {
                    toolStripMenuItemPokaz,
                    toolStripSeparatorAUDActions,
                    toolStripMenuItemEdytuj,
                    toolStripMenuItemDodaj,
                    toolStripMenuItemUsun,
                    toolStripSeparatorGridActions,
                    toolStripMenuItemKopiujKomorke,
                    toolStripMenuItemEksportujExcel,
                    toolStripMenuItemResetujUstawieniaListy,
                    toolStripSeparatorCustomActions
            });
            contextMenuStripActions.Name = "contextMenuStripActions";
            contextMenuStripActions.ShowImageMargin = false;

            contextMenuStripActions.Size = new System.Drawing.Size(119, 98);

            //edytuj
            toolStripMenuItemEdytuj.Name = "toolStripMenuItemEdytuj";
            toolStripMenuItemEdytuj.Size = new System.Drawing.Size(127, 22);
            toolStripMenuItemEdytuj.Text = "Edytuj";

            //pokaz
            toolStripMenuItemPokaz.Name = "toolStripMenuItemPokaz";
            toolStripMenuItemPokaz.Size = new System.Drawing.Size(127, 22);
            toolStripMenuItemPokaz.Text = "Pokaż";

            //dodaj
            toolStripMenuItemDodaj.Name = "toolStripMenuItemDodaj";
            toolStripMenuItemDodaj.Size = new System.Drawing.Size(127, 22);
            toolStripMenuItemDodaj.Text = "Dodaj";

            //usun
            toolStripMenuItemUsun.Name = "toolStripMenuItemUsun";
            toolStripMenuItemUsun.Size = new System.Drawing.Size(127, 22);
            toolStripMenuItemUsun.Text = "Usuń";

            //kopiujKomorke
            toolStripMenuItemKopiujKomorke.Name = "toolStripMenuItemKopiujKomorke";
            toolStripMenuItemKopiujKomorke.Size = new System.Drawing.Size(127, 22);
            toolStripMenuItemKopiujKomorke.Text = "Kopiuj zaznaczoną komórkę";

            //eksportuj do excela
            toolStripMenuItemEksportujExcel.Name = "toolStripMenuItemEksportujExcel";
            toolStripMenuItemEksportujExcel.Size = new System.Drawing.Size(127, 22);
            toolStripMenuItemEksportujExcel.Text = "Eksportuj dane do arkusza Excel";

            //resetuj ustawienia listy
            toolStripMenuItemResetujUstawieniaListy.Name = "toolStripMenuItemResetujUstawieniaListy";
            toolStripMenuItemResetujUstawieniaListy.Size = new System.Drawing.Size(127, 22);
            toolStripMenuItemResetujUstawieniaListy.Text = "Resetuj ustawienia wyglądu listy";

            //lambda-style covenant of actions
            toolStripMenuItemEdytuj.Click += (o, e) => IMenuStripActionsOwner.ShowItem(false);
            toolStripMenuItemPokaz.Click += (o, e) => IMenuStripActionsOwner.ShowItem(true);
            toolStripMenuItemDodaj.Click += (o, e) => IMenuStripActionsOwner.AddItem();
            toolStripMenuItemUsun.Click += (o, e) => IMenuStripActionsOwner.DeleteItem();
            // The copy, export and reset actions are handled inside the grid and do not use the
            // owner.
            toolStripMenuItemKopiujKomorke.Click += (o, e) => KopiujKomorke();
            toolStripMenuItemEksportujExcel.Click += (o, e) => EksportujDoExcela();
            toolStripMenuItemResetujUstawieniaListy.Click += (o, e) => ResetujUstawieniaListy();
        }

        /// <summary>
        /// umożliwia ustawienie interfejsu obsługującego świadczenie usług 
        /// dla Menu kontekstowego (MenuStrip)
        /// </summary>
        [Browsable(false)]
        public IMenuStripActions IMenuStripActionsOwner { get; set; }

        /// <summary>
        /// umożliwa rozszerzenie menu kontekstowego o separator
        /// </summary>
        public ToolStripSeparator EnhanceContextMenuSeparator()
        {
            // Adds the separator to whichever menu is currently attached. Before Load attaches the
            // menu, or when no owner was set, it returns null and adds nothing.
            if (this.ContextMenuStrip != null)
            {
                var tsi = new ToolStripSeparator();
                this.ContextMenuStrip.Items.Add(tsi);
                return tsi;
            }
            return null;
        }
        /// <summary>
        /// umożliwa rozszerzenie menu kontekstowego
        /// </summary>
        /// <param name="caption">nazwa funkcji</param>
        /// <param name="eh">metoda obsługi zdarzenia kliknięcia Menu</param>
        /// <param name="insertAt">jeżeli null, item(opcja menu) zostanie wstawiony na koniec menu w przeciwnym wypadku wstawiony tuż 
        /// przed insertAt</param>
        public ToolStripMenuItem EnhanceContextMenu(string caption, EventHandler eh = null, ToolStripItem insertAt = null)
        {
            // Returns null and creates nothing when no menu is attached, so callers must run after
            // Load with an owner set.
            if (this.ContextMenuStrip != null)
            {
                var tsi = new ToolStripMenuItem();
                tsi.Text = caption;
                if (eh != null)
                    tsi.Click += eh;

                // With insertAt given, the new item takes insertAt's index and pushes it one place
                // down, so it appears just above it. insertAt must belong to this menu; otherwise
                // IndexOf returns -1 and Insert throws ArgumentOutOfRangeException.
                if (insertAt == null)
                    this.ContextMenuStrip.Items.Add(tsi);
                else
                    this.ContextMenuStrip.Items.Insert(this.ContextMenuStrip.Items.IndexOf(insertAt), tsi);
                return tsi;
            }
            return null;
        }

        #endregion

        #region Customization

        /// <summary>
        /// MyXtraUserControl sets this to false when the logged user lacks the customization
        /// permission. The grid's own Load reapplies it.
        /// </summary>
        [Browsable(true)]
        public bool AllowCustomization
        {
            get { return _allowCustomization; }
            // The setter applies the change immediately. Setting true later does not turn the
            // menus back on, because SetCustomization acts only on false.
            set { _allowCustomization = value; this.SetCustomization(); }
        }

        protected void SetCustomization()
        {
            // Only the disabling direction is handled. It turns off the column, footer and
            // group-panel menus of the default view.
            if (!_allowCustomization)
            {
                var bv = DefaultView;
                var gridView = bv as GridView;
                if (bv != null)
                {
                    gridView.OptionsMenu.EnableColumnMenu = false;
                    gridView.OptionsMenu.EnableFooterMenu = false;
                    gridView.OptionsMenu.EnableGroupPanelMenu = false;
                }
            }
        }
        #endregion
        public static String GetLCName(DevExpress.XtraGrid.Views.Base.BaseView bv, Type controlType)
        {
            // Key for a grid view's stored layout. For example, control type dorvaRel.UI.X and
            // view gridView1 give "LC.BV.dorvaRel.UI.X.gridView1". The type must be the runtime
            // type of the enclosing MyXtraUserControl, so the key matches the one used for saving
            // and loading.
            return string.Format("LC.BV.{0}.{1}", controlType.FullName, bv.Name);
        }

        /// <summary>
        /// Walks up the Parent chain to the nearest MyXtraUserControl, because the stored key is
        /// built from that ancestor's runtime type.
        /// </summary>
        private void DeleteLayout()
        {
            var bv = DefaultView;
            var gridView = bv as GridView;

            Control myParent = this.Parent;
            while (myParent != null)
            {
                if (myParent is MyXtraUserControl)
                    break;
                myParent = myParent.Parent;
            }
            // With no such ancestor, nothing is removed from storage, but KeepLookChanges is still
            // cleared below.
            if (myParent != null)
            {
                var key = GetLCName(bv, myParent.GetType());
                var rep = dorvaRelRepository.Instance.SystemRep;
                rep.RemoveLayoutControlSetting(dorvaRelRepository.Instance.CurrentLoggedSecurityUserId, key);
            }
            // Without this, MyXtraUserControl's save pass would write the current layout back
            // under the same key and undo the reset.
            this.KeepLookChanges = false;
        }

        /// <summary>
        /// umożliwia zresetowanie ustawień listy
        /// </summary>
        private void ResetujUstawieniaListy()
        {
            // The grid on screen keeps its current look. The reset only takes effect when the
            // window is reopened and the designer layout loads.
            DeleteLayout();
            ErrorSink.Instance.ShowInformation("Zamknij okno i otwórz je ponownie.");
        }

        private void KopiujKomorke()
        {
            var bv = DefaultView;
            var gridView = bv as GridView;
            // A null or empty focused value leaves the clipboard unchanged (SetText refuses "").
            if (!string.IsNullOrEmpty(gridView.FocusedValue?.ToString()))
                Clipboard.SetText(gridView.FocusedValue.ToString());
        }

        /// <summary>
        /// umożliwia eksportowanie wszystkich wierszy listy do arkusza Excel
        /// </summary>
        private void EksportujDoExcela()
        {
            // A cancelled dialog exports nothing. The filter limits the choice to xlsx, and a
            // typed name without an extension gets ".xlsx".
            var sfd = new SaveFileDialog();
            sfd.Filter = @"Plik xlsx | *.xlsx";
            sfd.DefaultExt = "xlsx";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                var filename = sfd.FileName;
                // Exports through the grid's own xlsx export, into the chosen path.
                this.ExportToXlsx(filename);
            }
        }

        #region Component desinger code

        private System.ComponentModel.IContainer components;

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.Size = new System.Drawing.Size(433, 341);

            this.Load += MyXtraGridControl_Load;

            ((System.ComponentModel.ISupportInitialize)this).EndInit();

            ResumeLayout(false);
        }
        #endregion

        #endregion

    }
}
