/*
 * Builds the transaction list screen: a filter pane docked on the left, and a layout beside it
 * holding a grid and a summary that callers reach through read-only properties. On load, the outer
 * control hides the whole filter pane when a non-admin user may use neither filter. It then hands
 * an empty advanced filter to the advanced child, if that child exists. The filter control creates
 * its general and advanced children in its own Load handler, puts each in a nav bar group and
 * raises their AccountFilterChanged events as its own. It hides groups the user may not use and
 * resizes the nav bar, and with it its parent, to fit whichever group becomes active.
 */
using dorvaRel.ORM;
using static dorvaRel.ORM.Models.HistoriaOperacji.TransactionList;
using dorvaRel.UI;
using System;

namespace dorvaRel
{
    public partial class XtraUserControlTransactionList : MyXtraUserControl
    {
        public XtraUserControlTransactionList()
        {
            InitializeComponent();
        }

        private void XtraUserControlTransactionList_Load(object sender, EventArgs e)
        {                        
            // Security checks run only at runtime, so in the designer the filter pane always stays
            // visible.
            if (!dorvaRelApp.IsDesignMode)
                ApplySecurity();

            //ini pusty filtr
            TransactionListDataTableAdvFilter af = new TransactionListDataTableAdvFilter();
            // The advanced child is created in the filter control's Load handler, not its
            // constructor, so this property returns null until that handler has run; the check
            // then skips setting the empty filter.
            if (xtraUserControlTransactionListFilter1.XtraUserControlTransactionListFilterAdv != null)
                xtraUserControlTransactionListFilter1.XtraUserControlTransactionListFilterAdv.SetFilterControlSourceControl(af);
        }

        private void ApplySecurity()
        {
            // Admin mode returns before any check, so the pane stays visible; otherwise it is
            // hidden only when both filter rights are missing, and one right alone keeps it shown.
            if (dorvaRelApp.SecurityManager.IsAdminMode) return;

            //jesli nie ma dostepu do filtra zaawansowanego i zwyklego zaraz wylaczam pane z menu
            if (!(dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowAccessAdvFilter) && !(dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowAccessGeneralFilter))
                this.xtraUserControlTransactionListFilter1.Visible = false;
        }
        
        #region props
        /// <summary>
        /// These properties hand out the designer-created children, so owners can subscribe to
        /// their events or call them directly.
        /// </summary>
        public XtraUserControlTransactionListFilter XtraUserControlTransactionListFilter
        {
            get { return this.xtraUserControlTransactionListFilter1; }
        }

        public XtraUserControlTransactionListGrid XtraUserControlTransactionListGrid
        {
            get { return this.xtraUserControlTransactionListGrid1; }
        }

        public XtraUserControlTransactionListSummary XtraUserControlTransactionListSummary
        {
            get { return this.xtraUserControlTransactionListSummary1; }
        }

        #endregion
    }

    public partial class XtraUserControlTransactionListFilter : DevExpress.XtraEditors.XtraUserControl
    {
        //rozmiar - do dopasowania automatycznego od szerowkosci kontrolki dziala tylko bez scrollbara
        private const int SCROLL_WIDTH_SIZE_FIX = 30;

        /// <summary>
        /// Both filter children are null until XtraUserControlTransactionListFilter_Load creates
        /// them.
        /// </summary>
        private XtraUserControlTransactionListFilterGeneral xtraUserControlTransactionListFilterGeneral;
        private XtraUserControlTransactionListFilterAdv xtraUserControlTransactionListFilterAdv;

        public XtraUserControlTransactionListFilter()
        {
            this.InitializeComponent();
        }

