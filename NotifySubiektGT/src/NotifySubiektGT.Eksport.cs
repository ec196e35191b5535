/*
 * Exports a queue of bank transactions into an accounting database over one SQL Server connection.
 * A short first transaction checks the database version and resolves the target bank account, its
 * split-payment VAT account and the cash desk, then commits. Each queued operation is then peeked
 * and processed in its own transaction: an optional user SQL script decides whether to import it,
 * a statement or cash report is found or created, and a version-specific insert writes it. The
 * operation is dequeued only after that succeeds, and the statement balance is refreshed
 * afterwards. Private enums hold fixed numeric codes, and two explicit interface events forward to
 * the base class.
 */
using ITransaction;
using ITransaction.Extensions;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using INotify;
using INotify.Events;
using INotify.StatementExportNotify;

namespace dorvaRel
{
    /// <summary>
    /// NotifySubiektGT
    /// </summary>
    public partial class NotifySubiektGT : StatementExportNotifyBase, INotify4
    {

        protected override void PerformSendNotifyImplementation()
        {
            using (SqlConnection sqlConnection = new SqlConnection(GetConnectionString()))
            {
                sqlConnection.Open();

                // When the setting is empty, `_a.AccountNumber` is used instead and written back
                // into NotifySettings, so later reads of the same settings object see it.
                if (String.IsNullOrEmpty(NotifySettings.ImportAccountNo))
                {
                    NotifySettings.ImportAccountNo = _a.AccountNumber;
                }

                // Both the configured value and the fallback may be empty, so a second check stops
                // the export before any database work.
                if (String.IsNullOrEmpty(NotifySettings.ImportAccountNo))
                {
                    throw new Exception(String.Format("Skonfiguruj numer rachunku bankowego / symbol kasy gotówkowej w ustawieniach pluginu."));
                }

                // This first transaction covers only the version check and the account and
                // cash-desk lookups. It is committed before the loop because a SqlConnection
                // allows only one open transaction at a time.
                SqlTransaction transaction = sqlConnection.BeginTransaction();

                String dbVersion = GetInsertGTDBVersion(sqlConnection, transaction);
                // An empty version means the accounting program has not yet written one. The
                // message asks the user to log in once with the configured operator.
                if (String.IsNullOrEmpty(dbVersion))
                {
                    throw new Exception(GateName + ": Nieznana wersja bazy danych: brak." + Environment.NewLine + "Jednorazowo zaloguj się programem Insert GT do bazy danych podmiotu: '" + NotifySettings.DatabaseConnectivity.Database + "' użytkownikiem podanym w konfiguracji pluginu: '" + NotifySettings.OperatorNazwa + "' .");
                }
                // The version is reduced to its first three digits. For example, "1.53.0" becomes
                // "1530" and then "153", which is accepted. "1.91" becomes 191 and exceeds the 190
                // limit.
                Int32 dbVersionNumber = 0;
                if (!Int32.TryParse(dbVersion.Replace(".", "").Substring(0, 3), out dbVersionNumber))
                {
                    base.ThrowUnknownDatabaseVersion(dbVersion.ToString());
                }
                if (dbVersionNumber > 190) base.ThrowUnknownDatabaseVersion(dbVersion.ToString());

                // These ids stay null when nothing matches. Later steps use null to mean that no
                // bank statement or VAT account is involved.
                int? ownAccountId = null;
                int? ownAccountHistoryId = null;
                int? commonVAT_RozId = null;
                int? commonVAT_HistoryId = null;
                ownAccountId = GetOwnRachId(sqlConnection, transaction);
                if (ownAccountId != null)
                {
                    // A matching own account must have a history row, otherwise the export stops.
                    // The VAT account's history id, by contrast, may remain null.
                    ownAccountHistoryId = GetRachHId(sqlConnection, transaction, ownAccountId.Value);
                    if (ownAccountHistoryId == null)
                    {
                        throw new Exception("Brak wpisu w historii dla własnego rachunku - wartość rbh_Id jest pusta.");
                    }

                    if (NotifySettings.IdentyfikacjaPlatnosciPodzielonej)
                    {
                        // The split-payment VAT account is looked up only when split-payment
                        // identification is enabled. If it is not found, the insert receives nulls
                        // for both VAT ids.
                        commonVAT_RozId = GetRachVATId(sqlConnection, transaction, ownAccountId.Value);
                        if (commonVAT_RozId != null)
                        {
                            commonVAT_HistoryId = GetRachHId(sqlConnection, transaction, commonVAT_RozId.Value);
                        }
                    }
                }
                int? cashDeskId = null;
                // The cash desk is looked up even when a bank account was found. The export only
                // requires that at least one of the two exists.
                cashDeskId = GetKasaGotowkowaId(sqlConnection, transaction);

                if (ownAccountId == null && cashDeskId == null)
                {
                    throw new Exception("Brak pasującej definicji rachunku bankowego lub kasy gotówkowej '" + NotifySettings.ImportAccountNo + "' w waluce " + _a.AccountCurrency + " w bazie '" + NotifySettings.DatabaseConnectivity.Database + "' programu Insert GT.");
                }

                transaction.Commit();

                // Automatic settlement is not available for an explicit older version setting. The
                // user is warned by a toast when it is enabled, but the export still continues.
                if (NotifySettings.WersjaBazy != "" && NotifySettings.WersjaBazy != "<1.53" && NotifySettings.WersjaBazy != "nowsza")
                {
                    if (NotifySettings.RozliczajByDokumentFinansowy || NotifySettings.RozliczajByKwota)
                    {
                        OnPostToastNotification(new PostToastNotificationEventArgs("", "")
                        {
                            Title = GateName,
                            Message = "Funkcja automatycznego rozliczania nie jest dostępna na tej wersji bazy danych: " + NotifySettings.WersjaBazy + "."
                        });
                    }
                }

                SqlTransaction transaction2 = null;

                Int32 importedCountCurrentPackage = 0;
                // Peek is used instead of Dequeue so that a failing operation stays at the head of
                // the queue. The exception propagates out, and the untouched rest remain queued
                // for the next run.
                while (queue.Count > 0)
                {
                    ITransaction.ITransaction operacja = queue.Peek();
                    // The note prefixes nest, and ToUpper makes them case-insensitive. A note
                    // starting "log>file>msg" turns on all three flags, while "LOG>" alone shows
                    // the log in a message box.
                    LoggingEnabled = (operacja.TransactionNote ?? "").ToUpper().StartsWith("LOG>");
                    Boolean LoggingFileEnabled = (operacja.TransactionNote ?? "").ToUpper().StartsWith("LOG>FILE");
                    Boolean LoggingMsgBox = (operacja.TransactionNote ?? "").ToUpper().StartsWith("LOG>FILE>MSG");
                    Guid LogId = Guid.NewGuid();
                    LogMsg(String.Format("LOG ID: {0}", LogId));
                    LogMsg(String.Format("ID operacji: {0}", operacja.TransactionId));
                    LogMsg(String.Format("Data księgowania: {0}", operacja.TransactionBookingDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)));
                    LogMsg(String.Format("Kwota: {0}", operacja.TransactionAmount));
                    LogMsg(String.Format("Nr ref.: {0}", operacja.TransactionRefNumber));
                    LogMsg(String.Format("Opis: {0}", operacja.GetSingleLineDescription()));
                    LogMsg(String.Format("Nazwa kontrahenta: {0}", operacja.TransactionPartnerName));
                    LogMsg(String.Format("Tytułem: {0}", operacja.TransactionPaymentDetails));

                    // Type 0 uses today, or the booking date if ImportOnTransactionDate is set.
                    // Type 1 uses the last day of the booking month: a booking on the 10th of a
                    // 30-day month gives the 30th. Any other type keeps today.
                    DateTime statementDate = DateTime.Today;
                    if (NotifySettings.BankStatementType == 0)
                    {
                        if (NotifySettings.ImportOnTransactionDate)
                        {
                            statementDate = operacja.TransactionBookingDate.Date;
                        }
                    }
                    else if (NotifySettings.BankStatementType == 1)
                    {
                        var month = operacja.TransactionBookingDate.Month;
                        var year = operacja.TransactionBookingDate.Year;

                        int daysInMonth = DateTime.DaysInMonth(year, month);
                        statementDate = new DateTime(year, month, daysInMonth);
                    }

                    Boolean doImport = true;
                    // The user script is placed between a declaration of @Importuj set to 1 and a
                    // final SELECT. The script may set it to 0, or to NULL, which COALESCE turns
                    // into 0, to skip the operation. Parameters for the script are built from the
                    // operation.
                    if (!String.IsNullOrEmpty(NotifySettings.ScriptSQLInit))
                    {
                        SqlCommand cmd2 = sqlConnection.CreateCommand();
                        cmd2.CommandType = CommandType.Text;
                        cmd2.CommandText = @"
DECLARE @Importuj BIT;
SET @Importuj = 1;" + NotifySettings.ScriptSQLInit + @"SELECT COALESCE(@Importuj,0)";
                        CreateParamsForTransaction(cmd2, operacja);
                        doImport = Convert.ToBoolean(cmd2.ExecuteScalar());
                    }
                    LogMsg(String.Format("Importuj operację = '{0}'.", doImport));
                    // A skipped operation is just dequeued. It is neither counted nor logged to
                    // file or message box.
                    if (doImport == true)
                    {
                        int? statementId = null;
                        int? cashStatementId = null;
                        try
                        {
                            // Each imported operation gets its own transaction, so a failure rolls
                            // back only that operation's statement and insert work.
                            transaction2 = sqlConnection.BeginTransaction();

                            // A bank statement is used when an own account exists. A cash report
                            // is used only when there is no own account but a cash desk exists.
                            // When CreateBankStatement is off, neither id is set.
                            if (ownAccountId != null && NotifySettings.CreateBankStatement)
                            {
                                if (NotifySettings.WersjaBazy == "1.25")
                                {
                                    statementId = GetWyciagBankowyIdV1_25AndBelow(sqlConnection, transaction2, ownAccountId.Value, statementDate, operacja);
                                }
                                else
                                {
                                    statementId = GetWyciagBankowyIdV1_26SP1AndAbove(sqlConnection, transaction2, ownAccountId.Value, statementDate, operacja);
                                }
                            }
                            else if (cashDeskId != null && NotifySettings.CreateBankStatement)
                            {
                                cashStatementId = GetRaportKasowy(sqlConnection, transaction2, cashDeskId.Value, statementDate, operacja);
                            }

                            Boolean isFullySettled = false;
                            int? transactionBoxId = null;
                            // The insert is chosen by the WersjaBazy setting. The oldest path
                            // never sets isFullySettled, so it stays false. Only the newest path
                            // receives the VAT ids, the cash desk and the cash report.
                            if (NotifySettings.WersjaBazy == "1.25" || NotifySettings.WersjaBazy == "1.26" || NotifySettings.WersjaBazy == "1.2x" || NotifySettings.WersjaBazy == "1.3x")
                            {
                                transactionBoxId = InsertTransactionV1_36_And_Below(sqlConnection, transaction2, ownAccountId, ownAccountHistoryId, statementId, operacja);
                            }
                            else if (NotifySettings.WersjaBazy == "<1.53")
                            {
                                transactionBoxId = InsertTransactionV1_36_1_52(sqlConnection, transaction2, ownAccountId, ownAccountHistoryId, statementId, operacja, out isFullySettled);
                            }
                            else
                            {
                                transactionBoxId = InsertTransactionV1_53_And_Above(sqlConnection, transaction2, ownAccountId, ownAccountHistoryId, commonVAT_RozId, commonVAT_HistoryId, statementId, cashDeskId, cashStatementId, operacja, out isFullySettled);
                            }

                            // A null id means no operation record was created. The operation is
                            // still dequeued, but its status and group are not updated and it is
                            // not counted.
                            if (transactionBoxId != null)
                            {
                                LogMsg(String.Format("Utworzono operację finansową ID = {0}.", transactionBoxId.Value));

                                // The settled status applies only when the insert reports full
                                // settlement and a settled-status name is configured. Otherwise
                                // the normal after-import status is used. The group is the same in
                                // both cases.
                                if ((isFullySettled == true) && !String.IsNullOrEmpty(NotifySettings.AssignStatusNameDlaRozliczonych))
                                {
                                    UpdateTransactionGroupAndStatusAndNote(operacja, NotifySettings.AssignStatusNameDlaRozliczonych, NotifySettings.AssignGroupNameAfterImport);
                                }
                                else
                                {
                                    UpdateTransactionGroupAndStatusAndNote(operacja, NotifySettings.AssignStatusNameAfterImport, NotifySettings.AssignGroupNameAfterImport);
                                }

                            }

                            queue.Dequeue(); //usunac ostatnio przetwarzana operacje

                            LogMsg(String.Format("Zakończono przetwarzanie operacji: {0}", operacja.TransactionId));
                            if (LoggingEnabled)
                            {
                                try
                                {
                                    if (LoggingFileEnabled)
                                    {
                                        // With file logging, the log is persisted and the message
                                        // box, if requested, shows only the file name. Without
                                        // file logging, the whole log text is shown.
                                        LogPresistLog(LogMessages);
                                        if (LoggingMsgBox)
                                        {
                                            MsgBox(String.Format("LOG: {0}", LogId) + Environment.NewLine + Environment.NewLine + String.Format("Zapisano do pliku: '{0}.log'.", PresistGuid));
                                        }
                                    }
                                    else
                                    {
                                        MsgBox(String.Format("LOG: {0}", LogId) + Environment.NewLine + Environment.NewLine + LogMessages);
                                    }
                                }
                                finally
                                {
                                    // ClearLog runs in finally, so the next operation starts with
                                    // an empty log even if writing or showing this one throws.
                                    ClearLog();
                                }
                            }

                            if (transactionBoxId != null)
                            {
                                importedCountCurrentPackage += 1;
                            }

                        }
                        catch (Exception)
                        {
                            try
                            {
                                if (transaction2 != null)
                                {
                                    transaction2.Rollback();
                                }
                            }
                            catch (Exception rbex)
                            {
                                base.OnPostToastNotification(new PostToastNotificationEventArgs("", "")
                                {
                                    Title = GateName,
                                    Message = "Nieudana próba wycofania operacji: " + rbex.Message
                                });
                            }
                            throw;
                        }

                        // The balance is refreshed only after the operation's try block has
                        // succeeded. Errors here go to the base handler instead of aborting the
                        // remaining queue.
                        if (ownAccountId != null && statementId != null)
                        {
                            try
                            {
                                UpdateWyciagBankowySaldo(sqlConnection, statementId.Value);
                            }
                            catch (Exception ex)
                            {
                                base.HandleUpdateStatementSummaryException(ex);
                            }
                        }
                        else if (cashDeskId != null && cashStatementId != null)
                        {
                            try
                            {
                                UpdateRaportKasowySaldo(sqlConnection, cashStatementId.Value);
                            }
                            catch (Exception ex)
                            {
                                base.HandleUpdateStatementSummaryException(ex);
                            }
                        }
                    }
                    else
                    {
                        queue.Dequeue(); //usunac ostatnio przetwarzana operacje
                    }

                }

                // The summary is posted only if the loop ends without an exception. It reports how
                // many operations created a record in this run and how many remain queued.
                OnPostToastNotification(new PostToastNotificationEventArgs("", "")
                {
                    Title = GateName,
                    Message = String.Format("Eksport zakończony.")
                    + System.Environment.NewLine + String.Format("Ilość zapisanych operacji: {0}.", importedCountCurrentPackage) + System.Environment.NewLine + String.Format("W kolejce: {0}.", queue.Count)
                });
            }
        }

