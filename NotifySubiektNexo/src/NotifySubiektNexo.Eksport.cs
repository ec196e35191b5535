/*
 * Exports queued bank transactions into an accounting database on SQL Server and, through
 * RozliczDokument, writes settlement records that pair a bank operation's receivable with a
 * document's. PerformSendNotifyImplementation opens one connection and runs a short setup
 * transaction that reads the database instance, the schema version string and the target account
 * id. It then drains `queue` one item at a time, each in its own SQL transaction, and picks the
 * statement-lookup and insert helpers by the version prefix. After each commit it sets the item's
 * status and group, dequeues it, and recomputes the statement's balances and totals with
 * UpdateWyciagSumy outside any transaction.
 */
using INotify.Events;
using INotify.StatementExportNotify;
using ITransaction;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace dorvaRel
{
    public partial class NotifySubiektNexo : StatementExportNotifyBase, INotify.INotify4, INotify.INotify3, INotify.INotify2, INotify.INotify
    {
        /// <summary>
        /// Each member has an explicit value, so reordering or adding members does not change the
        /// number any existing member maps to.
        /// </summary>
        public enum RodzajOperacji
        {
            Przelew = 3,
            Pozostale = 6,
            PlatnoscPodzielona = 8
        }

        private enum RodzajKontaktu
        {
            telefon = 1,
            fax = 2,
            email = 3,
            strona_internetowa = 4,
            GG = 5,
            skype = 6
        }

        /// <summary>
        /// Values skip 3 to 5 on purpose of matching stored codes, so a new member needs its value
        /// set explicitly rather than by position.
        /// </summary>
        private enum StatusKsiegowy
        {
            Brak = 0,
            Nieopisany = 1,
            Opisany = 2,
            NiePodlegaKsiegowaniu = 6
        }

        private enum PodTypPodmiotu
        {
            Wspolnik = 0,
            Pracownik = 1,
            OsobaFizyczna_PrzedstawicielHandlowy = 3,
            ZUS = 4,
            OrganPodatkowy = 5,
            FunduszPromocji = 6,
            Firma = 7,
            InstytucjaFinansowa = 8,
            PodmiotCesyjny = 9,
            InnaInstytucja = 10,
            MojaFirma = 11,
            Komornik = 12
        }

        private enum TrybObslugiKsiegowej
        {
            Brak = 1,
            Pelny = 3
        }

        private enum TrybObslugiKsiegowejTypDokumentu
        {
            OperacjaBankowaWplata = 5,
            OperacjaBankowaWyplata = 6,
            WyciagBankowy = 7
        }

        /// <summary>
        /// Settles a bank operation's receivable (rozrachunekOperacjiBankowejId) against a
        /// document's (rozrachunekId) for the full absolute amount of t. It runs inside the
        /// caller's transaction, in a fixed order: zero both receivables and their schedule rows,
        /// find the operator, insert an entity header, insert a session that uses the header id,
        /// insert a settlement that uses the session id, then insert a 1:1 rate row and two
        /// settlement items that use the settlement id. Each later insert needs the identity
        /// returned by the earlier one. The only return value is true; any failure surfaces as an
        /// exception for the caller to roll back.
        /// </summary>
        private bool RozliczDokument(SqlConnection conn, SqlTransaction trans, int rozrachunekOperacjiBankowejId, Guid walutaId, ITransaction.ITransaction t, int podmiotId, int rozrachunekId, string nrDokumentu)
        {
            // Only the magnitude is stored as an amount, and the sign of t.TransactionAmount
            // chooses the direction. For example, -150.00 is written as 150.00 and treated as an
            // outgoing payment, while 0 counts as incoming.
            decimal transactionAmount = Math.Abs(t.TransactionAmount);

            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            // The settlement date is the later DataDokumentuZrodlowego of the two receivables.
            // Only rows whose remaining and unsettled amounts both equal @kwota exactly are
            // zeroed. A row holding any other amount is left as it is without an error, and the
            // inserts below still run.
            cmd.CommandText = @"

DECLARE @dataOstatniegoRozliczenia datetime2
SELECT @dataOstatniegoRozliczenia = (SELECT Max(DataDokumentuZrodlowego) FROM [ModelDanychContainer].[Rozrachunki] WHERE [Id] IN (@rozrachunekId, @rozrachunekOperacjiBankowejId))

UPDATE 
    [ModelDanychContainer].[Rozrachunki]
SET
    [KwotaPozostala] = 0, 
    [KwotaNierozliczona] = 0, 
    [DataOstatniegoRozliczenia] = @dataOstatniegoRozliczenia
WHERE 
    ([KwotaPozostala] = @kwota) AND
    ([KwotaNierozliczona] = @kwota) AND
    ([Id] IN (@rozrachunekId, @rozrachunekOperacjiBankowejId)) 

UPDATE 
    [ModelDanychContainer].[PozycjeHarmonogramowRozrachunkow]
SET
    [KwotaPozostala] = 0, 
    [KwotaNierozliczona] = 0, 
    [DataOstatniegoRozliczenia] = @dataOstatniegoRozliczenia
WHERE 
    ([KwotaPozostala] = @kwota) AND
    ([KwotaNierozliczona] = @kwota) AND
    ([Rozrachunek_Id] IN (@rozrachunekId, @rozrachunekOperacjiBankowejId)) 

";

            cmd.Parameters.AddWithValue("@kwota", transactionAmount);
            cmd.Parameters.AddWithValue("@rozrachunekId", rozrachunekId);
            cmd.Parameters.AddWithValue("@rozrachunekOperacjiBankowejId", rozrachunekOperacjiBankowejId);
            cmd.ExecuteNonQuery();

            string operatorName = NotifySettings.OperatorNazwa;

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;

            cmd.CommandText = @"
SELECT 
    Id 
FROM 
    [ModelDanychContainer].[Uzytkownicy]
WHERE 
    [Nazwa] = @Nazwa
";
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@Nazwa", operatorName);
            // ExecuteScalar yields null when no user has this name, and the nullable cast turns
            // that into a null operatorId.
            Guid? operatorId = (Guid?)cmd.ExecuteScalar();

            // Throwing here stops the method before any session rows are written, and the caller
            // rolls back the zeroing done above.
            if (operatorId == null)
            {
                throw new Exception(string.Format("Nie znaleziono operatora o nazwie {0} w tabeli [Uzytkownicy] kolumna [Nazwa]", operatorName));
            }

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            // The created, changed and owner fields all receive the same operator and time, and
            // the deleted and supervisor fields stay null. The trailing SELECT returns the new
            // identity only when the insert affected a row.
            cmd.CommandText = @"
insert [ModelDanychContainer].[NaglowkiEncji](
[Usunieto], [UsunietoOperatorId], [UsunietoOperatorNazwa], [UsunietoSupervisorId], [UsunietoSupervisorNazwa], 
[Utworzono], [UtworzonoOperatorId], [UtworzonoOperatorNazwa], 
[UtworzonoSupervisorId], [UtworzonoSupervisorNazwa], 
[WlascicielId], [WlascicielNazwa], 
[Zmieniono], [ZmienionoOperatorId], [ZmienionoOperatorNazwa], 
[ZmienionoSupervisorId], [ZmienionoSupervisorNazwa])
values (null, null, null, null, null, @0, @1, @2, null, null, @3, @4, @5, @6, @7, null, null)

select [Id]
from [ModelDanychContainer].[NaglowkiEncji]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";

            // The local clock reading is labelled as UTC without conversion, so the DateTimeOffset
            // carries offset zero together with the local wall-clock value.
            DateTimeOffset createTime = DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Utc);

            cmd.Parameters.AddWithValue("@0", createTime);
            cmd.Parameters.AddWithValue("@1", operatorId);
            cmd.Parameters.AddWithValue("@2", operatorName);
            cmd.Parameters.AddWithValue("@3", operatorId);
            cmd.Parameters.AddWithValue("@4", operatorName);
            cmd.Parameters.AddWithValue("@5", createTime);
            cmd.Parameters.AddWithValue("@6", operatorId);
            cmd.Parameters.AddWithValue("@7", operatorName);

            int naglowekEncji = (int)cmd.ExecuteScalar();

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
INSERT [ModelDanychContainer].[SesjeRozliczeniowe]
([Status], [Data], [Opis], [Typ], [Kwota], [ProgramZrodlowy], [RozliczaneDokumenty], [Waluta_Id], [Podmiot_Id], [Kompensata_Id], [Naglowek_Id], [FlagaWlasna_Id], [FlagHeader_Id])
VALUES 
(@Status, @Data, @Opis, @Typ, @Kwota, @ProgramZrodlowy, @RozliczaneDokumenty, @Waluta_Id, @Podmiot_Id, null, @Naglowek_Id, null, null)

select [Id]
from [ModelDanychContainer].[SesjeRozliczeniowe]
where @@ROWCOUNT > 0 and [Id] = scope_identity()

";

            cmd.Parameters.AddWithValue("@Status", 0);
            cmd.Parameters.AddWithValue("@Data", DateTime.Today);
            cmd.Parameters.AddWithValue("@Opis", "");
            cmd.Parameters.AddWithValue("@Typ", 0);
            cmd.Parameters.AddWithValue("@Kwota", transactionAmount);
            // Stored as the configured import program value plus one.
            cmd.Parameters.AddWithValue("@ProgramZrodlowy", NotifySettings.ImportProgram + 1);
            // The description lists the document first for incoming money and the bank side first
            // for outgoing. An amount of 200 gives "<nrDokumentu>, Wpłata bankowa", and -200 gives
            // "Wypłata bankowa, <nrDokumentu>".
            if (t.TransactionAmount >= 0)
            {
                cmd.Parameters.AddWithValue("@RozliczaneDokumenty", nrDokumentu + ", Wpłata bankowa");
            }
            else
            {
                cmd.Parameters.AddWithValue("@RozliczaneDokumenty", "Wypłata bankowa, " + nrDokumentu);
            }
            cmd.Parameters.AddWithValue("@Waluta_Id", walutaId);
            cmd.Parameters.AddWithValue("@Podmiot_Id", podmiotId);
            cmd.Parameters.AddWithValue("@Naglowek_Id", naglowekEncji);

            int sesjaRozliczeniowaId = (int)cmd.ExecuteScalar();

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            // Recomputes the same maximum date as the first statement, so the settlement date
            // matches the DataOstatniegoRozliczenia written there.
            cmd.CommandText = @"
DECLARE @dataOstatniegoRozliczenia datetime2
SELECT @dataOstatniegoRozliczenia = (SELECT Max(DataDokumentuZrodlowego) FROM [ModelDanychContainer].[Rozrachunki] WHERE [Id] IN (@rozrachunekId, @rozrachunekOperacjiBankowejId))

insert [ModelDanychContainer].[Rozliczenia]
([DataRozliczenia], [TypPrzeliczaniaZmianaKwoty], [TypPrzeliczaniaZmianaKursu], [RodzajRozliczenia], [BrakNienaliczonychRoznicKursowych], [Sesja_Id], [FlagaWlasna_Id], [FlagHeader_Id])
values 
(@dataOstatniegoRozliczenia, @TypPrzeliczaniaZmianaKwoty, @TypPrzeliczaniaZmianaKursu, @RodzajRozliczenia, @BrakNienaliczonychRoznicKursowych, @Sesja_Id, null, null)

select [Id]
from [ModelDanychContainer].[Rozliczenia]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
            cmd.Parameters.AddWithValue("@rozrachunekId", rozrachunekId);
            cmd.Parameters.AddWithValue("@rozrachunekOperacjiBankowejId", rozrachunekOperacjiBankowejId); 
            cmd.Parameters.AddWithValue("@TypPrzeliczaniaZmianaKwoty", 0);
            cmd.Parameters.AddWithValue("@TypPrzeliczaniaZmianaKursu", 0);
            cmd.Parameters.AddWithValue("@RodzajRozliczenia", 0);
            // The flag is 1 only when _a.AccountCurrency upper-cased equals PLN. For example,
            // "pln" gives 1 and "EUR" gives 0.
            cmd.Parameters.AddWithValue("@BrakNienaliczonychRoznicKursowych", _a.AccountCurrency.ToUpper() == "PLN" ? 1 : 0);
            cmd.Parameters.AddWithValue("@Sesja_Id", sesjaRozliczeniowaId);

            int rozliczenieId = (int)cmd.ExecuteScalar();

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
insert [ModelDanychContainer].[KursyWalutRozrachunkow]
([Kurs], [LiczbaJednostek], [WalutaBazowa_Id], [WalutaPrzeliczana_Id], [PozycjaZTabeliKursow_Id], [RozliczenieSesji_Id], [RozliczenieSesjiKursemPosrednim_Id])
values (@Kurs, @LiczbaJednostek, @WalutaBazowa_Id, @WalutaPrzeliczana_Id, null, @RozliczenieSesji_Id, null)

select [Id]
from [ModelDanychContainer].[KursyWalutRozrachunkow]
where @@ROWCOUNT > 0 and [Id] = scope_identity()
";
            // The rate is 1.0 per one unit with the same currency on both sides, so amounts are
            // recorded without conversion.
            cmd.Parameters.AddWithValue("@Kurs", 1.0m);
            cmd.Parameters.AddWithValue("@LiczbaJednostek", 1);
            cmd.Parameters.AddWithValue("@WalutaBazowa_Id", walutaId);
            cmd.Parameters.AddWithValue("@WalutaPrzeliczana_Id", walutaId);
            cmd.Parameters.AddWithValue("@RozliczenieSesji_Id", rozliczenieId);

            int kursWalutyId = (int)cmd.ExecuteScalar();

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            // Two items are written per settlement, one for each receivable, with opposite Typ
            // values. An incoming amount gives the document side Typ 0 and the bank side Typ 1,
            // and an outgoing amount swaps them. The subquery must find exactly one schedule row
            // per receivable, because SQL Server raises an error when a scalar subquery returns
            // more than one row.
            cmd.CommandText = @"
insert [ModelDanychContainer].[PozycjeRozliczen]
([Kwota], [Typ], [KorektaVATNiezaplaconegoDokumentuId], [PonowneNaliczenieVATNiezaplaconegoDokumentuId], [Rozliczenie_Id], [PozycjaHarmonogramuRozrachunku_Id])
values (@Kwota, @Typ, null, null, @Rozliczenie_Id, (SELECT Id FROM [ModelDanychContainer].[PozycjeHarmonogramowRozrachunkow] WHERE [Rozrachunek_Id] = @rozrachunekId) )

select [Id]
from [ModelDanychContainer].[PozycjeRozliczen]
where @@ROWCOUNT > 0 and [Id] = scope_identity()";

            cmd.Parameters.AddWithValue("@Kwota", transactionAmount);
            cmd.Parameters.AddWithValue("@Typ", t.TransactionAmount >= 0 ? 0 : 1);
            cmd.Parameters.AddWithValue("@Rozliczenie_Id", rozliczenieId);
            cmd.Parameters.AddWithValue("@rozrachunekId", rozrachunekId);

            // The selected id is discarded because nothing refers to the items afterwards.
            cmd.ExecuteNonQuery();

            cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
insert [ModelDanychContainer].[PozycjeRozliczen]
([Kwota], [Typ], [KorektaVATNiezaplaconegoDokumentuId], [PonowneNaliczenieVATNiezaplaconegoDokumentuId], [Rozliczenie_Id], [PozycjaHarmonogramuRozrachunku_Id])
values (@Kwota, @Typ, null, null, @Rozliczenie_Id, (SELECT Id FROM [ModelDanychContainer].[PozycjeHarmonogramowRozrachunkow] WHERE [Rozrachunek_Id] = @rozrachunekId) )

select [Id]
from [ModelDanychContainer].[PozycjeRozliczen]
where @@ROWCOUNT > 0 and [Id] = scope_identity()";

            cmd.Parameters.AddWithValue("@Kwota", transactionAmount);
            cmd.Parameters.AddWithValue("@Typ", t.TransactionAmount >= 0 ? 1 : 0);
            cmd.Parameters.AddWithValue("@Rozliczenie_Id", rozliczenieId);
            // The same SQL text is reused, so @rozrachunekId is bound to the bank operation's
            // receivable for this second item.
            cmd.Parameters.AddWithValue("@rozrachunekId", rozrachunekOperacjiBankowejId);

            cmd.ExecuteNonQuery();

            return true;
        }

        /// <summary>
        /// Looks up an accounting category by exact name within the instance held in _instancjaId.
        /// The `as Guid?` conversion turns both a missing row and a database NULL into null instead
        /// of throwing.
        /// </summary>
        private Guid? GetKategoriaId(SqlConnection conn, SqlTransaction trans, string kategoriaNazwa)
        {
            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT [Id]
  FROM [ModelDanychContainer].[KategorieKsiegowe]
  WHERE 
  ([Nazwa] = @Nazwa) AND
  ([Instancja_Id] = @Instancja_Id)
";
            cmd.Parameters.AddWithValue("@Nazwa", kategoriaNazwa);
            cmd.Parameters.AddWithValue("@Instancja_Id", _instancjaId);
            return cmd.ExecuteScalar() as Guid?;
        }
        /// <summary>
        /// Recomputes a statement's opening and closing balances and its credit and debit totals
        /// from its positions, ordered by LiczbaPorzadkowa. The opening balance is the first
        /// position's balance after the operation minus that operation's signed amount: a balance
        /// of 1,000 after an inflow of 200 gives 800, and after an outflow of 200 gives 1,200. The
        /// command sets no transaction, so it has to run when none is pending on conn, as it is
        /// after each commit.
        /// </summary>
        private void UpdateWyciagSumy(SqlConnection conn, int wyciagId)
        {
            SqlCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            // The credit and debit totals fall back to 0 when the statement has no positions of
            // that direction.
            cmd.CommandText =
    @"
UPDATE 
    [ModelDanychContainer].[Wyciagi] 
SET     
      [SaldoPoczatkowe] = (
	  SELECT TOP 1 pw.SaldoPoOperacji  - IIF(pf.Wplyw = 1, pf.Kwota, pf.Kwota * -1)
  FROM [ModelDanychContainer].[PrzeplywyFinansowe_OperacjaBankowa] ob
  JOIN [ModelDanychContainer].[PozycjeWyciagu] pw
  ON (ob.Id = pw.[Operacja_Id]) AND (pw.Wyciag_Id = @Id)
  JOIN [ModelDanychContainer].[PrzeplywyFinansowe] pf
  ON (pf.Id = ob.Id) ORDER BY pw.[LiczbaPorzadkowa] ASC
  ),
[SaldoKoncowe] = (
SELECT TOP 1 ISNULL(pw.SaldoPoOperacji,0)
  FROM [ModelDanychContainer].[PrzeplywyFinansowe_OperacjaBankowa] ob
  JOIN [ModelDanychContainer].[PozycjeWyciagu] pw
  ON (ob.Id = pw.[Operacja_Id]) AND (pw.Wyciag_Id = @Id)
  JOIN [ModelDanychContainer].[PrzeplywyFinansowe] pf
  ON (pf.Id = ob.Id) ORDER BY pw.[LiczbaPorzadkowa] DESC
),
[SumaUznan] = (SELECT ISNULL(sum(pf.kwota),0)
  FROM [ModelDanychContainer].[PrzeplywyFinansowe_OperacjaBankowa] ob
  JOIN [ModelDanychContainer].[PozycjeWyciagu] pz
  ON (ob.Id = pz.[Operacja_Id]) AND (pz.Wyciag_Id = @Id)
  JOIN [ModelDanychContainer].[PrzeplywyFinansowe] pf
  ON (pf.Id = ob.Id) AND (pf.Wplyw = 1)),
[SumaObciazen] = (SELECT ISNULL(sum(pf.kwota),0)
  FROM [ModelDanychContainer].[PrzeplywyFinansowe_OperacjaBankowa] ob
  JOIN [ModelDanychContainer].[PozycjeWyciagu] pz
  ON (ob.Id = pz.[Operacja_Id]) AND (pz.Wyciag_Id = @Id)
  JOIN [ModelDanychContainer].[PrzeplywyFinansowe] pf
  ON (pf.Id = ob.Id) AND (pf.Wplyw = 0))

WHERE 
    Id = @Id


";
            cmd.Parameters.AddWithValue("@Id", wyciagId);
            cmd.ExecuteNonQuery();
        }

        protected override void PerformSendNotifyImplementation()
        {
            // One connection serves the setup, every queued item and every balance refresh.
            using (SqlConnection conn = new SqlConnection(GetConnectionString()))
            {
                conn.Open();

                // The actual value comes from the out parameter of GetInsertNexoRachId below.
                Guid instancjaBazyDanych = Guid.Empty;

                SqlTransaction sqlTransaction;

                // The setup lookups run in a transaction that is committed only when a matching
                // account is found. If the exception below is thrown instead, disposing the
                // connection in the using block ends the uncommitted transaction.
                sqlTransaction = conn.BeginTransaction();

                GetInstancjaBazyDanych(conn, sqlTransaction);

                string insertNexoDBVersion = GetInsertNexoDBVersion(conn, sqlTransaction);

                int? insertRachunekId = GetInsertNexoRachId(conn, sqlTransaction, out instancjaBazyDanych);

                // Without an account id no item can be written, so the whole run stops before
                // touching the queue.
                if (insertRachunekId == null)
                {
                    throw new Exception("Brak pasującej definicji aktywnego rachunku " + _a.AccountCurrency
                        + " o numerze " + NotifySettings.ImportAccountNo
                        + " w bazie programu Insert nexo.");
                }
               
                sqlTransaction.Commit();

                // Clearing the reference keeps the catch block below from rolling back this
                // already committed transaction when the next BeginTransaction fails.
                sqlTransaction = null;


                // Counts only the items actually written; items skipped by the init script are not
                // counted.
                int recordsCount = 0;

                // Items are peeked and removed only after success, so an item that fails stays at
                // the head of the queue. Its exception is rethrown, which ends the loop and leaves
                // that item and the rest queued for a later run.
                while (queue.Count > 0)
                {
                    ITransaction.ITransaction t = queue.Peek();

                    // Daily statements use today, or the booking date when
                    // ImportOnTransactionDate is set. Monthly statements use the last day of the
                    // booking month, so a booking in a 30-day month maps to day 30. Every other
                    // statement type uses today.
                    var operationDate = DateTime.Today;
                    if (NotifySettings.BankStatementType == (int)BankStatementType.Dzienny)
                    {
                        if(NotifySettings.ImportOnTransactionDate)
                        {
                            operationDate = t.TransactionBookingDate.Date;
                        }
                    }
                    else if (NotifySettings.BankStatementType == (int)BankStatementType.Miesieczny)
                    {
                        var lastDayOfTheMonth = DateTime.DaysInMonth(t.TransactionBookingDate.Year, t.TransactionBookingDate.Month);
                        operationDate = new DateTime(t.TransactionBookingDate.Year, t.TransactionBookingDate.Month, lastDayOfTheMonth);
                    }

                    bool execute = true;
                    // The optional user script is wrapped so that @Importuj starts at 1. The
                    // script can set it to 0 to skip the item, and a NULL result also counts as
                    // skip. It runs outside any transaction, with parameters built from t by
                    // CreateParamsForTransaction.
                    if (!string.IsNullOrEmpty(NotifySettings.ScriptSQLInit))
                    {
                        SqlCommand cmdCondition = conn.CreateCommand();
                        cmdCondition.CommandType = CommandType.Text;
                        cmdCondition.CommandText = @"
DECLARE @Importuj BIT;
SET @Importuj = 1;" + NotifySettings.ScriptSQLInit +
"SELECT COALESCE(@Importuj,0)";
                        CreateParamsForTransaction(cmdCondition, t);
                        execute = Convert.ToBoolean(cmdCondition.ExecuteScalar());
                    }

                    if (execute)
                    {
                        // Stays null unless a statement id is obtained, and the balance refresh
                        // after the try block runs only when it has a value.
                        int? sprzedazWyciagId;
                        sprzedazWyciagId = null;
                        try
                        {
                            sqlTransaction = conn.BeginTransaction();

                            int naglowekEncji;
                            // Set by the version-specific insert helper through its out parameter.
                            // It chooses which status name is applied after the commit.
                            bool Rozliczono = false;

                            // The schema version string selects the helper pair by prefix.
                            // Versions from 37.0 to 40.0 share the V13_40 statement lookup but use
                            // their own insert helper. The 13 to 36 ranges share both the V13_40
                            // lookup and AddInsertNexoTransactionV13. Supporting another schema
                            // version means adding its prefix to one of these lists; otherwise it
                            // reaches ThrowUnknownDatabaseVersion.
                            if (insertNexoDBVersion.StartsWith("52.0") || insertNexoDBVersion.StartsWith("53.0") || insertNexoDBVersion.StartsWith("54.0") || insertNexoDBVersion.StartsWith("55.0") ||
                                insertNexoDBVersion.StartsWith("56.0") || insertNexoDBVersion.StartsWith("57.0") || insertNexoDBVersion.StartsWith("58.0") || insertNexoDBVersion.StartsWith("59.0") ||
                                insertNexoDBVersion.StartsWith("59.1") || insertNexoDBVersion.StartsWith("59.2") || insertNexoDBVersion.StartsWith("60.0") || insertNexoDBVersion.StartsWith("60.1") ||
                                insertNexoDBVersion.StartsWith("61.0") || insertNexoDBVersion.StartsWith("61.1") || insertNexoDBVersion.StartsWith("62.0"))
                            {
                                sprzedazWyciagId = GetInsertNexoWyciagIdV52AndAbove(conn, sqlTransaction, insertRachunekId.Value, instancjaBazyDanych, out naglowekEncji, operationDate);
                                AddInsertNexoTransactionV52AndAbove(conn, sqlTransaction, insertRachunekId.Value, instancjaBazyDanych, naglowekEncji, sprzedazWyciagId.Value, t, out Rozliczono);
                            }
                            else if (insertNexoDBVersion.StartsWith("41.0") || insertNexoDBVersion.StartsWith("41.1") || insertNexoDBVersion.StartsWith("42.0") || insertNexoDBVersion.StartsWith("43.0") ||
                                insertNexoDBVersion.StartsWith("43.1") || insertNexoDBVersion.StartsWith("44.0") || insertNexoDBVersion.StartsWith("45.0") || insertNexoDBVersion.StartsWith("45.1") ||
                                insertNexoDBVersion.StartsWith("46.0") || insertNexoDBVersion.StartsWith("46.1") || insertNexoDBVersion.StartsWith("47.0") ||
                                insertNexoDBVersion.StartsWith("48.0") || insertNexoDBVersion.StartsWith("48.1") || insertNexoDBVersion.StartsWith("48.2") || insertNexoDBVersion.StartsWith("49.0") ||
                                insertNexoDBVersion.StartsWith("50.0") || insertNexoDBVersion.StartsWith("51.0"))
                            {
                                sprzedazWyciagId = GetInsertNexoWyciagIdV41_51(conn, sqlTransaction, insertRachunekId.Value, instancjaBazyDanych, out naglowekEncji, operationDate);
                                AddInsertNexoTransactionV41_51(conn, sqlTransaction, insertRachunekId.Value, instancjaBazyDanych, naglowekEncji, sprzedazWyciagId.Value, t, out Rozliczono);
                            }
                            else if (insertNexoDBVersion.StartsWith("37.0") || insertNexoDBVersion.StartsWith("37.1") || insertNexoDBVersion.StartsWith("38.0") || insertNexoDBVersion.StartsWith("39.0") ||
                                insertNexoDBVersion.StartsWith("39.1") || insertNexoDBVersion.StartsWith("39.2") || insertNexoDBVersion.StartsWith("40.0"))
                            {
                                sprzedazWyciagId = GetInsertNexoWyciagIdV13_40(conn, sqlTransaction, insertRachunekId.Value, instancjaBazyDanych, out naglowekEncji, operationDate);
                                AddInsertNexoTransactionV37_40(conn, sqlTransaction, insertRachunekId.Value, instancjaBazyDanych, naglowekEncji, sprzedazWyciagId.Value, t, out Rozliczono);
                            }
                            else if (insertNexoDBVersion.StartsWith("20.0") || insertNexoDBVersion.StartsWith("21.0") || insertNexoDBVersion.StartsWith("22.0") || insertNexoDBVersion.StartsWith("23.0") ||
                                insertNexoDBVersion.StartsWith("24.0") || insertNexoDBVersion.StartsWith("24.1") || insertNexoDBVersion.StartsWith("25.0") || insertNexoDBVersion.StartsWith("26.0") ||
                                insertNexoDBVersion.StartsWith("26.1") || insertNexoDBVersion.StartsWith("26.2") || insertNexoDBVersion.StartsWith("27.0") || insertNexoDBVersion.StartsWith("27.1") ||
                                insertNexoDBVersion.StartsWith("28.0") || insertNexoDBVersion.StartsWith("28.1") || insertNexoDBVersion.StartsWith("29.0") || insertNexoDBVersion.StartsWith("30.0") ||
                                insertNexoDBVersion.StartsWith("30.1") || insertNexoDBVersion.StartsWith("31.0") || insertNexoDBVersion.StartsWith("31.1") || insertNexoDBVersion.StartsWith("32.0") ||
                                insertNexoDBVersion.StartsWith("32.1") || insertNexoDBVersion.StartsWith("33.0") || insertNexoDBVersion.StartsWith("34.0") || insertNexoDBVersion.StartsWith("34.1") ||
                                insertNexoDBVersion.StartsWith("34.2") || insertNexoDBVersion.StartsWith("35.0") || insertNexoDBVersion.StartsWith("35.1") || insertNexoDBVersion.StartsWith("36.0") ||
                                insertNexoDBVersion.StartsWith("36.1"))
                            {
                                sprzedazWyciagId = GetInsertNexoWyciagIdV13_40(conn, sqlTransaction, insertRachunekId.Value, instancjaBazyDanych, out naglowekEncji, operationDate);
                                AddInsertNexoTransactionV13(conn, sqlTransaction, insertRachunekId.Value, instancjaBazyDanych, naglowekEncji, sprzedazWyciagId.Value, t, out Rozliczono);
                            }
                            else if (insertNexoDBVersion.StartsWith("13.") || insertNexoDBVersion.StartsWith("14.") || insertNexoDBVersion.StartsWith("15.") || insertNexoDBVersion.StartsWith("16.") ||
                                insertNexoDBVersion.StartsWith("17.") || insertNexoDBVersion.StartsWith("18.") || insertNexoDBVersion.StartsWith("19."))
                            {
                                sprzedazWyciagId = GetInsertNexoWyciagIdV13_40(conn, sqlTransaction, insertRachunekId.Value, instancjaBazyDanych, out naglowekEncji, operationDate);
                                AddInsertNexoTransactionV13(conn, sqlTransaction, insertRachunekId.Value, instancjaBazyDanych, naglowekEncji, sprzedazWyciagId.Value, t, out Rozliczono);
                            }
                            else if (insertNexoDBVersion.StartsWith("12."))
                            {
                                throw new Exception("Obsługa Insert nexo w wersji 12 została wygaszona, ale możesz poprosić o jej przywrócenie.");
                            }
                            else if (insertNexoDBVersion.StartsWith("11."))
                            {
                                throw new Exception("Obsługa Insert nexo w wersji 11 została wygaszona, ale możesz poprosić o jej przywrócenie.");
                            }
                            else if (insertNexoDBVersion.StartsWith("8."))
                            {
                                throw new Exception("Obsługa Insert nexo w wersji 8 została wygaszona, ale możesz poprosić o jej przywrócenie.");
                            }
                            else
                            {
                                ThrowUnknownDatabaseVersion(insertNexoDBVersion.ToString());
                            }

                            // The commit comes before the status update, which is not part of the
                            // SQL transaction. If UpdateTransactionGroupAndStatusAndNote throws,
                            // the rows are already stored. The rollback attempt in the catch then
                            // fails and is reported as a toast, and the item stays in the queue.
                            sqlTransaction.Commit();

                            // A settled item gets AssignStatusNameDlaRozliczonych when that name
                            // is set; otherwise it gets the usual after-import status. The group
                            // name is the same in both cases.
                            if (Rozliczono && (!string.IsNullOrEmpty(NotifySettings.AssignStatusNameDlaRozliczonych)))
                            {
                                UpdateTransactionGroupAndStatusAndNote(t, NotifySettings.AssignStatusNameDlaRozliczonych, NotifySettings.AssignGroupNameAfterImport);
                            }
                            else
                            {
                                UpdateTransactionGroupAndStatusAndNote(t, NotifySettings.AssignStatusNameAfterImport, NotifySettings.AssignGroupNameAfterImport);
                            }

                            queue.Dequeue();
                            recordsCount++;
                        }
                        catch (Exception)
                        {
                            // A failure of the rollback itself is only reported as a toast, so the
                            // original exception still reaches the caller through the rethrow
                            // below.
                            try
                            {
                                if (sqlTransaction != null)
                                    sqlTransaction.Rollback();
                            }
                            catch (Exception eRollback)
                            {
                                base.OnPostToastNotification(new PostToastNotificationEventArgs(@"", @"", null) { Title = this.GateName, Message = "Nieudana próba wycofania operacji: " + eRollback.Message });
                            }
                            // Rethrowing with a bare throw keeps the original stack trace and ends
                            // the whole export run.
                            throw;
                        }

                        // The balances are refreshed after the item's commit and outside any
                        // transaction. Failures here go to HandleUpdateStatementSummaryException
                        // instead of rolling back the already stored operation.
                        if (sprzedazWyciagId.HasValue)
                        {
                            try
                            {
                                UpdateWyciagSumy(conn, sprzedazWyciagId.Value);
                            }
                            catch (Exception eWyciAktualizacja)
                            {
                                base.HandleUpdateStatementSummaryException(eWyciAktualizacja);
                            }
                        }
                    }
                    else
                    {
                        // A skipped item is removed without being written or counted.
                        queue.Dequeue();
                    }

                }

                // Reached only when the loop ends without an exception, and it reports the number
                // written and the number still queued.
                base.OnPostToastNotification(new PostToastNotificationEventArgs("", "", null) { Title = this.GateName, Message = string.Format("Eksport zakończony.\r\nIlość zapisanych operacji: {0}.\r\nW kolejce: {1}.", recordsCount, queue.Count) });
            }
        }

        #region NotifyIcon
        /// <summary>
        /// The explicit interface events forward subscriptions to the base class events, so
        /// handlers added through INotify.INotify receive what the base class raises.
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
