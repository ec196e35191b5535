/*
 * Edits one settlement record held in Item, a RozrachunekDetails, through editors bound to a
 * binding source. The counterparty and document choosers are kept outside the binding: the chosen
 * counterparty narrows the document search, and the chosen document fills an empty document
 * number. Edits to the amounts recompute the remaining amounts right away. Validating copies the
 * chooser ids into Item. SaveData then validates and either adds or updates the record through the
 * repository.
 */
#region USING

using dorvaRel.ORM;
using dorvaRel.ORM.Models.Rozrachunki;
using System;

using dorvaRel.Services;
using dorvaRel.UI;
using dorvaRel.Base;
using dorvaRel.Configuration;

using dorvaRel.UI.ERP.Kontrahenci;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using System.ComponentModel;
using DevExpress.XtraEditors;

#endregion


namespace dorvaRel.UI.ERP.Rozrachunki
{
	public partial class XtraUserControlRozrachunekDetails : MyXtraUserControl
	{
		/// <summary>
		/// Starts with a blank record of kind "N" dated today, so the control has an Item to bind
		/// even if LoadData is never called.
		/// </summary>
		public XtraUserControlRozrachunekDetails()
		{
			InitializeComponent();

			Item = new RozrachunekDetails();
			Item.RodzajRozrachunku = "N";
			Item.DataRozrachunku = DateTime.Today.Date;
		}

		#region WLASCIWOSCI

		public RozrachunekDetails Item { get; private set; }

		#endregion

		#region METODY

		#region FORM

		private void XtraUserControlRozrachunekDetails_Load(object sender, EventArgs e)
		{
			// The data source is set only here. LoadData or ImportFromDokument must run before the
			// control loads for their record to reach the bound editors.
			if (!dorvaRelUI.IsDesignMode)
			{
				this.FillSlowniki();

				bindingSourceRozrachunekDetails.DataSource = Item;

				InitControls();
			}
		}

		#endregion

		#region INICJALIZACJA

		void FillSlowniki()
		{
		}

		void InitControls()
		{
			SetConstraints();
			SetDefaults();
			
			// _readOnly is read at load time, so a SetReadOnly call made before Load also hides
			// the counterparty add button.
			if (!_readOnly)
			{
				xtraUserControlKontrahentChooser1.AddButtonShown = true;
			}
			xtraUserControlKontrahentChooser1.ShowButtonShown = true;
			xtraUserControlKontrahentChooser1.SelectedItemChanged += xtraUserControlKontrahentChooser1_SelectedItemChanged;

			xtraUserControlDokumentChooser1.DetailsButtonShown = true;
			xtraUserControlDokumentChooser1.SelectedItemChanged += XtraUserControlDokumentChooser1_SelectedItemChanged;

			// A saved record for which the repository reports a settlement gets its counterparty,
			// document and amount fields locked, and its settle-all buttons disabled. This check
			// is skipped for new records.
			if (!Item.IsNew && dorvaRelRepository.Instance.Rozrachunki.CzyRozrachunekMaJakiesRozliczenie(Item.Id))
			{
				xtraUserControlKontrahentChooser1.SetReadOnly(true);
				xtraUserControlDokumentChooser1.SetReadOnly(true);
				textEditKwota.Properties.ReadOnly = textEditKwotaRozliczona.Properties.ReadOnly = true;
				textEditKwotaVAT.Properties.ReadOnly = textEditKwotaVATRozliczona.Properties.ReadOnly = true;
				simpleButtonRozliczKwoteKwotowo.Enabled = false;
				simpleButtonRozliczKwoteVATKwotowo.Enabled = false;
			}

			tabbedControlGroupTabsKwoty.SelectedTabPageIndex = 0;
		}

		void SetConstraints()
		{
			textEditNumerDokumentuRozrachunku.Properties.MaxLength = 64;
		}

		void SetDefaults()
		{
		}

		/// <summary>
		/// Re-reads the current Item into the bound editors after code has changed its properties
		/// directly.
		/// </summary>
		public void RefreshData()
		{
			bindingSourceRozrachunekDetails.ResetCurrentItem();
		}

