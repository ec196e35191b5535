/*
 * Exports queued bank transactions into a Symfonia FK database through the MxBtbase COM objects.
 * AddTransaction applies the credit and debit filters before anything enters the base queue.
 * PerformSendNotifyImplementation opens and checks the database with GetDBInstance, then works
 * through the queue. For each transaction it picks a statement date, gets a statement id from
 * GetWyciagId, inserts the transaction and marks it. It recalculates statement totals whenever the
 * statement changes, and releases the COM object at the end. NotifySettings holds the state that
 * the settings dialog and every export step share.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using INotify;
using INotify.Events;
using INotify.StatementExportNotify;
using ITransaction;
using MxBtbase;

namespace dorvaRel
{
	public partial class NotifySymfoniaFiK : StatementExportNotifyBase, INotify4, INotify3, INotify2, INotify.INotify
	{
		public override string GateName
		{
			get
			{
				return "Eksport wyciągów do Symfonia 2.0 Finanse i Księgowość";
			}
		}

		public override string GateVer
		{
			get
			{
				return "6.2";
			}
		}

		public NotifySettings NotifySettings { get; set; }

		public NotifySymfoniaFiK()
		{
			this.NotifySettings = new NotifySettings();
		}

		public override void AddTransaction(ITransaction.ITransaction t)
		{
			// A zero amount counts as a credit, so it is dropped when only debits are imported.
			if (!this.NotifySettings.ImportCreditTransactions && t.TransactionAmount >= 0.00m)
				return;

			if (!this.NotifySettings.ImportDebitTransactions && t.TransactionAmount < 0.00m)
				return;

			base.AddTransaction(t);
		}

		public override void Configure(object o)
		{
			// The form receives this gate instance and is disposed once the modal dialog closes.
			using (var dlg = new FormNotifySettings(this))
				dlg.ShowDialog();
		}

		private MxBtbase.BtDatabase GetDBInstance()
        {
			MxBtbase.BtDatabase d;

			d = new MxBtbase.BtDatabase
			{
				ErrorMode = MxBtbase.ErrorModeType.silentMode
			};

			String dstype, version;

			String db = NotifySettings.DatabaseConnectivity.Database;
			// "C:\fk" has the root "C:\" and passes, while a relative path (empty root) or a UNC
			// root without a drive colon is rejected before any COM call.
			if (!Path.GetPathRoot(db).Contains(":"))
				throw new Exception("Symfonia FK: Podana ścieżka do bazy jest niepoprawna (brak nazwy dysku).");


			// Check returns the database type and version through out parameters.
			d.Check(db, out dstype, out version);

			// Czasami pierwsze wywołanie zwraca nulla, więc powtarzam check
			if (dstype == null)
				d.Check(db, out dstype, out version);
			// There are at most four Check calls in all; if dstype is still null, Open is
			// attempted anyway.
			if (dstype == null)
				d.Check(db, out dstype, out version);
			if (dstype == null)
				d.Check(db, out dstype, out version);

			d.Open(db, NotifySettings.DatabaseConnectivity.UserLogin, NotifySettings.DatabaseConnectivity.UserPassword);

			var v = d.Version;
			// The database version must be one of these strings, and the list must match the
			// versions that the Open* methods accept. The value passed to the error is the version
			// from Check, not d.Version.
			if (Array.IndexOf(new String[] { "800", "810", "820", "830", "840", "850", "860", "870", "880", "890", "900", "905", "910", "920", "930", "940", "950", "960", "970", "980" }, v) == -1)
				ThrowUnknownDatabaseVersion(version.ToString());

			return d;
		}

		/// <summary>
		/// BtDatabase has no Close: the COM instance is released, which closes the database and its files.
		/// </summary>
		private static void ZwolnijDBInstance(MxBtbase.BtDatabase d)
		{
			if (d != null && Marshal.IsComObject(d))
				Marshal.ReleaseComObject(d);
		}

		protected override string FormatujNumerWyciagu(DateTime dtWyciagu, string numerWyciagu)
		{
			// If the base result is "WB {SYMBOL} 5" and SymbolDokumentu is "BK", the method
			// returns "WB BK 5".
			numerWyciagu = base.FormatujNumerWyciagu(dtWyciagu, numerWyciagu);

			numerWyciagu = numerWyciagu.Replace("{SYMBOL}", NotifySettings.SymbolDokumentu);

			return numerWyciagu;
		}

		string GetDBPath()
		{
			string db = NotifySettings.DatabaseConnectivity.Database;
			// Every '+' is removed, so a value such as "Y+" gives the folder db\Y that the buffer
			// tables are opened from.
			string year = NotifySettings.RokKsiegowy.Replace("+", "");

			return Path.Combine(db, year);
		}

		void OpenBufDokum(MxBtbase.BtDatabase db, BtRecordset dok)
		{
			// Only the document buffer file changes name between versions (09DOK_B.DAT before 830,
			// 10DOK_B.DAT after). The zapisy and kursy files use the same name in both branches
			// but still reject unknown versions.
			if (db.Version == "800" || db.Version == "810" || db.Version == "820")
            {
				dok.Open("buf_dokum", "09DOK_B.DAT", GetDBPath());
			}
			else if (db.Version == "830" || db.Version == "840" || db.Version == "850" || db.Version == "860" || db.Version == "870" || db.Version == "880" || db.Version == "890" || db.Version == "900" || db.Version == "905" || db.Version == "910" || db.Version == "920" || db.Version == "930" || db.Version == "940" || db.Version == "950" || db.Version == "960" || db.Version == "970" || db.Version == "980")
			{
				dok.Open("buf_dokum", "10DOK_B.DAT", GetDBPath());

			}
			else
				throw new Exception("Symfonia FK: Nieznana wersja bazy danych (buf_dokum)");
		}

		void OpenBufZapisy(MxBtbase.BtDatabase db, BtRecordset zapis)
        {
			if (db.Version == "800" || db.Version == "810" || db.Version == "820")
            {
				zapis.Open("buf_zapisy", "08zap_b.dat", GetDBPath());
			}
			else if (db.Version == "830" || db.Version == "840" || db.Version == "850" || db.Version == "860" || db.Version == "870" || db.Version == "880" || db.Version == "890" || db.Version == "900" || db.Version == "905" || db.Version == "910" || db.Version == "920" || db.Version == "930" || db.Version == "940" || db.Version == "950" || db.Version == "960" || db.Version == "970" || db.Version == "980")
			{
				zapis.Open("buf_zapisy", "08zap_b.dat", GetDBPath());
			}
			else
				throw new Exception("Symfonia FK: Nieznana wersja bazy danych (buf_zapisy)");
		}

		void OpenBufKursy(MxBtbase.BtDatabase db, BtRecordset zapis)
        {
			if (db.Version == "800" || db.Version == "810" || db.Version == "820")
            {
				zapis.Open("kursy", "01kursy.dat", GetDBPath());
			}
			else if (db.Version == "830" || db.Version == "840" || db.Version == "850" || db.Version == "860" || db.Version == "870" || db.Version == "880" || db.Version == "890" || db.Version == "900" || db.Version == "905" || db.Version == "910" || db.Version == "920" || db.Version == "930" || db.Version == "940" || db.Version == "950" || db.Version == "960" || db.Version == "970" || db.Version == "980")
			{
				zapis.Open("kursy", "01kursy.dat", GetDBPath());
			}
			else
				throw new Exception("Symfonia FK: Nieznana wersja bazy danych (kursy)");
		}

		enum TypKursu
		{
			Brak = 0,
			Kupna = 1,
			Sprzedazy = 2,
			Sredni = 3,
		}

		int DEF_DOK_WB_WZORZEC = 14; // WB: "Wyciąg bankowy obrotów bieżących"
		int DEF_DOK_WBW_WZORZEC = 27; // WBW: "Wyciąg bankowy z kredytów w rachunku bieżącym"

		protected override void PerformSendNotifyImplementation()
		{
			MxBtbase.BtDatabase db = null;

			// The database is opened before the try block, so the finally block only releases an
			// instance that opened successfully.
			db = GetDBInstance();
			int licznik = 0;

			try
			{
			int idWyciagPoprzedni = -1;
			int idWyciag = -1;

			// A transaction is only peeked, and it leaves the queue only after it is inserted and
			// marked. On a failure it stays at the head for the next run, and the exception
			// propagates past the toast.
			while (queue.Count > 0)
			{
				ITransaction.ITransaction transakcja = queue.Peek();

				// This takes the first four characters of RokKsiegowy as the year. The default
				// date is today's month and day within that year.
				string rok = NotifySettings.RokKsiegowy.Substring(0, 4);
				DateTime data = new DateTime(int.Parse(rok), DateTime.Today.Month, DateTime.Today.Day);
				if (NotifySettings.BankStatementType == 0)
				{
					if (NotifySettings.ImportOnTransactionDate)
						data = transakcja.TransactionBookingDate.Date;
				}
				else if (NotifySettings.BankStatementType == 1)
				{
					// Type 1 books every transaction on the last day of its booking month; a
					// booking in a 30-day month maps to day 30.
					int ostatniDzien = DateTime.DaysInMonth(transakcja.TransactionBookingDate.Year, transakcja.TransactionBookingDate.Month);
					data = new DateTime(transakcja.TransactionBookingDate.Year, transakcja.TransactionBookingDate.Month, ostatniDzien);
				}

				try
				{
					idWyciag = GetWyciagId(db, data);

					InsertTransaction(db, idWyciag, transakcja);

					UpdateTransactionGroupAndStatusAndNote(transakcja, NotifySettings.AssignStatusNameAfterImport, NotifySettings.AssignGroupNameAfterImport);
					queue.Dequeue();

					// Totals are recalculated for the previous statement when the id changes. On
					// the first transaction this passes -1.
					if (idWyciagPoprzedni != idWyciag)
					{
						UpdateWyciagSumy(db, idWyciagPoprzedni);
						idWyciagPoprzedni = idWyciag;
					}
					licznik++;
				}
				catch (Exception)
				{
					throw;
				}
			}

			// After the loop, the last statement's totals are recalculated. The check skips this
			// when the queue was empty.
			if (idWyciag != -1 && idWyciag == idWyciagPoprzedni)
				UpdateWyciagSumy(db, idWyciag);
			}
			finally
			{
				ZwolnijDBInstance(db);
			}

			// The toast comes after the release; queue.Count shows what is still left to export.
			OnPostToastNotification(new PostToastNotificationEventArgs("", "", null)
			{
				Title = GateName,
				Message = string.Format("Eksport zakończony.\r\nIlość zapisanych operacji: {0}.\r\nW kolejce: {1}.", licznik, queue.Count)
			});
		}

		public void MsgBox(string msg)
        {
			MessageBox.Show(text: msg, caption: GateName, buttons: MessageBoxButtons.OK, icon: MessageBoxIcon.Information);
        }

		/// <summary>
		/// A path, version or open failure is shown in a message box and gives false.
		/// </summary>
		public bool TestConnectivity()
        {
			try
			{
				// A successful open means the connection works; the instance is released after
				// that.
				ZwolnijDBInstance(GetDBInstance());

				return true;
			}
			catch (Exception ex)
			{
				MsgBox("Symfonia FK: Błąd połączenia z bazą danych:\r\n" + ex.Message);
			}

			return false;
		}

		#region INotify implementation

		/// <summary>
		/// The explicit interface events forward to the base events, so handlers added through
		/// INotify receive the base class's raises.
		/// </summary>
		event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
		{
			add
			{
				base.ExceptionOccurred += value;
			}
			remove
			{
				base.ExceptionOccurred -= value;
			}
		}
		event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
		{
			add
			{
				base.PostToastNotification += value;
			}
			remove
			{
				base.PostToastNotification -= value;
			}
		}

		#endregion
	}
}
