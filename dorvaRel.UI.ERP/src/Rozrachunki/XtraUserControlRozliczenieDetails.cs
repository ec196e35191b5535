/*
 * Edits one RozliczenieDetails record through a binding source. The constructor creates a default
 * record, and Load binds the binding source to whichever Item exists at that moment. LoadData,
 * ImportFromOperacjaFinansowa or InitBasedOnRozrachunek then fill or replace Item from an existing
 * record, a financial operation or a settlement account. The amount editors keep the remaining
 * amounts equal to the total minus the settled amount as the user types. SaveData runs validation,
 * which copies the chooser selections into Item and recomputes the remaining amounts, and then
 * adds or updates the record through the repository.
 */
using DevExpress.XtraEditors;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.OperacjeFinansowe;
using dorvaRel.ORM.Models.Rozrachunki;
using System;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Rozrachunki
{
    public partial class XtraUserControlRozliczenieDetails : MyXtraUserControl
    {
        /// <summary>
        /// Set by SetReadOnly and read only in InitControls, so it affects the contractor add
        /// button only if SetReadOnly is called before Load.
        /// </summary>
        bool _readOnly;

        public XtraUserControlRozliczenieDetails()
        {
            InitializeComponent();

            // A default record, type "SN" dated today, gives the editors something to bind to when
            // no data is loaded.
            Item = new dorvaRel.ORM.Models.Rozrachunki.RozliczenieDetails();
            Item.RodzajRozliczenia = "SN";
            Item.DataRozliczenia = DateTime.Today.Date;
        }

        public dorvaRel.ORM.Models.Rozrachunki.RozliczenieDetails Item { get; private set; }

        private void XtraUserControlRozliczenieDetails_Load(object sender, EventArgs e)
        {
            // At design time the control is left unbound and no handlers are wired.
            if (!dorvaRelUI.IsDesignMode)
            {
                FillSlowniki();
                // The designer typed the binding source with the model class; this points it at
                // the actual instance.
                bindingSourceRozliczenieDetails.DataSource = Item;
                InitControls();
            }
        }

        private void FillSlowniki()
        {
        }

        private void InitControls()
        {
            SetConstraints();
            SetDefaults();

            // The add button is decided once, at load; calling SetReadOnly later does not hide it
            // again.
            if (!_readOnly)
            {
                xtraUserControlKontrahentChooser1.AddButtonShown = true;
            }
            xtraUserControlKontrahentChooser1.ShowButtonShown = true;
            // Chooser handlers are subscribed here rather than in the designer, and InitControls
            // runs once per Load.
            xtraUserControlKontrahentChooser1.SelectedItemChanged += xtraUserControlKontrahentChooser1_SelectedItemChanged;
            
            xtraUserControlOperacjaFinansowaChooser1.DetailsButtonShown = true;
            xtraUserControlOperacjaFinansowaChooser1.SelectedItemChanged += XtraUserControlOperacjaFinansowaChooser1_SelectedItemChanged;
            tabbedControlGroupTabsKwoty.SelectedTabPageIndex = 0;
        }

        private void SetConstraints()
        {
            // The length limits apply to the editors only; Item values set from code are not
            // trimmed to them.
            textEditNumerDokumentuRozliczenia.Properties.MaxLength = 64;
            textEditTytulem.Properties.MaxLength = 255;
        }

        private void SetDefaults()
        {
        }

        public void RefreshData()
        {
            // Pushes values that code changed directly on Item back into the bound editors.
            bindingSourceRozliczenieDetails.ResetCurrentItem();
        }

        public void LoadData(dorvaRel.ORM.Models.Rozrachunki.RozliczenieDetails rozliczenie)
        {
            // Replaces Item, then shows the contractor and the operation by their ids, and passes
            // the contractor id on to the operation chooser's SearchByKontrahentId.
            Item = rozliczenie;
            xtraUserControlKontrahentChooser1.ShowKontahentById(rozliczenie.KontrahentId, false);
            xtraUserControlOperacjaFinansowaChooser1.ShowOperacjaFinansowaById(rozliczenie.OperacjaFinansowaId);
            xtraUserControlOperacjaFinansowaChooser1.SearchByKontrahentId = rozliczenie.KontrahentId;
        }

        public void ImportFromOperacjaFinansowa(OperacjaFinansowaDetails of)
        {
            // The kind follows the sign of the gross sum, and the amounts are stored unsigned.
            // Kwota -100 with KwotaVAT -23 gives -123, so "SZ" with 100 and 23. Kwota 100 with
            // KwotaVAT -150 gives -50, so "SZ" with 100 and 150. Nothing is settled yet, so the
            // remaining amounts equal the full ones.
            RozliczenieDetails item = new RozliczenieDetails
            {
                DataRozliczenia = DateTime.Today,
                NumerDokumentuRozliczenia = of.NumerWewnetrzny,
                OperacjaFinansowaId = of.Id,
                RodzajRozliczenia = (of.Kwota + of.KwotaVAT >= 0) ? "SN" : "SZ",
                Tytulem = of.Tytulem,
                Kwota = Math.Abs(of.Kwota),
                KwotaVAT = Math.Abs(of.KwotaVAT),
                KwotaRozliczona = 0.0M,
                KwotaVATRozliczona = 0.0M,
                KwotaPozostala = Math.Abs(of.Kwota),
                KwotaVATPozostala = Math.Abs(of.KwotaVAT),
                KontrahentId = of.KontrahentId
            };

            LoadData(item);
        }

        /// <summary>
        /// Fills the current Item in place, settling the full amount so both remaining amounts are
        /// zero. Trim drops the trailing space when the number is null or empty, giving "Spłata".
        /// </summary>
        public void InitBasedOnRozrachunek(RozrachunekDetails rozrachunek)
        {
            Item.RozrachunekId = rozrachunek.Id;
            Item.KontrahentId = rozrachunek.KontrahentId;
            Item.Tytulem = ("Spłata " + rozrachunek.NumerDokumentuRozrachunku).Trim();

            Item.Kwota = rozrachunek.Kwota;
            Item.KwotaVAT = rozrachunek.KwotaVAT;
            Item.KwotaRozliczona = rozrachunek.Kwota;
            Item.KwotaVATRozliczona = rozrachunek.KwotaVAT;

            Item.KwotaPozostala = 0.0M;
            Item.KwotaVATPozostala = 0.0M;

            xtraUserControlKontrahentChooser1.ShowKontahentById(rozrachunek.KontrahentId, false);
        }

        public override void SetReadOnly(bool readOnly)
        {
            _readOnly = readOnly;
            // False maps to Default, not False, so the layout falls back to its default read-only
            // behaviour.
            layoutControlMain.OptionsView.IsReadOnly = readOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.Default;

            xtraUserControlKontrahentChooser1.SetReadOnly(readOnly);
            xtraUserControlOperacjaFinansowaChooser1.SetReadOnly(readOnly);
        }

        private void xtraUserControlKontrahentChooser1_SelectedItemChanged(object sender, EventArgs e)
        {
            SetUpDaneKontrahentaZBazy();
        }

        private void SetUpDaneKontrahentaZBazy()
        {
            ORM.Models.Kontrahenci.KontahentChooser kontrahent = xtraUserControlKontrahentChooser1.SelectedItem;
        }

        private void XtraUserControlOperacjaFinansowaChooser1_SelectedItemChanged(object sender, EventArgs e)
        {
            SetUpDaneOperacjiFinansowejZBazy();
        }

        private void SetUpDaneOperacjiFinansowejZBazy()
        {
            // The number is taken from the operation only while the editor is empty, so a number
            // the user typed is kept. With no RodzajRozliczenia it is set to an empty string, and
            // both the editor and Item are updated.
            if (xtraUserControlOperacjaFinansowaChooser1.SelectedItem != null)
            {
                OperacjaFinansowaChooser operacjaFinansowa = xtraUserControlOperacjaFinansowaChooser1.SelectedItem;

                if (string.IsNullOrEmpty(textEditNumerDokumentuRozliczenia.EditValue as string))
                {
                    textEditNumerDokumentuRozliczenia.EditValue = Item.NumerDokumentuRozliczenia = Item.RodzajRozliczenia == null ? "" : operacjaFinansowa.NumerWewnetrzny;
                }
            }
        }

        private void XtraUserControlRozliczenieDetails_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The null-conditional leaves the ids null when a chooser has no selection.
            Item.KontrahentId = xtraUserControlKontrahentChooser1.SelectedItem?.Id;
            Item.OperacjaFinansowaId = xtraUserControlOperacjaFinansowaChooser1.SelectedItem?.Id;
            // For example, Kwota 100 with KwotaRozliczona 40 gives KwotaPozostala 60.
            Item.KwotaPozostala = Item.Kwota - Item.KwotaRozliczona;
            Item.KwotaVATPozostala = Item.KwotaVAT - Item.KwotaVATRozliczona;
        }

        public bool ValidateData()
        {
            bool isValidated = Validate();

            // EditValue is a string only when one of the two radio items is chosen. Otherwise the
            // error is set, and a valid choice clears it with an empty text.
            if (!(radioGroupRodzajRozliczenia.EditValue is string))
            {
                isValidated = false;
                dxErrorProvider1.SetError(radioGroupRodzajRozliczenia, "Wybierz rodzaj rozliczenia.");
            }
            else
            {
                dxErrorProvider1.SetError(radioGroupRodzajRozliczenia, "");
            }

            return isValidated;
        }

        public bool SaveData()
        {
            if (ValidateData())
            {
                // IsNew decides between adding and updating. In both cases the method returns true
                // once the repository call returns.
                if (Item.IsNew)
                {
                    dorvaRelRepository.Instance.Rozrachunki.AddRozliczenie(Item, true);
                }
                else
                {
                    dorvaRelRepository.Instance.Rozrachunki.UpdateRozliczenie(Item, true);
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        private void textEditKwota_EditValueChanged(object sender, EventArgs e)
        {
            // Empty or unparsable text leaves the remaining amount as it was. Parsing uses the
            // current culture. The settled amount comes from Item, so typing 250 with
            // KwotaRozliczona 100 gives KwotaPozostala 150.
            if (!string.IsNullOrEmpty(textEditKwota.Text))
            {
                decimal kwota = 0.0M;
                if (decimal.TryParse(textEditKwota.Text, out kwota))
                {
                    textEditKwotaPozostala.EditValue = Item.KwotaPozostala = kwota - Item.KwotaRozliczona;
                }
            }
        }
        
        private void textEditKwotaVAT_EditValueChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textEditKwotaVAT.Text))
            {
                decimal kwota = 0.0M;
                if (decimal.TryParse(textEditKwotaVAT.Text, out kwota))
                {
                    // Same rule for VAT: the typed VAT minus Item.KwotaVATRozliczona.
                    textEditKwotaVATPozostala.EditValue = Item.KwotaVATPozostala = kwota - Item.KwotaVATRozliczona;
                }
            }
        }
        
        private void textEditKwotaRozliczona_EditValueChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textEditKwotaRozliczona.Text))
            {
                decimal kwota = 0.0M;
                if (decimal.TryParse(textEditKwotaRozliczona.Text, out kwota))
                {
                    // Here the total comes from Item and the typed value is the settled amount:
                    // Kwota 100 and typed 30 give 70.
                    textEditKwotaPozostala.EditValue = Item.KwotaPozostala = Item.Kwota - kwota;
                }
            }
        }
        
        private void textEditKwotaVATRozliczona_EditValueChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(textEditKwotaVATRozliczona.Text))
            {
                decimal kwota = 0.0M;
                if (decimal.TryParse(textEditKwotaVATRozliczona.Text, out kwota))
                {
                    // VAT counterpart: Item.KwotaVAT minus the typed settled VAT.
                    textEditKwotaVATPozostala.EditValue = Item.KwotaVATPozostala = Item.KwotaVAT - kwota;
                }
            }
        }
    }
}