		/// <summary>
		/// Replaces Item and shows its counterparty and document in the choosers. It also limits
		/// the document search to that counterparty.
		/// </summary>
		public void LoadData(RozrachunekDetails rozrachunek)
		{
			Item = rozrachunek;
			this.xtraUserControlKontrahentChooser1.ShowKontahentById(rozrachunek.KontrahentId);
			xtraUserControlDokumentChooser1.ShowDokumentById(rozrachunek.DokumentRozrachunkuId);
			xtraUserControlDokumentChooser1.SearchByKontrahentId = rozrachunek.KontrahentId;
		}

		/// <summary>
		/// Builds a record from the document, then runs the same follow-up steps as a chooser
		/// selection. The document number is filled only if the editor is still empty.
		/// </summary>
		public void ImportFromDokument(dorvaRel.ORM.Models.Dokumenty.DokumentDetails d)
		{
			RozrachunekDetails r = RozrachunekDetails.CreateFromDokumentDetails(d);

			LoadData(r);
			SetUpDaneKontrahentaZBazy();
			SetUpDaneDokumentuZBazy();
		}

		#endregion

		#region INTERFEJS

		bool _readOnly = false;
		/// <summary>
		/// Switches the whole layout and both choosers. Choosing Default rather than False when
		/// leaving read-only lets each editor keep its own ReadOnly setting, such as the
		/// remaining-amount fields.
		/// </summary>
		public override void SetReadOnly(bool readOnly)
		{
			_readOnly = readOnly;
			this.layoutControlMain.OptionsView.IsReadOnly = readOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.Default;
			simpleButtonRozliczKwoteKwotowo.Enabled = !readOnly;
			simpleButtonRozliczKwoteVATKwotowo.Enabled = !readOnly;

			this.xtraUserControlKontrahentChooser1.SetReadOnly(readOnly);
			xtraUserControlDokumentChooser1.SetReadOnly(readOnly);
		}

		#endregion

		#region DOKUMENTY / KONTRAHENCI

		private void xtraUserControlKontrahentChooser1_SelectedItemChanged(object sender, EventArgs e)
		{
			SetUpDaneKontrahentaZBazy();
		}

		void SetUpDaneKontrahentaZBazy()
		{
			// Clearing the counterparty removes the filter instead of keeping the previous one.
			if (this.xtraUserControlKontrahentChooser1.SelectedItem != null)
			{
				xtraUserControlDokumentChooser1.SearchByKontrahentId = this.xtraUserControlKontrahentChooser1.SelectedItem.Id;
			}
			else
			{
				xtraUserControlDokumentChooser1.SearchByKontrahentId = null;
			}
		}

		private void XtraUserControlDokumentChooser1_SelectedItemChanged(object sender, EventArgs e)
		{
			SetUpDaneDokumentuZBazy();
		}

		void SetUpDaneDokumentuZBazy()
		{
			// The number is never overwritten once entered. A receivable ("N") takes the
			// document's internal number, and any other kind takes the external number. A null
			// kind yields an empty string.
			if ((xtraUserControlDokumentChooser1.SelectedItem != null) && string.IsNullOrEmpty(textEditNumerDokumentuRozrachunku.EditValue as string))
			{
				textEditNumerDokumentuRozrachunku.EditValue = Item.NumerDokumentuRozrachunku =
					Item.RodzajRozrachunku == null ? "" :
					Item.RodzajRozrachunku == "N" ? xtraUserControlDokumentChooser1.SelectedItem.NumerWewnetrzny : xtraUserControlDokumentChooser1.SelectedItem.NumerZewnetrzny;
			}
		}

		/// <summary>
		/// Chooser selections are not bound, so this is where they reach Item. The remaining
		/// amounts are recomputed from the stored totals; for example, Kwota 1000 with 400 settled
		/// gives KwotaPozostala 600.
		/// </summary>
		private void XtraUserControlRozrachunekDetails_Validating(object sender, CancelEventArgs e)
		{
			Item.KontrahentId = (xtraUserControlKontrahentChooser1.SelectedItem == null) ? (int?)null : xtraUserControlKontrahentChooser1.SelectedItem.Id;
			Item.DokumentRozrachunkuId = (xtraUserControlDokumentChooser1.SelectedItem == null) ? (int?)null : xtraUserControlDokumentChooser1.SelectedItem.Id;

			Item.KwotaPozostala = Item.Kwota - Item.KwotaRozliczona;
			Item.KwotaVATPozostala = Item.KwotaVAT - Item.KwotaVATRozliczona;
		}

