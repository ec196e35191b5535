/*
 * Keeps the bound document Item and the detail editors in step as the user works with the form.
 * Picking a contractor in the chooser copies its name, address and tax identifiers into both the
 * editors and Item, then checks its VAT status. The tax-id type buttons set the identifier's input
 * mask and, once data is bound, rewrite the identifier. The handlers share the flags
 * _readOnlyMode, _dataBinding and _canSetNazwaBasedOnImieNazwisko with the rest of the partial
 * class, so changes to those flags affect which handlers write back into Item.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraLayout.Utils;
using dorvaRel.ORM;
using dorvaRel.ORM.Models;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.UI.ERP.Kontrahenci;


namespace dorvaRel.UI.ERP.Dokumenty
{
    public partial class XtraUserControlDokumentDetails : MyXtraUserControl
	{
		/// <summary>
		/// Copies the identifier that matches the checked type button from the chosen contractor
		/// into the editor and into Item.KontrahentNip. On a saved document it acts only when
		/// replace is true, so the chooser handler (false) leaves saved identifiers alone, while
		/// the type-button handler (true) overwrites them. SelectedItem is dereferenced, so callers
		/// must ensure a contractor is chosen.
		/// </summary>
		private void SetKontrahentNumerIdentyfikacjiPodatkowej(bool replace)
		{
			if (Item.IsNew || replace)
			{
				if (checkButtonKontrahentNipTypR.Checked)
				{
					if (string.IsNullOrEmpty(this.textEditKontrahentIdentyfikatorPodatkowy.EditValue as string) || Item.IsNew || replace)
						this.textEditKontrahentIdentyfikatorPodatkowy.EditValue = Item.KontrahentNip = xtraUserControlKontrahentChooser1.SelectedItem.Regon;
				}
				else if (checkButtonKontrahentNipTypP.Checked)
				{
					if (string.IsNullOrEmpty(this.textEditKontrahentIdentyfikatorPodatkowy.EditValue as string) || Item.IsNew || replace)
						this.textEditKontrahentIdentyfikatorPodatkowy.EditValue = Item.KontrahentNip = xtraUserControlKontrahentChooser1.SelectedItem.Pesel;
				}

				// wew. ze względu na zmienność numeru NIP EU zawsze używamy: nie bindujemy IdentyfikatorPodatkowy ale bindujemy Nip (tylko numer)
				else if (checkButtonKontrahentNipTypI.Checked)
				{
					if (string.IsNullOrEmpty(this.textEditKontrahentIdentyfikatorPodatkowy.EditValue as string) || Item.IsNew || replace)
						this.textEditKontrahentIdentyfikatorPodatkowy.EditValue = Item.KontrahentNip = xtraUserControlKontrahentChooser1.SelectedItem.Nip;
				}
                else
                {
					if (string.IsNullOrEmpty(this.textEditKontrahentIdentyfikatorPodatkowy.EditValue as string) || Item.IsNew || replace)
						this.textEditKontrahentIdentyfikatorPodatkowy.EditValue = Item.KontrahentNip = xtraUserControlKontrahentChooser1.SelectedItem.Nip;

					// jak typ to NIP to NIP EU z Kontrahenta
					if (string.IsNullOrEmpty(this.lookUpEditKontrahentNIPEU.Text) || Item.IsNew || replace)
						this.lookUpEditKontrahentNIPEU.EditValue = Item.KontrahentNipEU = xtraUserControlKontrahentChooser1.SelectedItem.NipEU;
				}
			}
		}

		/// <summary>
		/// A null selection is ignored because all three steps dereference SelectedItem; name and
		/// address come first, then identifiers, then the VAT warning.
		/// </summary>
		private void xtraUserControlKontrahentChooser1_SelectedItemChanged(object sender, EventArgs e)
		{
			if (xtraUserControlKontrahentChooser1.SelectedItem != null)
			{
				AktualizujNazweIAdresKontrahenta();

				SetKontrahentNumerIdentyfikacjiPodatkowej(false);

				WeryfikujPodatnikVATDlaOdwrotneObciazenie();
			}
		}

		private void AktualizujNazweIAdresKontrahenta()
		{
			// anty-loop, 2020.03.19: #9242 Błąd przy wystawianiu dokumentu
			_canSetNazwaBasedOnImieNazwisko = false;
			if (xtraUserControlKontrahentChooser1.SelectedItem.IsOsobaFizyczna())
				this.toggleSwitchKontrahentTyp.EditValue = "OF";
			else this.toggleSwitchKontrahentTyp.EditValue = "PG";

			// nowy dokument
			if (Item.IsNew)
			{
				textEditKontrahentImie.EditValue = Item.KontrahentImie = xtraUserControlKontrahentChooser1.SelectedItem.Imie;
				textEditKontrahentNazwisko.EditValue = Item.KontrahentNazwisko = xtraUserControlKontrahentChooser1.SelectedItem.Nazwisko;
				textEditKontrahentNazwa.EditValue = Item.KontrahentNazwa = xtraUserControlKontrahentChooser1.SelectedItem.Nazwa;

				// The repository call stores the contractor's main address on Item, and the editor
				// then shows its single-line form, or an empty string when there is none.
				dorvaRelRepository.Instance.Dokumenty.GetSetKontrahentAdresGlowny(Item, xtraUserControlKontrahentChooser1.SelectedItem.Id);
				this.textEditKontrahentAdres.EditValue = Item.KontrahentAdres != null ? Item.KontrahentAdres.ToDisplayFormattedSingleLine() : "";
				// Returning here means a new document never reaches the alert below.
				return;
			}
			else if (Item.KontrahentId.HasValue) // dokument edytowany
			{
				// dokument wystawiono dla nowego (tj. zupełnie innego) kontrahenta (nazwa i numer kontrahenta identyczny) i jednocześnie wciąż jeszcze nie zapisano dokumentu
				if ((Item.KontrahentId.HasValue && Item.KontrahentId == xtraUserControlKontrahentChooser1.SelectedItem.Id) == false)
				{
					textEditKontrahentImie.EditValue = Item.KontrahentImie = xtraUserControlKontrahentChooser1.SelectedItem.Imie;
					textEditKontrahentNazwisko.EditValue = Item.KontrahentNazwisko = xtraUserControlKontrahentChooser1.SelectedItem.Nazwisko;
					textEditKontrahentNazwa.EditValue = Item.KontrahentNazwa = xtraUserControlKontrahentChooser1.SelectedItem.Nazwa;
				}

				if ((Item.KontrahentId.HasValue && Item.KontrahentId == xtraUserControlKontrahentChooser1.SelectedItem.Id) == false)
				{
					dorvaRelRepository.Instance.Dokumenty.GetSetKontrahentAdresGlowny(Item, xtraUserControlKontrahentChooser1.SelectedItem.Id);
					this.textEditKontrahentAdres.EditValue = Item.KontrahentAdres != null ? Item.KontrahentAdres.ToDisplayFormattedSingleLine() : "";
				}
			}

			// else albo jak wyżej albo kontrahenta Id się nie zmienił
			if ((Item.KontrahentId.HasValue && Item.KontrahentId == xtraUserControlKontrahentChooser1.SelectedItem.Id) == false)
				if (Item.KontrahentId.HasValue)
				{
					if (xtraUserControlKontrahentChooser1.SelectedItem != null)
						Item.KontrahentId = xtraUserControlKontrahentChooser1.SelectedItem.Id;

					ErrorSink.Instance.ShowAlert("Zmieniono nazwę i adres kontrahenta na wystawionym dokumencie.");
				}
		}

		/// <summary>
		/// Checking the box pre-fills the amount only for new documents and sets today's date only
		/// when no payment date exists, so an earlier date is kept. Unchecking clears the date in
		/// both the editor and Item but leaves the amount unchanged.
		/// </summary>
		private void checkEditZaplacono_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkEditZaplacono.Checked)
			{
				if (Item.IsNew) this.spinEditZaplaconoKwota.EditValue = Item.CalculateZaplaconoKwota();

				if (!Item.DataZaplaty.HasValue)
					this.dateEditDataZaplaty.EditValue = Item.DataZaplaty = DateTime.Today;

			}
			else this.dateEditDataZaplaty.EditValue = Item.DataZaplaty = null;
		}

		/// <summary>
		/// Before the popup opens, the embedded address control is loaded from
		/// Item.KontrahentAdres; CloseUp saves it back, and both display handlers below render from
		/// Item rather than from the editor's own value.
		/// </summary>
		private void textEditKontarhentAdres_QueryPopUp(object sender, CancelEventArgs e)
		{
			xtraUserControlKontrahentAdres.LoadData(Item.KontrahentAdres);
		}

		private void textEditKontarhentAdres_QueryCloseUp(object sender, CancelEventArgs e)
		{

		}

		private void textEditKontrahentAdres_CloseUp(object sender, CloseUpEventArgs e)
		{
			xtraUserControlKontrahentAdres.Save();
		}

		private void textEditKontrahentAdres_QueryDisplayText(object sender, QueryDisplayTextEventArgs e)
		{
			if (Item != null)
				e.DisplayText = Item.KontrahentAdres != null ? Item.KontrahentAdres.ToDisplayFormattedSingleLine() : "";
		}

		private void textEditKontrahentAdres_QueryResultValue(object sender, QueryResultValueEventArgs e)
		{
			if (Item != null)
				e.Value = Item.KontrahentAdres != null ? Item.KontrahentAdres.ToDisplayFormattedSingleLine() : "";
		}

		/// <summary>
		/// Skipped in read-only mode so that viewing a document raises no VAT alerts.
		/// </summary>
		private void lookUpEditOznaczenieFaktury_EditValueChanged(object sender, EventArgs e)
		{
			if (_readOnlyMode) return;
			WeryfikujPodatnikVATDlaOdwrotneObciazenie();
		}

		/// <summary>
		/// Only warns, and only when reverse charge is checked and the contractor's active-VAT flag
		/// is null or false; it never changes the checkbox.
		/// </summary>
		private void WeryfikujPodatnikVATDlaOdwrotneObciazenie()
		{
			if (xtraUserControlKontrahentChooser1.SelectedItem != null)
			{
				if (!xtraUserControlKontrahentChooser1.SelectedItem.PodatnikVATCzynny.HasValue || !xtraUserControlKontrahentChooser1.SelectedItem.PodatnikVATCzynny.Value)
				{
					// podatnik zwolniony lub nie został jeszcze zweryfikowany jako czynny
					if (checkEditOdwrotneObciazenie.Checked)
						ErrorSink.Instance.ShowAlert("Zweryfikuj status podatnika VAT.");
				}
			}
		}

		/// <summary>
		/// Clearing the editor and Item.KsiegujNaPozycji together keeps them consistent; unchecking
		/// re-enables the lookup but does not restore the old value.
		/// </summary>
		private void checkEditNiePodlegaKsiegowaniu_CheckedChanged(object sender, EventArgs e)
		{
			if (checkEditNiePodlegaKsiegowaniu.Checked)
			{
				this.lookUpEditKsiegujNaPozycji.EditValue = Item.KsiegujNaPozycji = null;
				this.lookUpEditKsiegujNaPozycji.Enabled = false;
			}
			else
			{
				this.lookUpEditKsiegujNaPozycji.Enabled = true;
			}
		}

		/// <summary>
		/// Shared by all tax-id type buttons; only the button that becomes checked does anything.
		/// The sender is assumed to be a CheckButton.
		/// </summary>
		private void checkButtonKontrahentIdentyfikatorPodatkowy_CheckedChanged(object sender, EventArgs e)
		{
			var cb = sender as CheckButton;
			if (cb.Checked)
			{
				var maskType = MaskType.RegEx;

				if (cb == checkButtonKontrahentNipTypR)
				{
					this.lookUpEditKontrahentNIPEU.Enabled = false;
					this.textEditKontrahentIdentyfikatorPodatkowy.Properties.Mask.MaskType = maskType;
					this.textEditKontrahentIdentyfikatorPodatkowy.Properties.Mask.EditMask = @"\d{9}|\d{14}";
				}
                else if (cb == checkButtonKontrahentNipTypP)
				{
					this.lookUpEditKontrahentNIPEU.Enabled = false;
					this.textEditKontrahentIdentyfikatorPodatkowy.Properties.Mask.MaskType = maskType;
					this.textEditKontrahentIdentyfikatorPodatkowy.Properties.Mask.EditMask = @"\d{11}";
				}
				else if (cb == checkButtonKontrahentNipTypI)
				{
					this.lookUpEditKontrahentNIPEU.Enabled = false;
					this.textEditKontrahentIdentyfikatorPodatkowy.Properties.Mask.MaskType = MaskType.None;
					this.textEditKontrahentIdentyfikatorPodatkowy.Properties.Mask.EditMask = @".{0,50}";
				}
                else
                {
					this.lookUpEditKontrahentNIPEU.Enabled = !_readOnlyMode;
					this.textEditKontrahentIdentyfikatorPodatkowy.Properties.Mask.MaskType = maskType;
					this.textEditKontrahentIdentyfikatorPodatkowy.Properties.Mask.EditMask = @"(\d|[A-Z]|\+|\*){1,12}";
				}

				// During loading, with no data source or no contractor, only the mask changes;
				// afterwards the identifier is rewritten with replace set to true.
				if (this.bindingSourceDokumentDetails.DataSource != null && xtraUserControlKontrahentChooser1.SelectedItem != null)
				{
					SetKontrahentNumerIdentyfikacjiPodatkowej(true);
				}
			}
		}

		/// <summary>
		/// While _dataBinding is set, editor changes are not written back into Item. Both null and
		/// DBNull become null, and both position grids are re-initialised after Item changes.
		/// </summary>
		private void lookUpEditProceduraMarzy_EditValueChanged(object sender, EventArgs e)
		{
			if (!_dataBinding)
			{
				if (this.lookUpEditProceduraMarzy.EditValue != null && this.lookUpEditProceduraMarzy.EditValue != System.DBNull.Value)
					Item.ProceduraMarzy = (string)this.lookUpEditProceduraMarzy.EditValue;
				else Item.ProceduraMarzy = null;

				this.xtraUserControlDokumentPozycjaList1.XtraUserControlDokumentPozycjeGrid.InitGUI();
				this.xtraUserControlDokumentPozycjaList1.XtraUserControlDokumentPozycjeKorygowaneGrid.InitGUI();
			}
		}

		private void textEditKontrahentImie_EditValueChanged(object sender, EventArgs e)
		{
			SetKontrahentNazwaBasedOnImieNazwisko();
		}

		private void textEditKontrahentNazwisko_EditValueChanged(object sender, EventArgs e)
		{
			SetKontrahentNazwaBasedOnImieNazwisko();
		}

		/// <summary>
		/// Works only for new documents of type "OF". The flag is decided on first use: true if
		/// Nazwa was empty then, so an existing name is never overwritten. For example, Imie "Jan"
		/// and Nazwisko null give "Jan " trimmed to "Jan".
		/// </summary>
		private void SetKontrahentNazwaBasedOnImieNazwisko()
		{
			if (this.toggleSwitchKontrahentTyp.EditValue is string && (string)this.toggleSwitchKontrahentTyp.EditValue == "OF" && Item.IsNew)
			{
				if (!_canSetNazwaBasedOnImieNazwisko.HasValue)
					_canSetNazwaBasedOnImieNazwisko = string.IsNullOrEmpty(textEditKontrahentNazwa.EditValue as string ?? "");
				if (_canSetNazwaBasedOnImieNazwisko.HasValue && _canSetNazwaBasedOnImieNazwisko.Value)
				{
					var nazwa = ((textEditKontrahentImie.EditValue ?? "") + " " + (textEditKontrahentNazwisko.EditValue ?? "")).Trim();
					this.textEditKontrahentNazwa.EditValue = Item.KontrahentNazwa = nazwa;
				}
			}
		}

		private void toggleSwitchKontrahentTyp_Toggled(object sender, EventArgs e)
		{
			SetKontrahentTyp();
		}

		/// <summary>
		/// Values other than "OF" or "PG", and null, leave visibility unchanged; a non-null value
		/// is assumed to be a string.
		/// </summary>
		private void SetKontrahentTyp()
		{
			if (this.toggleSwitchKontrahentTyp.EditValue != null)
			{
				if ((string)this.toggleSwitchKontrahentTyp.EditValue == "OF")
				{
					this.layoutControlItemKontrahentNazwa.Visibility = LayoutVisibility.Always;
					this.layoutControlItemKontrahentImie.Visibility = LayoutVisibility.Always;
					this.layoutControlItemKontrahentNazwisko.Visibility = LayoutVisibility.Always;
				}
				else if ((string)this.toggleSwitchKontrahentTyp.EditValue == "PG")
				{
					this.layoutControlItemKontrahentNazwa.Visibility = LayoutVisibility.Always;
					this.layoutControlItemKontrahentImie.Visibility = LayoutVisibility.Never;
					this.layoutControlItemKontrahentNazwisko.Visibility = LayoutVisibility.Never;
				}
			}
		}

		/// <summary>
		/// Guarded like the margin-procedure handler: it copies IsOn into LiczOdCenBrutto and then
		/// re-initialises both position grids.
		/// </summary>
		private void toggleSwitchLiczOdBrutto_EditValueChanged(object sender, EventArgs e)
		{
			if (!_dataBinding)
			{
				Item.LiczOdCenBrutto = toggleSwitchLiczOdBrutto.IsOn;
				this.xtraUserControlDokumentPozycjaList1.XtraUserControlDokumentPozycjeGrid.InitGUI();
				this.xtraUserControlDokumentPozycjaList1.XtraUserControlDokumentPozycjeKorygowaneGrid.InitGUI();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the designer's component container before the base class disposes the
			// control.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
