/*
 * Edits one cash-operation record held in Item, whose properties are bound through the designer's
 * BindingSource to the editors. On Load, outside design mode, it fills the settlement-status
 * lookup, binds Item, and then applies limits and, for new records, default dates and a document
 * number. LoadData must replace Item before Load runs, because binding happens only there. The
 * Validating handler copies the two chooser selections into Item's foreign keys, and SaveData
 * validates and then inserts or updates through the repository.
 */
using DevExpress.XtraEditors;
using dorvaRel.ORM.Models.OperacjeFinansowe;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.ORM.Utils;
using dorvaRel.UI.ERP.Kontrahenci;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using dorvaRel.ORM;
using dorvaRel.Configuration;
using dorvaRel.ORM.Helpers;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

namespace dorvaRel.UI.ERP.OperacjeFinansowe
{
	public partial class XtraUserControlOperacjaFinansowaKasowaDetails : MyXtraUserControl
	{
		/// <summary>
		/// Set by SetReadOnly and read by InitControls, so SetReadOnly must be called before Load
		/// for the contractor chooser's add button to stay hidden.
		/// </summary>
		private bool _readOnly;
		

		/// <summary>
		/// Status entries sorted by display text; their Kod values are what the lookup writes to
		/// Item.Rozliczono.
		/// </summary>
		private List<Slownik> _slownikStatusRozliczono;

		public OperacjaFinansowaKasowaDetails Item { get; private set; }

		public XtraUserControlOperacjaFinansowaKasowaDetails()
		{
			InitializeComponent();

			// A fresh record lets the control work on its own; LoadData swaps it out.
			Item = new OperacjaFinansowaKasowaDetails();
		}
				
		private void XtraUserControlOperacjaFinansowaKasowaDetails_Load(object sender, EventArgs e)
		{
			if (!dorvaRelUI.IsDesignMode)
			{
				// The lookup gets its list before Item is bound, so the bound Rozliczono code has
				// entries to resolve against.
				FillSlowniki();
				
				bindingSourceOperacjaFinansowaKasowaDetails.DataSource = Item;
				
				InitControls();
			}
		}

		public override void SetReadOnly(bool readOnly)
		{
			_readOnly = readOnly;

			layoutControlMain.OptionsView.IsReadOnly = readOnly ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
			
			xtraUserControlRejestrFinansowyChooser1.SetReadOnly(readOnly);
			xtraUserControlKontrahentChooser1.SetReadOnly(readOnly);
		}

		private void InitControls()
		{
			SetConstraints();
			SetDefaults();

			if (!_readOnly)
			{
				xtraUserControlKontrahentChooser1.AddButtonShown = true;
			}
			
			xtraUserControlRejestrFinansowyChooser1.ShowRejestrFinansowyById(Item.RejestrFinansowyId);
			xtraUserControlRejestrFinansowyChooser1.EditButtonShown = true;

			// For example, RodzajOperacji "KP" gives "Operacja kasowa KP".
			labelControlOperacjaFinansowaTytul.Text = "Operacja kasowa "+Item.RodzajOperacji;
		}
		
		private void SetConstraints()
		{
			dateEditDataOperacji.Properties.MinValue 
				= dateEditDataKsiegowania.Properties.MinValue = AppConfiguration.MIN_DATETIME;
			dateEditDataOperacji.Properties.MaxValue 
				= dateEditDataKsiegowania.Properties.MaxValue = AppConfiguration.MAX_DATETIME;

			textEditTytulem.Properties.MaxLength = 64;
			memoEditOpis.Properties.MaxLength = 4000;
		}

