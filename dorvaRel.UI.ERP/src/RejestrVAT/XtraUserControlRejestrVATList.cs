/*
 * A WinForms control built on DevExpress that lists VAT register entries for either the sales
 * register ("S") or the purchase register ("Z"). When the control loads, it fills the tax-subject
 * dictionary, sets the default filters and runs a first search. Every search re-applies the column
 * layout for the chosen register, queries the repository with the filter controls, and binds the
 * result through a binding source to the grid. Adding, showing, deleting and renumbering rows call
 * the repository or a dialog and then reload through RefreshData, which runs DoSearch again. The
 * field _data holds the last loaded list, which printing and ItemsIds both read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.JPK;
using dorvaRel.ORM.Models.Kontrahenci;
using dorvaRel.ORM.Models.RejestrVAT;
using dorvaRel.ORM.Models.Reports;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.ORM.Repositories;
using dorvaRel.UI.ERP.Kontrahenci;
using dorvaRel.Reports;
using IReport;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

namespace dorvaRel.UI.ERP.RejestrVAT
{
	/// <summary>
	/// Implements IMenuStripActions through its public members Item, SelectedItems, AddItem,
	/// DeleteItem, ShowItem and RefreshData. The constructor hands this instance to the grid as its
	/// IMenuStripActionsOwner.
	/// </summary>
	public class XtraUserControlRejestrVATList : MyXtraUserControl, IMenuStripActions
	{
		#region Fieldy

		/// <summary>
		/// Set in InitGridControl from the item returned by EnhanceContextMenu.
		/// ContextMenuStrip_Opening shows or hides it on each opening.
		/// </summary>
		private ToolStripMenuItem _contextMenuRenumerujLPs;
		/// <summary>
		/// The same list reference that is bound to bindingSourceRejestrVAT, so the grid and _data
		/// point at one list.
		/// </summary>
		private List<RejestrVATList> _data;

		#endregion

		#region Konstruktors

		public XtraUserControlRejestrVATList()
		{
			InitializeComponent();
			// Must come after InitializeComponent, because the designer code sets
			// IMenuStripActionsOwner to null and would overwrite an earlier assignment.
			myXtraGridControlRejestrVAT.IMenuStripActionsOwner = this;
		}

		#endregion

		#region Evets

		/// <summary>
		/// Skipped in design mode so the designer never reaches the repository. Dictionaries must
		/// be loaded before the first search so the lookup column can show names.
		/// </summary>
		private void XtraUserControlRejestrVATList_Load(object sender, EventArgs e)
		{
			if (!dorvaRelUI.IsDesignMode)
			{
				// The order matters. InitControls sets the radio group to "S" and the dates to the
				// current month before DoSearch reads them. Without that, the designer's EditValue
				// of false makes TypRejestrVatMode null, so DoSearch would pass false for both
				// register flags.
				FillSlowniki();
				InitControls();
				DoSearch();
			}
		}

		/// <summary>
		/// Context menu and grid events are attached on the grid's own Load, separately from the
		/// control's Load.
		/// </summary>
		private void myXtraGridControlRejestrVAT_Load(object sender, EventArgs e)
		{
			if (!dorvaRelUI.IsDesignMode)
			{
				InitGridControl();
			}
		}

		/// <summary>
		/// Runs once for each grid Load and attaches the handlers and the extra context menu entry
		/// with +=. A second call would attach them again.
		/// </summary>
		private void InitGridControl()
		{
			// Zainicjowanie ContextMenu dla kontrolki
			myXtraGridControlRejestrVAT.ContextMenuStrip.Opening +=
				ContextMenuStrip_Opening;

			// Inicjacja eventów
			gridViewRejestrVATList.RowCountChanged += GridViewRejestrVATList_RowCountChanged;

			// The lambda ignores its arguments and only calls RenumerujLPs. The returned menu item
			// is stored so that the Opening handler can toggle its visibility.
			_contextMenuRenumerujLPs = myXtraGridControlRejestrVAT.EnhanceContextMenu("Renumeruj kolejne zapisy", (sender, e) =>
			{
				RenumerujLPs();
			}, null);
		}

		private void GridViewRejestrVATList_RowCountChanged(object sender, EventArgs e)
		{
			// DataRowCount counts rows left after the grid's own filter, and the binding source
			// count is every loaded row. Example: "Liczba pozycji: 12 (40)" means 12 of 40 loaded
			// entries are visible.
			layoutControlItemFiltrSearchButton.Text = $"Liczba pozycji: {gridViewRejestrVATList.DataRowCount} ({bindingSourceRejestrVAT.Count})";
		}

		#endregion

		#region Methods

		/// <summary>
		/// The lookup shows Wartosc for the stored Id. With NullText empty, a missing id shows as a
		/// blank cell.
		/// </summary>
		private void FillSlowniki()
		{
			// Reads the dictionary stored under this key. Its Id and Wartosc fields serve as the
			// lookup's value and display members.
			List<Slownik> listaPrzedmiotOpodatkowania =
				dorvaRelRepository.Instance.Slowniki.GetSlownikCached("REJESTR_VAT_PRZEDMIOT_OPODATKOWANIA");

			repositoryItemLookUpEditPrzedmiotOpodatkowania.DataSource = listaPrzedmiotOpodatkowania;
			repositoryItemLookUpEditPrzedmiotOpodatkowania.DisplayMember = "Wartosc";
			repositoryItemLookUpEditPrzedmiotOpodatkowania.ValueMember = "Id";
		}

		private void InitControls()
		{
			// Must run before ShowHideNaleznyNaliczonyGridColumns, which reads the "S" that
			// SetDefaults writes, so the first layout shows the sales columns.
			SetDefaults();

			// Wyłącz Add i Show dla kontrolki wyboru Kontrahenta
			xtraUserControlKontrahentChooser1.AddButtonShown = false;
			// Overrides the designer's ShowButtonShown = true at runtime. The designer already
			// sets AddButtonShown to false.
			xtraUserControlKontrahentChooser1.ShowButtonShown = false;

			ShowHideNaleznyNaliczonyGridColumns();
			
			// The KSeF submenu exists only when KSeF support is turned on in the configuration.
			barSubItemKSeF.Visibility = ConfigurationManager.Instance.KSeFSettings.WlaczObslugeKSeF
					? BarItemVisibility.Always
					: BarItemVisibility.Never;
		}

		/// <summary>
		/// The renumber entry is offered only while a row is focused, since RenumerujLPs takes its
		/// starting number from that row.
		/// </summary>
		private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Opcje w kontekstowym Dokumenty
			if (Item != null)
			{
				_contextMenuRenumerujLPs.Visible = true;
			}
			else
			{
				_contextMenuRenumerujLPs.Visible = false;
			}
		}

		/// <summary>
		/// The "as string" cast yields null when EditValue is not a string, for example the
		/// designer's initial false. Null takes the purchase branch in the column layout and the
		/// report choice.
		/// </summary>
		private string TypRejestrVatMode => radioGroupFilterTypRejestru.EditValue as string;

		/// <summary>
		/// Hides both column sets and resets the shared columns first, then shows only the set for
		/// the current register. Without the reset, columns from the previously shown register
		/// would stay visible.
		/// </summary>
		private void ShowHideNaleznyNaliczonyGridColumns()
		{
			HideNaleznyNaliczonyGridColumns();

			// Any value other than "S", including null, shows the purchase (Naliczony) columns.
			if (TypRejestrVatMode == "S")
			{
				ShowNaleznyGridColumns();
			}
			else
			{
				ShowNaliczonyGridColumns();
			}
		}

		/// <summary>
		/// Hides all 22 register-specific columns, 11 for each register, and puts the shared
		/// columns back at fixed positions.
		/// </summary>
		private void HideNaleznyNaliczonyGridColumns()
		{
			colNaliczonyVat23SumaNetto.Visible = false;
			colNaliczonyVat23SumaPodatek.Visible = false;
			colNaliczonyVat8SumaNetto.Visible = false;
			colNaliczonyVat8SumaPodatek.Visible = false;
			colNaliczonyVat5SumaNetto.Visible = false;
			colNaliczonyVat5SumaPodatek.Visible = false;
			colNaliczonyVat0SumaNetto.Visible = false;
			colNaliczonyVatZWSumaNetto.Visible = false;
			colNaliczonyVatNPSumaNetto.Visible = false;
			colNaliczonyVatOOSumaNetto.Visible = false;
			colNaliczonyPodatekVat.Visible = false;
			colNaleznyVat23SumaNetto.Visible = false;
			colNaleznyVat23SumaPodatek.Visible = false;
			colNaleznyVat8SumaNetto.Visible = false;
			colNaleznyVat8SumaPodatek.Visible = false;
			colNaleznyVat5SumaNetto.Visible = false;
			colNaleznyVat5SumaPodatek.Visible = false;
			colNaleznyVat0SumaNetto.Visible = false;
			colNaleznyVatZWSumaNetto.Visible = false;
			colNaleznyVatNPSumaNetto.Visible = false;
			colNaleznyVatOOSumaNetto.Visible = false;
			colNaleznyPodatekVat.Visible = false;

			// The shared columns take positions 1 to 8. The register-specific block starts at 9,
			// right after them.
			colLp.VisibleIndex = 1;
			colDataObowiazkuPodatkowego.VisibleIndex = 2;
			colKontrahentNazwa.VisibleIndex = 3;
			colKontrahentNIP.VisibleIndex = 4;
			colKontrahentAdres.VisibleIndex = 5;
			colPrzedmiotOpodatkowaniaId.VisibleIndex = 6;
			colSumaBrutto.VisibleIndex = 7;
			colSumaNetto.VisibleIndex = 8;
		}

		private void ShowNaleznyGridColumns()
		{
			// Every later column is placed relative to this one, so the block always takes 11
			// adjacent positions, 9 to 19. Change only this base to move the whole block.
			colNaleznyVat23SumaNetto.VisibleIndex = 9;
			colNaleznyVat23SumaNetto.Visible = true;

			colNaleznyVat23SumaPodatek.VisibleIndex = colNaleznyVat23SumaNetto.VisibleIndex + 1;
			colNaleznyVat23SumaPodatek.Visible = true;

			colNaleznyVat8SumaNetto.VisibleIndex = colNaleznyVat23SumaNetto.VisibleIndex + 2;
			colNaleznyVat8SumaNetto.Visible = true;

			colNaleznyVat8SumaPodatek.VisibleIndex = colNaleznyVat23SumaNetto.VisibleIndex + 3;
			colNaleznyVat8SumaPodatek.Visible = true;

			colNaleznyVat5SumaNetto.VisibleIndex = colNaleznyVat23SumaNetto.VisibleIndex + 4;
			colNaleznyVat5SumaNetto.Visible = true;

			colNaleznyVat5SumaPodatek.VisibleIndex = colNaleznyVat23SumaNetto.VisibleIndex + 5;
			colNaleznyVat5SumaPodatek.Visible = true;

			colNaleznyVat0SumaNetto.VisibleIndex = colNaleznyVat23SumaNetto.VisibleIndex + 6;
			colNaleznyVat0SumaNetto.Visible = true;

			colNaleznyVatZWSumaNetto.VisibleIndex = colNaleznyVat23SumaNetto.VisibleIndex + 7;
			colNaleznyVatZWSumaNetto.Visible = true;

			colNaleznyVatNPSumaNetto.VisibleIndex = colNaleznyVat23SumaNetto.VisibleIndex + 8;
			colNaleznyVatNPSumaNetto.Visible = true;

			colNaleznyVatOOSumaNetto.VisibleIndex = colNaleznyVat23SumaNetto.VisibleIndex + 9;
			colNaleznyVatOOSumaNetto.Visible = true;

			colNaleznyPodatekVat.VisibleIndex = colNaleznyVat23SumaNetto.VisibleIndex + 10;
			colNaleznyPodatekVat.Visible = true;
		}

		/// <summary>
		/// Uses the same 9 to 19 layout as ShowNaleznyGridColumns, with the purchase columns.
		/// Either block fills those positions, so both methods must keep the same offsets.
		/// </summary>
		private void ShowNaliczonyGridColumns()
		{
			colNaliczonyVat23SumaNetto.VisibleIndex = 9;
			colNaliczonyVat23SumaNetto.Visible = true;

			colNaliczonyVat23SumaPodatek.VisibleIndex = colNaliczonyVat23SumaNetto.VisibleIndex + 1;
			colNaliczonyVat23SumaPodatek.Visible = true;

			colNaliczonyVat8SumaNetto.VisibleIndex = colNaliczonyVat23SumaNetto.VisibleIndex + 2;
			colNaliczonyVat8SumaNetto.Visible = true;

			colNaliczonyVat8SumaPodatek.VisibleIndex = colNaliczonyVat23SumaNetto.VisibleIndex + 3;
			colNaliczonyVat8SumaPodatek.Visible = true;

			colNaliczonyVat5SumaNetto.VisibleIndex = colNaliczonyVat23SumaNetto.VisibleIndex + 4;
			colNaliczonyVat5SumaNetto.Visible = true;

			colNaliczonyVat5SumaPodatek.VisibleIndex = colNaliczonyVat23SumaNetto.VisibleIndex + 5;
			colNaliczonyVat5SumaPodatek.Visible = true;

			colNaliczonyVat0SumaNetto.VisibleIndex = colNaliczonyVat23SumaNetto.VisibleIndex + 6;
			colNaliczonyVat0SumaNetto.Visible = true;

			colNaliczonyVatZWSumaNetto.VisibleIndex = colNaliczonyVat23SumaNetto.VisibleIndex + 7;
			colNaliczonyVatZWSumaNetto.Visible = true;

			colNaliczonyVatNPSumaNetto.VisibleIndex = colNaliczonyVat23SumaNetto.VisibleIndex + 8;
			colNaliczonyVatNPSumaNetto.Visible = true;

			colNaliczonyVatOOSumaNetto.VisibleIndex = colNaliczonyVat23SumaNetto.VisibleIndex + 9;
			colNaliczonyVatOOSumaNetto.Visible = true;

			colNaliczonyPodatekVat.VisibleIndex = colNaliczonyVat23SumaNetto.VisibleIndex + 10;
			colNaliczonyPodatekVat.Visible = true;
		}

		/// <summary>
		/// Sets the register to sales, the period to the current month, and disables the row
		/// buttons. It is called once, from InitControls.
		/// </summary>
		void SetDefaults()
		{
			// "S" is the value of the sales item added to the radio group in InitializeComponent.
			radioGroupFilterTypRejestru.EditValue = "S";

			// Sets the filter to the whole current month. DaysInMonth covers short months and leap
			// years, for example February of a leap year gives the 1st to the 29th.
			DateTime ten_month = DateTime.Today;

			dateEditFilterDateSince.EditValue = new DateTime(ten_month.Year, ten_month.Month, 1);
			dateEditFilterDateTo.EditValue = new DateTime(ten_month.Year, ten_month.Month, DateTime.DaysInMonth(ten_month.Year, ten_month.Month));

			// Both buttons stay disabled until FocusedRowChanged sees a data row.
			simpleButtonDelete.Enabled = simpleButtonShow.Enabled = false;
		}

		/// <summary>
		/// Re-applies the column layout before querying, so the register type chosen in the radio
		/// group decides both the visible columns and which register is fetched.
		/// </summary>
		private void DoSearch()
		{
			ShowHideNaleznyNaliczonyGridColumns();

			try
			{
				// The finally block restores the arrow cursor even when the query throws. The
				// exception still propagates to the caller.
				Cursor.Current = Cursors.WaitCursor;

				// Exactly one flag is true only while the radio group holds "S" or "Z". Any other
				// value passes false for both.
				List<RejestrVATList> data = GetDataFromDatabase(TypRejestrVatMode == "S", TypRejestrVatMode == "Z");
				LoadData(data);
			}
			finally
			{
				Cursor.Current = Cursors.Arrow;
			}
		}

		/// <summary>
		/// Null dates are passed as null. The byDate, byKontrahent and byKontrahentNazwa check
		/// boxes decide whether each filter is used at all.
		/// </summary>
		private List<RejestrVATList> GetDataFromDatabase(
			bool includeRejestrSprzedaz,
			bool includeRejestrZakup)
		{
			// With no contractor chosen, the id passed on is null.
			KontahentChooser kontrahentChooser = xtraUserControlKontrahentChooser1.SelectedItem;

			// The dates and the contractor id are passed whatever the state of their check boxes.
			// Each value goes with the check box flag placed before it. A null name text is turned
			// into an empty string.
			return dorvaRelRepository.Instance.RejestrVAT
				.GetRejestrVATListByParams(
					includeRejestrSprzedaz,
					includeRejestrZakup,
					checkEditByDate.Checked,
					(DateTime?)dateEditFilterDateSince.EditValue,
					(DateTime?)dateEditFilterDateTo.EditValue,
					checkEditByKontrahent.Checked,
					kontrahentChooser?.Id,
					checkEditByKontrahentNazwa.Checked,
					textEditKontrahentNazwa.Text ?? "");
		}

		/// <summary>
		/// Null when no row is focused or the focus is on a non-data row. The row actions test this
		/// to decide whether there is anything to act on.
		/// </summary>
		public RejestrVATList Item =>
			gridViewRejestrVATList.GetFocusedRow() as RejestrVATList;

		/// <summary>
		/// _data stays null until the first LoadData call.
		/// </summary>
		public int[] ItemsIds =>
			_data.Select(s => s.Id).ToArray();

		/// <summary>
		/// Checked rows that are not data rows, such as group rows, are skipped, so the list holds
		/// only RejestrVATList items.
		/// </summary>
		public List<RejestrVATList> SelectedItems
		{
			get
			{
				List<RejestrVATList> selectedItems = new List<RejestrVATList>();
				// In the CheckBoxRowSelect mode set in the designer, these are the rows whose
				// check boxes are ticked. That can differ from the focused row that Item returns.
				foreach (int rowHandle in gridViewRejestrVATList.GetSelectedRows())
				{
					if (gridViewRejestrVATList.IsDataRow(rowHandle))
					{
						selectedItems.Add((RejestrVATList)gridViewRejestrVATList.GetRow(rowHandle));
					}
				}

				return selectedItems;
			}
		}

		/// <summary>
		/// The list is kept in _data so that printing and ItemsIds use the same rows that were
		/// loaded.
		/// </summary>
		public void LoadData(List<RejestrVATList> data)
		{
			_data = data;
			bindingSourceRejestrVAT.DataSource = _data;
		}

		/// <summary>
		/// Reruns the full search with whatever filters are set at that moment. A refresh after add
		/// or delete therefore follows the current filter panel, not the filters of the previous
		/// search.
		/// </summary>
		public void RefreshData()
		{
			DoSearch();
		}

		public void AddItem()
		{
			// The using block disposes the dialog. The grid reloads only when the dialog closes
			// with OK.
			using (var frmRVA = new XtraFormRejestrVATDetails())
			{
				if (frmRVA.ShowDialog() == DialogResult.OK)
				{
					RefreshData();
				}
			}
		}

		public void DeleteItem()
		{
			// Acts on the focused row. A null Item is handled in UsunDokument.
			UsunDokument(Item);
		}

		/// <summary>
		/// A null item does nothing. The confirmation defaults to the second button (No), so
		/// pressing Enter does not delete.
		/// </summary>
		private void UsunDokument(RejestrVATList item)
		{
			if (item != null)
			{
				if (XtraMessageBox.Show($"Czy na pewno chcesz usunąć wybrany wpis w rejestrze VAT - pozycja '{item.Lp}'?",
					   dorvaRelUI.MainFormAppName,
					   MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					// Deletes by Id and then reloads. Answering No leaves both the database and
					// the grid unchanged.
					dorvaRelRepository.Instance.RejestrVAT.DeleteRejestrVATById(item.Id);

					RefreshData();
				}
			}
		}

		/// <summary>
		/// The details are fetched again by Id instead of reusing the list row, because the list
		/// row is only a summary projection. The grid is reloaded only when the dialog returns OK.
		/// </summary>
		public void ShowItem(bool readOnly)
		{
			if (Item != null)
			{
				using (var frmRVA = new XtraFormRejestrVATDetails())
				{
					// The Show button calls ShowItem(true), so the dialog opened from it is
					// read-only.
					frmRVA.SetReadOnly(readOnly);

					// Pobranie dokumentu z bazy i załadowanie do okna
					RejestrVATDetails item = dorvaRelRepository.Instance.RejestrVAT.GetRejestrVATById(Item.Id);

					frmRVA.XtraUserControlRejestrVATDetails.LoadData(item);

					if (frmRVA.ShowDialog() == DialogResult.OK)
					{
						RefreshData();
					}
				}
			}
		}

		#endregion

		#region Events

		private void simpleButtonAdd_Click(object sender, EventArgs e)
		{
			AddItem();
		}

		/// <summary>
		/// Deleting from the button requires exactly one checked row. DeleteItem works on the
		/// focused row instead.
		/// </summary>
		private void simpleButtonDelete_Click(object sender, EventArgs e)
		{
			if (SelectedItems.Select(s => s.Id).ToArray().Length != 1)
			{
				XtraMessageBox.Show("Zaznacz dokładnie jeden rekord, który chcesz usunąć.",
					dorvaRelUI.MainFormAppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				// SelectedItems is built again here. The check above has just confirmed it holds
				// exactly one row, so index 0 is that row.
				UsunDokument(SelectedItems[0]);
			}
		}

		private void simpleButtonShow_Click(object sender, EventArgs e)
		{
			ShowItem(true);
		}

		private void simpleButtonClear_Click(object sender, EventArgs e)
		{
			DoClear();
		}

		/// <summary>
		/// Clears the type, dates and contractor, and empties the grid without querying. The filter
		/// check boxes and the name text keep their state.
		/// </summary>
		private void DoClear()
		{
			radioGroupFilterTypRejestru.EditValue = "S";

			dateEditFilterDateSince.EditValue = dateEditFilterDateTo.EditValue = null;
			xtraUserControlKontrahentChooser1.ClearData();

			// _data is the list bound to this binding source, so clearing it also empties _data. A
			// print after clearing has no rows.
			bindingSourceRejestrVAT.Clear();
		}

		private void simpleButtonSearch_Click(object sender, EventArgs e)
		{
			DoSearch();
		}

		/// <summary>
		/// Delete, Show and Print are enabled only while a data row is focused.
		/// </summary>
		private void gridViewRejestrVAT_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			if (gridViewRejestrVATList.IsDataRow(e.FocusedRowHandle))
			{
				simpleButtonDelete.Enabled = simpleButtonShow.Enabled = simpleButtonWydruk.Enabled = true;
			}
			else
			{
				simpleButtonDelete.Enabled = simpleButtonShow.Enabled = simpleButtonWydruk.Enabled = false;
			}
		}

		/// <summary>
		/// Prints _data, the whole loaded list. Rows hidden by the grid filter are still printed.
		/// </summary>
		private void simpleButtonWydruk_Click(object sender, EventArgs e)
		{
			// Any mode other than "S" prints the purchase report, which matches the column layout
			// rule.
			IReport.IReport iReport = ReportHelper.CreateFromReportType(TypRejestrVatMode == "S"
				? typeof(XtraReportRejestrVATSprzedaz)
				: typeof(XtraReportRejestrVATZakup), "");
			// The name is "RejestrVAT_", then the register type, then today's date as yyyyMMdd in
			// invariant culture, so it does not depend on the user's locale.
			iReport.DocumentName = string.Format("RejestrVAT_" + TypRejestrVatMode + "_" + DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture));

			iReport.Report.LoadData(new ReportRejestVAT
			{
				Details = _data
			});

			XtraFormReportPreview.OpenForm(iReport);
		}
		
		/// <summary>
		/// Unregistered installations see only a message. The export form gets just the period from
		/// the date editors and the entity configured for JPK.
		/// </summary>
		private void simpleButtonExport_Click(object sender, EventArgs e)
		{
			if (!ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion)
			{
				ErrorSink.Instance.ShowOnlyForRegistredUsers();
			}
			else
			{
				using (var frmRVE = new XtraFormRejestrVATExport())
				{
					Podmiot pp = AppConfiguration.Instance.PodmiotJPK;

					// Only the header period is filled here. The export form receives this object
					// together with the configured entity.
					VAT vat = new VAT();

					// The wait cursor is reset in finally, so an exception here cannot leave it
					// set.
					try
					{
						Cursor.Current = Cursors.WaitCursor;

						// Reads the editors' DateTime values directly, without looking at the
						// Okres check box, so the period is passed even when date filtering is
						// off.
						vat.Naglowek.DataOd = dateEditFilterDateSince.DateTime;
						vat.Naglowek.DataDo = dateEditFilterDateTo.DateTime;
					}
					finally
					{
						Cursor.Current = Cursors.Arrow;
					}

					frmRVE.XtraUserControlRejestrVATExport.LoadData(vat, pp);
					// The dialog result is not used, and the grid is not reloaded after the
					// export.
					frmRVE.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Gives new Lp numbers to every row below the focused one, in the order the grid shows
		/// them now (after sorting and filtering), starting at the focused Lp + 1. The focused row
		/// keeps its own number. Example: focused Lp 7 with three rows below gives them 8, 9 and
		/// 10.
		/// </summary>
		public void RenumerujLPs()
		{
			if (Item != null)
			{
				// Computed before the confirmation, so the number shown in the message is the same
				// number passed to the repository.
				int startLp = Item.Lp + 1;
				if (XtraMessageBox.Show($"Czy na pewno chcesz dokonać renumeracji kolejnych zapisów zaczynając od numeru {startLp}?",
					   dorvaRelUI.MainFormAppName,
					   MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					List<int> ids = new List<int>();
					// The focused handle is the starting point. Only handles after it are
					// collected.
					int rowHandle = gridViewRejestrVATList.FocusedRowHandle;
					// Data row handles run from 0 to DataRowCount - 1. A focused group row has a
					// negative handle, so nothing is collected in that case.
					if (gridViewRejestrVATList.IsDataRow(rowHandle))
					{
						// Rows hidden by the grid filter are not visited, so they keep their old
						// Lp.
						for (int i = rowHandle + 1; i < gridViewRejestrVATList.DataRowCount; i++)
						{
							if (gridViewRejestrVATList.IsDataRow(i))
							{
								// The pattern match skips any row that is not a RejestrVATList, so
								// a row of another type adds no id.
								if (gridViewRejestrVATList.GetRow(i) is RejestrVATList item)
								{
									ids.Add(item.Id);
								}
							}
						}
					}

					// With an empty id list this is still called, and the grid is still reloaded.
					dorvaRelRepository.Instance.RejestrVAT
						.RenumerujLPs(ids.ToArray(), startLp);

					RefreshData();
				}
			}
		}

		#endregion

		private void dropDownButtonActions_Click(object sender, EventArgs e)
		{
			// Clicking the body of the button also opens the popup menu, in the same way as
			// clicking its arrow.
			dropDownButtonActions.ShowDropDown();
		}

		/// <summary>
		/// The button is active only when a row is focused, but it acts on the checked rows. It
		/// does not reload the grid afterwards.
		/// </summary>
		private void barButtonItemKSeFUzupelnijNumeryKSeF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (Item != null)
			{
				dorvaRelRepository.Instance.RejestrVAT
					.UzupelnijNumeryKSeF(SelectedItems.Select(s => s.Id).ToArray());
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// Holds the popup menu, the bar manager and the binding source that were created with it.
		/// Dispose releases them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl layoutControlMain;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private MyXtraGridControl myXtraGridControlRejestrVAT;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewRejestrVATList;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
		private DevExpress.XtraEditors.DateEdit dateEditFilterDateTo;
		private DevExpress.XtraEditors.DateEdit dateEditFilterDateSince;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFilter;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFilterDateSince;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFilterDateTo;
		private dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser xtraUserControlKontrahentChooser1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFilterKontrahent;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAddItem;
		private DevExpress.XtraEditors.SimpleButton simpleButtonDelete;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemItemDelete;
		private DevExpress.XtraEditors.SimpleButton simpleButtonShow;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemItemShow;
		private DevExpress.XtraEditors.SimpleButton simpleButtonWydruk;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPrint;
		/// <summary>
		/// Feeds the grid. LoadData replaces its DataSource with the loaded list, and the
		/// designer's type-only source serves just to define the columns.
		/// </summary>
		private System.Windows.Forms.BindingSource bindingSourceRejestrVAT;
		private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFiltrClear;
		private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
		/// <summary>
		/// Its caption, not the button's text, shows the row count that
		/// GridViewRejestrVATList_RowCountChanged writes.
		/// </summary>
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFiltrSearchButton;
		private DevExpress.XtraGrid.Columns.GridColumn colLp;
		private DevExpress.XtraGrid.Columns.GridColumn colNumerDokumentu;
		private DevExpress.XtraGrid.Columns.GridColumn colKontrahentNazwa;
		private DevExpress.XtraGrid.Columns.GridColumn colKontrahentNIP;
		private DevExpress.XtraGrid.Columns.GridColumn colKontrahentAdres;
		private DevExpress.XtraGrid.Columns.GridColumn colSumaBrutto;
		private DevExpress.XtraGrid.Columns.GridColumn colNaliczonyVat23SumaNetto;
		private DevExpress.XtraGrid.Columns.GridColumn colNaliczonyVat23SumaPodatek;
		private DevExpress.XtraGrid.Columns.GridColumn colNaleznyVat23SumaNetto;
		private DevExpress.XtraGrid.Columns.GridColumn colNaleznyVat23SumaPodatek;
		private DevExpress.XtraGrid.Columns.GridColumn colNaliczonyVat8SumaNetto;
		private DevExpress.XtraGrid.Columns.GridColumn colNaliczonyVat8SumaPodatek;
		private DevExpress.XtraGrid.Columns.GridColumn colNaleznyVat8SumaNetto;
		private DevExpress.XtraGrid.Columns.GridColumn colNaleznyVat8SumaPodatek;
		private DevExpress.XtraGrid.Columns.GridColumn colNaliczonyVat5SumaNetto;
		private DevExpress.XtraGrid.Columns.GridColumn colNaliczonyVat5SumaPodatek;
		private DevExpress.XtraGrid.Columns.GridColumn colNaleznyVat5SumaNetto;
		private DevExpress.XtraGrid.Columns.GridColumn colNaleznyVat5SumaPodatek;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFiltrPodatekNalezny;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraGrid.Columns.GridColumn colDataObowiazkuPodatkowego;
		private DevExpress.XtraGrid.Columns.GridColumn colNaliczonyVat0SumaNetto;
		private DevExpress.XtraGrid.Columns.GridColumn colNaleznyVat0SumaNetto;
		private DevExpress.XtraGrid.Columns.GridColumn colNaliczonyVatZWSumaNetto;
		private DevExpress.XtraGrid.Columns.GridColumn colNaleznyVatZWSumaNetto;
		private DevExpress.XtraGrid.Columns.GridColumn colNaliczonyPodatekVat;
		private DevExpress.XtraGrid.Columns.GridColumn colNaleznyPodatekVat;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEditMultiline;
		/// <summary>
		/// Holds "S" or "Z" once the user or SetDefaults picks an item. TypRejestrVatMode reads it
		/// as a string.
		/// </summary>
		private DevExpress.XtraEditors.RadioGroup radioGroupFilterTypRejestru;
		private DevExpress.XtraGrid.Columns.GridColumn colSumaNetto;
		private DevExpress.XtraGrid.Columns.GridColumn colNaliczonyVatNPSumaNetto;
		private DevExpress.XtraGrid.Columns.GridColumn colNaleznyVatNPSumaNetto;
		private DevExpress.XtraGrid.Columns.GridColumn colPrzedmiotOpodatkowaniaId;
		/// <summary>
		/// Its data source is set only in FillSlowniki. Before that, the tax-subject column has
		/// nothing to map Ids to.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPrzedmiotOpodatkowania;
		private DevExpress.XtraEditors.SimpleButton simpleButtonExport;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraEditors.CheckEdit checkEditByKontrahent;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraEditors.CheckEdit checkEditByDate;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraGrid.Columns.GridColumn colNaliczonyVatOOSumaNetto;
		private DevExpress.XtraGrid.Columns.GridColumn colNaleznyVatOOSumaNetto;
		private DevExpress.XtraEditors.TextEdit textEditKontrahentNazwa;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKontrahentNazwa;
		private DevExpress.XtraEditors.CheckEdit checkEditByKontrahentNazwa;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraEditors.DropDownButton dropDownButtonActions;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemActions;
		/// <summary>
		/// The drop-down content of dropDownButtonActions. It holds the KSeF submenu, whose
		/// visibility InitControls sets from the configuration.
		/// </summary>
		private DevExpress.XtraBars.PopupMenu popupMenuActions;
		private DevExpress.XtraBars.BarSubItem barSubItemKSeF;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem barButtonItemKSeFUzupelnijNumeryKSeF;

		/// <summary>
		/// Disposes the designer container, and with it the components registered in it, before the
		/// base class disposes the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The grid view is read-only with check-box multi-selection and a footer
		/// that sums each amount column in N2 format. The radio group offers "S" and "Z" and starts
		/// at false. The Okres and Kontrahent check boxes start checked. The column VisibleIndex
		/// values set here are replaced at runtime by the hide and show methods.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
			dropDownButtonActions = new DevExpress.XtraEditors.DropDownButton();
			popupMenuActions = new DevExpress.XtraBars.PopupMenu(components);
			barSubItemKSeF = new DevExpress.XtraBars.BarSubItem();
			barButtonItemKSeFUzupelnijNumeryKSeF = new DevExpress.XtraBars.BarButtonItem();
			barManager1 = new DevExpress.XtraBars.BarManager(components);
			barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			checkEditByKontrahentNazwa = new DevExpress.XtraEditors.CheckEdit();
			textEditKontrahentNazwa = new DevExpress.XtraEditors.TextEdit();
			checkEditByDate = new DevExpress.XtraEditors.CheckEdit();
			checkEditByKontrahent = new DevExpress.XtraEditors.CheckEdit();
			simpleButtonExport = new DevExpress.XtraEditors.SimpleButton();
			simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
			simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
			simpleButtonWydruk = new DevExpress.XtraEditors.SimpleButton();
			simpleButtonShow = new DevExpress.XtraEditors.SimpleButton();
			simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
			simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
			xtraUserControlKontrahentChooser1 = new dorvaRel.UI.ERP.Kontrahenci.XtraUserControlKontrahentChooser();
			dateEditFilterDateTo = new DevExpress.XtraEditors.DateEdit();
			dateEditFilterDateSince = new DevExpress.XtraEditors.DateEdit();
			myXtraGridControlRejestrVAT = new MyXtraGridControl();
			bindingSourceRejestrVAT = new System.Windows.Forms.BindingSource(components);
			gridViewRejestrVATList = new DevExpress.XtraGrid.Views.Grid.GridView();
			colLp = new DevExpress.XtraGrid.Columns.GridColumn();
			colDataObowiazkuPodatkowego = new DevExpress.XtraGrid.Columns.GridColumn();
			colNumerDokumentu = new DevExpress.XtraGrid.Columns.GridColumn();
			colKontrahentNazwa = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemMemoEditMultiline = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			colKontrahentNIP = new DevExpress.XtraGrid.Columns.GridColumn();
			colKontrahentAdres = new DevExpress.XtraGrid.Columns.GridColumn();
			colPrzedmiotOpodatkowaniaId = new DevExpress.XtraGrid.Columns.GridColumn();
			repositoryItemLookUpEditPrzedmiotOpodatkowania = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			colSumaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
			colSumaBrutto = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaliczonyVat23SumaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaliczonyVat23SumaPodatek = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaleznyVat23SumaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaleznyVat23SumaPodatek = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaliczonyVat8SumaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaliczonyVat8SumaPodatek = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaleznyVat8SumaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaleznyVat8SumaPodatek = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaliczonyVat5SumaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaliczonyVat5SumaPodatek = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaleznyVat5SumaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaleznyVat5SumaPodatek = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaliczonyPodatekVat = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaleznyPodatekVat = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaliczonyVat0SumaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaleznyVat0SumaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaliczonyVatZWSumaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaleznyVatZWSumaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaliczonyVatNPSumaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaleznyVatNPSumaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaliczonyVatOOSumaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
			colNaleznyVatOOSumaNetto = new DevExpress.XtraGrid.Columns.GridColumn();
			radioGroupFilterTypRejestru = new DevExpress.XtraEditors.RadioGroup();
			layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlGroupFilter = new DevExpress.XtraLayout.LayoutControlGroup();
			layoutControlItemFilterDateSince = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItemFilterDateTo = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItemFilterKontrahent = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItemFiltrClear = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItemFiltrSearchButton = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItemFiltrPodatekNalezny = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItemKontrahentNazwa = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			layoutControlItemAddItem = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItemItemDelete = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItemItemShow = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItemPrint = new DevExpress.XtraLayout.LayoutControlItem();
			emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			layoutControlItemActions = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)layoutControlMain).BeginInit();
			layoutControlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)popupMenuActions).BeginInit();
			((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEditByKontrahentNazwa.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)textEditKontrahentNazwa.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEditByDate.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkEditByKontrahent.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)dateEditFilterDateTo.Properties.CalendarTimeProperties).BeginInit();
			((System.ComponentModel.ISupportInitialize)dateEditFilterDateTo.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)dateEditFilterDateSince.Properties.CalendarTimeProperties).BeginInit();
			((System.ComponentModel.ISupportInitialize)dateEditFilterDateSince.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)myXtraGridControlRejestrVAT).BeginInit();
			((System.ComponentModel.ISupportInitialize)bindingSourceRejestrVAT).BeginInit();
			((System.ComponentModel.ISupportInitialize)gridViewRejestrVATList).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemMemoEditMultiline).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditPrzedmiotOpodatkowania).BeginInit();
			((System.ComponentModel.ISupportInitialize)radioGroupFilterTypRejestru.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlGroup1).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemGrid).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlGroupFilter).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemFilterDateSince).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemFilterDateTo).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemFilterKontrahent).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemFiltrClear).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemFiltrSearchButton).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemFiltrPodatekNalezny).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem2).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem3).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemKontrahentNazwa).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem4).BeginInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemAddItem).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemItemDelete).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemItemShow).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemPrint).BeginInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem1).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemActions).BeginInit();
			SuspendLayout();
			// 
			// layoutControlMain
			// 
			layoutControlMain.AllowCustomization = false;
			layoutControlMain.Controls.Add(dropDownButtonActions);
			layoutControlMain.Controls.Add(checkEditByKontrahentNazwa);
			layoutControlMain.Controls.Add(textEditKontrahentNazwa);
			layoutControlMain.Controls.Add(checkEditByDate);
			layoutControlMain.Controls.Add(checkEditByKontrahent);
			layoutControlMain.Controls.Add(simpleButtonExport);
			layoutControlMain.Controls.Add(simpleButtonSearch);
			layoutControlMain.Controls.Add(simpleButtonClear);
			layoutControlMain.Controls.Add(simpleButtonWydruk);
			layoutControlMain.Controls.Add(simpleButtonShow);
			layoutControlMain.Controls.Add(simpleButtonDelete);
			layoutControlMain.Controls.Add(simpleButtonAdd);
			layoutControlMain.Controls.Add(xtraUserControlKontrahentChooser1);
			layoutControlMain.Controls.Add(dateEditFilterDateTo);
			layoutControlMain.Controls.Add(dateEditFilterDateSince);
			layoutControlMain.Controls.Add(myXtraGridControlRejestrVAT);
			layoutControlMain.Controls.Add(radioGroupFilterTypRejestru);
			layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			layoutControlMain.Location = new System.Drawing.Point(0, 0);
			layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			layoutControlMain.Name = "layoutControlMain";
			layoutControlMain.OptionsCustomizationForm.ShowLoadButton = false;
			layoutControlMain.OptionsCustomizationForm.ShowRedoButton = false;
			layoutControlMain.OptionsCustomizationForm.ShowSaveButton = false;
			layoutControlMain.OptionsCustomizationForm.ShowUndoButton = false;
			layoutControlMain.Root = layoutControlGroup1;
			layoutControlMain.Size = new System.Drawing.Size(1167, 738);
			layoutControlMain.TabIndex = 0;
			layoutControlMain.Text = "Okno";
			// 
			// dropDownButtonActions
			// 
			dropDownButtonActions.DropDownControl = popupMenuActions;
			dropDownButtonActions.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_command;
			dropDownButtonActions.Location = new System.Drawing.Point(481, 503);
			dropDownButtonActions.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			dropDownButtonActions.Name = "dropDownButtonActions";
			dropDownButtonActions.Size = new System.Drawing.Size(240, 34);
			dropDownButtonActions.StyleController = layoutControlMain;
			dropDownButtonActions.TabIndex = 22;
			dropDownButtonActions.Text = "Polecenia";
			dropDownButtonActions.Click += new System.EventHandler(dropDownButtonActions_Click);
			// 
			// popupMenuActions
			// 
			popupMenuActions.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(barSubItemKSeF)});
			popupMenuActions.Manager = barManager1;
			popupMenuActions.Name = "popupMenuActions";
			// 
			// barSubItemKSeF
			// 
			barSubItemKSeF.Caption = "KSeF";
			barSubItemKSeF.Id = 0;
			barSubItemKSeF.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(barButtonItemKSeFUzupelnijNumeryKSeF)});
			barSubItemKSeF.Name = "barSubItemKSeF";
			// 
			// barButtonItemKSeFUzupelnijNumeryKSeF
			// 
			barButtonItemKSeFUzupelnijNumeryKSeF.Caption = "Uzupełnij numery KSeF na podstawie powiązanego dokumentu";
			barButtonItemKSeFUzupelnijNumeryKSeF.Id = 1;
			barButtonItemKSeFUzupelnijNumeryKSeF.Name = "barButtonItemKSeFUzupelnijNumeryKSeF";
			barButtonItemKSeFUzupelnijNumeryKSeF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemKSeFUzupelnijNumeryKSeF_ItemClick);
			// 
			// barManager1
			// 
			barManager1.DockControls.Add(barDockControlTop);
			barManager1.DockControls.Add(barDockControlBottom);
			barManager1.DockControls.Add(barDockControlLeft);
			barManager1.DockControls.Add(barDockControlRight);
			barManager1.Form = this;
			barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				barSubItemKSeF,
				barButtonItemKSeFUzupelnijNumeryKSeF});
			barManager1.MaxItemId = 2;
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			barDockControlTop.Location = new System.Drawing.Point(0, 0);
			barDockControlTop.Manager = barManager1;
			barDockControlTop.Size = new System.Drawing.Size(1167, 0);
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			barDockControlBottom.Location = new System.Drawing.Point(0, 738);
			barDockControlBottom.Manager = barManager1;
			barDockControlBottom.Size = new System.Drawing.Size(1167, 0);
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			barDockControlLeft.Manager = barManager1;
			barDockControlLeft.Size = new System.Drawing.Size(0, 738);
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			barDockControlRight.Location = new System.Drawing.Point(1167, 0);
			barDockControlRight.Manager = barManager1;
			barDockControlRight.Size = new System.Drawing.Size(0, 738);
			// 
			// checkEditByKontrahentNazwa
			// 
			checkEditByKontrahentNazwa.Location = new System.Drawing.Point(31, 670);
			checkEditByKontrahentNazwa.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			checkEditByKontrahentNazwa.Name = "checkEditByKontrahentNazwa";
			checkEditByKontrahentNazwa.Properties.Caption = "Kontrahent (nazwa)";
			checkEditByKontrahentNazwa.Size = new System.Drawing.Size(208, 20);
			checkEditByKontrahentNazwa.StyleController = layoutControlMain;
			checkEditByKontrahentNazwa.TabIndex = 19;
			// 
			// textEditKontrahentNazwa
			// 
			textEditKontrahentNazwa.Location = new System.Drawing.Point(245, 685);
			textEditKontrahentNazwa.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			textEditKontrahentNazwa.Name = "textEditKontrahentNazwa";
			textEditKontrahentNazwa.Size = new System.Drawing.Size(677, 22);
			textEditKontrahentNazwa.StyleController = layoutControlMain;
			textEditKontrahentNazwa.TabIndex = 18;
			// 
			// checkEditByDate
			// 
			checkEditByDate.EditValue = true;
			checkEditByDate.Location = new System.Drawing.Point(31, 618);
			checkEditByDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			checkEditByDate.Name = "checkEditByDate";
			checkEditByDate.Properties.Caption = "Okres";
			checkEditByDate.Size = new System.Drawing.Size(208, 20);
			checkEditByDate.StyleController = layoutControlMain;
			checkEditByDate.TabIndex = 17;
			// 
			// checkEditByKontrahent
			// 
			checkEditByKontrahent.EditValue = true;
			checkEditByKontrahent.Location = new System.Drawing.Point(31, 644);
			checkEditByKontrahent.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			checkEditByKontrahent.Name = "checkEditByKontrahent";
			checkEditByKontrahent.Properties.Caption = "Kontrahent";
			checkEditByKontrahent.Size = new System.Drawing.Size(208, 20);
			checkEditByKontrahent.StyleController = layoutControlMain;
			checkEditByKontrahent.TabIndex = 16;
			// 
			// simpleButtonExport
			// 
			simpleButtonExport.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_export;
			simpleButtonExport.Location = new System.Drawing.Point(727, 503);
			simpleButtonExport.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			simpleButtonExport.Name = "simpleButtonExport";
			simpleButtonExport.Size = new System.Drawing.Size(104, 34);
			simpleButtonExport.StyleController = layoutControlMain;
			simpleButtonExport.TabIndex = 15;
			simpleButtonExport.Text = "Eksport";
			simpleButtonExport.Click += new System.EventHandler(simpleButtonExport_Click);
			// 
			// simpleButtonSearch
			// 
			simpleButtonSearch.Location = new System.Drawing.Point(928, 651);
			simpleButtonSearch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			simpleButtonSearch.Name = "simpleButtonSearch";
			simpleButtonSearch.Size = new System.Drawing.Size(208, 27);
			simpleButtonSearch.StyleController = layoutControlMain;
			simpleButtonSearch.TabIndex = 13;
			simpleButtonSearch.Text = "Szukaj";
			simpleButtonSearch.Click += new System.EventHandler(simpleButtonSearch_Click);
			// 
			// simpleButtonClear
			// 
			simpleButtonClear.Location = new System.Drawing.Point(928, 618);
			simpleButtonClear.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			simpleButtonClear.Name = "simpleButtonClear";
			simpleButtonClear.Size = new System.Drawing.Size(208, 27);
			simpleButtonClear.StyleController = layoutControlMain;
			simpleButtonClear.TabIndex = 12;
			simpleButtonClear.Text = "Czyść";
			simpleButtonClear.Click += new System.EventHandler(simpleButtonClear_Click);
			// 
			// simpleButtonWydruk
			// 
			simpleButtonWydruk.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_print;
			simpleButtonWydruk.Location = new System.Drawing.Point(837, 503);
			simpleButtonWydruk.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			simpleButtonWydruk.Name = "simpleButtonWydruk";
			simpleButtonWydruk.Size = new System.Drawing.Size(104, 34);
			simpleButtonWydruk.StyleController = layoutControlMain;
			simpleButtonWydruk.TabIndex = 11;
			simpleButtonWydruk.Text = "Wydruk";
			simpleButtonWydruk.Click += new System.EventHandler(simpleButtonWydruk_Click);
			// 
			// simpleButtonShow
			// 
			simpleButtonShow.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_choose;
			simpleButtonShow.Location = new System.Drawing.Point(947, 503);
			simpleButtonShow.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			simpleButtonShow.Name = "simpleButtonShow";
			simpleButtonShow.Size = new System.Drawing.Size(204, 34);
			simpleButtonShow.StyleController = layoutControlMain;
			simpleButtonShow.TabIndex = 10;
			simpleButtonShow.Text = "Pokaż zaznaczony rekord";
			simpleButtonShow.Click += new System.EventHandler(simpleButtonShow_Click);
			// 
			// simpleButtonDelete
			// 
			simpleButtonDelete.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_delete;
			simpleButtonDelete.Location = new System.Drawing.Point(126, 503);
			simpleButtonDelete.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			simpleButtonDelete.Name = "simpleButtonDelete";
			simpleButtonDelete.Size = new System.Drawing.Size(104, 34);
			simpleButtonDelete.StyleController = layoutControlMain;
			simpleButtonDelete.TabIndex = 9;
			simpleButtonDelete.Text = "Usuń";
			simpleButtonDelete.Click += new System.EventHandler(simpleButtonDelete_Click);
			// 
			// simpleButtonAdd
			// 
			simpleButtonAdd.ImageOptions.Image = global::dorvaRel.UI.ERP.Properties.Resources.btn_add;
			simpleButtonAdd.Location = new System.Drawing.Point(16, 503);
			simpleButtonAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			simpleButtonAdd.Name = "simpleButtonAdd";
			simpleButtonAdd.Size = new System.Drawing.Size(104, 34);
			simpleButtonAdd.StyleController = layoutControlMain;
			simpleButtonAdd.TabIndex = 8;
			simpleButtonAdd.Text = "Dodaj";
			simpleButtonAdd.Click += new System.EventHandler(simpleButtonAdd_Click);
			// 
			// xtraUserControlKontrahentChooser1
			// 
			xtraUserControlKontrahentChooser1.AddButtonShown = false;
			xtraUserControlKontrahentChooser1.ShowButtonShown = true;
			xtraUserControlKontrahentChooser1.ItemLabel = "Kontrahent";
			xtraUserControlKontrahentChooser1.Location = new System.Drawing.Point(245, 646);
			xtraUserControlKontrahentChooser1.Margin = new System.Windows.Forms.Padding(0);
			xtraUserControlKontrahentChooser1.Name = "xtraUserControlKontrahentChooser1";
			xtraUserControlKontrahentChooser1.SelectedItem = null;
			xtraUserControlKontrahentChooser1.Size = new System.Drawing.Size(677, 33);
			xtraUserControlKontrahentChooser1.TabIndex = 7;
			// 
			// dateEditFilterDateTo
			// 
			dateEditFilterDateTo.EditValue = null;
			dateEditFilterDateTo.Location = new System.Drawing.Point(597, 618);
			dateEditFilterDateTo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			dateEditFilterDateTo.Name = "dateEditFilterDateTo";
			dateEditFilterDateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			dateEditFilterDateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			dateEditFilterDateTo.Size = new System.Drawing.Size(325, 22);
			dateEditFilterDateTo.StyleController = layoutControlMain;
			dateEditFilterDateTo.TabIndex = 6;
			// 
			// dateEditFilterDateSince
			// 
			dateEditFilterDateSince.EditValue = null;
			dateEditFilterDateSince.Location = new System.Drawing.Point(266, 618);
			dateEditFilterDateSince.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			dateEditFilterDateSince.Name = "dateEditFilterDateSince";
			dateEditFilterDateSince.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			dateEditFilterDateSince.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			dateEditFilterDateSince.Size = new System.Drawing.Size(305, 22);
			dateEditFilterDateSince.StyleController = layoutControlMain;
			dateEditFilterDateSince.TabIndex = 5;
			// 
			// myXtraGridControlRejestrVAT
			// 
			myXtraGridControlRejestrVAT.AllowCustomization = true;
			myXtraGridControlRejestrVAT.DataSource = bindingSourceRejestrVAT;
			myXtraGridControlRejestrVAT.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			myXtraGridControlRejestrVAT.IMenuStripActionsOwner = null;
			myXtraGridControlRejestrVAT.KeepLookChanges = true;
			myXtraGridControlRejestrVAT.Location = new System.Drawing.Point(16, 35);
			myXtraGridControlRejestrVAT.MainView = gridViewRejestrVATList;
			myXtraGridControlRejestrVAT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			myXtraGridControlRejestrVAT.Name = "myXtraGridControlRejestrVAT";
			myXtraGridControlRejestrVAT.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				repositoryItemMemoEditMultiline,
				repositoryItemLookUpEditPrzedmiotOpodatkowania});
			myXtraGridControlRejestrVAT.Size = new System.Drawing.Size(1135, 462);
			myXtraGridControlRejestrVAT.TabIndex = 4;
			myXtraGridControlRejestrVAT.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				gridViewRejestrVATList});
			myXtraGridControlRejestrVAT.Load += new System.EventHandler(myXtraGridControlRejestrVAT_Load);
			// 
			// bindingSourceRejestrVAT
			// 
			bindingSourceRejestrVAT.AllowNew = false;
			bindingSourceRejestrVAT.DataSource = typeof(dorvaRel.ORM.Models.RejestrVAT.RejestrVATList);
			// 
			// gridViewRejestrVATList
			// 
			gridViewRejestrVATList.Appearance.HeaderPanel.Options.UseTextOptions = true;
			gridViewRejestrVATList.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			gridViewRejestrVATList.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			gridViewRejestrVATList.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			gridViewRejestrVATList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				colLp,
				colDataObowiazkuPodatkowego,
				colNumerDokumentu,
				colKontrahentNazwa,
				colKontrahentNIP,
				colKontrahentAdres,
				colPrzedmiotOpodatkowaniaId,
				colSumaNetto,
				colSumaBrutto,
				colNaliczonyVat23SumaNetto,
				colNaliczonyVat23SumaPodatek,
				colNaleznyVat23SumaNetto,
				colNaleznyVat23SumaPodatek,
				colNaliczonyVat8SumaNetto,
				colNaliczonyVat8SumaPodatek,
				colNaleznyVat8SumaNetto,
				colNaleznyVat8SumaPodatek,
				colNaliczonyVat5SumaNetto,
				colNaliczonyVat5SumaPodatek,
				colNaleznyVat5SumaNetto,
				colNaleznyVat5SumaPodatek,
				colNaliczonyPodatekVat,
				colNaleznyPodatekVat,
				colNaliczonyVat0SumaNetto,
				colNaleznyVat0SumaNetto,
				colNaliczonyVatZWSumaNetto,
				colNaleznyVatZWSumaNetto,
				colNaliczonyVatNPSumaNetto,
				colNaleznyVatNPSumaNetto,
				colNaliczonyVatOOSumaNetto,
				colNaleznyVatOOSumaNetto});
			gridViewRejestrVATList.GridControl = myXtraGridControlRejestrVAT;
			gridViewRejestrVATList.Name = "gridViewRejestrVATList";
			gridViewRejestrVATList.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
			gridViewRejestrVATList.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
			gridViewRejestrVATList.OptionsBehavior.Editable = false;
			gridViewRejestrVATList.OptionsBehavior.ReadOnly = true;
			gridViewRejestrVATList.OptionsCustomization.AllowRowSizing = true;
			gridViewRejestrVATList.OptionsMenu.EnableGroupPanelMenu = false;
			gridViewRejestrVATList.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridViewRejestrVATList.OptionsSelection.MultiSelect = true;
			gridViewRejestrVATList.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
			gridViewRejestrVATList.OptionsView.AllowHtmlDrawHeaders = true;
			gridViewRejestrVATList.OptionsView.ColumnAutoWidth = false;
			gridViewRejestrVATList.OptionsView.RowAutoHeight = true;
			gridViewRejestrVATList.OptionsView.ShowFooter = true;
			gridViewRejestrVATList.OptionsView.ShowGroupPanel = false;
			gridViewRejestrVATList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gridViewRejestrVAT_FocusedRowChanged);
			// 
			// colLp
			// 
			colLp.Caption = "Lp";
			colLp.FieldName = "Lp";
			colLp.Name = "colLp";
			colLp.Visible = true;
			colLp.VisibleIndex = 1;
			colLp.Width = 40;
			// 
			// colDataObowiazkuPodatkowego
			// 
			colDataObowiazkuPodatkowego.Caption = "Data obowiązku podatkowego";
			colDataObowiazkuPodatkowego.FieldName = "DataObowiazkuPodatkowego";
			colDataObowiazkuPodatkowego.Name = "colDataObowiazkuPodatkowego";
			colDataObowiazkuPodatkowego.Visible = true;
			colDataObowiazkuPodatkowego.VisibleIndex = 2;
			// 
			// colNumerDokumentu
			// 
			colNumerDokumentu.Caption = "Numer dokumentu";
			colNumerDokumentu.FieldName = "NumerDokumentu";
			colNumerDokumentu.Name = "colNumerDokumentu";
			colNumerDokumentu.Visible = true;
			colNumerDokumentu.VisibleIndex = 3;
			colNumerDokumentu.Width = 100;
			// 
			// colKontrahentNazwa
			// 
			colKontrahentNazwa.AppearanceCell.Options.UseTextOptions = true;
			colKontrahentNazwa.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			colKontrahentNazwa.Caption = "Kontrahent";
			colKontrahentNazwa.ColumnEdit = repositoryItemMemoEditMultiline;
			colKontrahentNazwa.FieldName = "KontrahentNazwa";
			colKontrahentNazwa.Name = "colKontrahentNazwa";
			colKontrahentNazwa.Visible = true;
			colKontrahentNazwa.VisibleIndex = 4;
			colKontrahentNazwa.Width = 180;
			// 
			// repositoryItemMemoEditMultiline
			// 
			repositoryItemMemoEditMultiline.Name = "repositoryItemMemoEditMultiline";
			// 
			// colKontrahentNIP
			// 
			colKontrahentNIP.AppearanceCell.Options.UseTextOptions = true;
			colKontrahentNIP.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			colKontrahentNIP.Caption = "NIP";
			colKontrahentNIP.FieldName = "KontrahentNIP";
			colKontrahentNIP.Name = "colKontrahentNIP";
			colKontrahentNIP.Visible = true;
			colKontrahentNIP.VisibleIndex = 5;
			colKontrahentNIP.Width = 80;
			// 
			// colKontrahentAdres
			// 
			colKontrahentAdres.AppearanceCell.Options.UseTextOptions = true;
			colKontrahentAdres.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			colKontrahentAdres.Caption = "Adres";
			colKontrahentAdres.ColumnEdit = repositoryItemMemoEditMultiline;
			colKontrahentAdres.FieldName = "KontrahentAdresFull";
			colKontrahentAdres.Name = "colKontrahentAdres";
			colKontrahentAdres.Visible = true;
			colKontrahentAdres.VisibleIndex = 6;
			colKontrahentAdres.Width = 140;
			// 
			// colPrzedmiotOpodatkowaniaId
			// 
			colPrzedmiotOpodatkowaniaId.Caption = "Przedmiot<br>opodatkowania";
			colPrzedmiotOpodatkowaniaId.ColumnEdit = repositoryItemLookUpEditPrzedmiotOpodatkowania;
			colPrzedmiotOpodatkowaniaId.FieldName = "PrzedmiotOpodatkowaniaId";
			colPrzedmiotOpodatkowaniaId.Name = "colPrzedmiotOpodatkowaniaId";
			colPrzedmiotOpodatkowaniaId.Visible = true;
			colPrzedmiotOpodatkowaniaId.VisibleIndex = 7;
			colPrzedmiotOpodatkowaniaId.Width = 140;
			// 
			// repositoryItemLookUpEditPrzedmiotOpodatkowania
			// 
			repositoryItemLookUpEditPrzedmiotOpodatkowania.AutoHeight = false;
			repositoryItemLookUpEditPrzedmiotOpodatkowania.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			repositoryItemLookUpEditPrzedmiotOpodatkowania.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
				new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", "Przedmiot opodatkowania")});
			repositoryItemLookUpEditPrzedmiotOpodatkowania.Name = "repositoryItemLookUpEditPrzedmiotOpodatkowania";
			repositoryItemLookUpEditPrzedmiotOpodatkowania.NullText = "";
			repositoryItemLookUpEditPrzedmiotOpodatkowania.ReadOnly = true;
			// 
			// colSumaNetto
			// 
			colSumaNetto.Caption = "Suma<br>netto";
			colSumaNetto.FieldName = "SumaNetto";
			colSumaNetto.Name = "colSumaNetto";
			colSumaNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SumaNetto", "{0:N2}")});
			colSumaNetto.Visible = true;
			colSumaNetto.VisibleIndex = 8;
			colSumaNetto.Width = 80;
			// 
			// colSumaBrutto
			// 
			colSumaBrutto.Caption = "Suma<br>brutto";
			colSumaBrutto.FieldName = "SumaBrutto";
			colSumaBrutto.Name = "colSumaBrutto";
			colSumaBrutto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SumaBrutto", "{0:N2}")});
			colSumaBrutto.Visible = true;
			colSumaBrutto.VisibleIndex = 9;
			colSumaBrutto.Width = 80;
			// 
			// colNaliczonyVat23SumaNetto
			// 
			colNaliczonyVat23SumaNetto.Caption = "23%<br>netto";
			colNaliczonyVat23SumaNetto.FieldName = "NaliczonyVat23SumaNetto";
			colNaliczonyVat23SumaNetto.Name = "colNaliczonyVat23SumaNetto";
			colNaliczonyVat23SumaNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaliczonyVat23SumaNetto", "{0:N2}")});
			colNaliczonyVat23SumaNetto.Visible = true;
			colNaliczonyVat23SumaNetto.VisibleIndex = 10;
			colNaliczonyVat23SumaNetto.Width = 60;
			// 
			// colNaliczonyVat23SumaPodatek
			// 
			colNaliczonyVat23SumaPodatek.Caption = "23%<br>podatek";
			colNaliczonyVat23SumaPodatek.FieldName = "NaliczonyVat23SumaPodatek";
			colNaliczonyVat23SumaPodatek.Name = "colNaliczonyVat23SumaPodatek";
			colNaliczonyVat23SumaPodatek.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaliczonyVat23SumaPodatek", "{0:N2}")});
			colNaliczonyVat23SumaPodatek.Visible = true;
			colNaliczonyVat23SumaPodatek.VisibleIndex = 11;
			colNaliczonyVat23SumaPodatek.Width = 60;
			// 
			// colNaleznyVat23SumaNetto
			// 
			colNaleznyVat23SumaNetto.Caption = "23%<br>netto";
			colNaleznyVat23SumaNetto.FieldName = "NaleznyVat23SumaNetto";
			colNaleznyVat23SumaNetto.Name = "colNaleznyVat23SumaNetto";
			colNaleznyVat23SumaNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaleznyVat23SumaNetto", "{0:N2}")});
			colNaleznyVat23SumaNetto.Visible = true;
			colNaleznyVat23SumaNetto.VisibleIndex = 12;
			colNaleznyVat23SumaNetto.Width = 60;
			// 
			// colNaleznyVat23SumaPodatek
			// 
			colNaleznyVat23SumaPodatek.Caption = "23%<br>podatek";
			colNaleznyVat23SumaPodatek.FieldName = "NaleznyVat23SumaPodatek";
			colNaleznyVat23SumaPodatek.Name = "colNaleznyVat23SumaPodatek";
			colNaleznyVat23SumaPodatek.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaleznyVat23SumaPodatek", "{0:N2}")});
			colNaleznyVat23SumaPodatek.Visible = true;
			colNaleznyVat23SumaPodatek.VisibleIndex = 13;
			colNaleznyVat23SumaPodatek.Width = 60;
			// 
			// colNaliczonyVat8SumaNetto
			// 
			colNaliczonyVat8SumaNetto.Caption = "8%<br>netto";
			colNaliczonyVat8SumaNetto.FieldName = "NaliczonyVat8SumaNetto";
			colNaliczonyVat8SumaNetto.Name = "colNaliczonyVat8SumaNetto";
			colNaliczonyVat8SumaNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaliczonyVat8SumaNetto", "{0:N2}")});
			colNaliczonyVat8SumaNetto.Visible = true;
			colNaliczonyVat8SumaNetto.VisibleIndex = 14;
			colNaliczonyVat8SumaNetto.Width = 60;
			// 
			// colNaliczonyVat8SumaPodatek
			// 
			colNaliczonyVat8SumaPodatek.Caption = "8%<br>podatek";
			colNaliczonyVat8SumaPodatek.FieldName = "NaliczonyVat8SumaPodatek";
			colNaliczonyVat8SumaPodatek.Name = "colNaliczonyVat8SumaPodatek";
			colNaliczonyVat8SumaPodatek.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaliczonyVat8SumaPodatek", "{0:N2}")});
			colNaliczonyVat8SumaPodatek.Visible = true;
			colNaliczonyVat8SumaPodatek.VisibleIndex = 15;
			colNaliczonyVat8SumaPodatek.Width = 60;
			// 
			// colNaleznyVat8SumaNetto
			// 
			colNaleznyVat8SumaNetto.Caption = "8%<br>netto";
			colNaleznyVat8SumaNetto.FieldName = "NaleznyVat8SumaNetto";
			colNaleznyVat8SumaNetto.Name = "colNaleznyVat8SumaNetto";
			colNaleznyVat8SumaNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaleznyVat8SumaNetto", "{0:N2}")});
			colNaleznyVat8SumaNetto.Visible = true;
			colNaleznyVat8SumaNetto.VisibleIndex = 16;
			colNaleznyVat8SumaNetto.Width = 60;
			// 
			// colNaleznyVat8SumaPodatek
			// 
			colNaleznyVat8SumaPodatek.Caption = "8%<br>podatek";
			colNaleznyVat8SumaPodatek.FieldName = "NaleznyVat8SumaPodatek";
			colNaleznyVat8SumaPodatek.Name = "colNaleznyVat8SumaPodatek";
			colNaleznyVat8SumaPodatek.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaleznyVat8SumaPodatek", "{0:N2}")});
			colNaleznyVat8SumaPodatek.Visible = true;
			colNaleznyVat8SumaPodatek.VisibleIndex = 17;
			colNaleznyVat8SumaPodatek.Width = 60;
			// 
			// colNaliczonyVat5SumaNetto
			// 
			colNaliczonyVat5SumaNetto.Caption = "5%<br>netto";
			colNaliczonyVat5SumaNetto.FieldName = "NaliczonyVat5SumaNetto";
			colNaliczonyVat5SumaNetto.Name = "colNaliczonyVat5SumaNetto";
			colNaliczonyVat5SumaNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaliczonyVat5SumaNetto", "{0:N2}")});
			colNaliczonyVat5SumaNetto.Visible = true;
			colNaliczonyVat5SumaNetto.VisibleIndex = 18;
			colNaliczonyVat5SumaNetto.Width = 60;
			// 
			// colNaliczonyVat5SumaPodatek
			// 
			colNaliczonyVat5SumaPodatek.Caption = "5%<br>podatek";
			colNaliczonyVat5SumaPodatek.FieldName = "NaliczonyVat5SumaPodatek";
			colNaliczonyVat5SumaPodatek.Name = "colNaliczonyVat5SumaPodatek";
			colNaliczonyVat5SumaPodatek.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaliczonyVat5SumaPodatek", "{0:N2}")});
			colNaliczonyVat5SumaPodatek.Visible = true;
			colNaliczonyVat5SumaPodatek.VisibleIndex = 19;
			colNaliczonyVat5SumaPodatek.Width = 60;
			// 
			// colNaleznyVat5SumaNetto
			// 
			colNaleznyVat5SumaNetto.Caption = "5%<br>netto";
			colNaleznyVat5SumaNetto.FieldName = "NaleznyVat5SumaNetto";
			colNaleznyVat5SumaNetto.Name = "colNaleznyVat5SumaNetto";
			colNaleznyVat5SumaNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaleznyVat5SumaNetto", "{0:N2}")});
			colNaleznyVat5SumaNetto.Visible = true;
			colNaleznyVat5SumaNetto.VisibleIndex = 20;
			colNaleznyVat5SumaNetto.Width = 60;
			// 
			// colNaleznyVat5SumaPodatek
			// 
			colNaleznyVat5SumaPodatek.Caption = "5%<br>podatek";
			colNaleznyVat5SumaPodatek.FieldName = "NaleznyVat5SumaPodatek";
			colNaleznyVat5SumaPodatek.Name = "colNaleznyVat5SumaPodatek";
			colNaleznyVat5SumaPodatek.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaleznyVat5SumaPodatek", "{0:N2}")});
			colNaleznyVat5SumaPodatek.Visible = true;
			colNaleznyVat5SumaPodatek.VisibleIndex = 21;
			colNaleznyVat5SumaPodatek.Width = 60;
			// 
			// colNaliczonyPodatekVat
			// 
			colNaliczonyPodatekVat.Caption = "Podatek<br>naliczony";
			colNaliczonyPodatekVat.FieldName = "NaliczonyPodatekVat";
			colNaliczonyPodatekVat.Name = "colNaliczonyPodatekVat";
			colNaliczonyPodatekVat.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaliczonyPodatekVat", "{0:N2}")});
			colNaliczonyPodatekVat.Visible = true;
			colNaliczonyPodatekVat.VisibleIndex = 22;
			colNaliczonyPodatekVat.Width = 80;
			// 
			// colNaleznyPodatekVat
			// 
			colNaleznyPodatekVat.Caption = "Podatek<br>należny";
			colNaleznyPodatekVat.FieldName = "NaleznyPodatekVat";
			colNaleznyPodatekVat.Name = "colNaleznyPodatekVat";
			colNaleznyPodatekVat.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaleznyPodatekVat", "{0:N2}")});
			colNaleznyPodatekVat.Visible = true;
			colNaleznyPodatekVat.VisibleIndex = 23;
			colNaleznyPodatekVat.Width = 80;
			// 
			// colNaliczonyVat0SumaNetto
			// 
			colNaliczonyVat0SumaNetto.Caption = "0%<br>netto";
			colNaliczonyVat0SumaNetto.FieldName = "NaliczonyVat0SumaNetto";
			colNaliczonyVat0SumaNetto.Name = "colNaliczonyVat0SumaNetto";
			colNaliczonyVat0SumaNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaliczonyVat0SumaNetto", "{0:N2}")});
			colNaliczonyVat0SumaNetto.Visible = true;
			colNaliczonyVat0SumaNetto.VisibleIndex = 24;
			colNaliczonyVat0SumaNetto.Width = 60;
			// 
			// colNaleznyVat0SumaNetto
			// 
			colNaleznyVat0SumaNetto.Caption = "0%<br>netto";
			colNaleznyVat0SumaNetto.FieldName = "NaleznyVat0SumaNetto";
			colNaleznyVat0SumaNetto.Name = "colNaleznyVat0SumaNetto";
			colNaleznyVat0SumaNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaleznyVat0SumaNetto", "{0:N2}")});
			colNaleznyVat0SumaNetto.Visible = true;
			colNaleznyVat0SumaNetto.VisibleIndex = 25;
			colNaleznyVat0SumaNetto.Width = 60;
			// 
			// colNaliczonyVatZWSumaNetto
			// 
			colNaliczonyVatZWSumaNetto.Caption = "ZW<br>netto";
			colNaliczonyVatZWSumaNetto.FieldName = "NaliczonyVatZWSumaNetto";
			colNaliczonyVatZWSumaNetto.Name = "colNaliczonyVatZWSumaNetto";
			colNaliczonyVatZWSumaNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaliczonyVatZWSumaNetto", "{0:N2}")});
			colNaliczonyVatZWSumaNetto.Visible = true;
			colNaliczonyVatZWSumaNetto.VisibleIndex = 26;
			colNaliczonyVatZWSumaNetto.Width = 60;
			// 
			// colNaleznyVatZWSumaNetto
			// 
			colNaleznyVatZWSumaNetto.Caption = "ZW<br>netto";
			colNaleznyVatZWSumaNetto.FieldName = "NaleznyVatZWSumaNetto";
			colNaleznyVatZWSumaNetto.Name = "colNaleznyVatZWSumaNetto";
			colNaleznyVatZWSumaNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaleznyVatZWSumaNetto", "{0:N2}")});
			colNaleznyVatZWSumaNetto.Visible = true;
			colNaleznyVatZWSumaNetto.VisibleIndex = 27;
			colNaleznyVatZWSumaNetto.Width = 60;
			// 
			// colNaliczonyVatNPSumaNetto
			// 
			colNaliczonyVatNPSumaNetto.Caption = "NP<br>netto";
			colNaliczonyVatNPSumaNetto.FieldName = "NaliczonyVatNPSumaNetto";
			colNaliczonyVatNPSumaNetto.Name = "colNaliczonyVatNPSumaNetto";
			colNaliczonyVatNPSumaNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaliczonyVatNPSumaNetto", "{0:N2}")});
			colNaliczonyVatNPSumaNetto.Visible = true;
			colNaliczonyVatNPSumaNetto.VisibleIndex = 28;
			colNaliczonyVatNPSumaNetto.Width = 60;
			// 
			// colNaleznyVatNPSumaNetto
			// 
			colNaleznyVatNPSumaNetto.Caption = "NP<br>netto";
			colNaleznyVatNPSumaNetto.FieldName = "NaleznyVatNPSumaNetto";
			colNaleznyVatNPSumaNetto.Name = "colNaleznyVatNPSumaNetto";
			colNaleznyVatNPSumaNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaleznyVatNPSumaNetto", "{0:N2}")});
			colNaleznyVatNPSumaNetto.Visible = true;
			colNaleznyVatNPSumaNetto.VisibleIndex = 29;
			colNaleznyVatNPSumaNetto.Width = 60;
			// 
			// colNaliczonyVatOOSumaNetto
			// 
			colNaliczonyVatOOSumaNetto.Caption = "OO<br>netto";
			colNaliczonyVatOOSumaNetto.FieldName = "NaliczonyVatOOSumaNetto";
			colNaliczonyVatOOSumaNetto.Name = "colNaliczonyVatOOSumaNetto";
			colNaliczonyVatOOSumaNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaliczonyVatOOSumaNetto", "{0:N2}")});
			colNaliczonyVatOOSumaNetto.Visible = true;
			colNaliczonyVatOOSumaNetto.VisibleIndex = 30;
			colNaliczonyVatOOSumaNetto.Width = 60;
			// 
			// colNaleznyVatOOSumaNetto
			// 
			colNaleznyVatOOSumaNetto.Caption = "OO<br>netto";
			colNaleznyVatOOSumaNetto.FieldName = "NaleznyVatOOSumaNetto";
			colNaleznyVatOOSumaNetto.Name = "colNaleznyVatOOSumaNetto";
			colNaleznyVatOOSumaNetto.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NaleznyVatOOSumaNetto", "{0:N2}")});
			colNaleznyVatOOSumaNetto.Visible = true;
			colNaleznyVatOOSumaNetto.VisibleIndex = 31;
			colNaleznyVatOOSumaNetto.Width = 60;
			// 
			// radioGroupFilterTypRejestru
			// 
			radioGroupFilterTypRejestru.EditValue = false;
			radioGroupFilterTypRejestru.Location = new System.Drawing.Point(242, 581);
			radioGroupFilterTypRejestru.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			radioGroupFilterTypRejestru.Name = "radioGroupFilterTypRejestru";
			radioGroupFilterTypRejestru.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			radioGroupFilterTypRejestru.Properties.Appearance.Options.UseBackColor = true;
			radioGroupFilterTypRejestru.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			radioGroupFilterTypRejestru.Properties.Columns = 2;
			radioGroupFilterTypRejestru.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem("S", "SPRZEDAŻ - podatek należny"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem("Z", "ZAKUP  - podatek naliczony")});
			radioGroupFilterTypRejestru.Size = new System.Drawing.Size(894, 31);
			radioGroupFilterTypRejestru.StyleController = layoutControlMain;
			radioGroupFilterTypRejestru.TabIndex = 14;
			// 
			// layoutControlGroup1
			// 
			layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
			layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			layoutControlGroup1.GroupBordersVisible = false;
			layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				layoutControlItemGrid,
				layoutControlGroupFilter,
				layoutControlItemAddItem,
				layoutControlItemItemDelete,
				layoutControlItemItemShow,
				layoutControlItemPrint,
				emptySpaceItem2,
				layoutControlItem1,
				layoutControlItemActions});
			layoutControlGroup1.Name = "layoutControlGroup1";
			layoutControlGroup1.Size = new System.Drawing.Size(1167, 738);
			layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItemGrid
			// 
			layoutControlItemGrid.Control = myXtraGridControlRejestrVAT;
			layoutControlItemGrid.CustomizationFormText = "Ewidencja sprzedaży i zakupów VAT";
			layoutControlItemGrid.Location = new System.Drawing.Point(0, 0);
			layoutControlItemGrid.Name = "layoutControlItemGrid";
			layoutControlItemGrid.Size = new System.Drawing.Size(1141, 487);
			layoutControlItemGrid.Text = "Ewidencja sprzedaży i zakupów VAT";
			layoutControlItemGrid.TextLocation = DevExpress.Utils.Locations.Top;
			layoutControlItemGrid.TextSize = new System.Drawing.Size(208, 16);
			// 
			// layoutControlGroupFilter
			// 
			layoutControlGroupFilter.CustomizationFormText = "Filtr";
			layoutControlGroupFilter.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				layoutControlItemFilterDateSince,
				layoutControlItemFilterDateTo,
				layoutControlItemFilterKontrahent,
				layoutControlItemFiltrClear,
				layoutControlItemFiltrSearchButton,
				layoutControlItemFiltrPodatekNalezny,
				layoutControlItem2,
				layoutControlItem3,
				layoutControlItemKontrahentNazwa,
				layoutControlItem4,
				emptySpaceItem1});
			layoutControlGroupFilter.Location = new System.Drawing.Point(0, 527);
			layoutControlGroupFilter.Name = "layoutControlGroupFilter";
			layoutControlGroupFilter.Size = new System.Drawing.Size(1141, 185);
			layoutControlGroupFilter.Text = "Filtr";
			// 
			// layoutControlItemFilterDateSince
			// 
			layoutControlItemFilterDateSince.Control = dateEditFilterDateSince;
			layoutControlItemFilterDateSince.CustomizationFormText = "Data początkowa";
			layoutControlItemFilterDateSince.Location = new System.Drawing.Point(214, 37);
			layoutControlItemFilterDateSince.Name = "layoutControlItemFilterDateSince";
			layoutControlItemFilterDateSince.Size = new System.Drawing.Size(332, 28);
			layoutControlItemFilterDateSince.Text = "Od";
			layoutControlItemFilterDateSince.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			layoutControlItemFilterDateSince.TextSize = new System.Drawing.Size(16, 16);
			layoutControlItemFilterDateSince.TextToControlDistance = 5;
			// 
			// layoutControlItemFilterDateTo
			// 
			layoutControlItemFilterDateTo.Control = dateEditFilterDateTo;
			layoutControlItemFilterDateTo.CustomizationFormText = "Data końcowa";
			layoutControlItemFilterDateTo.Location = new System.Drawing.Point(546, 37);
			layoutControlItemFilterDateTo.Name = "layoutControlItemFilterDateTo";
			layoutControlItemFilterDateTo.Size = new System.Drawing.Size(351, 28);
			layoutControlItemFilterDateTo.Text = "Do";
			layoutControlItemFilterDateTo.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			layoutControlItemFilterDateTo.TextSize = new System.Drawing.Size(15, 16);
			layoutControlItemFilterDateTo.TextToControlDistance = 5;
			// 
			// layoutControlItemFilterKontrahent
			// 
			layoutControlItemFilterKontrahent.Control = xtraUserControlKontrahentChooser1;
			layoutControlItemFilterKontrahent.CustomizationFormText = "Kontrahent";
			layoutControlItemFilterKontrahent.Location = new System.Drawing.Point(214, 65);
			layoutControlItemFilterKontrahent.Name = "layoutControlItemFilterKontrahent";
			layoutControlItemFilterKontrahent.Size = new System.Drawing.Size(683, 39);
			layoutControlItemFilterKontrahent.Text = "Kontrahent";
			layoutControlItemFilterKontrahent.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItemFilterKontrahent.TextVisible = false;
			// 
			// layoutControlItemFiltrClear
			// 
			layoutControlItemFiltrClear.Control = simpleButtonClear;
			layoutControlItemFiltrClear.CustomizationFormText = "Czyść";
			layoutControlItemFiltrClear.Location = new System.Drawing.Point(897, 37);
			layoutControlItemFiltrClear.Name = "layoutControlItemFiltrClear";
			layoutControlItemFiltrClear.Size = new System.Drawing.Size(214, 33);
			layoutControlItemFiltrClear.Text = "Czyść";
			layoutControlItemFiltrClear.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItemFiltrClear.TextVisible = false;
			// 
			// layoutControlItemFiltrSearchButton
			// 
			layoutControlItemFiltrSearchButton.Control = simpleButtonSearch;
			layoutControlItemFiltrSearchButton.CustomizationFormText = "Szukaj";
			layoutControlItemFiltrSearchButton.Location = new System.Drawing.Point(897, 70);
			layoutControlItemFiltrSearchButton.Name = "layoutControlItemFiltrSearchButton";
			layoutControlItemFiltrSearchButton.Size = new System.Drawing.Size(214, 52);
			layoutControlItemFiltrSearchButton.Text = "Liczba pozycji: 0";
			layoutControlItemFiltrSearchButton.TextLocation = DevExpress.Utils.Locations.Bottom;
			layoutControlItemFiltrSearchButton.TextSize = new System.Drawing.Size(208, 16);
			// 
			// layoutControlItemFiltrPodatekNalezny
			// 
			layoutControlItemFiltrPodatekNalezny.Control = radioGroupFilterTypRejestru;
			layoutControlItemFiltrPodatekNalezny.CustomizationFormText = "Ewidencja VAT";
			layoutControlItemFiltrPodatekNalezny.Location = new System.Drawing.Point(0, 0);
			layoutControlItemFiltrPodatekNalezny.MaxSize = new System.Drawing.Size(0, 37);
			layoutControlItemFiltrPodatekNalezny.MinSize = new System.Drawing.Size(227, 37);
			layoutControlItemFiltrPodatekNalezny.Name = "layoutControlItemFiltrPodatekNalezny";
			layoutControlItemFiltrPodatekNalezny.Size = new System.Drawing.Size(1111, 37);
			layoutControlItemFiltrPodatekNalezny.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			layoutControlItemFiltrPodatekNalezny.Text = "Ewidencja VAT";
			layoutControlItemFiltrPodatekNalezny.TextSize = new System.Drawing.Size(208, 16);
			// 
			// layoutControlItem2
			// 
			layoutControlItem2.Control = checkEditByKontrahent;
			layoutControlItem2.Location = new System.Drawing.Point(0, 63);
			layoutControlItem2.Name = "layoutControlItem2";
			layoutControlItem2.Size = new System.Drawing.Size(214, 26);
			layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem2.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			layoutControlItem3.Control = checkEditByDate;
			layoutControlItem3.Location = new System.Drawing.Point(0, 37);
			layoutControlItem3.Name = "layoutControlItem3";
			layoutControlItem3.Size = new System.Drawing.Size(214, 26);
			layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItemKontrahentNazwa
			// 
			layoutControlItemKontrahentNazwa.Control = textEditKontrahentNazwa;
			layoutControlItemKontrahentNazwa.Location = new System.Drawing.Point(214, 104);
			layoutControlItemKontrahentNazwa.Name = "layoutControlItemKontrahentNazwa";
			layoutControlItemKontrahentNazwa.Size = new System.Drawing.Size(683, 28);
			layoutControlItemKontrahentNazwa.Text = "Kontrahent (nazwa)";
			layoutControlItemKontrahentNazwa.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItemKontrahentNazwa.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			layoutControlItem4.Control = checkEditByKontrahentNazwa;
			layoutControlItem4.Location = new System.Drawing.Point(0, 89);
			layoutControlItem4.Name = "layoutControlItem4";
			layoutControlItem4.Size = new System.Drawing.Size(214, 43);
			layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem4.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			emptySpaceItem1.AllowHotTrack = false;
			emptySpaceItem1.Location = new System.Drawing.Point(897, 122);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new System.Drawing.Size(214, 10);
			emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItemAddItem
			// 
			layoutControlItemAddItem.Control = simpleButtonAdd;
			layoutControlItemAddItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			layoutControlItemAddItem.CustomizationFormText = "Dodaj";
			layoutControlItemAddItem.Location = new System.Drawing.Point(0, 487);
			layoutControlItemAddItem.Name = "layoutControlItemAddItem";
			layoutControlItemAddItem.Size = new System.Drawing.Size(110, 40);
			layoutControlItemAddItem.Text = "Dodaj";
			layoutControlItemAddItem.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItemAddItem.TextVisible = false;
			// 
			// layoutControlItemItemDelete
			// 
			layoutControlItemItemDelete.Control = simpleButtonDelete;
			layoutControlItemItemDelete.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			layoutControlItemItemDelete.CustomizationFormText = "Usuń";
			layoutControlItemItemDelete.Location = new System.Drawing.Point(110, 487);
			layoutControlItemItemDelete.Name = "layoutControlItemItemDelete";
			layoutControlItemItemDelete.Size = new System.Drawing.Size(110, 40);
			layoutControlItemItemDelete.Text = "Usuń";
			layoutControlItemItemDelete.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItemItemDelete.TextVisible = false;
			// 
			// layoutControlItemItemShow
			// 
			layoutControlItemItemShow.Control = simpleButtonShow;
			layoutControlItemItemShow.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
			layoutControlItemItemShow.CustomizationFormText = "Pokaż";
			layoutControlItemItemShow.Location = new System.Drawing.Point(931, 487);
			layoutControlItemItemShow.Name = "layoutControlItemItemShow";
			layoutControlItemItemShow.Size = new System.Drawing.Size(210, 40);
			layoutControlItemItemShow.Text = "Pokaż";
			layoutControlItemItemShow.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItemItemShow.TextVisible = false;
			// 
			// layoutControlItemPrint
			// 
			layoutControlItemPrint.Control = simpleButtonWydruk;
			layoutControlItemPrint.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
			layoutControlItemPrint.CustomizationFormText = "Wydruk";
			layoutControlItemPrint.Location = new System.Drawing.Point(821, 487);
			layoutControlItemPrint.Name = "layoutControlItemPrint";
			layoutControlItemPrint.Size = new System.Drawing.Size(110, 40);
			layoutControlItemPrint.Text = "Wydruk";
			layoutControlItemPrint.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItemPrint.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			emptySpaceItem2.AllowHotTrack = false;
			emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
			emptySpaceItem2.Location = new System.Drawing.Point(220, 487);
			emptySpaceItem2.Name = "emptySpaceItem2";
			emptySpaceItem2.Size = new System.Drawing.Size(245, 40);
			emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem1
			// 
			layoutControlItem1.Control = simpleButtonExport;
			layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
			layoutControlItem1.Location = new System.Drawing.Point(711, 487);
			layoutControlItem1.Name = "layoutControlItem1";
			layoutControlItem1.Size = new System.Drawing.Size(110, 40);
			layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItemActions
			// 
			layoutControlItemActions.Control = dropDownButtonActions;
			layoutControlItemActions.Location = new System.Drawing.Point(465, 487);
			layoutControlItemActions.Name = "layoutControlItemActions";
			layoutControlItemActions.Size = new System.Drawing.Size(246, 40);
			layoutControlItemActions.Text = "Polecenia";
			layoutControlItemActions.TextSize = new System.Drawing.Size(0, 0);
			layoutControlItemActions.TextVisible = false;
			// 
			// XtraUserControlRejestrVATList
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(layoutControlMain);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			Name = "XtraUserControlRejestrVATList";
			Size = new System.Drawing.Size(1167, 738);
			Load += new System.EventHandler(XtraUserControlRejestrVATList_Load);
			((System.ComponentModel.ISupportInitialize)layoutControlMain).EndInit();
			layoutControlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)popupMenuActions).EndInit();
			((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEditByKontrahentNazwa.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)textEditKontrahentNazwa.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEditByDate.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkEditByKontrahent.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)dateEditFilterDateTo.Properties.CalendarTimeProperties).EndInit();
			((System.ComponentModel.ISupportInitialize)dateEditFilterDateTo.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)dateEditFilterDateSince.Properties.CalendarTimeProperties).EndInit();
			((System.ComponentModel.ISupportInitialize)dateEditFilterDateSince.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)myXtraGridControlRejestrVAT).EndInit();
			((System.ComponentModel.ISupportInitialize)bindingSourceRejestrVAT).EndInit();
			((System.ComponentModel.ISupportInitialize)gridViewRejestrVATList).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemMemoEditMultiline).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEditPrzedmiotOpodatkowania).EndInit();
			((System.ComponentModel.ISupportInitialize)radioGroupFilterTypRejestru.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlGroup1).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemGrid).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlGroupFilter).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemFilterDateSince).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemFilterDateTo).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemFilterKontrahent).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemFiltrClear).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemFiltrSearchButton).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemFiltrPodatekNalezny).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem2).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem3).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemKontrahentNazwa).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem4).EndInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemAddItem).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemItemDelete).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemItemShow).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemPrint).EndInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItem1).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemActions).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
