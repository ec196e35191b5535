/*
 * Runs a plugin that processes queued bank transactions against a SQL Server database, and gives
 * its derived classes shared helpers. Init starts a background thread that sleeps on an event
 * until SendNotify sets it. When the queue has work and the certificate check passes, the thread
 * runs the derived PerformSendNotifyImplementation under a lock shared by every instance. A
 * failure is reported and the whole queue is cleared. The helpers match transactions to contractor
 * mappings and regex identifiers, bind transaction SQL parameters, dump query results as text,
 * count working days against a fixed holiday list, fill statement-number placeholders, and parse
 * account numbers, split-payment data and invoice numbers.
 */
using dorvaRel.Base.Classes;
using ITransaction.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace INotify.StatementExportNotify
{
    public class StatementExportNotifyBase : NotifyBase4
    {
        public override string RequiredLicense { get => "BIZNES"; }
        public enum BankStatementType { Dzienny, Miesieczny }
        public StatementExportNotifyBase() : base() { }
        /// <summary>
        /// Signalled by SendNotify and consumed by the worker loop; being an AutoResetEvent, each
        /// WaitOne that returns also clears the signal, so several Set calls made while the worker
        /// is busy collapse into one extra pass.
        /// </summary>
        protected AutoResetEvent _areHaveWorkToDo = new AutoResetEvent(false);

        public override void SendNotify()
        {
            _areHaveWorkToDo.Set();
        }

        public override void Init(IAccount.IAccount a, System.Net.Mail.SmtpClient smtpClient)
        {
            // The base is initialised before the worker starts, so the thread never sees an
            // uninitialised account or SMTP client; each call to Init starts one more background
            // thread, and IsBackground lets the process exit without waiting for it.
            base.Init(a, smtpClient);
            Thread performSendThread = new Thread(PerformSendNotify);
            performSendThread.IsBackground = true;
            performSendThread.Start();
        }
        /// <summary>
        /// Endless worker loop. Because continue inside a try still runs the finally block,
        /// SetOwnAwaitersReady runs after every wake-up, including an empty queue, a disabled
        /// plugin or an exception.
        /// </summary>
        private void PerformSendNotify()
        {
            do
            {
                try
                {
                    _areHaveWorkToDo.WaitOne();
                    // Other plugins' awaiters must be done before this queue is inspected, so work
                    // they hand over is already there.
                    WaitForPluginAwaiters();
                    if (IsQueueEmpty()) { continue; }
                    // Throws on a mismatch; the exception reaches the outer catch, which clears
                    // the queue, so nothing is processed without a matching certificate.
                    CheckNotifyCertificate();
                    if (IsEnabled)
                    {
                        try
                        {
                            // The lock object is static, so across all instances of all derived
                            // classes only one implementation runs at a time.
                            lock (_oOneAtSameTimeLock)
                            {
                                // only one notify at same time
                                TraceStarted();
                                PerformSendNotifyImplementation();
                                // A drained queue discards any signal that arrived during
                                // processing, so the thread does not wake just to find nothing; if
                                // items remain, a pending signal is kept and the loop runs again.
                                if (IsQueueEmpty()) { _areHaveWorkToDo.Reset(); }
                                TraceFinished();
                            }
                        }
                        catch
                        {
                            TraceFinishedWithError();
                            // The error is traced here and then rethrown, so the outer catch still
                            // reports it and clears the queue.
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    OnExceptionOccurred(e);
                    // After any failure every queued item is dropped rather than retried on the
                    // next signal.
                    ClearQueue(true, true);
                }
                finally
                {
                    SetOwnAwaitersReady();
                }
            } while (true);
        }

        /// <summary>
        /// Derived classes put their real processing here; it runs on the worker thread while the
        /// shared lock is held.
        /// </summary>
        protected virtual void PerformSendNotifyImplementation() { }
        private static object _oOneAtSameTimeLock = new object();

        /// <summary>
        /// Builds the expected certificate from CodeProtection.SECRET_KEY plus a fixed suffix
        /// inside a SecureString, converts it back to a plain string and compares it with
        /// Certificate by ordinal string equality; any difference throws.
        /// </summary>
        protected override void CheckNotifyCertificate()
        {
            SecureString secureCode = new SecureString();
            Array.ForEach(CodeProtection.SECRET_KEY.ToArray(), secureCode.AppendChar);
            secureCode.AppendChar('p');
            secureCode.AppendChar('l');
            secureCode.AppendChar('u');
            secureCode.AppendChar('g');
            secureCode.AppendChar('i');
            secureCode.AppendChar('n');
            string uCode = ConvertToUnsecureString(secureCode);
            if (Certificate != uCode)
            {
                throw new Exception("Invalid plugin certificate");
            }
        }
        
        /// <summary>
        /// Always throws, so callers can treat it as the end of their branch; when a schema dump is
        /// given it is appended to the message after a "Dane:" line.
        /// </summary>
        protected void ThrowUnknownDatabaseVersion(string dbVersion, string tablesSchema = null)
        {
            //Nieznana wersja bazy danych
            if (!string.IsNullOrEmpty(tablesSchema))
            {
                throw new Exception(GateName + ": Nieznana wersja bazy danych: " + dbVersion + " - sprawdź dostępność aktualizacji aplikacji emSzmal 3.\r\nJeśli błąd występuje także po aktualizacji aplikacji, zgłoś konieczność przygotowania nowej wersji.\r\nDane:\r\n" + tablesSchema);
            }
            else
            {
                throw new Exception(GateName + ": Nieznana wersja bazy danych: " + dbVersion + " - sprawdź dostępność aktualizacji aplikacji emSzmal 3.\r\nJeśli błąd występuje także po aktualizacji aplikacji, zgłoś konieczność przygotowania nowej wersji.");
            }
        }

        /// <summary>
        /// Reports a failed statement balance update as a toast titled with GateName instead of
        /// rethrowing, so the caller can carry on after the failure.
        /// </summary>
        protected void HandleUpdateStatementSummaryException(Exception ex)
        {
            OnPostToastNotification(new Events.PostToastNotificationEventArgs("", "", null) { Title = GateName, Message = "Nieudana próba aktualizacji salda wyciągu:\r\n" + ex.Message });
        }

        /// <summary>
        /// The base throws NotImplementedException, so a derived class must override this before
        /// GetSQLCommandAsText can be used.
        /// </summary>
        protected virtual string GetConnectionString() { throw new NotImplementedException(); }
        protected virtual string GetSQLCommandAsText(string cmdText)
        {
            return GetSQLCommandAsText(new SqlCommand() { CommandText = cmdText, CommandType = CommandType.Text });
        }
        /// <summary>
        /// Runs a clone of the command on a fresh connection and returns its rows as a
        /// tab-separated table, with a header line and every cell padded to 20 characters. Non-text
        /// commands and results with no rows give an empty string, and only the first result set is
        /// read.
        /// </summary>
        protected virtual string GetSQLCommandAsText(SqlCommand cmdToText)
        {
            StringBuilder sbCommandAsText = new StringBuilder();
            // The clone is given its own connection and no transaction below, so the caller's
            // command object, connection and transaction are left as they were.
            SqlCommand cmdTextToRead = cmdToText.Clone();
            if (cmdTextToRead.CommandType == CommandType.Text)
            {
                using (SqlConnection cn = new SqlConnection(GetConnectionString()))
                {
                    cn.Open();
                    cmdTextToRead.Connection = cn;
                    cmdTextToRead.Transaction = null;

                    // The command really executes here, so a statement that changes data changes
                    // it again when this is called.
                    using (SqlDataReader reader = cmdTextToRead.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            List<string> headers = Enumerable.Range(0, reader.FieldCount).Select(s => reader.GetName(s).PadRight(20)).ToList();
                            sbCommandAsText.AppendLine(string.Join("\t", headers));
                            while (reader.Read())
                            {
                                List<string> values = Enumerable.Range(0, reader.FieldCount).Select(s => reader.GetValue(s).ToString().PadRight(20)).ToList();
                                sbCommandAsText.AppendLine(string.Join("\t", values));
                            }
                        }
                    }
                }
            }

            return sbCommandAsText.ToString();
        }

        /// <summary>
        /// The static helpers from here through GetPossibleFragmentsForNumerDokumentu pass their
        /// arguments unchanged to CustomerIdentification and return its result, so derived classes
        /// can call them without the class prefix.
        /// </summary>
        protected static string GetEmail(string transactionDescription)
        {
            return CustomerIdentification.GetEmail(transactionDescription);
        }

        protected static string GetKodPocztowy(string transactionDescription)
        {
            return CustomerIdentification.GetKodPocztowy(transactionDescription);
        }

        protected static bool GetOsobaFizycznaData(string transactionDescription, out string nazwiskoPo, out string nazwiskoPrzed, out string imie, out string kodPocztowy)
        {
            return CustomerIdentification.GetOsobaFizycznaData(transactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy);
        }

        /// <summary>
        /// Tries the pattern on the payment details, then on the single-line description, then on
        /// the reference number (null taken as empty), and stops at the first match. The named
        /// group identyfikator is used when it captured text, otherwise the whole match, and the
        /// result is lower-cased; for example, the pattern ZAM(?&lt;identyfikator&gt;\d+) on
        /// "ZAM123" gives "123". An empty pattern or no match gives "".
        /// </summary>
        protected static string GetCustomIdentifier(ITransaction.ITransaction transaction, string customIdentifierRegexFormat)
        {
            string customIdentifier = "";
            if (!string.IsNullOrEmpty(customIdentifierRegexFormat))
            {
                string pd = transaction.GetPaymentDetails();
                string sldesc = transaction.GetSingleLineDescription();
                Match identyfikatorMatch = Regex.Match(pd, customIdentifierRegexFormat, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (!identyfikatorMatch.Success)
                    identyfikatorMatch = Regex.Match(sldesc, customIdentifierRegexFormat, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (!identyfikatorMatch.Success)
                    identyfikatorMatch = Regex.Match(transaction.TransactionRefNumber ?? "", customIdentifierRegexFormat, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (identyfikatorMatch.Success)
                {
                    customIdentifier = string.IsNullOrEmpty(identyfikatorMatch.Groups["identyfikator"].Value) ? identyfikatorMatch.Value.ToLower() : identyfikatorMatch.Groups["identyfikator"].Value.ToLower();
                }
            }
            return customIdentifier;
        }

        protected static bool IsPartnerNameContainsAllFragmentsFromCompanyName(string partnerName, string kontrahentNazwa)
        {
            return CustomerIdentification.IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, kontrahentNazwa);
        }
        protected static List<string> GetPossibleLIKEFragmentsForCompanyName(string partnerName, string companyNameColumn, bool upperCase = false)
        {
            return CustomerIdentification.GetPossibleLIKEFragmentsForCompanyName(partnerName, companyNameColumn, upperCase);
        }
        protected static List<string> GetPossibleFragmentsForCompanySymbol(string paymentDetails, bool upperCase = false)
        {
            return CustomerIdentification.GetPossibleFragmentsForCompanySymbol(paymentDetails, upperCase);
        }
        protected static List<string> GetPossibleFragmentsForCompanyNIP(string paymentDetails, bool removeSeparators = true)
        {
            return CustomerIdentification.GetPossibleFragmentsForCompanyNIP(paymentDetails, removeSeparators);
        }
        protected static string StripNumerDokumentuFinansowego(string nrDokumentu)
        {
            return CustomerIdentification.StripNumerDokumentuFinansowego(nrDokumentu);
        }
        protected static List<string> GetPossibleFragmentsForNumerDokumentu(string paymentDetails, bool upperCase = false, bool stripMaskChars = true)
        {
            return CustomerIdentification.GetPossibleFragmentsForNumerDokumentu(paymentDetails, upperCase, stripMaskChars);
        }

        /* format=[prefix]|[regex]|[suffix] sample: format =|^([R][C]){0,1}(\d{8})|\d{6}| */
        protected static void DecodeRegexFormatPrefixSuffixParts(string regexFormat, out string formatPrefix, out string format, out string formatSuffix)
        {
            formatPrefix = "";
            format = "";
            formatSuffix = "";
            regexFormat = (regexFormat ?? "").Trim();
            string separatorText = "|";
            if (regexFormat.StartsWith("||")) { separatorText = "||"; }
            if (regexFormat.StartsWith(separatorText) && regexFormat.EndsWith(separatorText))
            {
                // TrimStart and TrimEnd take only the separator's first character, so every
                // leading and trailing "|" is stripped, whichever separator was chosen.
                regexFormat = regexFormat.TrimStart(separatorText[0]).TrimEnd(separatorText[0]);
                string[] parts = regexFormat.Split(new string[] { separatorText }, StringSplitOptions.None);
                // One part is the format only, two are prefix and format, three are prefix, format
                // and suffix; four or more leave all three outputs empty.
                if (parts.Length == 1) { format = parts[0]; }
                if (parts.Length == 2) { formatPrefix = parts[0]; format = parts[1]; }
                if (parts.Length == 3) { formatPrefix = parts[0]; format = parts[1]; formatSuffix = parts[2]; }
            }
            else
            {
                format = regexFormat;
            }
        }

        protected bool GetPodmiotByAccountMapping(ITransaction.ITransaction t, List<ContractorAccountMapping> mapping, out string podmiotAccount, out string podmiotType)
        {
            string mappingAction = "";
            return GetPodmiotByAccountMapping(t, mapping, out mappingAction, out podmiotAccount, out podmiotType);
        }

        /// <summary>
        /// Walks the mappings in list order and returns the first one that matches, so order sets
        /// priority. It returns false with empty outputs when none matches or the list is empty.
        /// </summary>
        protected bool GetPodmiotByAccountMapping(ITransaction.ITransaction t, List<ContractorAccountMapping> mapping, out string mappingAction, out string podmiotAccount, out string podmiotType)
        {
            mappingAction = "";
            podmiotAccount = "";
            podmiotType = "";
            bool match = false;
            string transactionType = (t.TransactionType ?? "").Trim().ToLower();
            string transactionDescription = (t.TransactionDescription ?? "").Trim().ToLower();
            foreach (ContractorAccountMapping item in mapping)
            {
                // Only entries with a contractor account, or with an action other than "" and "M",
                // take part.
                if (!string.IsNullOrEmpty(item.ContractorAccount) || (item.MappingAction != "" && item.MappingAction != "M"))
                {
                    string itemTransactionType = (item.TransactionType ?? "").Trim().ToLower();
                    // A type filter of "*" or empty accepts every transaction type. A leading "+"
                    // keeps only amounts of zero or more and a leading "-" keeps only negative
                    // amounts. The rest must appear as a substring of the lower-cased transaction
                    // type, so "+przelew" accepts an incoming transaction whose type contains
                    // "przelew".
                    if (!string.IsNullOrEmpty(itemTransactionType) && itemTransactionType != "*")
                    {
                        if (itemTransactionType.StartsWith("+") && t.TransactionAmount < 0.0M) { continue; }
                        itemTransactionType = itemTransactionType.TrimStart(new char[] { '+' });
                        if (itemTransactionType.StartsWith("-") && t.TransactionAmount >= 0.0M) { continue; }
                        itemTransactionType = itemTransactionType.TrimStart(new char[] { '-' });

                        if (!transactionType.Contains(itemTransactionType)) { continue; }
                    }
                    string itemKeywords = (item.Keywords ?? "").Trim().ToLower();
                    // Keyword rules have three forms: "regex:" followed by a pattern applied to
                    // the lower-cased description, a quoted phrase that must occur whole, or
                    // space-separated words that must all occur in any order.
                    if (itemKeywords.StartsWith("regex:"))
                    {
                        match = Regex.Match(transactionDescription, (item.Keywords ?? "").Replace("REGEX:", "").Replace("regex:", ""), RegexOptions.IgnoreCase | RegexOptions.Singleline).Success;
                    }
                    else if (itemKeywords.StartsWith("\"") && itemKeywords.EndsWith("\""))
                    {
                        match = transactionDescription.Contains(itemKeywords.Trim('"'));
                    }
                    else
                    {
                        // A "*" matches any description, and so does an empty keyword string,
                        // because All over no words is true.
                        match = itemKeywords.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).All(keyword => transactionDescription.Contains(keyword)) || itemKeywords == "*";
                    }
                    if (match)
                    {
                        mappingAction = item.MappingAction;
                        podmiotAccount = item.ContractorAccount;
                        podmiotType = item.ContractorType.ToUpper();
                        break;
                    }
                }
            }

            return match;
        }

        protected static void CreateParamsForTransaction(SqlCommand cmd, ITransaction.ITransaction transaction)
        {
            cmd.Parameters.AddWithValue("@TransactionAccountId", transaction.TransactionAccountId);
            cmd.Parameters.AddWithValue("@TransactionId", transaction.TransactionId);
            cmd.Parameters.AddWithValue("@TransactionRefNumber", transaction.TransactionRefNumber ?? "");
            cmd.Parameters.AddWithValue("@TransactionAmount", transaction.TransactionAmount);
            cmd.Parameters.AddWithValue("@TransactionBalance", transaction.TransactionBalance);
            cmd.Parameters.AddWithValue("@TransactionBookingDate", transaction.TransactionBookingDate);
            cmd.Parameters.AddWithValue("@TransactionOperationDate", transaction.TransactionOperationDate);
            cmd.Parameters.AddWithValue("@TransactionType", transaction.TransactionType ?? "");
            cmd.Parameters.AddWithValue("@TransactionDescription", transaction.TransactionDescription ?? "");
            cmd.Parameters.AddWithValue("@TransactionNote", transaction.TransactionNote ?? "");
            cmd.Parameters.AddWithValue("@TransactionPartnerName", transaction.TransactionPartnerName ?? "");
            cmd.Parameters.AddWithValue("@TransactionPartnerAccountNo", transaction.TransactionPartnerAccountNo ?? "");
            cmd.Parameters.AddWithValue("@TransactionPaymentDetails", transaction.TransactionPaymentDetails ?? "");
            cmd.Parameters.AddWithValue("@TransactionGroupId", transaction.TransactionGroupId ?? -1);
            cmd.Parameters.AddWithValue("@TransactionStatusId", transaction.TransactionStatusId ?? -1);
        }

        //https://www.nbp.pl/home.aspx?f=/dlaczego_nbp/swieta_nbp_godziny_pracy.html
        static readonly List<DateTime> _nonworkingWeekDaysNBP = new List<DateTime>() {
            new DateTime(2016,1,1),new DateTime(2016,1,6),new DateTime(2016,3,28),new DateTime(2016,5,3),new DateTime(2016,5,26),
            new DateTime(2016,8,15),new DateTime(2016,11,1),new DateTime(2016,11,11),new DateTime(2016,12,26),
            new DateTime(2017,1,6),new DateTime(2017,4,17),new DateTime(2017,5,1),new DateTime(2017,5,3),new DateTime(2017,6,15),
            new DateTime(2017,8,15),new DateTime(2017,11,1),new DateTime(2017,12,25),new DateTime(2017,12,26),
            new DateTime(2018,1,1),new DateTime(2018,4,2),new DateTime(2018,5,1),new DateTime(2018,5,3),new DateTime(2018,5,31),
            new DateTime(2018,8,15),new DateTime(2018,11,1),new DateTime(2018,12,25),new DateTime(2018,12,26),
            new DateTime(2019,1,1),new DateTime(2019,4,22),new DateTime(2019,5,1),new DateTime(2019,5,3),new DateTime(2019,6,20),
            new DateTime(2019,8,15),new DateTime(2019,11,1),new DateTime(2019,11,11),new DateTime(2019,12,25),new DateTime(2019,12,26),

            new DateTime(2020,1,1),new DateTime(2020,1,6),new DateTime(2020,4,13),new DateTime(2020,5,1),new DateTime(2020,6,11),
            new DateTime(2020,11,11),new DateTime(2020,12,25),
            new DateTime(2021,1,1),new DateTime(2021,1,6),new DateTime(2021,4,5),new DateTime(2021,5,3),new DateTime(2021,6,3),
            new DateTime(2021,11,1),new DateTime(2021,11,11),
            new DateTime(2022,1,6),new DateTime(2022,4,18),new DateTime(2022,5,3),new DateTime(2022,6,16),
            new DateTime(2022,8,15),new DateTime(2022,11,1),new DateTime(2022,11,11),new DateTime(2022,12,26),
            new DateTime(2023,1,6),new DateTime(2023,4,10),new DateTime(2023,5,1),new DateTime(2023,5,3),new DateTime(2023,6,8),
            new DateTime(2023,8,15),new DateTime(2023,11,1),new DateTime(2023,12,25),new DateTime(2023,12,26),
            new DateTime(2024,1,1),new DateTime(2024,4,1),new DateTime(2024,5,1),new DateTime(2024,5,3),new DateTime(2024,5,30),
            new DateTime(2024,8,15),new DateTime(2024,11,1),new DateTime(2024,11,11),new DateTime(2024,12,25),new DateTime(2024,12,26),
            new DateTime(2025,1,1),new DateTime(2025,1,6),new DateTime(2025,4,21),new DateTime(2025,5,1),new DateTime(2025,6,19),
            new DateTime(2025,8,15),new DateTime(2025,11,11),new DateTime(2025,12,24),new DateTime(2025,12,25),new DateTime(2025,12,26),
            new DateTime(2026,1,1),new DateTime(2026,1,6),new DateTime(2026,4,6),new DateTime(2026,5,1),new DateTime(2026,6,4),
            new DateTime(2026,11,11),new DateTime(2026,12,24),new DateTime(2026,12,25),
        };

        /// <summary>
        /// Throws when the holiday list has no date in the given year, so working-day counts fail
        /// loudly instead of treating every weekday of an unlisted year as a working day.
        /// </summary>
        private static void CheckNBFreeDaysConsts(DateTime date)
        {
            if (_nonworkingWeekDaysNBP.Where(w => w.Year == date.Year).Count() == 0)
                throw new Exception($"Brak definicji dni wolnych od pracy NBP dla roku: {date.Year}.\r\nWymagana aktualizacja aplikacji.");
        }
        /// <summary>
        /// Steps back one day at a time until the date is neither a weekend nor a listed holiday,
        /// so a Saturday gives the Friday before it, or Thursday if that Friday is listed. The
        /// input's time of day is kept in the result.
        /// </summary>
        protected static DateTime GetWorkingDay(DateTime from)
        {
            CheckNBFreeDaysConsts(from);
            DateTime fd = from;
            while (fd.DayOfWeek == DayOfWeek.Sunday || fd.DayOfWeek == DayOfWeek.Saturday || _nonworkingWeekDaysNBP.Contains(fd.Date))
            {
                fd = fd.AddDays(-1);
            }
            return fd;
        }
        /// <summary>
        /// Counts the days in the closed range from..to that are not weekends, then subtracts the
        /// listed holidays that fall in the range. For example, Monday to the following Sunday
        /// gives 7 days and 5 weekdays, which becomes 4 if one listed holiday is in that week.
        /// </summary>
        protected static int GetWorkingDays(DateTime from, DateTime to)
        {
            CheckNBFreeDaysConsts(from);
            CheckNBFreeDaysConsts(to);
            // The cast truncates TotalDays and the +1 makes both ends inclusive, so equal dates
            // give one day.
            int totalDaysTI = (int)to.Subtract(from).TotalDays + 1;
            int weekDays = Enumerable.Range(1, totalDaysTI).Select(x => from.AddDays(-1).AddDays(x)).Count(x => x.DayOfWeek != DayOfWeek.Saturday && x.DayOfWeek != DayOfWeek.Sunday);
            int bankDays = _nonworkingWeekDaysNBP.Where(bh => (bh >= from && bh <= to)).Count();
            return weekDays - bankDays;
        }

        /// <summary>
        /// Fills the placeholders with transaction fields; a null field makes its placeholder
        /// vanish, because String.Replace treats a null replacement as empty.
        /// </summary>
        protected virtual string FormatujNumerWyciaguEx(string numerWyciagu, ITransaction.ITransaction transaction)
        {
            numerWyciagu = numerWyciagu.Replace("{TransactionType}", transaction.TransactionType);
            numerWyciagu = numerWyciagu.Replace("{TransactionGroupName}", transaction.TransactionGroupName);
            numerWyciagu = numerWyciagu.Replace("{TransactionStatusName}", transaction.TransactionStatusName);
            numerWyciagu = numerWyciagu.Replace("{TransactionNote}", transaction.TransactionNote);
            return numerWyciagu;
        }

        /// <summary>
        /// Fills the date placeholders with the invariant culture. For day 7 of month 3, {MM} gives
        /// 03 and {M} gives 3, {dd} gives 07 and {d} gives 7, and {DATA_WYCIAGU} gives the
        /// eight-digit yyyyMMdd form. The "%" prefix makes a single letter a custom specifier, so
        /// {y} gives the two-digit year without its leading zero (a year ending in 05 gives 5).
        /// </summary>
        protected virtual string FormatujNumerWyciagu(DateTime dtWyciagu, string numerWyciagu)
        {
            numerWyciagu = numerWyciagu.Replace("{yyyy}", dtWyciagu.ToString("yyyy", CultureInfo.InvariantCulture));
            numerWyciagu = numerWyciagu.Replace("{yy}", dtWyciagu.ToString("yy", CultureInfo.InvariantCulture));
            numerWyciagu = numerWyciagu.Replace("{y}", dtWyciagu.ToString("%y", CultureInfo.InvariantCulture));

            numerWyciagu = numerWyciagu.Replace("{MM}", dtWyciagu.ToString("MM", CultureInfo.InvariantCulture));
            numerWyciagu = numerWyciagu.Replace("{M}", dtWyciagu.ToString("%M", CultureInfo.InvariantCulture));

            numerWyciagu = numerWyciagu.Replace("{dd}", dtWyciagu.ToString("dd", CultureInfo.InvariantCulture));
            numerWyciagu = numerWyciagu.Replace("{d}", dtWyciagu.ToString("%d", CultureInfo.InvariantCulture));

            numerWyciagu = numerWyciagu.Replace("{DATA_WYCIAGU}", dtWyciagu.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            numerWyciagu = numerWyciagu.Replace("{DATA_WYCIAGU_DZIEN_ROKU}", dtWyciagu.DayOfYear.ToString());
            return numerWyciagu;
        }

        /// <summary>
        /// Removes spaces and dashes and then only asks whether a run of 26 digits occurs,
        /// optionally after an upper-case "PL". The match is not anchored, so digits anywhere in a
        /// longer string also count.
        /// </summary>
        public static bool IsNRBAccountFormat(string numerRachunku)
        {
            string numerRachunkuOK = numerRachunku.Replace(" ", "").Replace("-", "");
            Match isIBANMatch = Regex.Match(numerRachunkuOK, "(PL|)\\d{26}");
            return isIBANMatch.Success;
        }

        /// <summary>
        /// Checks the standard IBAN mod-97 rule for a Polish number. The two check digits move to
        /// the end, after 2521, which is the letter values of PL (P=25, L=21), and the remainder of
        /// the resulting number divided by 97 must be 1. Input that is not 26 digits once
        /// separators and the PL prefix are removed is rejected.
        /// </summary>
        public static bool IsValidIBANPL(string input)
        {
            bool retVal = false;
            if (IsNRBAccountFormat(input))
            {
                input = input.Replace(" ", "").Replace("-", "").ToUpper();
                if (input.StartsWith("PL")) input = input.Substring(2);
                if (input.Length == 26)
                {
                    string checkDigits = input.Substring(0, 2);
                    retVal = ModString(input.Substring(2) + 2521 + checkDigits, 97) == 1;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Computes the remainder of a long decimal digit string without a big-integer type by
        /// folding in one digit at a time; for "123" mod 97 this goes 1, then 12, then 123 % 97 =
        /// 26. Recursion depth equals the string length, and an empty string gives 0.
        /// </summary>
        private static int ModString(string x, int y)
        {
            if (x.Length == 0)
                return 0;

            string xs = x.Substring(0, x.Length - 1);
            int xl = int.Parse(x.Substring(x.Length - 1));
            return (ModString(xs, y) * 10 + xl) % y;
        }
        /// <summary>
        /// The "PL" prefix is checked before separators are removed and is case-sensitive, so a
        /// leading space or "pl" leaves it in place.
        /// </summary>
        public static string NumberRachunkuBezSeparatorowIPL(string numerRachunku)
        {
            if (numerRachunku.StartsWith("PL"))
                numerRachunku = numerRachunku.Remove(0, 2);
            numerRachunku = numerRachunku.Replace(" ", "").Replace("-", "");
            return numerRachunku;
        }

        public static bool IsSplitPayment(ITransaction.ITransaction transaction)
        {
            decimal vat = 0.0M;
            string idc = "";
            string inv = "";
            return IsSplitPayment(transaction, out vat, out idc, out inv);
        }
        /// <summary>
        /// Reads split-payment data from the payment details, or from the single-line description
        /// when the details lack "/VAT/". Several layouts are tried in turn and the first match
        /// wins. For "/VAT/23,00/IDC/123-456-78-90/INV/FV 12/TXT/x", vat is 23.00, idc is
        /// "1234567890" and inv is "FV 12".
        /// </summary>
        public static bool IsSplitPayment(ITransaction.ITransaction transaction, out decimal vat, out string idc, out string inv)
        {
            vat = 0.00M;
            idc = "";
            inv = "";
            string pd = transaction.GetPaymentDetails();
            if (!pd.Contains("/VAT/")) pd = transaction.GetSingleLineDescription().Trim();

            Match match = Regex.Match(pd, "/VAT/(?<VAT>[0-9,]+)/IDC/(?<IDC>[0-9\\-]{10,13})/INV/(?<INV>.+)/TXT", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // Without a /TXT marker, text that starts with /VAT/ lets the invoice run to the end;
            // otherwise the invoice stops at the next slash.
            if (!match.Success)
            {
                if (pd.StartsWith("/VAT/"))
                    match = Regex.Match(pd, "/VAT/(?<VAT>[0-9,]+)/IDC/(?<IDC>[0-9\\-]{10,13})/INV/(?<INV>.+)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                else
                    match = Regex.Match(pd, "/VAT/(?<VAT>[0-9,]+)/IDC/(?<IDC>[0-9\\-]{10,13})/INV/(?<INV>[^/]+)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
            if (!match.Success) match = Regex.Match(pd, "(Nr|Numer) faktury:\\s*(?<INV>.+),\\s*Kwota VAT:\\s*(?<VAT>[0-9,]+),\\s*Identyfikator:\\s*(?<IDC>[0-9\\-]{10,13})", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!match.Success) match = Regex.Match(pd, "Kwota VAT:\\s*(?<VAT>[0-9,]+);\\s*Ident\\.:\\s*(?<IDC>[0-9\\-]{10,13});\\s*(Nr|Numer) faktury:\\s*(?<INV>.+);", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!match.Success) match = Regex.Match(pd, "Kwota VAT:\\s*(?<VAT>[0-9,]+);\\s*Ident\\.:\\s*(?<IDC>[0-9\\-]{10,13});\\s*(Nr|Numer) faktury:\\s*(?<INV>.+)(;|$)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!match.Success) match = Regex.Match(pd, "\\d{26}\\s*(?<INV>.+) W TYM VAT (?<VAT>[0-9,]+) PLN, NIP (?<IDC>[0-9\\-]{10,13}),", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!match.Success) match = Regex.Match(pd, "\\d{26}\\s*NUMER FAKTURY VAT LUB OKRES PŁATNOŚCI ZBIORCZEJ: (?<INV>.+)\\s*IDENTYFIKATOR ODBIORCY: (?<IDC>[0-9\\-]{10,13})\\s*KWOTA VAT: (?<VAT>[0-9,]+) PLN", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            if (match.Success)
            {
                // The comma is taken as the decimal separator and parsed with the invariant
                // culture, so "23,00" becomes 23.00 whatever the machine's locale.
                vat = decimal.Parse(match.Groups["VAT"].Value.Replace(",", "."), CultureInfo.InvariantCulture);
                idc = match.Groups["IDC"].Value.Replace("-", "");
                inv = match.Groups["INV"].Value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Takes the first substring of the form: 10 digits, dash, 8 digits, dash, 6 hex digits, an
        /// optional dash, 6 hex digits, dash, 2 hex digits. The match is not anchored, so the
        /// number can sit inside longer text, and numerKSeF stays null when nothing matches.
        /// </summary>
        public static bool IsValidNumerKSeF(string text, out string numerKSeF)
        {
            numerKSeF = null;

            Match numerKSeFMatch = Regex.Match(text, "(?<numerKSeF>[0-9]{10}-[0-9]{8}-[a-fA-F0-9]{6}(-){0,1}[a-fA-F0-9]{6}-[a-fA-F0-9]{2})");
            if (numerKSeFMatch.Success)
            {
                numerKSeF = numerKSeFMatch.Groups["numerKSeF"].Value;
                return true;
            }

            return false;
        }
    }
}