		private void SetDefaults()
		{
			// Only new records get today's dates and a numbering schema; existing ones keep their
			// stored values.
			if (Item.IsNew)
			{
				Item.DataOperacji = Item.DataKsiegowania = DateTime.Today;

				string numeracjaSchema = "";
				// Any other RodzajOperacji leaves numeracjaSchema as initialised before it is
				// split.
				switch (Item.RodzajOperacji)
				{
					case "KP":
						numeracjaSchema = ConfigurationManager.Instance.NumeracjeDokumentowSettings.KP;
						break;
					case "KW":
						numeracjaSchema = ConfigurationManager.Instance.NumeracjeDokumentowSettings.KW;
						break;
					case "BP":
						numeracjaSchema = ConfigurationManager.Instance.NumeracjeDokumentowSettings.BP;
						break;
					case "BW":
						numeracjaSchema = ConfigurationManager.Instance.NumeracjeDokumentowSettings.BW;
						break;
				}

				string numerPrefix = "";
				string numerNumer = "";
				string numerSuffix = "";
				
				// Splits the configured schema into the prefix, number and suffix parts written to
				// the three number fields.
				NumeracjaSchemat.GetPrefixSuffixNumerSchema(numeracjaSchema, out numerPrefix, out numerNumer, out numerSuffix);

				Item.NumerWewnetrznyPrefix = numerPrefix;
				Item.NumerWewnetrznyNumer = numerNumer;
				Item.NumerWewnetrznySuffix = numerSuffix;
			}
		}

		private void FillSlowniki()
		{
			_slownikStatusRozliczono 
				= dorvaRelRepository.Instance.Slowniki.GetSlownikStatusRozliczeniaOperacjiFinansowej()
					.OrderBy(o => o.Wartosc).ToList();
			SlownikHelper.MakeNullable(_slownikStatusRozliczono, "(Nieokreślony)");
			lookUpEditRozliczono.Properties.DataSource = _slownikStatusRozliczono;
			lookUpEditRozliczono.Properties.DisplayMember = "Wartosc";
			lookUpEditRozliczono.Properties.ValueMember = "Kod";
		}

		/// <summary>
		/// Replaces Item without rebinding, so calling it after Load leaves the editors on the
		/// previous object.
		/// </summary>
		public void LoadData(OperacjaFinansowaKasowaDetails ofk)
		{
			Item = ofk;

			xtraUserControlRejestrFinansowyChooser1.ShowRejestrFinansowyById(ofk.RejestrFinansowyId);
			xtraUserControlKontrahentChooser1.ShowKontahentById(ofk.KontrahentId,false);
		}

		public void RefreshData()
		{
			bindingSourceOperacjaFinansowaKasowaDetails.ResetCurrentItem();
		}

		public bool ValidateData()
		{
			// The register check runs even if Validate fails, and its error goes on the chooser's
			// inner lookup.
			bool isValid = this.Validate();
			
			if (xtraUserControlRejestrFinansowyChooser1.SelectedItem == null)
			{
				isValid = false;
				dxErrorProvider1.SetError(xtraUserControlRejestrFinansowyChooser1.LookUpEditRejestrFinansowy,
					"Wybierz rejestr finansowy.");
			}

			return isValid;
		}

		public bool SaveData()
		{
			if (ValidateData())
			{
				if (Item.IsNew)
				{
					dorvaRelRepository.Instance.OperacjeFinansowe.AddOperacjaFinansowaKasowa(Item, true);
				}
				else
				{
					dorvaRelRepository.Instance.OperacjeFinansowe.UpdateOperacjaFinansowaKasowa(Item, true);
				}

				return true;
			}

			return false;
		}

		private void XtraUserControlOperacjaFinansowaKasowaDetails_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// No selection yields a null key instead of keeping the old value.
			Item.RejestrFinansowyId
				= xtraUserControlRejestrFinansowyChooser1.SelectedItem == null
					? (int?)null
					: (int?)xtraUserControlRejestrFinansowyChooser1.SelectedItem.Id;

			Item.KontrahentId
				= xtraUserControlKontrahentChooser1.SelectedItem == null
					? (int?)null
					: xtraUserControlKontrahentChooser1.SelectedItem.Id;
		}

		private void checkEditBezDanychKontrahenta_CheckedChanged(object sender, EventArgs e)
		{
			// Checking clears the contractor in both Item and the chooser; unchecking only
			// re-enables the chooser and does not restore the cleared contractor.
			if (checkEditBezDanychKontrahenta.Checked)
			{
				Item.KontrahentId = null;
				xtraUserControlKontrahentChooser1.ClearData();
				xtraUserControlKontrahentChooser1.Enabled = false;
			}
			else
			{
				xtraUserControlKontrahentChooser1.Enabled = true;
			}
		}
	}
}