		#endregion

		#region VALIDACJA I ZAPIS

		public bool ValidateData()
		{
			bool valid = this.Validate();

			// EditValue is a string only when "N" or "Z" is selected. Otherwise the error marks
			// the radio group, and a later valid pass clears it.
			if (!(this.radioGroupRodzajRozrachunku.EditValue is string))
			{
				valid = false;
				dxErrorProvider1.SetError(radioGroupRodzajRozrachunku, "Wybierz rodzaj rozrachunku.");
			}
			else
			{
				dxErrorProvider1.SetError(radioGroupRodzajRozrachunku, "");
			}

			return valid;
		}

		/// <summary>
		/// Nothing is saved when validation fails, and false is returned.
		/// </summary>
		public bool SaveData()
		{
			if (ValidateData())
			{
				if (Item.IsNew)
				{
					dorvaRelRepository.Instance.Rozrachunki.AddRozrachunek(Item);
				}
				else
				{
					dorvaRelRepository.Instance.Rozrachunki.UpdateRozrachunek(Item);
				}
				return true;
			}

			return false;
		}

		#endregion

		#region EVENTS

		private void textEditKwota_EditValueChanged(object sender, EventArgs e)
		{
			// Empty or unparseable text leaves the remaining amount unchanged. For example, typing
			// 1000 with 250 already settled shows 750 remaining.
			if (!string.IsNullOrEmpty(textEditKwota.Text))
			{
				decimal kwota = 0.0M;

				if (Decimal.TryParse(textEditKwota.Text, out kwota))
				{
					textEditKwotaPozostala.EditValue = Item.KwotaPozostala = kwota - Item.KwotaRozliczona;
				}
			}
		}
		private void textEditKwotaVAT_EditValueChanged(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(textEditKwotaVAT.Text))
			{
				decimal kwotaVAT = 0.0M;

				if (Decimal.TryParse(textEditKwotaVAT.Text, out kwotaVAT))
				{
					textEditKwotaVATPozostala.EditValue = Item.KwotaVATPozostala = kwotaVAT - Item.KwotaVATRozliczona;
				}
			}
		}

		/// <summary>
		/// Subtracts the typed settled amount from the stored total, not from the text in the Kwota
		/// editor.
		/// </summary>
		private void textEditKwotaRozliczona_EditValueChanged(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(textEditKwotaRozliczona.Text))
			{
				decimal kwota = 0.0M;

				if (Decimal.TryParse(textEditKwotaRozliczona.Text, out kwota))
				{
					textEditKwotaPozostala.EditValue = Item.KwotaPozostala = Item.Kwota - kwota;
				}
			}
		}
		private void textEditKwotaVATRozliczona_EditValueChanged(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(textEditKwotaVATRozliczona.Text))
			{
				decimal kwotaVAT = 0.0M;

				if (Decimal.TryParse(textEditKwotaVATRozliczona.Text, out kwotaVAT))
				{
					textEditKwotaVATPozostala.EditValue = Item.KwotaVATPozostala = Item.KwotaVAT - kwotaVAT;
				}
			}
		}

		/// <summary>
		/// Marks the whole amount as settled. The settled-amount editor's change handler then
		/// recomputes the remaining amount from the new value.
		/// </summary>
		private void simpleButtonRozliczKwoteKwotowo_Click(object sender, EventArgs e)
		{
			textEditKwotaRozliczona.EditValue = Item.KwotaRozliczona = Item.Kwota;
		}

		private void simpleButtonRozliczKwoteVATKwotowo_Click(object sender, EventArgs e)
		{
			textEditKwotaVATRozliczona.EditValue = Item.KwotaVATRozliczona = Item.KwotaVAT;
		}
		#endregion

		#endregion
	}
}
