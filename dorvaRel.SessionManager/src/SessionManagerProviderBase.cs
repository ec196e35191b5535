using IAccount;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using dorvaRel.SessionManager;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace dorvaRel.SessionManager
{
    public class SessionManagerProviderBase : SessionManagerBase
    {
        /// <summary>
        /// Default for ThrowPSD2GetHistoryNotSupported. It must fit in a byte, because that
        /// method's parameter is byte.
        /// </summary>
        protected const int PSD2_HISTORY_DAYS = 90;

        private int _transactionProcessedCounter;

        /// <summary>
        /// Both dictionaries are keyed by account number and exist only between
        /// OnBeginGetAccountHistory and OnEndGetAccountHistory.
        /// </summary>
        protected Dictionary<string, List<ITransaction.ITransaction>> _transactionsProcessed = new Dictionary<string, List<ITransaction.ITransaction>>(); //sprawdza, czy transakcja nie powstała podwójnie w danych zwróconych przez serwis transakcyjny
        protected Dictionary<string, List<string>> _transactionsProcessedRefNo = new Dictionary<string, List<string>>(); //sprawdza, czy transakcja nie powstała podwójnie w danych zwróconych przez serwis transakcyjny

        /// <summary>
        /// Lower bound for the history start date. A derived provider may raise it; the date checks
        /// throw when the start falls earlier than this.
        /// </summary>
        protected DateTime MinAccountHistoryDate { get; set; } = new DateTime(1900, 1, 1);

        protected void ThrowException(string exMessage)
        {
            throw new Exception(this.ProviderFriendlyName + ": " + exMessage);
        }

        /// <summary>
        /// EXCEPTION -> Aktualnie serwis nie obsługuje żądanej funkcjonalności.
        /// </summary>
        protected void ThrowSystemCurrentlyNotSupported()
        {
            throw new Exception(this.ProviderFriendlyName + ": Serwis tymczasowo nieobsługiwany.");
        }

        /// <summary>
        /// EXCEPTION -> Serwis nie zwrócił żadnych danych (np. zmiana systemu udostępniającego dane).
        /// </summary>
        protected void ThrowNoDataException()
        {
            throw new Exception(this.ProviderFriendlyName + ": Serwis nie zwrócił żadnych danych.");
        }

        /// <summary>
        /// EXCEPTION -> Aktualnie serwis jest niedostępny (po aktualizacji systemu transakcyjnego banku).
        /// </summary>
        protected void ThrowServiceMaintenanceBreak()
        {
            throw new Exception(this.ProviderFriendlyName + ": Serwis internetowy jest obecnie niedostępny.");
        }

        /// <summary>
        /// EXCEPTION -> Serwis zażądał rozwiązania Captcha.
        /// </summary>
        protected void ThrowServiceCaptcha()
        {
            throw new Exception(this.ProviderFriendlyName + ": Serwis internetowy wyświetlił zabezpieczenie captcha.");
        }

        /// <summary>
        /// EXCEPTION -> Serwis aktualnie jest niedostępny (może być chwilowo niedostępny).
        /// </summary>
        protected void ThrowServiceNotAvailable()
        {
            throw new Exception(this.ProviderFriendlyName + ": Serwis internetowy może być chwilowo niedostępny.");
        }

        /// <summary>
        /// EXCEPTION -> Serwis wymaga okresowej zmiany hasła.
        /// </summary>
        protected void ThrowPasswordChangeRequired()
        {
            throw new Exception(this.ProviderFriendlyName + ": Wymagana okresowa zmiana hasła w serwisie internetowym.");
        }

        /// <summary>
        /// EXCEPTION -> Brak identyfikatora konta o wskazanym numerze rachunku.
        /// </summary>
        /// <param name="account">obiekt danych rachunku</param>
        protected void ThrowNoAccountTag(IAccount.IAccount account)
        {
            throw new Exception(this.ProviderFriendlyName + ": Brak identyfikatora konta o numerze: " + account.AccountNumber + ".\r\n"
                    + "Sprawdź czy saldo rachunku aktualizuje się poprawnie, a także wpisany numer rachunku oraz kontekst (profil użytkownika) w danych do logowania.");
        }

        /// <summary>
        /// EXCEPTION -> PSD2 - wymagana autoryzacja SCA dla pobrania historii operacji starszej niż X dni.
        /// </summary>
        /// <param name="maxDays">Ilość dni w historii (PSD2 dostępne to zawsze 90 dni od dnia dzisiejszego, musi być liczbą dodatnią).</param>
        protected void ThrowPSD2GetHistoryNotSupported(byte maxDays = PSD2_HISTORY_DAYS)
        {
            throw new Exception(string.Format("{0}: Pobieranie historii operacji starszej niż {1} dni nie jest obecnie obsługiwane.", ProviderFriendlyName, maxDays));
        }

        /// <summary>
        /// EXCEPTION -> Dzienny limit zapytań PSD2 został przekroczony.
        /// </summary>
        protected void ThrowPSD2RequestLimitExceeded()
        {
            throw new Exception(this.ProviderFriendlyName + ": Przekroczono dzienny limit zapytań (PSD2).");
        }

        /// <summary>
        /// Pobieranie danych wskazanego rachunku.
        /// </summary>
        /// <param name="account">obiekt danych rachunku</param>
        public void GetAccountDetails(IAccount.IAccount account)
        {
            GetAccountDetailsDelegateParams args = new GetAccountDetailsDelegateParams
            {
                Account = account
            };
            InvokeAction(args);
        }

        /// <summary>
        /// Pobieranie danych wskazanego rachunku (asynchronicznie).
        /// </summary>
        /// <param name="account">obiekt danych rachunku</param>
        public void GetAccountDetailsAsync(IAccount.IAccount account)
        {
            GetAccountDetailsDelegateParams args = new GetAccountDetailsDelegateParams
            {
                Account = account
            };
            InvokeActionAsync(args);
        }

        /// <summary>
        /// Pobieranie historii transakcji wskazanego rachunku.
        /// </summary>
        /// <param name="account">obiekt danych rachunku</param>
        /// <param name="dateSince">początek zakresu dat</param>
        /// <param name="dateTo">koniec zakresu dat</param>
        /// <param name="latestTransaction">ostatnio pobrana operacja (metoda sesyjna)</param>
        public void GetAccountHistory(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction = null)
        {
            GetAccountHistoryDelegateParams args = new GetAccountHistoryDelegateParams
            {
                Account = account,
                DateSince = dateSince,
                DateTo = dateTo,
                LatestTransaction = latestTransaction
            };
            InvokeAction(args);
        }

        /// <summary>
        /// Pobieranie historii transakcji wskazanego rachunku (asynchronicznie).
        /// </summary>
        /// <param name="account">obiekt danych rachunku</param>
        /// <param name="dateSince">początek zakresu dat</param>
        /// <param name="dateTo">koniec zakresu dat</param>
        /// <param name="latestTransaction">ostatnio pobrana operacja (metoda sesyjna)</param>
        public void GetAccountHistoryAsync(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction = null)
        {
            GetAccountHistoryDelegateParams args = new GetAccountHistoryDelegateParams
            {
                Account = account,
                DateSince = dateSince,
                DateTo = dateTo,
                LatestTransaction = latestTransaction
            };
            InvokeActionAsync(args);
        }

        /// <summary>
        /// Zdarzenie wywoływane po pobraniu szczegółów z serwisu internetowego.
        /// </summary>
        public event AccountProcessedEH AccountProcessed;

        protected virtual void OnAccountProcessed(AccountProcessedEA e)
        {
            AccountProcessed?.Invoke(this, e);
        }

        /// <summary>
        /// Zdarzenie wywoływane podczas pobierania listy rachunków (przed pobraniem).
        /// </summary>
        public event EventHandler BeginGetAccountsList;

        protected virtual void OnBeginGetAccountsList(EventArgs e)
        {
            BeginGetAccountsList?.Invoke(this, e);
        }

        /// <summary>
        /// Zdarzenie wywoływane podczas pobierania listy rachunków (po pobraniu).
        /// </summary>
        public event EventHandler EndGetAccountsList;

        protected virtual void OnEndGetAccountsList(EventArgs e)
        {
            EndGetAccountsList?.Invoke(this, e);
        }

        /// <summary>
        /// Zdarzenie wywoływane przed rozpoczęciem pobierania historii transakcji.
        /// </summary>
        public event BeginGetAccountHistoryEH BeginGetAccountHistory;

        protected virtual void OnBeginGetAccountHistory(BeginGetAccountHistoryEA e)
        {
            // Starting a download resets the counter and creates empty duplicate lists for this
            // account number. This must run before any transaction is pre-processed, because the
            // lookups there index these dictionaries directly.
            _transactionProcessedCounter = 0;
            _transactionsProcessed[e.Account.AccountNumber] = new List<ITransaction.ITransaction>();
            _transactionsProcessedRefNo[e.Account.AccountNumber] = new List<string>();
            BeginGetAccountHistory?.Invoke(this, e);
        }

        /// <summary>
        /// Zdarzenie wywoływane po zakończeniu pobierania historii transakcji.
        /// </summary>
        public event EndGetAccountHistoryEH EndGetAccountHistory;

        protected virtual void OnEndGetAccountHistory(EndGetAccountHistoryEA e)
        {
            // The per-account lists are dropped when the download ends, so duplicate detection
            // never spans two separate downloads. The counter is a single field shared by all
            // accounts, not kept per account.
            _transactionProcessedCounter = 0;
            _transactionsProcessed.Remove(e.Account.AccountNumber);
            _transactionsProcessedRefNo.Remove(e.Account.AccountNumber);
            EndGetAccountHistory?.Invoke(this, e);
        }

        /// <summary>
        /// Runs for every downloaded transaction. Returns false only when the transaction must not
        /// be reported. It may change the transaction (partner account, amount sign) before the
        /// caller raises TransactionProcessed.
        /// </summary>
        protected virtual bool OnTransactionPreProccesed(IAccount.IAccount a, ITransaction.ITransaction t, string refNo)
        {
            // The virtual account number, if present, replaces the partner account before any
            // duplicate comparison. The comparison fields do not include the partner account, so
            // this has no effect on matching.
            string virtualId = a.GetVirtualAccount();
            if (!string.IsNullOrEmpty(virtualId))
            {
                t.TransactionPartnerAccountNo = virtualId;
            }

            #region get current configuration
            bool disableUniqueTransactionDetection = false;
            bool skipNotUniqueTransaction = false;
            bool transactionsByRefNumber = false;

            JObject config = GetSessionManagerProviderConfiguration();
            if (config != null)
            {
                if (config["TransactionAmountImportSign"] != null)
                {
                    // The sign value is parsed with nfPL, so a decimal fraction must be written
                    // the way that format expects. For example, "-1" flips the sign: 12.345 * -1
                    // gives -12.35, because rounding is to 2 places with midpoints away from zero.
                    // A value that cannot be parsed throws out of the pre-processing step.
                    decimal multiplier = decimal.Parse(config["TransactionAmountImportSign"].Value<string>(), nfPL);
                    t.TransactionAmount = Math.Round(t.TransactionAmount * multiplier, 2, MidpointRounding.AwayFromZero);
                }
                if (config["DisableUniqueTransactionDetection"] != null)
                {
                    disableUniqueTransactionDetection = config["DisableUniqueTransactionDetection"].Value<bool>();
                }
                if (config["SkipNotUniqueTransaction"] != null)
                {
                    skipNotUniqueTransaction = config["SkipNotUniqueTransaction"].Value<bool>();
                }
                if (config["QualifyTransactionsByRefNumber"] != null)
                {
                    transactionsByRefNumber = config["QualifyTransactionsByRefNumber"].Value<bool>();
                }
            }
            #endregion

            #region validate existance of transaction
            if (!disableUniqueTransactionDetection)
            {
                bool dbTransactionDuplicated;
                // Duplicate check, first pass: a transaction counts as seen when reference number,
                // booking date, amount, balance and description all equal one already kept for
                // this account in the current download. The list comes from
                // OnBeginGetAccountHistory, so calling this outside a Begin/End pair throws
                // KeyNotFoundException.
                dbTransactionDuplicated = _transactionsProcessed[a.AccountNumber].Where(
                    w => w.TransactionRefNumber == t.TransactionRefNumber
                        && w.TransactionBookingDate == t.TransactionBookingDate
                        && w.TransactionAmount == t.TransactionAmount
                        && w.TransactionBalance == t.TransactionBalance
                        && w.TransactionDescription == t.TransactionDescription).Any();
                // Second pass runs only when the caller passed an override reference. Note that it
                // looks up the transaction's own TransactionRefNumber in the seen reference list,
                // not refNo.
                if (!dbTransactionDuplicated && !string.IsNullOrEmpty(refNo))
                {
                    dbTransactionDuplicated = _transactionsProcessedRefNo[a.AccountNumber].Where(
                        w => w == t.TransactionRefNumber).Any();
                    // Third pass runs only with QualifyTransactionsByRefNumber set. It repeats the
                    // full-field match but uses the override refNo in place of the transaction's
                    // own reference, because the stored transaction may already carry that
                    // override.
                    if (!dbTransactionDuplicated & transactionsByRefNumber)
                    {
                        dbTransactionDuplicated = _transactionsProcessed[a.AccountNumber].Where(
                            w => w.TransactionRefNumber == refNo
                                && w.TransactionBookingDate == t.TransactionBookingDate
                                && w.TransactionAmount == t.TransactionAmount
                                && w.TransactionBalance == t.TransactionBalance
                                && w.TransactionDescription == t.TransactionDescription).Any();
                    }
                }

                // Rejection happens only in self-managed mode. Otherwise a duplicate still returns
                // true and is reported to subscribers, so the host has to decide what to do with
                // it.
                if (SelfManaged && dbTransactionDuplicated)
                {
                    // Without SkipNotUniqueTransaction a duplicate stops the whole import by
                    // throwing, and the message tells the user how to import the affected day by
                    // hand. With the flag set, the duplicate is dropped silently.
                    if (!skipNotUniqueTransaction)
                    {
                        ThrowException("Wystąpiła anomalia przy imporcie historii operacji z rachunku " + a.AccountName + ".\r\n" +
                            string.Format("Wykryto prawdopodobny duplikat operacji:\r\nNumer ref: {0} z dn. {1}\r\nKwota: {2}\r\n{3}\r\n{4}\r\n",
                                t.TransactionRefNumber, t.TransactionBookingDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture),
                                t.TransactionAmount, t.TransactionType, t.TransactionDescription) +
                            "Operacja importu została przerwana.\r\n" +
                            "UWAGA: Jeśli sytuacja wystąpi ponownie, należy samodzielnie wywołać okno importu operacji z serwisu transakcyjnego obejmujący datę "
                                + t.TransactionBookingDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + " oraz kolejny dzień, w którym zaksięgowano dowolną operację na rachunku.\r\n"
                                + "W oknie importu należy samodzielnie zaznaczyć operację uznawaną przez program jako duplikat.");
                        return false;
                    } else {
                        return false;
                    }
                }
                // Both branches record the transaction, duplicate or not, so each later copy is
                // compared against every earlier copy. An empty reference is never added to the
                // reference list.
                if (!dbTransactionDuplicated)
                {
                    _transactionsProcessed[a.AccountNumber].Add(t);
                    if (!string.IsNullOrEmpty(t.TransactionRefNumber))
                    {
                        _transactionsProcessedRefNo[a.AccountNumber].Add(t.TransactionRefNumber);
                    }
                } else {
                    _transactionsProcessed[a.AccountNumber].Add(t);
                    if (!string.IsNullOrEmpty(t.TransactionRefNumber))
                    {
                        _transactionsProcessedRefNo[a.AccountNumber].Add(t.TransactionRefNumber);
                    }
                }
            }
            #endregion validate existance of transaction

            return true;
        }

        /// <summary>
        /// Zdarzenie wywoływane podczas pobierania historii (po pobraniu transakcji).
        /// </summary>
        public event TransactionProcessedEH TransactionProcessed;

        /// <summary>
        /// Sprawdza pobraną transakcję, zgłasza ją i aktualizuje status pobierania.
        /// </summary>
        protected virtual void OnTransactionProccesed(TransactionProcessedEA e, string refNo = null)
        {
            // The counter and the status text advance only for accepted transactions, so the count
            // shown to the user leaves out skipped duplicates.
            if (OnTransactionPreProccesed(e.Account, e.Transaction, refNo))
            {
                #region increment processed
                _transactionProcessedCounter++;
                #endregion
                // The override reference is written onto the transaction only after the duplicate
                // check. The check therefore stored the transaction under its original reference.
                if (refNo != null)
                {
                    e.Transaction.TransactionRefNumber = refNo ?? "";
                }

                TransactionProcessed?.Invoke(this, e);
                OnStatusChanged(new StatusChangedEventArgs(string.Format("Transakcja{0} z dn. {1} (pobr. {2} op.)",
                    (string.IsNullOrEmpty(e.Transaction.TransactionRefNumber) ? "" : " " + e.Transaction.TransactionRefNumber),
                    e.Transaction.TransactionBookingDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture), _transactionProcessedCounter)));
            }
        }

        /// <summary>
        /// Zdarzenie wywoływane po zakończeniu pobierania historii transakcji.
        /// </summary>
        public event TransactionListCompletedEH TransactionListCompleted;

        protected virtual void OnTransactionListCompleted(TransactionListCompletedEA e)
        {
            TransactionListCompleted?.Invoke(this, e);
        }

        /// <summary>
        /// Pobieranie danych wskazanego rachunku (synchronicznie).
        /// </summary>
        /// <param name="args">argumenty metody</param>
        /// <param name="htmlString">ciąg znaków HTML (tylko do celów wewnętrznych/diagnostycznych - DEBUG)</param>
        /// <param name="onlyTags">tylko tagi</param>
        protected internal void PerformGetAccountDetails(GetAccountDetailsDelegateParams args, string htmlString = "", bool onlyTags = false)
        {
            PerformGetAccountDetails(args.Account, htmlString, onlyTags);
        }

        /// <summary>
        /// Pobieranie danych wskazanego rachunku (synchronicznie).
        /// </summary>
        /// <param name="a">obiekt danych rachunku</param>
        /// <param name="htmlString">ciąg znaków HTML (tylko do celów wewnętrznych/diagnostycznych - DEBUG)</param>
        /// <param name="onlyTags">tylko tagi</param>
        protected internal void PerformGetAccountDetails(IAccount.IAccount a, string htmlString, bool onlyTags)
        {
            try
            {
                // The accounts-list events are skipped when only tags are requested. The End event
                // and the status refresh in finally still run after a failure.
                OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                if (!onlyTags)
                {
                    OnBeginGetAccountsList(EventArgs.Empty);
                }
                PerformGetAccountDetailsImplementation(a, htmlString, onlyTags);
                // The status is set only after the implementation returns. Any exception leaves
                // the provider disconnected and is reported through the event, not rethrown.
                ConnectionStatus = ConnectionStatusEnum.csConnected;
            }
            catch (Exception ex)
            {
                ConnectionStatus = ConnectionStatusEnum.csDisconnected;
                OnExceptionOccurred(new ExceptionOccurredEventArgs(ex, a));
            }
            finally
            {
                if (!onlyTags)
                {
                    OnEndGetAccountsList(EventArgs.Empty);
                }
                OnConnectionStatusChanged();
            }
        }


        /// <summary>
        /// Implementacja pobierania danych wskazanego rachunku (synchronicznie).
        /// </summary>
        /// <param name="a">obiekt danych rachunku</param>
        /// <param name="htmlString">ciąg znaków HTML (tylko do celów wewnętrznych/diagnostycznych - DEBUG)</param>
        /// <param name="onlyTags">tylko tagi</param>
        protected virtual void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string htmlString, bool onlyTags)
        {
            // Derived providers must override this; otherwise every details request fails through
            // the catch in PerformGetAccountDetails.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Pobieranie historii transakcji wskazanego rachunku (synchronicznie).
        /// </summary>
        /// <param name="args">argumenty metody</param>
        protected internal void PerformGetAccountHistory(GetAccountHistoryDelegateParams args)
        {
            // Dates the caller left unset become MinValue and MaxValue.
            // SetAccountHistoryDefaultDates treats these as "use the default" markers.
            PerformGetAccountHistory(args.Account, args.DateSince ?? DateTime.MinValue, args.DateTo ?? DateTime.MaxValue, args.LatestTransaction);
        }

        /// <summary>
        /// Pobieranie historii transakcji wskazanego rachunku (synchronicznie).
        /// </summary>
        /// <param name="account">obiekt danych rachunku</param>
        /// <param name="dateSince">data początkowa</param>
        /// <param name="dateTo">data końcowa</param>
        /// <param name="latestTransaction">ostatnio pobrana operacja (metoda sesyjna)</param>
        protected void PerformGetAccountHistory(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction = null)
        {
            try
            {
                // Begin is placed outside the inner try so that the outer finally always pairs it
                // with End. Even after a failure or a thread abort, the duplicate lists for this
                // account are released.
                OnBeginGetAccountHistory(new BeginGetAccountHistoryEA(account)); //pobieranie rozpoczęła się -> czyść dane pomocnicze
                try
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                    OnStatusChanged(new StatusChangedEventArgs(string.Empty));
                    SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
                    PerformGetAccountHistoryImplementation(account, dateSince, dateTo, latestTransaction);
                    // Raised only when the implementation returns normally; a failed download
                    // never reports completion.
                    OnTransactionListCompleted(new TransactionListCompletedEA(account)); //zakończyło się pobieranie transakcji
                    ConnectionStatus = ConnectionStatusEnum.csConnected;
                }
                catch (System.Threading.ThreadAbortException)
                {
                }
                catch (Exception ex)
                {
                    ConnectionStatus = ConnectionStatusEnum.csDisconnected;
                    OnExceptionOccurred(new ExceptionOccurredEventArgs(ex, account));
                }
                finally
                {
                    OnStatusChanged(new StatusChangedEventArgs(string.Empty));
                    OnConnectionStatusChanged();
                }
            }
            finally
            {
                OnEndGetAccountHistory(new EndGetAccountHistoryEA(account)); //zakończono pobieranie historii -> czyść dane pomocnicze
            }
        }

        /// <summary>
        /// Ustala prawidłowo domyślne daty dla operacji pobierania z rachunku bankowego.
        /// </summary>
        /// <param name="dateSince">data początkowa</param>
        /// <param name="dateTo">data końcowa</param>
        protected virtual void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            // Only the MaxValue marker is replaced. An explicit dateTo in the future stays as
            // given.
            if (dateTo == DateTime.MaxValue)
            {
                dateTo = DateTime.Today;
            }
            DateTime today = DateTime.Today;
            if (dateSince == DateTime.MinValue)
            {
                // The default start is the first day of the previous month. For example, on 15
                // March, going back 14 days gives 1 March, and then back one month gives 1
                // February.
                dateSince = today.AddDays(-1 * (today.Day - 1)).AddMonths(-1);
            }

            #region import date modifiers
            JObject config = GetSessionManagerProviderConfiguration();
            if (config != null)
            {
                if (SelfManaged)
                {
                    if (config["ImportCustomDateTo"] != null)
                    {
                        // The value is upper-cased, then the placeholders are replaced with
                        // today's date. The first 10 characters must be a yyyy-MM-dd date, and
                        // anything after them is a signed day offset. For example, "today-1"
                        // becomes "2024-05-10-1", which gives the day before. Text that cannot be
                        // parsed throws.
                        string importCustomDateTo = config["ImportCustomDateTo"].Value<string>().ToUpper();
                        importCustomDateTo = importCustomDateTo.Replace("YYYY-MM-DD", DateTime.Today.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
                        importCustomDateTo = importCustomDateTo.Replace("TODAY", DateTime.Today.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
                        importCustomDateTo = importCustomDateTo.Replace("DZIŚ", DateTime.Today.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
                        dateTo = DateTime.Parse(importCustomDateTo.Substring(0, 10), System.Globalization.CultureInfo.InvariantCulture);
                        if (importCustomDateTo.Length > 10)
                        {
                            int dataToOffset = int.Parse(importCustomDateTo.Substring(10));
                            dateTo = dateTo.AddDays(dataToOffset);
                        }
                        if (dateSince > dateTo)
                        {
                            dateSince = dateTo;
                        }
                    }
                    if (config["ImportPeriodOffset"] != null)
                    {
                        // Moves the start back by the offset in days, giving an overlap with the
                        // previous download. This applies only after the start is already past
                        // MinAccountHistoryDate, so a start at that boundary is not pushed below
                        // it.
                        int offset = int.Parse(config["ImportPeriodOffset"].Value<string>());
                        if (dateSince > DateTime.MinValue)
                        {
                            if (dateSince > MinAccountHistoryDate)
                            {
                                dateSince = dateSince.AddDays(-1 * offset);
                            }
                        }
                    }
                }

                // The range is capped to at most this many days, counted back from dateTo. It
                // applies even when not self-managed, and after the offset, so the cap also covers
                // the added overlap.
                if (config["ImportMaxRange"] != null)
                {
                    int offset = int.Parse(config["ImportMaxRange"].Value<string>());
                    if ((dateTo - dateSince).TotalDays > offset)
                    {
                        dateSince = dateTo.AddDays(-1 * offset);
                    }
                }

                if (config["ImportMaxPeriod"] != null)
                {
                    int offset = int.Parse(config["ImportMaxPeriod"].Value<string>());
                    // The start may not be earlier than today minus this many days. If that limit
                    // lands after dateTo, the range cannot be satisfied and an exception is
                    // thrown.
                    if (dateSince < DateTime.Today.AddDays(-1 * offset))
                    {
                        dateSince = DateTime.Today.AddDays(-1 * offset);
                        if (dateSince > dateTo)
                        {
                            this.ThrowException("'Data od' została nadpisana przez parametr 'ImportMaxPeriod' i jest późniejsza od 'Daty do'.");
                        }
                    }
                }
            }
            #endregion import date modifiers

            // A start in the future, lying after dateTo, is pulled back to today. If dateTo is
            // also before today, the next checks still throw.
            if (dateSince > DateTime.Today)
            {
                if (dateTo < dateSince.Date)
                {
                    dateSince = DateTime.Today;
                }
            }
            // Final guards, run after every configuration modifier, so an offset that pushes the
            // start too far back is reported rather than quietly clipped.
            if (dateSince.Date < MinAccountHistoryDate.Date)
            {
                ThrowException("'Data od' nie może być wcześniejsza niż " + MinAccountHistoryDate.ToString("dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + ".");
            }
            if (dateSince.Date > dateTo.Date)
            {
                ThrowException("'Data od' (" + dateSince.Date.ToString("dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + ") nie może być późniejsza niż 'Data do' (" + dateTo.Date.ToString("dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture) + ").");
            }
        }

        /// <summary>
        /// Implementacja pobierania historii transakcji wskazanego rachunku (synchronicznie).
        /// </summary>
        /// <param name="account">obiekt danych rachunku</param>
        /// <param name="dateSince">data początkowa</param>
        /// <param name="dateTo">data końcowa</param>
        /// <param name="latestTransaction">ostatnio pobrana operacja (metoda sesyjna)</param>
        protected virtual void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Import zleceń z pliku.
        /// </summary>
        /// <param name="account">obiekt danych rachunku</param>
        /// <param name="importData">zawartość importu</param>
        /// <param name="importFormat">format importu ISO 20022</param>
        /// <param name="importDataEncoding">kodowanie tekstu wczytanego pliku</param>
        /// <param name="importFileName">nazwa pliku importu</param>
        /// <param name="importName">nazwa importu</param>
        public void ImportPaymentOrders(IAccount.IAccount account, string importData, string importFormat, Encoding importDataEncoding, string importFileName, string importName)
        {
            ImportOrdersDelegateParams args = new ImportOrdersDelegateParams
            {
                Account = account,
                ImportData = importData,
                ImportFormat = importFormat,
                ImportDataEncoding = importDataEncoding,
                ImportFileName = importFileName,
                ImportName = importName
            };
            InvokeAction(args);
        }

        /// <summary>
        /// Import zleceń z pliku (asynchronicznie).
        /// </summary>
        /// <param name="account">obiekt danych rachunku</param>
        /// <param name="importData">zawartość importu</param>
        /// <param name="importFormat">format importu ISO 20022</param>
        /// <param name="importDataEncoding">kodowanie tekstu wczytanego pliku</param>
        /// <param name="importFileName">nazwa pliku importu</param>
        /// <param name="importName">nazwa importu</param>
        public void ImportPaymentOrdersAsync(IAccount.IAccount account, string importData, string importFormat, Encoding importDataEncoding, string importFileName, string importName)
        {
            ImportOrdersDelegateParams args = new ImportOrdersDelegateParams
            {
                Account = account,
                ImportData = importData,
                ImportFormat = importFormat,
                ImportDataEncoding = importDataEncoding,
                ImportFileName = importFileName,
                ImportName = importName
            };
            InvokeActionAsync(args);
        }

        /// <summary>
        /// Zwraca wartości obsługiwanych formatów.
        /// </summary>
        public virtual string[] SupportedImportFormats { get { return new string[] { }; } }

        /// <summary>
        /// Zwraca wartości obsługiwanych kodowań.
        /// </summary>
        public virtual string[] SupportedImportEncodings { get { return new string[] { }; } }

        /// <summary>
        /// Zdarzenie wywoływane po zakończeniu importu zleceń z pliku.
        /// </summary>
        public event ImportPaymentOrdersCompletedEH ImportPaymentOrdersCompleted;

        protected virtual void OnOrdersImportCompleted(ImportPaymentOrdersCompletedEA e)
        {
            ImportPaymentOrdersCompleted?.Invoke(this, e);
        }

        /// <summary>
        /// Import zleceń z pliku (synchronicznie).
        /// </summary>
        /// <param name="args">argumenty metody</param>
        protected internal void PerformImportOrders(ImportOrdersDelegateParams args)
        {
            PerformImportOrders(args.Account, args.ImportData, args.ImportFormat, args.ImportDataEncoding, args.ImportFileName, args.ImportName);
        }

        /// <summary>
        /// Import zleceń z pliku (synchronicznie).
        /// </summary>
        /// <param name="account">obiekt danych rachunku</param>
        /// <param name="importData">zawartość importu</param>
        /// <param name="importFormat">format importu ISO 20022</param>
        /// <param name="importDataEncoding">kodowanie tekstu wczytanego pliku</param>
        /// <param name="importFileName">nazwa pliku importu</param>
        /// <param name="importName">nazwa importu</param>
        private void PerformImportOrders(IAccount.IAccount account, string importData, string importFormat, Encoding importDataEncoding, string importFileName, string importName)
        {
            try
            {
                // Same status pattern as the other operations: in progress, then connected or
                // disconnected. Errors are reported through ExceptionOccurred, not thrown to the
                // caller.
                OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                PerformImportOrdersImplementation(account, importData, importFormat, importDataEncoding, importFileName, importName);
                ConnectionStatus = ConnectionStatusEnum.csConnected;
            }
            catch (Exception ex)
            {
                ConnectionStatus = ConnectionStatusEnum.csDisconnected;
                OnExceptionOccurred(new ExceptionOccurredEventArgs(ex, account));
            }
            finally
            {
                OnConnectionStatusChanged();
            }
        }

        /// <summary>
        /// Implementacja importu zleceń z pliku (synchronicznie).
        /// </summary>
        /// <param name="account">obiekt danych rachunku</param>
        /// <param name="importData">zawartość importu</param>
        /// <param name="importFormat">format importu ISO 20022</param>
        /// <param name="importDataEncoding">kodowanie tekstu wczytanego pliku</param>
        /// <param name="importFileName">nazwa pliku importu</param>
        /// <param name="importName">nazwa importu</param>
        protected virtual void PerformImportOrdersImplementation(IAccount.IAccount account, string importData, string importFormat, Encoding importDataEncoding, string importFileName, string importName)
        {
            throw new NotImplementedException();
        }
    }
}
