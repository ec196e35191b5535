/*
 * Finds or creates the Subiekt GT rows that a bank statement import needs. These are bank accounts
 * in rb__RachBankowy, cash reports with their currency state row, and bank statements in two
 * column sets, one of which adds program and category. It also reads exchange rate tables and
 * rates, and finds the payer of a sales document or order named in a transfer title. Every query
 * runs on the caller's SqlConnection and SqlTransaction, so the caller opens both and later
 * commits or rolls back everything done here. The creating methods first look for a matching row
 * and insert only when none exists, taking the new id from the spIdentyfikator procedure. Payer
 * lookup narrows the title with a configured regex, matches normalized document numbers by title
 * and then by fragments of payment details, and lets ReadDokumentPlatnik decide whether the result
 * is unique enough.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.XPath;
using INotify;
using INotify.StatementExportNotify;
using ITransaction;
using ITransaction.Extensions;
using IAccount;

namespace dorvaRel
{
    /// <summary>
    /// Import do Subiekta GT wyciągu bankowego lub raportu kasowego
    /// </summary>
    public partial class NotifySubiektGT : StatementExportNotifyBase
    {
        /// <summary>
        /// Metoda wstawia nowy rachunek do tabeli rachunków w podanym obiekcie
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="trans"></param>
        /// <param name="numerRachunku"></param>
        /// <param name="typObiektu"></param>
        /// <param name="idObiektu"></param>
        /// <returns></returns>
        private int? InsertRachBankowyAndHist(SqlConnection conn, SqlTransaction trans, string numerRachunku, TypObiektu typObiektu, int idObiektu)
        {
            // Returns the id of a matching account or of a newly inserted one, or null when the
            // number is longer than 50 characters. The length is checked on the number as given,
            // spaces included. Because every command is enlisted in trans, a rollback by the
            // caller also discards a new account.
            int? result = null;

            if (numerRachunku.Length <= 50)
            {
                SqlCommand comm = conn.CreateCommand();
                // SqlClient rejects a command on a connection with a pending local transaction
                // unless the command carries that transaction, so each command created here sets
                // it.
                comm.Transaction = trans;
                // Spaces are stripped from both the stored numbers and the parameter before
                // comparing. Rows with status 'U' are ignored, so such a number gets a new
                // row.
                comm.CommandText = @"
SELECT 
rb_Id 
FROM [rb__RachBankowy] 
WHERE 
(REPLACE(rb_Numer,' ','')=@rb_Numer) AND 
(rb_IdWaluty=@rb_IdWaluty) AND
(rb_TypObiektu=@rb_TypObiektu) AND
(rb_Status <> 'U')
";
                comm.CommandType = CommandType.Text;
                // The currency comes from the account being imported (_a). The lookup does not
                // filter by idObiektu, so a row with this number, currency and object type is
                // reused whichever object owns it.
                comm.Parameters.AddWithValue("@rb_IdWaluty", _a.AccountCurrency);
                comm.Parameters.AddWithValue("@rb_Numer", numerRachunku.Replace(" ", ""));
                comm.Parameters.AddWithValue("@rb_TypObiektu", typObiektu);

                // ExecuteScalar yields null when no row matches, and the as-cast keeps that null,
                // which sends control into the insert branch. With several matches, the first row
                // returned is used.
                result = comm.ExecuteScalar() as int?;

                if (!result.HasValue)
                {
                    // The new id is obtained before the insert by calling spIdentyfikator with the
                    // table name and a count of 1. @wynik must be InputOutput so its value can be
                    // read back after execution.
                    comm = conn.CreateCommand();
                    comm.Transaction = trans;
                    comm.CommandText = "spIdentyfikator";
                    comm.CommandType = CommandType.StoredProcedure;

                    comm.Parameters.AddWithValue("@nazwa", "rb__RachBankowy");
                    comm.Parameters.AddWithValue("@liczba", 1);
                    comm.Parameters.AddWithValue("@wynik", 0);

                    comm.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;

                    comm.ExecuteNonQuery();

                    // The cast expects @wynik to come back as an int. This value is written as
                    // rb_Id and is also what the method returns.
                    result = (int)comm.Parameters["@wynik"].Value;

                    //DODAJ NOWY RACHUNEK W SUBIEKCIE
                    comm = conn.CreateCommand();
                    comm.Transaction = trans;
                    // The batch first resolves the bank name from sl_Bank by sort number, keeping
                    // '(nieznany)' when nothing matches. It then sets rb_Podstawowy to 1 only when
                    // the object has no primary account of this type with a status other than 'U'.
                    // For example, an object with no primary account gets 1 and one that already
                    // has a primary account gets 0.
                    comm.CommandText = @"

DECLARE @rb_Bank VARCHAR(255)
SET @rb_Bank = '(nieznany)';

SELECT @rb_Bank = ISNULL(bn_Nazwa,'(nieznany)')      
FROM [sl_Bank]
WHERE [bn_NrRozliczeniowy] = @bn_NrRozliczeniowy

DECLARE @rb_Podstawowy int
SELECT @rb_Podstawowy = CASE WHEN Count(*)>0 THEN 0 ELSE 1 END
FROM rb__RachBankowy 
WHERE (rb_IdObiektu = @rb_IdObiektu) AND (rb_TypObiektu=@rb_TypObiektu) AND (rb_Podstawowy = 1) AND (rb_Status <> 'U')


INSERT INTO [rb__RachBankowy] 
(

      [rb_Id]
      ,[rb_Nazwa]
      ,[rb_TypObiektu]
      ,[rb_Numer]
      ,[rb_Bank]
      ,[rb_IBAN]
      ,[rb_IdWaluty]
      ,[rb_Podstawowy]

      ,[rb_Status]
      ,[rb_IdObiektu]
      ,[rb_ZFSS]
      ,[rb_US]
      ,[rb_PodstawowyWirtualny]
      
      ,[rb_Licznik]
      ,[rb_Wirtualny]
      ,[rb_TypIdentyfikacjiPlatnosci]
      ,[rb_Ebank]
      ,[rb_Dik]
)
VALUES
(

       @rb_Id
      ,@rb_Nazwa
      ,@rb_TypObiektu
      ,@rb_Numer
      ,@rb_Bank
      ,@rb_IBAN
      ,@rb_IdWaluty
      ,@rb_Podstawowy

      ,@rb_Status
      ,@rb_IdObiektu
      ,@rb_ZFSS
      ,@rb_US
      ,@rb_PodstawowyWirtualny
      
      ,@rb_Licznik
      ,@rb_Wirtualny
      ,@rb_TypIdentyfikacjiPlatnosci
      ,@rb_Ebank
      ,@rb_Dik
      
);


";
                    // For an NRB-format number, spaces and dashes are removed and the eight
                    // characters after the first two are parsed as the sort number. For example,
                    // 12 3456 7890 ... gives 34567890. A non-NRB number keeps -1, and a failed
                    // parse leaves 0 because TryParse resets its output. The sl_Bank lookup then
                    // finds a bank only if one has that number.
                    bool isIBANAccount = IsNRBAccountFormat(numerRachunku);
                    int nrRozliczeniowy = -1;
                    if (isIBANAccount)
                    {
                        int.TryParse(numerRachunku.Replace(" ", "").Replace("-", "").Substring(2, 8), out nrRozliczeniowy);
                    }
                    comm.CommandType = CommandType.Text;
                    comm.Parameters.AddWithValue("@rb_Id", result.Value);
                    comm.Parameters.AddWithValue("@rb_Nazwa", "Rachunek");
                    comm.Parameters.AddWithValue("@rb_TypObiektu", typObiektu);
                    comm.Parameters.AddWithValue("@bn_NrRozliczeniowy", nrRozliczeniowy);
                    // rb_Numer is stored exactly as given, spaces included; the lookup above still
                    // finds the row whichever spacing a later import uses.
                    comm.Parameters.AddWithValue("@rb_Numer", numerRachunku);
                    comm.Parameters.AddWithValue("@rb_IBAN", isIBANAccount ? 1 : 0);
                    comm.Parameters.AddWithValue("@rb_IdWaluty", _a.AccountCurrency.ToUpper());
                    // Every new account gets status 'N' and the name 'Rachunek', and the remaining
                    // numeric columns are set to 0.
                    comm.Parameters.AddWithValue("@rb_Status", "N");
                    comm.Parameters.AddWithValue("@rb_IdObiektu", idObiektu);
                    comm.Parameters.AddWithValue("@rb_ZFSS", 0);
                    comm.Parameters.AddWithValue("@rb_US", 0);
                    comm.Parameters.AddWithValue("@rb_PodstawowyWirtualny", 0);
                    comm.Parameters.AddWithValue("@rb_Licznik", 0);
                    comm.Parameters.AddWithValue("@rb_Wirtualny", 0);
                    comm.Parameters.AddWithValue("@rb_TypIdentyfikacjiPlatnosci", 0);
                    comm.Parameters.AddWithValue("@rb_Ebank", 0);
                    comm.Parameters.AddWithValue("@rb_Dik", "");

                    comm.ExecuteNonQuery();
                }
            }
            else
            {
                // No exception is thrown for an over-long number; a toast titled with GateName
                // reports it and the caller receives null.
                OnPostToastNotification(new INotify.Events.PostToastNotificationEventArgs("", "", null) { Title = GateName, Message = "Nie można dodać rachunku o numerze: " + numerRachunku + "." });
            }

            return result;
        }

        /// <summary>
        /// Metoda wstawia nowy raport kasowy podpięty do stanu w podanej kasie
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="trans"></param>
        /// <param name="kasaId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private int? GetRaportKasowy(SqlConnection conn, SqlTransaction trans, int kasaId, DateTime dtWyciagu, ITransaction.ITransaction transaction)
        {
            // Returns the id of the cash report for kasaId, statement date and formatted number,
            // creating the report and one currency state row when none exists. The user id is
            // fetched first so it is ready for rk_IdUtworzyl.
            int? idUzytkownika = GetUzytkownikId(conn, trans);

            // The number is built from the statement date with the configured BankStatementNumber
            // format. The same string serves both the lookup and the insert, so a second import
            // for the same box and day finds the existing report. A number over 30 characters
            // throws rather than being truncated.
            var nrWyciagu = FormatujNumerWyciagu(dtWyciagu, NotifySettings.BankStatementNumber);
            if (nrWyciagu.Length > 30)
            {
                throw new Exception("Nr raportu '" + nrWyciagu + "' przekracza limit 30 znaków.");
            }

            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT 
    [rk_Id] 
FROM 
    [nz_RaportKasowy] 
WHERE 
    (rk_IdKasy=@rk_IdKasy) AND (rk_Data=@rk_Data) AND (rk_Nr=@rk_Nr)";
            cmd.Parameters.AddWithValue("@rk_IdKasy", kasaId);
            // The lookup passes only the date, matching what the insert stores.
            cmd.Parameters.AddWithValue("@rk_Data", dtWyciagu.Date);
            cmd.Parameters.AddWithValue("@rk_Nr", nrWyciagu);

            // Null here means no report exists yet for this box, date and number, and a new one is
            // created below.
            int? result = cmd.ExecuteScalar() as int?;

            if ((!result.HasValue))
            {
                //Znajdź identyfikator nowego raportu kasowego
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "spIdentyfikator";

                cmd.Parameters.AddWithValue("@nazwa", "nz_RaportKasowy");
                cmd.Parameters.AddWithValue("@liczba", 1);
                cmd.Parameters.AddWithValue("@wynik", 0);

                cmd.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;

                cmd.ExecuteNonQuery();

                result = (int)cmd.Parameters["@wynik"].Value;

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
INSERT INTO 
    [nz_RaportKasowy] 
(
       rk_Id
      ,rk_IdKasy
      ,rk_Program
      ,rk_IdUtworzyl
      ,rk_Nr
      ,rk_Zatwierdzony
      
      ,rk_StatusKsiegowy
      ,rk_Data
      ,rk_OkresOd
      ,rk_OkresDo
      
      ,rk_Uwagi
)
VALUES
(
       @rk_Id     
      ,@rk_IdKasy
      ,@rk_Program
      ,@rk_IdUtworzyl
      ,@rk_Nr
      ,@rk_Zatwierdzony
      
      ,@rk_StatusKsiegowy
      ,@rk_Data
      ,@rk_OkresOd
      ,@rk_OkresDo
      
      ,@rk_Uwagi
);


";
                cmd.Parameters.AddWithValue("@rk_Id", result);
                cmd.Parameters.AddWithValue("@rk_IdKasy", kasaId);
                // ImportProgram 0 maps to Subiekt GT, 1 to Rewizor, and any other value to Gratyfikant.
                cmd.Parameters.AddWithValue("@rk_Program", (NotifySettings.ImportProgram == 0 ? OperacjaZProgramu.SubiektGT : NotifySettings.ImportProgram == 1 ? OperacjaZProgramu.Rewizor : OperacjaZProgramu.Gratyfikant));
                cmd.Parameters.AddWithValue("@rk_IdUtworzyl", idUzytkownika);
                cmd.Parameters.AddWithValue("@rk_Nr", nrWyciagu);
                // A new report starts unapproved, with accounting status 0 and empty remarks.
                cmd.Parameters.AddWithValue("@rk_Zatwierdzony", 0);
                cmd.Parameters.AddWithValue("@rk_StatusKsiegowy", 0);
                cmd.Parameters.AddWithValue("@rk_Data", dtWyciagu.Date);
                // A monthly report starts on the first day of its month, for example 2024-03-17
                // gives a period from 2024-03-01 to 2024-03-17. Daily and any unknown type give a
                // one-day period.
                if (NotifySettings.BankStatementType == (int)BankStatementType.Dzienny)
                {
                    cmd.Parameters.AddWithValue("@rk_OkresOd", dtWyciagu.Date);
                }
                else if (NotifySettings.BankStatementType == (int)BankStatementType.Miesieczny)
                {
                    cmd.Parameters.AddWithValue("@rk_OkresOd", new DateTime(dtWyciagu.Date.Year, dtWyciagu.Date.Month, 1).Date);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@rk_OkresOd", dtWyciagu.Date);
                }
                // The period always ends on the statement date itself.
                cmd.Parameters.AddWithValue("@rk_OkresDo", dtWyciagu.Date);
                cmd.Parameters.AddWithValue("@rk_Uwagi", string.Empty);

                cmd.ExecuteNonQuery();

                // Only a newly created report gets an nz_RaportKasowyStan row, with its own
                // spIdentyfikator id and the account currency in upper case. An existing report is
                // returned without its state rows being checked.
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "spIdentyfikator";

                cmd.Parameters.AddWithValue("@nazwa", "nz_RaportKasowyStan");
                cmd.Parameters.AddWithValue("@liczba", 1);
                cmd.Parameters.AddWithValue("@wynik", 0);

                cmd.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;

                cmd.ExecuteNonQuery();

                var idstan = (int)cmd.Parameters["@wynik"].Value;

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
INSERT INTO 
    [nz_RaportKasowyStan] 
(
       rks_Id
      ,rks_IdRaportu
      ,rks_Waluta
)
VALUES
(
       @rks_Id     
      ,@rks_IdRaportu
      ,@rks_Waluta
);


";
                cmd.Parameters.AddWithValue("@rks_Id", idstan);
                cmd.Parameters.AddWithValue("@rks_IdRaportu", result);
                cmd.Parameters.AddWithValue("@rks_Waluta", _a.AccountCurrency.ToUpper());

                cmd.ExecuteNonQuery();
            }

            return result;
        }

        /// <summary>
        /// Metoda wstawia nowy wyciąg do tabeli wyciągów bankowych podpięty do podanego rachunku, dla nowszych wersji Subiekta
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="trans"></param>
        /// <param name="rb_Id"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private int? GetWyciagBankowyIdV1_26SP1AndAbove(SqlConnection conn, SqlTransaction trans, int rb_Id, DateTime dtWyciagu, ITransaction.ITransaction transaction)
        {
            // Returns the id of the bank statement for account rb_Id, date and formatted number.
            // When none exists, it inserts one that also fills wb_Program, the category and both
            // balances.
            int? idUzytkownika = GetUzytkownikId(conn, trans);

            // The same number format and 30-character limit apply as for cash reports, and a
            // longer name throws.
            var nrWyciagu = FormatujNumerWyciagu(dtWyciagu, NotifySettings.BankStatementNumber);
            if (nrWyciagu.Length > 30)
            {
                throw new Exception("Nazwa wyciągu '" + nrWyciagu + "' przekracza limit 30 znaków.");
            }

            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            // Statements are matched by account, date and number. As with cash reports, only
            // the date part of dtWyciagu is compared, matching what the insert stores.
            cmd.CommandText = @"
SELECT 
    wb_Id 
FROM 
    [nz_WyciagBankowy] 
WHERE 
    (wb_IdRachunku=@wb_IdRachunku) AND (wb_Data=@wb_Data) AND (wb_Nr=@wb_Nr)";
            cmd.Parameters.AddWithValue("@wb_IdRachunku", rb_Id);
            cmd.Parameters.AddWithValue("@wb_Data", dtWyciagu.Date);
            cmd.Parameters.AddWithValue("@wb_Nr", nrWyciagu);

            // Null means no statement exists yet for this account, date and number.
            int? result = cmd.ExecuteScalar() as int?;

            if ((!result.HasValue))
            {
                //Znajdź identyfikator nowego wyciągu
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "spIdentyfikator";

                cmd.Parameters.AddWithValue("@nazwa", "nz_WyciagBankowy");
                cmd.Parameters.AddWithValue("@liczba", 1);
                cmd.Parameters.AddWithValue("@wynik", 0);

                cmd.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;

                cmd.ExecuteNonQuery();

                result = (int)cmd.Parameters["@wynik"].Value;

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                // When the trimmed category setting is non-empty, the batch looks up a category
                // with kat_Typ 2 whose trimmed name equals it and writes its id into
                // @wb_IdKategorii. With an empty setting or no matching category, the parameter
                // keeps its DBNull value and the statement is stored without a category.
                cmd.CommandText = @"

IF (@kat_Nazwa <> '')
BEGIN
    SELECT @wb_IdKategorii = [kat_Id] FROM [sl_Kategoria] WHERE (LTRIM(RTRIM([kat_Nazwa])) = @kat_Nazwa) AND ([kat_Typ] = 2)
END

INSERT INTO 
    [nz_WyciagBankowy] 
(
       wb_Id
      ,wb_IdRachunku
      ,wb_Program
      ,wb_IdUtworzyl
      ,wb_Nr
      ,wb_Zatwierdzony
      
      ,wb_StatusKsiegowy
      ,wb_Data
      ,wb_OkresOd
      ,wb_OkresDo
      ,wb_IdKategorii
      ,wb_Uwagi
      ,wb_SaldoPoczatkowe
      ,wb_SaldoKoncowe
)
VALUES
(
       @wb_Id     
      ,@wb_IdRachunku
      ,@wb_Program
      ,@wb_IdUtworzyl
      ,@wb_Nr
      ,@wb_Zatwierdzony
      
      ,@wb_StatusKsiegowy
      ,@wb_Data
      ,@wb_OkresOd
      ,@wb_OkresDo
      ,@wb_IdKategorii
      ,@wb_Uwagi
      ,@wb_SaldoPoczatkowe
      ,@wb_SaldoKoncowe
);


";
                cmd.Parameters.AddWithValue("@wb_Id", result);
                cmd.Parameters.AddWithValue("@wb_IdRachunku", rb_Id);
                // wb_Program follows the same mapping of ImportProgram as rk_Program in cash
                // reports.
                cmd.Parameters.AddWithValue("@wb_Program", (NotifySettings.ImportProgram == 0 ? OperacjaZProgramu.SubiektGT : NotifySettings.ImportProgram == 1 ? OperacjaZProgramu.Rewizor : OperacjaZProgramu.Gratyfikant));
                cmd.Parameters.AddWithValue("@wb_IdUtworzyl", idUzytkownika);
                cmd.Parameters.AddWithValue("@wb_Nr", nrWyciagu);
                cmd.Parameters.AddWithValue("@wb_Zatwierdzony", 0);
                cmd.Parameters.AddWithValue("@wb_StatusKsiegowy", 0);
                cmd.Parameters.AddWithValue("@wb_Data", dtWyciagu.Date);
                // OkresOd starts the month for monthly statements and is the statement date for
                // daily or any other type; OkresDo is always the statement date.
                if (NotifySettings.BankStatementType == (int)BankStatementType.Dzienny)
                {
                    cmd.Parameters.AddWithValue("@wb_OkresOd", dtWyciagu.Date);
                }
                else if (NotifySettings.BankStatementType == (int)BankStatementType.Miesieczny)
                {
                    cmd.Parameters.AddWithValue("@wb_OkresOd", new DateTime(dtWyciagu.Date.Year, dtWyciagu.Date.Month, 1).Date);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@wb_OkresOd", dtWyciagu.Date);
                }
                cmd.Parameters.AddWithValue("@wb_OkresDo", dtWyciagu.Date);
                // A null KategoriaWyciagu becomes an empty string, and surrounding spaces are
                // trimmed, so a blank setting skips the category lookup in the batch.
                cmd.Parameters.AddWithValue("@kat_Nazwa", (NotifySettings.KategoriaWyciagu ?? "").Trim());
                cmd.Parameters.AddWithValue("@wb_IdKategorii", DBNull.Value);
                cmd.Parameters.AddWithValue("@wb_Uwagi", string.Empty);
                // Balances come from the transaction that caused the creation. The closing balance
                // is TransactionBalance and the opening one subtracts TransactionAmount: a balance
                // of 1500.00 after an amount of 200.00 gives 1300.00, and after -200.00 gives
                // 1700.00. They are written only at creation, so a found statement keeps its
                // stored balances.
                cmd.Parameters.AddWithValue("@wb_SaldoPoczatkowe", transaction.TransactionBalance - transaction.TransactionAmount);
                cmd.Parameters.AddWithValue("@wb_SaldoKoncowe", transaction.TransactionBalance);

                cmd.ExecuteNonQuery();
            }

            return result;
        }

        /// <summary>
        /// Metoda wstawia nowy wyciąg do tabeli wyciągów bankowych podpięty do podanego rachunku, dla starszych wersji Subiekta
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="trans"></param>
        /// <param name="rb_Id"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        private int? GetWyciagBankowyIdV1_25AndBelow(SqlConnection conn, SqlTransaction trans, int rb_Id, DateTime dtWyciagu, ITransaction.ITransaction transaction)
        {
            // Follows the same lookup-or-create flow as the newer variant, but its insert has no
            // wb_Program or wb_IdKategorii column, so the category setting is not applied here.
            int? idUzytkownika = GetUzytkownikId(conn, trans);

            var nrWyciagu = FormatujNumerWyciagu(dtWyciagu, NotifySettings.BankStatementNumber);
            // The 30-character limit is checked before any query runs, so an over-long name
            // reaches no table.
            if (nrWyciagu.Length > 30)
            {
                throw new Exception("Nazwa wyciągu '" + nrWyciagu + "' przekracza limit 30 znaków.");
            }

            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandText = @"
SELECT wb_Id 
FROM [nz_WyciagBankowy] 
WHERE (wb_IdRachunku=@wb_IdRachunku) AND (wb_Data=@wb_Data) AND (wb_Nr=@wb_Nr)";
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.AddWithValue("@wb_IdRachunku", rb_Id);
            cmd.Parameters.AddWithValue("@wb_Data", dtWyciagu.Date);
            cmd.Parameters.AddWithValue("@wb_Nr", nrWyciagu);

            int? result = cmd.ExecuteScalar() as int?;

            // A missing statement is created; an existing one is returned unchanged.
            if ((!result.HasValue))
            {
                //Znajdź identyfikator nowego wyciągu
                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = "spIdentyfikator";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@nazwa", "nz_WyciagBankowy");
                cmd.Parameters.AddWithValue("@liczba", 1);
                cmd.Parameters.AddWithValue("@wynik", 0);

                cmd.Parameters["@wynik"].Direction = ParameterDirection.InputOutput;

                cmd.ExecuteNonQuery();

                // The id read back from spIdentyfikator becomes wb_Id and the return value.
                result = (int)cmd.Parameters["@wynik"].Value;

                cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = @"
INSERT INTO [nz_WyciagBankowy] 
(

      wb_Id
      ,wb_IdRachunku
      
      ,wb_IdUtworzyl
      ,wb_Nr
      ,wb_Zatwierdzony
      
      
      ,wb_StatusKsiegowy
      ,wb_Data
      ,wb_OkresOd
      ,wb_OkresDo
      
      ,wb_Uwagi
      ,wb_SaldoPoczatkowe
      ,wb_SaldoKoncowe
      

)
VALUES
(

      @wb_Id     
      ,@wb_IdRachunku
      
      ,@wb_IdUtworzyl
      ,@wb_Nr
      ,@wb_Zatwierdzony
      
      
      ,@wb_StatusKsiegowy
      ,@wb_Data
      ,@wb_OkresOd
      ,@wb_OkresDo
      
      ,@wb_Uwagi
      ,@wb_SaldoPoczatkowe
      ,@wb_SaldoKoncowe
      


);


";
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@wb_Id", result);
                cmd.Parameters.AddWithValue("@wb_IdRachunku", rb_Id);
                cmd.Parameters.AddWithValue("@wb_IdUtworzyl", idUzytkownika);
                cmd.Parameters.AddWithValue("@wb_Nr", nrWyciagu);
                cmd.Parameters.AddWithValue("@wb_Zatwierdzony", 0);
                cmd.Parameters.AddWithValue("@wb_StatusKsiegowy", 0);
                cmd.Parameters.AddWithValue("@wb_Data", dtWyciagu.Date);
                if (NotifySettings.BankStatementType == (int)BankStatementType.Dzienny)
                {
                    cmd.Parameters.AddWithValue("@wb_OkresOd", dtWyciagu.Date);
                }
                else if (NotifySettings.BankStatementType == (int)BankStatementType.Miesieczny)
                {
                    cmd.Parameters.AddWithValue("@wb_OkresOd", new DateTime(dtWyciagu.Date.Year, dtWyciagu.Date.Month, 1).Date);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@wb_OkresOd", dtWyciagu.Date);
                }
                cmd.Parameters.AddWithValue("@wb_OkresDo", dtWyciagu.Date);
                cmd.Parameters.AddWithValue("@wb_Uwagi", string.Empty);
                // The opening balance is TransactionBalance minus TransactionAmount and the
                // closing balance is TransactionBalance, as in the newer variant.
                cmd.Parameters.AddWithValue("@wb_SaldoPoczatkowe", transaction.TransactionBalance - transaction.TransactionAmount);
                cmd.Parameters.AddWithValue("@wb_SaldoKoncowe", transaction.TransactionBalance);

                cmd.ExecuteNonQuery();
            }

            return result;
        }

        /// <summary>
        /// Pobiera id tabeli kursowej
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="trans"></param>
        /// <param name="symbolTabeliKursowej"></param>
        /// <param name="dataWaluty"></param>
        /// <returns></returns>
        private int? GetTabelaKursowId(SqlConnection conn, SqlTransaction trans, string symbolTabeliKursowej, DateTime dataWaluty, out int? wtk_IdBanku)
        {
            // Returns the id of the rate table with the given symbol and date, and its bank id
            // through wtk_IdBanku. Both stay null when no table matches. Only the date part of
            // dataWaluty is compared, and with several matches the first row the reader returns is
            // used.
            int? result = null;
            wtk_IdBanku = null;

            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT 
[wtk_ID],
[wtk_IdBanku]            
FROM [sl_WalutaTabelaKursow]
WHERE 
([wtk_Symbol] = @wtk_Symbol) AND  ([wtk_Data] = @wtk_Data) 
";
            cmd.Parameters.AddWithValue("@wtk_Symbol", symbolTabeliKursowej);
            cmd.Parameters.AddWithValue("@wtk_Data", dataWaluty.Date);

            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    result = System.Convert.ToInt32(reader["wtk_ID"]);
                    wtk_IdBanku = System.Convert.ToInt32(reader["wtk_IdBanku"]);
                }
            }

            return result;
        }

        /// <summary>
        /// Pobiera kurs dla tabeli kursowej
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="trans"></param>
        /// <param name="symbolWaluty"></param>
        /// <param name="idTabeliKursowej"></param>
        /// <param name="dataWaluty"></param>
        /// <param name="typKursu"></param>
        /// <returns></returns>
        private decimal? PobierzKursWaluty(SqlConnection conn, SqlTransaction trans, string symbolWaluty, int idTabeliKursowej, DateTime dataWaluty, RodzajKursu typKursu, out int liczbaJednostek)
        {
            // Returns the chosen rate of one currency from one rate table and date, or null when
            // no row exists, in which case liczbaJednostek stays 1.
            decimal? result = null;
            liczbaJednostek = 1;

            SqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = @"
SELECT 
                    [wk_Zakup]
                    ,[wk_Sprzedaz]
                    ,[wk_Sredni]
                    ,[wl_LiczbaJednostek]
                    FROM [sl_WalutaKurs] JOIN [sl_Waluta] ON wl_Symbol = wk_Symbol
                    WHERE 
                    (wk_IdTabeli = @wk_IdTabeli) AND (wk_Data = @wk_Data) AND (wk_Symbol = @wk_Symbol)
";
            cmd.Parameters.AddWithValue("@wk_IdTabeli", idTabeliKursowej);
            cmd.Parameters.AddWithValue("@wk_Data", dataWaluty.Date);
            cmd.Parameters.AddWithValue("@wk_Symbol", symbolWaluty);

            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    // typKursu selects the column: Zakupu reads wk_Zakup, Sprzedazy reads
                    // wk_Sprzedaz, and any other value reads wk_Sredni. The join with sl_Waluta
                    // supplies wl_LiczbaJednostek for that currency.
                    result = System.Convert.ToDecimal(reader[typKursu == RodzajKursu.Zakupu ? "wk_Zakup" : typKursu == RodzajKursu.Sprzedazy ? "wk_Sprzedaz" : "wk_Sredni"]);
                    liczbaJednostek = System.Convert.ToInt32(reader["wl_LiczbaJednostek"]);
                }
            }

            return result;
        }

        /// <summary>
        /// Pobiera identyfikator kontrahenta na podstawie odwołania do faktury lub zidentyfikowanej faktury
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="trans"></param>
        /// <param name="tytulem"></param>
        /// <param name="transaction"></param>
        /// <param name="idPlatnika"></param>
        /// <param name="numerPelny"></param>
        /// <param name="numerObcy"></param>
        /// <param name="dokIdZidentyfikowany"></param>
        private void GetKontrahentIdByNumerDokumentuHandlowego(SqlConnection conn, SqlTransaction trans, string tytulem, ITransaction.ITransaction transaction, out int? idPlatnika, out string numerPelny, out string numerObcy, out int? dokIdZidentyfikowany)
        {
            // The KSeF check runs on the whole transaction description, not on the title passed
            // in, and its result decides which lookup runs at the end.
            var sKSeF = "";

            bool bKSeFIdentified = IsValidNumerKSeF(transaction.TransactionDescription, out sKSeF);

            // With a configured FormatDokumentuHandlowego, the title is cut down to the regex
            // match only when every match has the same text. For example, with a pattern matching
            // 'FS 12/A', a title containing that number twice becomes 'FS 12/A', while two
            // different numbers or no match leave the title whole. Case is ignored and '.' also
            // matches line breaks.
            if ((NotifySettings.FormatDokumentuHandlowego != null) && (NotifySettings.FormatDokumentuHandlowego.Length > 0))
            {
                var colMatches = Regex.Matches(tytulem, NotifySettings.FormatDokumentuHandlowego, RegexOptions.IgnoreCase | RegexOptions.Singleline);

                if (colMatches.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                {
                    tytulem = colMatches[0].Value;
                }
            }

            // Null payment details become an empty string before the fragment search uses them.
            var paymentDetails = transaction.GetPaymentDetails() ?? "";

            // These document types are searched for a sales document. Each entry becomes its own
            // IN parameter, so an entry listed twice adds a parameter without changing which rows
            // match.
            var cDocumentsTypes = new int[] {
                Convert.ToInt32(TypDokumentu.PA),
                Convert.ToInt32(TypDokumentu.FS),
                Convert.ToInt32(TypDokumentu.FS),
                Convert.ToInt32(TypDokumentu.RS),
                Convert.ToInt32(TypDokumentu.PA),
                Convert.ToInt32(TypDokumentu.FM),
                Convert.ToInt32(TypDokumentu.KFS),
                Convert.ToInt32(TypDokumentu.KFS)
            };

            // Without a KSeF number in the description, the title-and-fragments search runs
            // directly; with one, the KSeF variant receives the number found.
            if (bKSeFIdentified == false)
            {
                GetKontrahentIdByNumerDokumentu(conn, trans, cDocumentsTypes, tytulem, paymentDetails, out idPlatnika, out numerPelny, out numerObcy, out dokIdZidentyfikowany);
            }
            else
            {
                GetKontrahentIdByNumerDokumentuOrNumerKSeF(conn, trans, cDocumentsTypes, sKSeF, tytulem, paymentDetails, out idPlatnika, out numerPelny, out numerObcy, out dokIdZidentyfikowany);
            }
        }

        /// <summary>
        /// Pobiera identyfikator kontrahenta na podstawie odwołania do zamówienia
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="trans"></param>
        /// <param name="tytulem"></param>
        /// <param name="transaction"></param>
        /// <param name="idPlatnika"></param>
        /// <param name="numerPelny"></param>
        /// <param name="numerObcy"></param>
        /// <param name="dokIdZidentyfikowany"></param>
        private void GetKontrahentIdByNumerZamowienia(SqlConnection conn, SqlTransaction trans, string tytulem, ITransaction.ITransaction transaction, out int? idPlatnika, out string numerPelny, out string numerObcy, out int? dokIdZidentyfikowany)
        {
            // Orders are narrowed in the same way with FormatZamowienia, only ZK documents are
            // searched, and no KSeF check is made.
            if ((NotifySettings.FormatZamowienia != null) && (NotifySettings.FormatZamowienia.Length > 0))
            {
                var colMatches = Regex.Matches(tytulem, NotifySettings.FormatZamowienia, RegexOptions.IgnoreCase | RegexOptions.Singleline);

                if (colMatches.OfType<Match>().Select(m => m.Value).Distinct().Count() == 1)
                {
                    tytulem = colMatches[0].Value;
                }
            }

            string paymentDetails = transaction.GetPaymentDetails() ?? "";

            var cDocumentsTypes = new int[] {
                Convert.ToInt32(TypDokumentu.ZK)
            };
            GetKontrahentIdByNumerDokumentu(conn, trans, cDocumentsTypes, tytulem, paymentDetails, out idPlatnika, out numerPelny, out numerObcy, out dokIdZidentyfikowany);
        }

        /// <summary>
        /// Pobiera identyfikator płatnika dokumentu o numerze KSeF lub numerze podanym w tytule
        /// </summary>
        /// <remarks>
        /// Baza nie ma w tym drzewie znanej kolumny numeru KSeF dokumentu, więc szukanie idzie po numerze dokumentu.
        /// </remarks>
        private void GetKontrahentIdByNumerDokumentuOrNumerKSeF(SqlConnection conn, SqlTransaction trans, int[] typDokumentuA, string numerKSeF, string tytulem, string paymentDetails, out int? idPlatnika, out string numerPelny, out string numerObcy, out int? dokIdZidentyfikowany)
        {
            GetKontrahentIdByNumerDokumentu(conn, trans, typDokumentuA, tytulem, paymentDetails, out idPlatnika, out numerPelny, out numerObcy, out dokIdZidentyfikowany);
        }

        /// <summary>
        /// Pobiera identyfikator płatnika dokumentu podanego typu o numerze (pełnym lub oryginalnym) z tytułu albo z fragmentu opisu
        /// </summary>
        private void GetKontrahentIdByNumerDokumentu(SqlConnection conn, SqlTransaction trans, int[] typDokumentuA, string tytulem, string paymentDetails, out int? idPlatnika, out string numerPelny, out string numerObcy, out int? dokIdZidentyfikowany)
        {
            // All outputs start empty so every path leaves them set. The fragment search runs only
            // when the title search found no payer, which includes an empty title.
            idPlatnika = null;
            numerPelny = "";
            numerObcy = "";
            dokIdZidentyfikowany = null;
            if (!String.IsNullOrEmpty(tytulem))      //po numerze dokumentu
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                // Stored numbers are normalized in SQL by removing spaces, '-', '/', '\' and '_',
                // so 'FS 12/A' and 'FS-12-A' both compare as 'FS12A'.
                // StripNumerDokumentuFinansowego must produce that same form from the title for a
                // match. The LEN checks keep empty numbers from matching.
                cmd.CommandText = @"
SELECT 
    [dok_Id],
    [dok_NrPelny],
    [dok_NrPelnyOryg],
    [dok_PlatnikId]
FROM 
    [dok__Dokument] 
WHERE
(  
    ((LEN(dok_NrPelny)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(dok_NrPelny,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu)) OR
    ((LEN(dok_NrPelnyOryg)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(dok_NrPelnyOryg,' ',''),'-',''),'/',''),'\',''),'_','') = @nrDokumentu))
)
AND
    (dok_DataWyst >= @dok_DataWyst)
AND
    (dok_PlatnikId IS NOT NULL)
AND
    (dok_Typ IN (" + AddListParameters(cmd, "dok_Typ", typDokumentuA) + @"))
";
                cmd.Parameters.AddWithValue("@nrDokumentu", StripNumerDokumentuFinansowego(tytulem));
                // Only documents issued on or after today minus IdentifyMaxPeriodInDays are
                // considered. With 30, a document issued 31 days before today is skipped. The
                // window is counted from today, not from the transaction date.
                cmd.Parameters.AddWithValue("@dok_DataWyst", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));
                // Passing false means a payer is returned only when exactly one document matches.
                ReadDokumentPlatnik(cmd, false, out idPlatnika, out numerPelny, out numerObcy, out dokIdZidentyfikowany);
            }

            if (idPlatnika == null)      //po fragmentach opisu
            {
                // The Select treats each fragment as a quoted SQL literal: it drops the first and
                // last characters and undoes doubled quotes. So 'FS12A' becomes FS12A and 'AB''C'
                // becomes AB'C, and the values then go in as parameters.
                var fragmenty = GetPossibleFragmentsForNumerDokumentu(paymentDetails, false, true).Select(f => f.Substring(1, f.Length - 2).Replace("''", "'")).ToList();
                if (fragmenty.Count > 0)
                {
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandType = CommandType.Text;
                    // The IN list is built once and used in both conditions. Named parameters can
                    // be referenced twice, so each fragment is added to the command only once.
                    string nrDokumentuIN = AddListParameters(cmd, "nrDokumentu", fragmenty);
                    cmd.CommandText = @"
SELECT 
    [dok_Id],
    [dok_NrPelny],
    [dok_NrPelnyOryg],
    [dok_PlatnikId]
FROM 
    [dok__Dokument] 
WHERE
(  
    ((LEN(dok_NrPelny)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(dok_NrPelny,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + nrDokumentuIN + @"))) OR
    ((LEN(dok_NrPelnyOryg)>0) AND (REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(dok_NrPelnyOryg,' ',''),'-',''),'/',''),'\',''),'_','') IN (" + nrDokumentuIN + @")))
)
AND
    (dok_DataWyst >= @dok_DataWyst)
AND
    (dok_PlatnikId IS NOT NULL)
AND
    (dok_Typ IN (" + AddListParameters(cmd, "dok_Typ", typDokumentuA) + @"))
";
                    cmd.Parameters.AddWithValue("@dok_DataWyst", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));
                    // Passing true lets several documents of one payer still identify that payer,
                    // though no single document is returned.
                    ReadDokumentPlatnik(cmd, true, out idPlatnika, out numerPelny, out numerObcy, out dokIdZidentyfikowany);
                }
            }
        }

        /// <summary>
        /// Pobiera identyfikator płatnika dokumentu podanego typu, który ma identyfikator własny w polu uwagi
        /// </summary>
        /// <remarks>
        /// Tabela pól własnych dokumentu (CustomIdentifierNazwaPolaWlasnego) nie jest w tym drzewie znana, więc szukanie idzie po polu uwagi.
        /// </remarks>
        private void GetKontrahentIdByCustomIdentifier(SqlConnection conn, SqlTransaction trans, int[] typDokumentuA, string customIdentifier, out int? idPlatnika, out string numerPelny, out string numerObcy)
        {
            // Looks in the remarks of recent documents of the given types for customIdentifier
            // anywhere in the text. An empty identifier returns with all outputs empty.
            idPlatnika = null;
            numerPelny = "";
            numerObcy = "";
            int? dokId = null;
            if (!String.IsNullOrEmpty(customIdentifier))
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = @"
SELECT 
    [dok_Id],
    [dok_NrPelny],
    [dok_NrPelnyOryg],
    [dok_PlatnikId]
FROM 
    [dok__Dokument] 
WHERE
    (dok_Uwagi LIKE @dok_Uwagi)
AND
    (dok_DataWyst >= @dok_DataWyst)
AND
    (dok_PlatnikId IS NOT NULL)
AND
    (dok_Typ IN (" + AddListParameters(cmd, "dok_Typ", typDokumentuA) + @"))
";
                // The identifier is wrapped in % for a substring match, so a % or _ inside it also
                // acts as a LIKE wildcard.
                cmd.Parameters.AddWithValue("@dok_Uwagi", "%" + customIdentifier + "%");
                cmd.Parameters.AddWithValue("@dok_DataWyst", DateTime.Today.AddDays(-1 * NotifySettings.IdentifyMaxPeriodInDays));
                // Several matching documents still yield a payer when they all share it.
                ReadDokumentPlatnik(cmd, true, out idPlatnika, out numerPelny, out numerObcy, out dokId);
            }
        }

        /// <summary>
        /// Czyta znalezione dokumenty: płatnik jest zwracany tylko, gdy jest jeden (przy jedenPlatnik = false - gdy jest jeden dokument)
        /// </summary>
        private static void ReadDokumentPlatnik(SqlCommand cmd, bool jedenPlatnik, out int? idPlatnika, out string numerPelny, out string numerObcy, out int? dokId)
        {
            // The queries have no ORDER BY, so numerPelny and numerObcy come from whichever row
            // the reader returns first. They are kept even when the payer or document id is
            // cleared afterwards.
            idPlatnika = null;
            numerPelny = "";
            numerObcy = "";
            dokId = null;
            using (SqlDataReader dr = cmd.ExecuteReader())
            {
                if (dr.Read())
                {
                    // Both ids are converted without a DBNull check; the queries in this file all
                    // require dok_PlatnikId IS NOT NULL.
                    idPlatnika = Convert.ToInt32(dr["dok_PlatnikId"]);
                    dokId = Convert.ToInt32(dr["dok_Id"]);
                    numerPelny = (dr["dok_NrPelny"] as string) ?? "";
                    numerObcy = (dr["dok_NrPelnyOryg"] as string) ?? "";
                    while (dr.Read()) //but is there more than one?
                    {
                        // kilka dokumentów jednego płatnika: płatnik znany, dokument nie
                        dokId = null;
                        // With jedenPlatnik true, payers 7 and 7 give idPlatnika 7 and dokId null,
                        // while payers 7 and 9 give both null. With false, any second row clears
                        // both. After the break, the remaining rows are not read.
                        if (!jedenPlatnik || idPlatnika != Convert.ToInt32(dr["dok_PlatnikId"]))
                        {
                            idPlatnika = null;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dodaje do polecenia parametry @prefiks0, @prefiks1, ... z podanymi wartościami i zwraca ich listę do IN (...)
        /// </summary>
        private static string AddListParameters<T>(SqlCommand cmd, string prefiks, System.Collections.Generic.IEnumerable<T> wartosci)
        {
            // For prefix 'dok_Typ' and values 9 and 2, this adds @dok_Typ0 = 9 and @dok_Typ1 = 2
            // and returns '@dok_Typ0,@dok_Typ1'. Names come from the list count, so a prefix must
            // not be reused on one command. An empty sequence returns an empty string, which would
            // leave IN () with no items, so callers pass at least one value.
            var nazwy = new System.Collections.Generic.List<string>();
            foreach (T wartosc in wartosci)
            {
                string nazwa = "@" + prefiks + nazwy.Count;
                cmd.Parameters.AddWithValue(nazwa, wartosc);
                nazwy.Add(nazwa);
            }
            return String.Join(",", nazwy);
        }
    }
}