        private void XtraUserControlTransactionListFilter_Load(object sender, EventArgs e)
        {
            #region basicFilter

            xtraUserControlTransactionListFilterGeneral = new XtraUserControlTransactionListFilterGeneral();
            this.navBarGroupBasicFilter.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroupBasicFilter.ControlContainer.Controls.Add(xtraUserControlTransactionListFilterGeneral);
            // Both children feed the same handler, so subscribers see one AccountFilterChanged
            // event whichever filter changed.
            this.xtraUserControlTransactionListFilterGeneral.AccountFilterChanged += new AccountFilterChangedEH(dc_AccountFilterChanged);

            #endregion

            #region AdvFilter

            xtraUserControlTransactionListFilterAdv = new XtraUserControlTransactionListFilterAdv();
            this.navBarGroupAdvFilter.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroupAdvFilter.ControlContainer.Controls.Add(xtraUserControlTransactionListFilterAdv);
            this.xtraUserControlTransactionListFilterAdv.AccountFilterChanged += new AccountFilterChangedEH(dc_AccountFilterChanged);
            
            #endregion

            // The basic group is active at start, so the nav bar is sized to the general filter
            // plus the scroll allowance; for example, a 250-pixel general filter gives a width of
            // 280.
            this.navBarControlFilter.Width = this.xtraUserControlTransactionListFilterGeneral.Width + SCROLL_WIDTH_SIZE_FIX;

            // Children are created before this step, so hiding a group here still leaves its
            // control built and reachable through the properties.
            if (!dorvaRelApp.IsDesignMode)
                ApplySecurity();
        }

        /// <summary>
        /// pobieranie security atrybutow usera
        /// </summary>
        private void ApplySecurity()
        {
            // Each group is hidden on its own right, so a user with just one right sees just that
            // group.
            if (dorvaRelApp.SecurityManager.IsAdminMode) return;

            if (!(dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowAccessGeneralFilter))
                this.navBarGroupBasicFilter.Visible = false;
            if (!(dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowAccessAdvFilter))
                this.navBarGroupAdvFilter.Visible = false;
        }

        #region filtry - props
        public XtraUserControlTransactionListFilterGeneral XtraUserControlTransactionListFilterGeneral
        {
            get
            {
                return this.xtraUserControlTransactionListFilterGeneral;
            }
        }
        public XtraUserControlTransactionListFilterAdv XtraUserControlTransactionListFilterAdv
        {
            get
            {
                return this.xtraUserControlTransactionListFilterAdv;
            }
        }
        #endregion

        #region AccountFilterChangedEH
        /// <summary>
        /// The original sender is passed on unchanged, so listeners can tell which child raised the
        /// change.
        /// </summary>
        private void dc_AccountFilterChanged(object sender, AccountFilterChangedEA e)
        {
            this.OnAccountFilterChanged(sender, e);
        }
        public event AccountFilterChangedEH AccountFilterChanged;
        protected void OnAccountFilterChanged(object sender, AccountFilterChangedEA e)
        {
            // Without subscribers the event is null, and calling it would throw.
            if (AccountFilterChanged != null)
            {
                AccountFilterChanged(sender, e);
            }
        }
        #endregion

        /// <summary>
        /// Keeps the containing control exactly as wide as the nav bar, so width changes made in
        /// the group-change handler also resize the docked filter pane.
        /// </summary>
        private void navBarControl_Resize(object sender, EventArgs e)
        {
            navBarControlFilter.Parent.Width = navBarControlFilter.Width; //paskudny wyciek poza kontrol - taki bug - jak masz kontrolkę w jakimś layout control typu ważnego tak by był powiększany jego kontener.
        }

        /// <summary>
        /// za kazdym razem przy wlaczeniu jednego z filtrow zmieniam szerokosc pane w main na wielkosc filtra
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void navBarControlFilter_ActiveGroupChanged(object sender, DevExpress.XtraNavBar.NavBarGroupEventArgs e)
        {
            // Every activation recomputes the width, because the two groups hold controls of
            // different widths.
            if (e.Group == this.navBarGroupBasicFilter)
            {
                navBarControlFilter.Width = this.xtraUserControlTransactionListFilterGeneral.Width + SCROLL_WIDTH_SIZE_FIX;

                //do wyboru kont - chce zeby cala liste kont mial posortowana 
                this.xtraUserControlTransactionListFilterGeneral.FillDict();
            }
            else if (e.Group == this.navBarGroupAdvFilter)
            {
                // The advanced group takes its control's width alone, without the scroll allowance
                // added for the general filter.
                navBarControlFilter.Width = this.xtraUserControlTransactionListFilterAdv.Width;                
            }
        }
    }
}
