/*
 * Edits one assortment record held in Item. The constructor starts with a fresh AsortymentDetails,
 * and LoadData can swap in another one. On Load, outside design mode, the lookup lists are filled,
 * the binding source is pointed at Item, and then the length limits are applied. SaveData first
 * validates the form and the symbol's uniqueness, then adds or updates Item depending on IsNew.
 */
using dorvaRel.ORM;
using dorvaRel.ORM.Models;
using dorvaRel.ORM.Helpers;
using dorvaRel.UI;
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace dorvaRel.UI.ERP.Magazyn
{
    public partial class XtraUserControlAsortymentDetails : MyXtraUserControl
    {
        public XtraUserControlAsortymentDetails()
        {
            InitializeComponent();
            Item = new dorvaRel.ORM.Models.Asortyment.AsortymentDetails();
        }

        private void XtraUserControlAsortymentDetails_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                // Lists are filled before binding, so the bound Id values can match rows as soon
                // as the binding source gets Item.
                FillSlowniki();
                asortymentDetailsBindingSource.DataSource = Item;
                InitControls();
            }
        }

        private void FillSlowniki()
        {
            // Each lookup displays "Wartosc" and writes the chosen "Id" into the bound property.
            // Both VAT editors use the same cached "STAWKI_VAT" dictionary.
            lookUpEditRodzaj.Properties.DataSource = dorvaRel.ORM.Helpers.SlownikHelper
                .MakeNullable(dorvaRelRepository.Instance.Slowniki.GetSlownikCached("RODZAJE_ASORTYMENTU"), "(Nieokreślony)");
            lookUpEditRodzaj.Properties.DisplayMember = "Wartosc";
            lookUpEditRodzaj.Properties.ValueMember = "Id";
            lookUpEditGrupa.Properties.DataSource = dorvaRel.ORM.Helpers.SlownikHelper
                .MakeNullable(dorvaRelRepository.Instance.Slowniki.GetSlownikCached("GRUPY_ASORTYMENTU"), "(Nieokreślony)");
            lookUpEditGrupa.Properties.DisplayMember = "Wartosc";
            lookUpEditGrupa.Properties.ValueMember = "Id";
            lookUpEditJednostkaMiary.Properties.DataSource = dorvaRel.ORM.Helpers.SlownikHelper
                .MakeNullable(dorvaRelRepository.Instance.Slowniki.GetSlownikCached("JEDNOSTKI_MIARY"), "(Nieokreślony)");
            lookUpEditJednostkaMiary.Properties.DisplayMember = "Wartosc";
            lookUpEditJednostkaMiary.Properties.ValueMember = "Id";
            lookUpEditStawkaVATZakupu.Properties.DataSource = dorvaRel.ORM.Helpers.SlownikHelper
                .MakeNullable(dorvaRelRepository.Instance.Slowniki.GetSlownikCached("STAWKI_VAT"), "(Nieokreślony)");
            lookUpEditStawkaVATZakupu.Properties.DisplayMember = "Wartosc";
            lookUpEditStawkaVATZakupu.Properties.ValueMember = "Id";
            lookUpEditStawkaVATSprzedazy.Properties.DataSource = dorvaRel.ORM.Helpers.SlownikHelper
                .MakeNullable(dorvaRelRepository.Instance.Slowniki.GetSlownikCached("STAWKI_VAT"), "(Nieokreślony)");
            lookUpEditStawkaVATSprzedazy.Properties.DisplayMember = "Wartosc";
            lookUpEditStawkaVATSprzedazy.Properties.ValueMember = "Id";
        }
        
        private void InitControls()
        {            
            SetConstraints();            
        }

        private void SetConstraints()
        {
            // Typed input is capped at 64 characters for symbol, 255 for name, 4000 for
            // description and 50 for PKWiU.
            textEditSymbol.Properties.MaxLength = 64;
            textEditNazwa.Properties.MaxLength = 255;
            memoEditOpis.Properties.MaxLength = 4000;
            textEditPKWIU.Properties.MaxLength = 50;
        }

        public override void SetReadOnly(bool readOnly)
        {
            // Setting this on the layout control makes every editor it hosts read-only or editable
            // at once.
            layoutControlMain.OptionsView.IsReadOnly = readOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
        }


        public dorvaRel.ORM.Models.Asortyment.AsortymentDetails Item { get; private set; }

        public void RefreshData()
        {
            // Pushes Item's current property values back into the editors; it does not switch the
            // binding source to a different object.
            asortymentDetailsBindingSource.ResetCurrentItem();
        }

        public void LoadData(dorvaRel.ORM.Models.Asortyment.AsortymentDetails ad)
        {
            // This only replaces the reference. The binding source takes Item when Load runs, so
            // LoadData should be called before the control loads.
            Item = ad;
        }

        public bool SaveData()
        {
            if (ValidateData())
            {
                if (Item.IsNew)
                {
                    dorvaRelRepository.Instance.Asortyment.AddAsortyment(Item);
                }
                else
                {
                    dorvaRelRepository.Instance.Asortyment.UpdateAsortyment(Item);
                }

                // True means the repository call was made; exceptions from Add or Update are not
                // caught here.
                return true;
            }
            else return false;
        }

        private bool ValidateData()
        {
            // The uniqueness check below still runs when this fails, so the symbol error is
            // refreshed on every save attempt.
            bool result = this.Validate();

            bool r = false;
            dorvaRelRepository.Instance.Asortyment.CheckUniqueKeys(Item.Id, Item.Symbol, out r);
            // When r is true the symbol clashes, so the save is blocked and the error is shown on
            // textEditSymbol. Otherwise an empty message clears any earlier error.
            if (r)
            {
                result = false;
                errorProvider1.SetError(textEditSymbol, "Asortyment o podanym symbolu już istnieje.");
            }
            else errorProvider1.SetError(textEditSymbol, "");

            return result;
        }
    }
}
