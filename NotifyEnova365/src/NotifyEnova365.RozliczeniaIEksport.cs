/*
 * Exports queued bank transactions into an enova365 database as payments on bank statement
 * reports. PerformSendNotifyImplementation reads the database version and the statement book id,
 * then processes the queue one item at a time. For each item it computes the statement date and
 * number, finds or creates the report and inserts the payment through version-specific helpers,
 * all inside one database transaction per item. After the commit it dequeues the item, sets the
 * transaction's status and recalculates the report totals. The settlement methods write Platnosci,
 * RozrachunkiIdx, Zaplaty and RozliczeniaSP inside a transaction supplied by the caller.
 */
using INotify;
using INotify.Events;
using ITransaction;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace dorvaRel
{
    public partial class NotifyEnova365 : INotify.StatementExportNotify.StatementExportNotifyBase, INotify.INotify4
    {
        #region Private Types
        enum AdresType
        {
            AdresGlowny = 1,
            AdresKorespondencyjny = 2
        }

        /// <summary>
        /// The values are explicit, so each member keeps its integer even if the order changes;
        /// renumbering would change any value cast to int.
        /// </summary>
        enum DefDokKategoria
        {
            DokSprzedaz = 2,
            DokSprzedazKorekta = 3,
            DokZakup = 4,
            DokZakupKorekta = 5,
            DokWew = 6,
            ZamOdOdbiorcy = 302,
            ZamDoDostawcy = 303,
            Rezerwacja = 304,
            OfertaDoOdbiorcy = 306,
            OfertaOdDostawcy = 307
        }

        enum PodmiotTyp
        {
            Kontrahent = 0,
            Pracownik = 1
        }

        enum TypRozrachunku
        {
            Naleznosc = 10,
            Zobowiazanie = 11,
            SplataNaleznosci = 20,
            SplataZobowiazania = 21
        }

        enum TransactionStatus
        {
            NiePowiazanaZReadnosciaIZobowiazaniem = 1,
            CzesciowoRozliczonaZReadnoscia = 2,
            PowiazanaZInnymDokumentem = 3
        }

        enum Identyfikacja
        {
            BrakIdentyfikacji = 0,
            NadanaDokumentowi = 4
        }

        /// <summary>
        /// These integers match the Kierunek values 1 and 2 that UpdateRaportSalda sums separately.
        /// </summary>
        enum KierunekOperacjiBankowej
        {
            KierunekPrzychodzacy = 1,
            KierunekWychodzacy = 2
        }

        enum Stan
        {
            Niezweryfikowany = 0
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns false at once when nrDokumentu is null or empty. Otherwise it looks up an open
        /// settlement index for the party, amount, booking date and document number. When a match
        /// is found it settles against it and stores the number on the payment; when none is found
        /// it returns false.
        /// </summary>
        bool RozliczDokumentByDokumentFinansowy(
            DbConnection conn, DbTransaction trans,
            int zaplataId,
            ITransaction.ITransaction t, int podmiotId, PodmiotTyp podmiotTyp, string nrDokumentu)
        {
            if (!string.IsNullOrEmpty(nrDokumentu))
            {
                int? rozrachunekIdx = GetRozrachunekIdxDoRozliczenia(conn, trans,
                    podmiotTyp, podmiotId, t.TransactionAmount, t.TransactionBookingDate, nrDokumentu);
                if (rozrachunekIdx.HasValue)
                    return RozliczDokument(conn, trans, zaplataId, t,
                        podmiotId, podmiotTyp, rozrachunekIdx.Value, nrDokumentu);
            }
            return false;
        }

        /// <summary>
        /// Same lookup as the number-based variant but with no document number. RozliczDokument
        /// then stores an empty string in NumeryDokumentow.
        /// </summary>
        bool RozliczDokumentByKwota(
            DbConnection conn, DbTransaction trans,
            int zaplataId,
            ITransaction.ITransaction t, int podmiotId, PodmiotTyp podmiotTyp)
        {
            int? rozrachunekIdx = GetRozrachunekIdxDoRozliczenia(conn, trans,
                podmiotTyp, podmiotId, t.TransactionAmount, t.TransactionBookingDate);
            if (rozrachunekIdx.HasValue)
                return RozliczDokument(conn, trans, zaplataId, t,
                    podmiotId, podmiotTyp, rozrachunekIdx.Value);
            return false;
        }

        /// <summary>
        /// Runs four UPDATEs and one INSERT in this order on the caller's transaction, all using
        /// the booking date and the absolute amount. It returns true after the last command; a
        /// failing command throws, and rollback is left to the caller.
        /// </summary>
        bool RozliczDokument(
            DbConnection conn, DbTransaction trans,
            int zaplataId,
            ITransaction.ITransaction t, int podmiotId, PodmiotTyp podmiotTyp, int platnoscId,
            string numerDokumentu = "")
        {
            var cmdUpdatePlatnosci = conn.CreateCommand();
            cmdUpdatePlatnosci.Transaction = trans;
            cmdUpdatePlatnosci.CommandType = CommandType.Text;
            // OpenSession opens this first command's text and CloseSession closes the last
            // INSERT's text, so all five statements run between them on the same connection and
            // transaction.
            cmdUpdatePlatnosci.CommandText = @"
EXECUTE OpenSession;


UPDATE
    Platnosci 
WITH(ROWLOCK)
SET 
	DataRozliczenia = @DataRozliczenia,
    KwotaRozliczonaValue = @KwotaRozliczonaValue,
	StanNoty = @StanNoty
WHERE
    ID = @ID
";
            cmdUpdatePlatnosci.AddParameterWithValue("@DataRozliczenia", t.TransactionBookingDate.Date);
            // The amount is stored unsigned; the sign survives only in StanNoty. For example,
            // -150.00 gives 150.00 with StanNoty 3, and +150.00 gives 150.00 with StanNoty 4.
            cmdUpdatePlatnosci.AddParameterWithValue("@KwotaRozliczonaValue", Math.Abs(t.TransactionAmount));
            cmdUpdatePlatnosci.AddParameterWithValue("@StanNoty", t.TransactionAmount > 0 ? 4 : 3);
            cmdUpdatePlatnosci.AddParameterWithValue("@ID", platnoscId);
            cmdUpdatePlatnosci.ExecuteNonQuery();


            // Updates the index row of the payment document (DokumentType "Platnosci").
            // DoRozliczeniaValue is set to 0, so nothing is left to settle on it.
            var cmdUpdateRozrachunkiIdxD = conn.CreateCommand();
            cmdUpdateRozrachunkiIdxD.Transaction = trans;
            cmdUpdateRozrachunkiIdxD.CommandType = CommandType.Text;
            cmdUpdateRozrachunkiIdxD.CommandText = @"
UPDATE
    RozrachunkiIdx 
WITH(ROWLOCK)
SET 
    DataPierwszego = @DataPierwszego,
	DataRozliczenia = @DataRozliczenia,
    KwotaRozliczonaValue = @KwotaRozliczonaValue,
    DoRozliczeniaValue = @DoRozliczeniaValue
WHERE
    (Dokument = @Dokument)
AND
    (DokumentType = @DokumentType)
";
            cmdUpdateRozrachunkiIdxD.AddParameterWithValue("@DataPierwszego", t.TransactionBookingDate.Date);
            cmdUpdateRozrachunkiIdxD.AddParameterWithValue("@DataRozliczenia", t.TransactionBookingDate.Date);
            cmdUpdateRozrachunkiIdxD.AddParameterWithValue("@KwotaRozliczonaValue", Math.Abs(t.TransactionAmount));
            cmdUpdateRozrachunkiIdxD.AddParameterWithValue("@DoRozliczeniaValue", 0.0M);
            cmdUpdateRozrachunkiIdxD.AddParameterWithValue("@Dokument", platnoscId);
            cmdUpdateRozrachunkiIdxD.AddParameterWithValue("@DokumentType", "Platnosci");
            cmdUpdateRozrachunkiIdxD.ExecuteNonQuery();


            // NumeryDokumentow receives the matched document number, or an empty string on the
            // amount-only path.
            var cmdUpdateZaplaty = conn.CreateCommand();
            cmdUpdateZaplaty.Transaction = trans;
            cmdUpdateZaplaty.CommandType = CommandType.Text;
            cmdUpdateZaplaty.CommandText = @"
UPDATE
    Zaplaty 
WITH(ROWLOCK)
SET 
	DataRozliczenia = @DataRozliczenia,
    KwotaRozliczonaValue = @KwotaRozliczonaValue,
	NumeryDokumentow = @NumeryDokumentow
WHERE
    ID=@ID
";
            cmdUpdateZaplaty.AddParameterWithValue("@DataRozliczenia", t.TransactionBookingDate.Date);
            cmdUpdateZaplaty.AddParameterWithValue("@KwotaRozliczonaValue", Math.Abs(t.TransactionAmount));
            cmdUpdateZaplaty.AddParameterWithValue("@NumeryDokumentow", numerDokumentu);
            cmdUpdateZaplaty.AddParameterWithValue("@ID", zaplataId);
            cmdUpdateZaplaty.ExecuteNonQuery();


            // The same index update as above, applied this time to the Zaplaty row identified by
            // zaplataId.
            var cmdUpdateRozrachunkiIdxZ = conn.CreateCommand();
            cmdUpdateRozrachunkiIdxZ.Transaction = trans;
            cmdUpdateRozrachunkiIdxZ.CommandType = CommandType.Text;
            cmdUpdateRozrachunkiIdxZ.CommandText = @"
UPDATE
    RozrachunkiIdx 
WITH(ROWLOCK)
SET 
    DataPierwszego = @DataPierwszego,
	DataRozliczenia = @DataRozliczenia,
    KwotaRozliczonaValue = @KwotaRozliczonaValue,
    DoRozliczeniaValue = @DoRozliczeniaValue
WHERE
    (Dokument = @Dokument)
AND
    (DokumentType = @DokumentType)

";
            cmdUpdateRozrachunkiIdxZ.AddParameterWithValue("@DataPierwszego", t.TransactionBookingDate.Date);
            cmdUpdateRozrachunkiIdxZ.AddParameterWithValue("@DataRozliczenia", t.TransactionBookingDate.Date);
            cmdUpdateRozrachunkiIdxZ.AddParameterWithValue("@KwotaRozliczonaValue", Math.Abs(t.TransactionAmount));
            cmdUpdateRozrachunkiIdxZ.AddParameterWithValue("@DoRozliczeniaValue", 0.0M);
            cmdUpdateRozrachunkiIdxZ.AddParameterWithValue("@Dokument", zaplataId);
            cmdUpdateRozrachunkiIdxZ.AddParameterWithValue("@DokumentType", "Zaplaty");
            cmdUpdateRozrachunkiIdxZ.ExecuteNonQuery();


            // Inserts the row that links document and payment. DataKsi, both interest-limit dates
            // and the RK fields are fixed literals in the SQL; only the parameters below vary.
            var cmdInsertRozliczeniaSP = conn.CreateCommand();
            cmdInsertRozliczeniaSP.Transaction = trans;
            cmdInsertRozliczeniaSP.CommandType = CommandType.Text;
            cmdInsertRozliczeniaSP.CommandText = @"
INSERT INTO
    RozliczeniaSP WITH(ROWLOCK)
(
    [Podmiot],[PodmiotType],[Bufor],[Data],[DataKsi],[Zwloka],[StanNoty],
	[Dokument],[DokumentType],[KwotaDokumentuValue],[KwotaDokumentuSymbol],
	[Zaplata],[ZaplataType],[KwotaZaplatyValue],[KwotaZaplatySymbol],
	[DataOgraniczeniaNaliczaniaOdsetek],[DataOgraniczeniaNaliczaniaOdsetekOd],[StatusRK],[TypRK],[KwotaRKValue],[KwotaRKSymbol],[EwidencjaRK],
    [Guid]
)
VALUES 
(
    @Podmiot,@PodmiotType,@Bufor,@Data,'2099-12-31 00:00:00',@Zwloka,@StanNoty,
    @Dokument,N'Platnosci',@KwotaDokumentuValue,@KwotaDokumentuSymbol,
    @Zaplata,N'Zaplaty',@KwotaZaplatyValue,@KwotaZaplatySymbol,
    '1900-01-01 00:00:00','1900-01-01 00:00:00',0,0,0,'PLN',NULL,
    @Guid
);


EXECUTE CloseSession;
";
            cmdInsertRozliczeniaSP.AddParameterWithValue("@Podmiot", podmiotId);
            cmdInsertRozliczeniaSP.AddParameterWithValue("@PodmiotType", GetPodmiotTypString(podmiotTyp));
            cmdInsertRozliczeniaSP.AddParameterWithValue("@Bufor", 1);
            cmdInsertRozliczeniaSP.AddParameterWithValue("@Data", t.TransactionBookingDate.Date);
            cmdInsertRozliczeniaSP.AddParameterWithValue("@Zwloka", 0);
            cmdInsertRozliczeniaSP.AddParameterWithValue("@StanNoty", 1);
            cmdInsertRozliczeniaSP.AddParameterWithValue("@Dokument", platnoscId);
            cmdInsertRozliczeniaSP.AddParameterWithValue("@KwotaDokumentuValue", Math.Abs(t.TransactionAmount));
            // Both currency symbols come from _a.AccountCurrency converted to upper case.
            cmdInsertRozliczeniaSP.AddParameterWithValue("@KwotaDokumentuSymbol", _a.AccountCurrency.ToUpper());
            cmdInsertRozliczeniaSP.AddParameterWithValue("@Zaplata", zaplataId);
            cmdInsertRozliczeniaSP.AddParameterWithValue("@KwotaZaplatyValue", Math.Abs(t.TransactionAmount));
            cmdInsertRozliczeniaSP.AddParameterWithValue("@KwotaZaplatySymbol", _a.AccountCurrency.ToUpper());
            // A new Guid is generated for each inserted row.
            cmdInsertRozliczeniaSP.AddParameterWithValue("@Guid", Guid.NewGuid());
            cmdInsertRozliczeniaSP.ExecuteNonQuery();

            return true;
        }

        /// <summary>
        /// Recomputes the four totals of one RaportyESP row from its Zaplaty rows, split by
        /// Kierunek 1 and 2. COALESCE makes a report with no payments get 0 instead of NULL. No
        /// Transaction is assigned, so the caller runs it only after the item's transaction has
        /// committed.
        /// </summary>
        void UpdateRaportSalda(DbConnection conn, int raportId)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
UPDATE RaportyESP
SET     
WplatyValue = (SELECT COALESCE(sum(z.KwotaValue),0)
  FROM Zaplaty z
  WHERE (z.Raport = @Id) AND (z.Kierunek = 1)),
GotowkaWplatyValue = (SELECT COALESCE(sum(z.KwotaValue),0)
  FROM Zaplaty z
  WHERE (z.Raport = @Id) AND (z.Kierunek = 1)),
WyplatyValue = (SELECT COALESCE(sum(z.KwotaValue),0)
  FROM Zaplaty z
  WHERE (z.Raport = @Id) AND (z.Kierunek = 2)),
GotowkaWyplatyValue = (SELECT COALESCE(sum(z.KwotaValue),0)
  FROM Zaplaty z
  WHERE (z.Raport = @Id) AND (z.Kierunek = 2))

WHERE ID = @Id;

";
            cmd.AddParameterWithValue("@Id", raportId);
            cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// Returns the Value column of the SystemInfos row with Ident 1. It returns an empty string
        /// when the result is null or not a string.
        /// </summary>
        string GetDBVersion(DbConnection conn)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT 
    Value 
FROM 
    SystemInfos 
WHERE 
    Ident = 1;
";
            return cmd.ExecuteScalar() as string ?? "";
        }
        #endregion

        /// <summary>
        /// Uses separate connections for the version check and for the export. Each queued item is
        /// committed on its own, so items saved before a failure stay saved and dequeued.
        /// </summary>
        protected override void PerformSendNotifyImplementation()
        {
            int DBVersion = 0;

            #region box detect version of enova365 database
            {
                using (DbConnection dbConnVerison = GetConnection())
                {
                    dbConnVerison.Open();
                    // Substring throws when the text is shorter than six characters, including the
                    // empty string, and int.Parse throws on non-digits. For example, text starting
                    // with "250601" gives 250601, which selects the newest branch below.
                    DBVersion = int.Parse(GetDBVersion(dbConnVerison).Substring(0, 6)); // tylko pierwsze 6 znaków, po kropce jest oznaczenie wewnętrzne
                    // Versions above 261001 are rejected before any data is written.
                    if (DBVersion > 261001)
                        ThrowUnknownDatabaseVersion(DBVersion.ToString());
                    
                }
            }
            #endregion
            #region db operations
            using (DbConnection dbConn = GetConnection())
            {
                dbConn.Open();

                #region Id of external bank statement book 
                // The statement book id is read in its own short transaction, committed before the
                // loop starts.
                DbTransaction transId = dbConn.BeginTransaction();

                // Pobranie identyfikatora dziennika ewidencji do wprowadzenia nowych rekordów
                int ewidencjaSPId = GetEwidencjaSPId(dbConn, transId);

                transId.Commit();
                #endregion
                #region RaportESP and Operation adding

                DbTransaction dbTrans = null;
                // Counts committed items for the final notification.
                int counter = 0;
                // Each item is only peeked at. It is dequeued once its commit succeeds, so a failed
                // item stays at the head of the queue for the next run.
                while (queue.Count > 0)
                {
                    #region Bank statement date and number calculation
                    ITransaction.ITransaction t = queue.Peek();
                    // Defaults to today. A daily statement with ImportOnTransactionDate uses the
                    // booking date. A monthly statement uses the last day of the booking month, so
                    // a booking in February of a leap year gives day 29. Any other
                    // BankStatementType keeps today.
                    DateTime raportEspData = DateTime.Today;

                    if (NotifySettings.BankStatementType == 0) // Dzienny
                    {
                        if (NotifySettings.ImportOnTransactionDate)
                            raportEspData = t.TransactionBookingDate.Date;
                    }
                    else
                        if (NotifySettings.BankStatementType == 1) // Miesięczny 
                    {
                        int daysInMonth = DateTime.DaysInMonth(t.TransactionBookingDate.Year, t.TransactionBookingDate.Month);
                        raportEspData = new DateTime(t.TransactionBookingDate.Year, t.TransactionBookingDate.Month, daysInMonth);
                    }


                    // The statement number is derived from the chosen report date and the
                    // BankStatementNumber setting.
                    string raportEspNumer = FormatujNumerWyciagu(raportEspData, NotifySettings.BankStatementNumber);

                    #endregion
                    // Declared outside the try so the balance update after it can reach the id.
                    int? raportEspId = null;
                    try
                    {
                        dbTrans = dbConn.BeginTransaction();
                        bool czyTransakcjaRozliczona = false;
                        #region find or inset bank statement (RaportESP)

                        // The lookup can return a number other than the one requested, and that
                        // returned number is what the insert receives.
                        string raportEspNumerOut = raportEspNumer;

                        // Dispatch by version. 250601 and up uses the V2506 lookup. 230400 and up
                        // uses the V11_V25 lookup with the latest insert. 201200 and up uses the
                        // V22 insert. 191200 and up uses the V19 insert. 110000 and up uses the
                        // V11 pair. Anything lower throws. The V19 and V11 inserts do not report
                        // settlement, so czyTransakcjaRozliczona stays false for them.
                        if (DBVersion >= 250601)
                        {
                            raportEspId = GetRaportESPIdV2506Latest(dbConn, dbTrans, ewidencjaSPId, raportEspData, raportEspNumer, out raportEspNumerOut);
                            InsertZaplataVLatest(dbConn, dbTrans, ewidencjaSPId, raportEspId.Value, raportEspNumerOut, t, out czyTransakcjaRozliczona);
                        }
                        else
                        if (DBVersion >= 230400)
                        {
                            raportEspId = GetRaportESPIdV11_V25(dbConn, dbTrans, ewidencjaSPId, raportEspData, raportEspNumer, out raportEspNumerOut);
                            InsertZaplataVLatest(dbConn, dbTrans, ewidencjaSPId, raportEspId.Value, raportEspNumerOut, t, out czyTransakcjaRozliczona);
                        }
                        else
                        if (DBVersion >= 201200)
                        {
                            raportEspId = GetRaportESPIdV11_V25(dbConn, dbTrans, ewidencjaSPId, raportEspData, raportEspNumer, out raportEspNumerOut);
                            InsertZaplataV22(dbConn, dbTrans, ewidencjaSPId, raportEspId.Value, raportEspNumerOut, t, out czyTransakcjaRozliczona);
                        }
                        else
                            if (DBVersion >= 191200)
                        {
                            raportEspId = GetRaportESPIdV11_V25(dbConn, dbTrans, ewidencjaSPId, raportEspData, raportEspNumer, out raportEspNumerOut);
                            InsertZaplataV19(dbConn, dbTrans, ewidencjaSPId, raportEspId.Value, raportEspNumerOut, t);
                        }
                        else
                            if (DBVersion >= 110000)
                        {
                            raportEspId = GetRaportESPIdV11(dbConn, dbTrans, ewidencjaSPId, raportEspData, raportEspNumer, out raportEspNumerOut);
                            InsertZaplataV11(dbConn, dbTrans, ewidencjaSPId, raportEspId.Value, raportEspNumerOut, t);
                        }
                        else
                        {
                            throw new Exception(string.Format("Nieobsługiwana wersja bazy danych: {0}.", DBVersion));
                        }
                        #endregion

                        // The commit comes before Dequeue, so an item leaves the queue only after
                        // its data is saved. Setting dbTrans to null stops the catch from rolling
                        // back a committed transaction.
                        dbTrans.Commit();
                        dbTrans = null;
                        #region update transaction status and queue
                        queue.Dequeue();
                        counter++;
                        // The settled status is used only when the payment was settled and the
                        // setting is not empty; otherwise the after-import status is used. The
                        // group is the same in both cases. If this update throws, the item is
                        // already committed and dequeued.
                        if (czyTransakcjaRozliczona && !string.IsNullOrEmpty(NotifySettings.AssignStatusNameDlaRozliczonych))
                        {
                            UpdateTransactionGroupAndStatusAndNote(t, NotifySettings.AssignStatusNameDlaRozliczonych,
                                    NotifySettings.AssignGroupNameAfterImport);
                        }
                        else
                        {
                            UpdateTransactionGroupAndStatusAndNote(t, NotifySettings.AssignStatusNameAfterImport,
                                    NotifySettings.AssignGroupNameAfterImport);
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        if (dbTrans != null)
                        {
                            dbTrans.Rollback();
                        }
                        // Rethrowing ends the loop. Remaining items stay queued, and no completion
                        // notification is posted.
                        throw;
                    }

                    #region update RaportESP balance

                    // A failure while recalculating totals is passed to
                    // HandleUpdateStatementSummaryException instead of stopping the loop, because
                    // the payment is already committed.
                    if (raportEspId.HasValue)
                    {
                        try
                        {
                            UpdateRaportSalda(dbConn, raportEspId.Value);

                        }
                        catch (Exception ex)
                        {
                            HandleUpdateStatementSummaryException(ex);
                        }
                    }

                    #endregion

                }

                #endregion

                // After a normal finish the loop has emptied the queue, so the remaining count
                // shown is 0.
                OnPostToastNotification(new PostToastNotificationEventArgs("", "", null)
                {
                    Title = GateName,
                    Message = string.Format("Eksport zakończony.\r\nIlość zapisanych operacji: {0}.\r\nW kolejce: {1}.",
                        counter, queue.Count)
                });
            }
            #endregion

        }

        #region INotify Members

        /// <summary>
        /// Explicit interface events that forward subscriptions to the base class events of the
        /// same name.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add { base.ExceptionOccurred += value; }
            remove { base.ExceptionOccurred -= value; }
        }
        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add { base.PostToastNotification += value; }
            remove { base.PostToastNotification -= value; }
        }

        #endregion

    }

}