        /// <summary>
        /// The enum members below have explicit values, so reordering or adding members does not
        /// change the codes that existing members stand for.
        /// </summary>
        private enum RodzajKursu
        {
            Zakupu = 0,
            Sredni = 1,
            Sprzedazy = 2
        }

        private enum TypObiektu
        {
            Podmiot = 0,
            Kontrahent = 1,
            Pracownik = 2,
            Instytucja = 3,
            Wspolnik = 4
        }

        private enum RodzajInstytucji
        {
            US = 1,
            ZUS = 2,
            Inna = 3
        }

        private enum RodzajPlatnosci
        {
            Zwykla = 0,
            PlatnoscPodzielona = 1,
            OperacjaAutomatycznaVat = 2
        }

        /// <summary>
        /// NULL is given -1, outside the range of the other address codes, which start at 1.
        /// </summary>
        private enum TypAdresu
        {
            NULL = -1,
            KontrahentGlowny = 1,  // Główny,
            KontrahentKorespondencyjny = 2,
            PracownikGlowny = 3,
            PracownikKorespondencyjny = 4,
            InstytucjaGlowny = 5,
            WspolnikGlowny = 6,
            KontrahentDostawy = 11,
            Personel = 15
        }

        /// <summary>
        /// The codes are not contiguous, so casting an arbitrary integer to this enum can give a
        /// value with no named member.
        /// </summary>
        private enum TypDokumentu
        {
            FZ = 1, //Faktura zakupu
            FS = 2, //Faktura sprzedaży
            RZ = 3, //Rachunek zakupu
            RS = 4, //Rachunek sprzedaży	
            KFZ = 5, //Korekta faktury zakupu
            KFS = 6, //Korekta faktury sprzedaży
            MM = 9, //Przesunięcia międzymagazynowe
            PZ = 10, //Dokument PZ
            WZ = 11, //Dokument WZ
            PW = 12, //Przyjęcie wewnętrzne
            RW = 13, //Rozchód wewnętrzny
            ZW = 14, //Zwrot wewnętrzny
            ZD = 15, //Zamówienie u dostawcy
            ZK = 16, //Zamówienie od klienta		
            PA = 21, //Pro-forma
            IW = 29, //Inwentaryzacja
            ZPZ = 35, //Zlecenie PZ
            ZWZ = 36, //Zlecenie WZ
            TS = 51, //Transfer środków
            FM = 62, //Faktura marży
            KFM = 67, //Korekta faktury marży
            ZM =  72, //Zlecenie montażu
        }

        private enum ZrodloOperacji
        {
            WplataKasowa = 5,
            WyplataKasowa = 6,
            WplataBankowa = 7,
            WyplataBankowa = 8
        }

        private enum OperacjaZProgramu
        {
            SubiektGT = 8,
            Rewizor = 19,
            Gratyfikant = 20
        }

        private enum TypOperacji
        {
            KasaPrzyjmieWplata = 17,
            KasaWydaWyplata = 18,
            BankPrzyjmieWplata = 19,
            BankWydaWyplata = 20
        }

        private enum OperacjaStatus
        {
            DoUzgodnienia = 1,
            Zgodna = 2,
            Niezgodna = 3
        }

        /// <summary>
        /// These explicit interface events attach and detach handlers on the base class events, so
        /// subscribers reached through the interface get the same notifications.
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
    }
}
