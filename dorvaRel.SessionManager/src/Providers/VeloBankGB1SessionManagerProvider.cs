/*
 * Connects to one bank's JSON web API to refresh a session, list accounts and optional credit
 * cards, and page through transaction history. The refresh keeps extending the session until the
 * inherited IsSessionBrokenAndNeedReEstablish check is satisfied. Account details merge the
 * account and card lists and raise AccountProcessedEA for each match. History first turns the
 * requested account or card number into a product or card identifier, then posts one filter
 * request per page and converts each entry with ParseTransaction. Shared inherited state includes
 * UserContext, BankInstitution, nfPL and the flags _authorizedHasFailed and
 * _criticalExceptionOccured.
 */
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using IAccount;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Globalization;
using System.Linq;
using System.Net;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Overrides the base session manager's hooks with request logic for this bank. All of its
    /// endpoints sit under one API version path.
    /// </summary>
    public class VeloBankGB1SessionManagerProvider : VeloBankGB1SessionManager
    {
        public VeloBankGB1SessionManagerProvider()
        {
            // Sets the inherited MinAccountHistoryDate once per instance, before any account or
            // history call can read it.
            MinAccountHistoryDate = new DateTime(2001, 1, 1);
        }

        /// <summary>
        /// If OpenNewSessionIfNeeded fails, the method returns without running the delegated
        /// action. Otherwise it repeats the extend call until the base check accepts the result,
        /// then runs the delegated action once.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            // These are declared outside the loop so the while condition can read the last pass's
            // response and redirect target.
            HttpWebRequest oHW = null;
            string strData = "";
            string strResponse = "";
            string responseUri = "";
            do
            {
                //Jeżeli sesja się nie wykonała , ponów
                if (!OpenNewSessionIfNeeded())
                {
                    return;
                }

                // When either flag is set, no request is sent on this pass. strResponse keeps its
                // previous value, which is "" on the first pass, and the loop condition alone
                // decides what happens next.
                if ((!_authorizedHasFailed) && (!_criticalExceptionOccured))
                {
                    OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
                    //Odśwież sesję b zmień czas ważności sesji
                    try
                    {
                        // Reset on every pass because the extend call posts an empty body.
                        strData = "";
                        oHW = CreateJsonPOST(@"https://secure.velobank.pl/api/v004/Session/extend");
                        strResponse = DoPOST(oHW, strData, out responseUri);
                        // Any refresh that does not throw counts as success: the body is replaced
                        // by "OK" so the loop condition matches it, and only responseUri (the redirect target, if any)
                        // is passed on to the check.
                        strResponse = "OK";
                    }
                    catch (WebException ehttp)
                    {
                        HttpStatusCode statusCode = HttpStatusCode.OK;
                        // The error body is read without response handling. Only the status code
                        // matters for what follows.
                        strResponse = HandleWebException(ehttp, flagHandleWebResponse: false, out statusCode);
                        // Forbidden and Unauthorized become fixed strings that differ from "OK",
                        // so the loop check can choose to re-establish the session. Any other HTTP
                        // error is rethrown and ends the refresh.
                        if (statusCode == HttpStatusCode.Forbidden) strResponse = "Forbidden";
                        else if (statusCode == HttpStatusCode.Unauthorized) strResponse = "Unauthorized";
                        else throw;
                    }
                }
            } while (IsSessionBrokenAndNeedReEstablish(strResponse, "OK", responseUri));
            // Reached only after the loop condition returns false, and it passes an empty string
            // as the extra argument.
            PerformDelegatedAction(args, "");
        }

        /// <summary>
        /// Fetches the full account list as raw JSON, including child accounts because only_child
        /// is false. On a WebException it reads the error body and passes it, the message and
        /// UserContext to ThrowException.
        /// </summary>
        private string GetAccountsCall()
        {
            HttpWebRequest oHW = null;
            string strData = "";
            string responseUri = "";
            try
            {
                oHW = CreateJsonGET(@"https://secure.velobank.pl/api/v004/Accounts/details?only_child=false");
                strData = DoGET(oHW, out responseUri);
            }
            catch (WebException ehttp)
            {
                HttpStatusCode statusCode = HttpStatusCode.OK;
                strData = HandleWebException(ehttp, flagHandleWebResponse: true, out statusCode);
                ThrowException("Wystąpił błąd przy pobieraniu listy kont: " + ehttp.Message + " z kontekstu '" + UserContext + "'.\r\nDane:\r\n" + strData);
            }
            return strData;
        }

        /// <summary>
        /// Same pattern as the accounts call but for the credit card endpoint. It is only called
        /// when the provider is configured for credit cards.
        /// </summary>
        private string GetCreditCardsCall()
        {
            HttpWebRequest oHW = null;
            string strData = "";
            string responseUri = "";
            try
            {
                oHW = CreateJsonGET(@"https://secure.velobank.pl/api/v004/CreditCards/details");
                strData = DoGET(oHW, out responseUri);
            }
            catch (WebException ehttp)
            {
                HttpStatusCode statusCode = HttpStatusCode.OK;
                strData = HandleWebException(ehttp, flagHandleWebResponse: true, out statusCode);
                ThrowException("Wystąpił błąd przy pobieraniu listy kart kredytowych: " + ehttp.Message + " z kontekstu '" + UserContext + "'.\r\nDane:\r\n" + strData);
            }
            return strData;
        }

        /// <summary>
        /// When a is null, every account found is reported. Otherwise only the one whose number
        /// equals a.AccountNumber is reported. With onlyTags set, no AccountBase objects are built,
        /// but the existence checks still run.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
        {
            string strResponse = "";
            bool flagAccountsFound = false;
            bool flagDestinatedAccountFound = false;
            // Collects every raw response body so the error messages at the end can include all
            // the data that was received.
            string strTotalResponse = "";
            JArray jList = new JArray();
            JArray jCardList = new JArray();
            strResponse = GetAccountsCall();
            strTotalResponse += strResponse;
            JObject jResponse = JObject.Parse(strResponse);
            // Requires an "accounts" array in the response. If the key is missing, the Value call
            // fails before any account is processed.
            JArray jAccList = jResponse["accounts"].Value<JArray>();
            //Pobierz dodatkowo listę kart kredytowych jeżeli to karta kredytowa
            string strAccountType = "";
            // The card list is fetched only when the provider configuration has AccountType
            // exactly equal to "CreditCard". In every other case jCardList stays empty and the
            // merge leaves just the accounts.
            JObject jProviderCfg = GetSessionManagerProviderConfiguration();
            if ((jProviderCfg != null) && (jProviderCfg["AccountType"] != null))
            {
                strAccountType = jProviderCfg["AccountType"].Value<string>();
            }
            if (strAccountType == "CreditCard")
            {
                strResponse = GetCreditCardsCall();
                strTotalResponse += strResponse;
                jResponse = JObject.Parse(strResponse);
                // The card endpoint returns its entries under "list" rather than "accounts".
                jCardList = jResponse["list"].Value<JArray>();
            }
            //Połacz karty z rachunkami
            var uniqueResults = jAccList.Union(jCardList);
            JArray jWholeList = new JArray(uniqueResults);
            //Wypełnij
            for (int f = 0; f < jWholeList.Count; f++)
            {
                // Set by the first entry, so an empty merged list triggers the "no accounts" error
                // below.
                flagAccountsFound = true;
                bool flagIsCard = jWholeList[f]["type"].Value<string>() == "CREDIT_CARD_CONTRACT";
                string strAccountNumber = "";
                if (flagIsCard)
                {
                    // Card numbers have their spaces stripped before they are compared with the
                    // requested number. Account numbers are used exactly as returned.
                    strAccountNumber = jWholeList[f]["card"]["card_number"].Value<string>().RemoveSpaces().Trim();
                }
                else if (jWholeList[f]["account_number"] != null)
                {
                    // A non-card entry without account_number keeps an empty number and can then
                    // only match a requested account whose number is empty.
                    strAccountNumber = jWholeList[f]["account_number"]["account_number"].Value<string>();
                }
                if (a != null)
                {
                    // Exact string comparison, so the caller's AccountNumber must use the same
                    // formatting as the API value.
                    if (strAccountNumber == a.AccountNumber) flagDestinatedAccountFound = true;
                }
                string strAppID = jWholeList[f]["id"].Value<string>();
                if (!onlyTags)
                {
                    decimal dBalance = 0.0M;
                    decimal dAvailFunds = 0.0M;
                    string strCurrency = "";
                    string strName = jWholeList[f]["product_name"].Value<string>();
                    if (flagIsCard)
                    {
                        // For cards, the credit limit is reported as the balance and
                        // available_funds as the spendable amount. A null amount becomes 0.
                        strCurrency = jWholeList[f]["credit_limit"]["currency"].Value<string>();
                        dBalance = jWholeList[f]["credit_limit"]["amount"].Value<decimal?>() ?? 0.0M;
                        dAvailFunds = jWholeList[f]["available_funds"]["amount"].Value<decimal?>() ?? 0.0M;
                    }
                    else
                    {
                        strCurrency = jWholeList[f]["balance"]["currency"].Value<string>();
                        dBalance = jWholeList[f]["balance"]["amount"].Value<decimal?>() ?? 0.0M;
                        dAvailFunds = jWholeList[f]["available_funds"]["amount"].Value<decimal?>() ?? 0.0M;
                    }
                    IAccount.AccountBase aRes = new IAccount.AccountBase(BankInstitution,
                        strAccountNumber,
                        strName,
                        dBalance, dAvailFunds, strCurrency);
                    // Reports every account when no target is given, or only the single matching
                    // one otherwise.
                    if ((a == null) || (a.AccountNumber == aRes.AccountNumber))
                    {
                        OnAccountProcessed(new AccountProcessedEA(aRes));
                    }
                }

            }

            // This check comes before the empty-list check, so a request for a specific account
            // reports the missing-account message even when the list was empty.
            if ((!flagDestinatedAccountFound) && (a != null))
            {
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + a.AccountNumber + ".\r\nDane:\r\n" + strTotalResponse);
            }
            if (!flagAccountsFound)
            {
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + strTotalResponse);
            }
        }

        /// <summary>
        /// Keeps the base class default date range unchanged.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        /// <summary>
        /// First resolves account.AccountNumber to an identifier prefixed "A-" for a product or
        /// "C-" for a card, using the skeleton endpoint. It then requests history pages of 15
        /// entries until has_next_page is false, raising TransactionProcessedEA for each parsed,
        /// non-rejected entry.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            //WYSZUKIWANIE KONTA
            //Pobierz listę kont do wyszukania kont po wybranym numerze rachunku
            //Konieczne odszukanie odpowiedniego rachunku na liście AccountList
            HttpWebRequest oHW = null;
            string strData = "";
            string strResponse = "";
            JObject jResponse = null;
            oHW = CreateJsonGET(@"https://secure.velobank.pl/api/v004/Skeleton/history");
            // The out argument here receives the redirect target, not the body. The body comes
            // from DoGET's return value and is parsed directly.
            jResponse = JObject.Parse(DoGET(oHW, out strResponse));
            string strID = "";
            JArray jAccounts = null;
            foreach (JObject transakcjaToken in jResponse["products"].Value<JArray>())
            {
                if (transakcjaToken["account_number"] != null)
                {
                    // For example, product id "123" whose spaceless number matches gives strID
                    // "A-123", and that product's cards are kept for the filter.
                    string strProductID = transakcjaToken["id"].Value<string>();
                    if (transakcjaToken["account_number"]["account_number"].Value<string>().RemoveSpaces().Trim() == account.AccountNumber)
                    {
                        strID = "A-" + strProductID;
                        if ((transakcjaToken["cards"] != null) && (transakcjaToken["cards"].Type != JTokenType.Null))
                            jAccounts = transakcjaToken["cards"].Value<JArray>();
                        // A product match leaves the outer loop at once. A card match below leaves
                        // only the card loop, so later products are still scanned and can
                        // overwrite strID.
                        break;
                    }
                }
                if ((transakcjaToken["cards"] != null) && (transakcjaToken["cards"].Type != JTokenType.Null))
                {
                    foreach (JObject cardToken in transakcjaToken["cards"].Value<JArray>())
                    {
                        string strCardID = cardToken["id_card_history"].Value<string>();
                        if (cardToken["card_number"].Value<string>().RemoveSpaces().Trim() == account.AccountNumber)
                        {
                            // Cards are identified by id_card_history, not by their number. A
                            // match on card id "98" gives "C-98".
                            strID = "C-" + strCardID;
                            //Wyjdź z pętli
                            break;
                        }
                    }
                }
            }
            // Neither a product nor a card matched the requested number, so ThrowNoAccountTag is
            // called with the account.
            if (string.IsNullOrEmpty(strID))
            {
                ThrowNoAccountTag(account);
            }
            //przygotuj pętlę pobierania historii
            int ctrPages = 0;
            bool flagIncompleteResults = false;
            do
            {
                ctrPages++;
                //POBIERZ JSON Z LISTĄ TRANSAKCJI
                jResponse = JObject.Parse(@"{""search"":"""",""filters"":{},""paginator"":{""limit"":15,""page"":1},""show_blockades"":false}");
                jResponse["filters"]["cards"] = new JArray();
                if (strID.StartsWith("C-"))
                {
                    // Split on '-' takes the segment after the prefix, so "C-98" becomes a
                    // one-element array ["98"].
                    jResponse["filters"]["cards"] = new JArray((strID.Split('-'))[1]);
                }
                else if (jAccounts != null)
                {
                    // An account with attached cards also sends all of those card ids, so card
                    // operations are requested along with the account's own entries.
                    jResponse["filters"]["cards"] = new JArray(jAccounts.Select(s => s["id_card_history"].Value<string>()).ToArray());
                }
                // Products is cleared on every page and filled only for "A-" identifiers, so a
                // card search sends an empty products filter.
                jResponse["filters"]["products"] = new JArray();
                if (strID.StartsWith("A-"))
                {
                    jResponse["filters"]["products"] = new JArray((strID.Split('-'))[1]);
                }
                // Both bounds are formatted with the DateTimeToString helper and the "y-M-d"
                // pattern.
                jResponse["filters"]["date_from"] = dateSince.DateTimeToString("y-M-d", true);
                jResponse["filters"]["date_to"] = dateTo.DateTimeToString("y-M-d", true);
                jResponse["paginator"]["limit"] = 15;
                // Pages are 1-based: the first pass sends page 1, the next sends page 2, and so
                // on.
                jResponse["paginator"]["page"] = ctrPages;
                jResponse["show_blockades"] = false;
                strData = jResponse.ToString(Formatting.None);
                oHW = CreateJsonPOST(@"https://secure.velobank.pl/api/v004/Transfers/history");
                // Entries are read from "list", and a missing list or missing pagination block
                // causes the parse step to fail.
                jResponse = JObject.Parse(strResponse = DoPOST(oHW, strData, out strResponse));
                foreach (JObject transakcjaToken in jResponse["list"].Value<JArray>())
                {

                    //WARUNKI
                    string jTranID = transakcjaToken["id"].Value<string>();
                    if (transakcjaToken["status"] != null)
                    {
                        // Status is compared in upper case, so "rejected" and "Rejected" are
                        // skipped too. An entry with no status is kept.
                        if ((transakcjaToken["status"].Value<string>() ?? "").ToUpper() == "REJECTED")
                        {
                            continue;
                        }
                    }
                    ITransaction.TransactionBase ttr = ParseTransaction(transakcjaToken);
                    // ParseTransaction returns null only when ThrowException returns without
                    // throwing, and such entries are skipped here.
                    if (ttr is object)
                    {
                        OnTransactionProccesed(new TransactionProcessedEA(account, ttr), null);
                    }
                }
                // has_next_page is the only stop condition, and no page limit is enforced.
                flagIncompleteResults = jResponse["pagination"]["has_next_page"].Value<bool>();
            }
            while (flagIncompleteResults);
        }

        /// <summary>
        /// Maps a transfer category code to a Polish label, with non-breaking spaces inside some
        /// labels. Both email spellings map to the same label. An unknown code, or null, falls to
        /// default and comes back unchanged.
        /// </summary>
        private static string DecodeCategory(string category)
        {
            switch (category)
            {
                case "BLIK_P2P":
                    return "Przelew na\u00A0telefon";
                case "BLIK_P2PR":
                    return "Prośba o\u00A0przelew";
                case "E-MAIL_TRANSFER":
                    return "Przelew mejl";
                case "EMAIL_TRANSFER":
                    return "Przelew mejl";
                case "FOREIGN_TRANSFER":
                    return "Przelew zagraniczny/walutowy";
                case "OWN_TRANSFER":
                    return "Przelew własny";
                case "PHONE_TRANSFER":
                    return "Przelew SMS";
                case "PHOTO_TRANSFER":
                    return "Fotopłatności";
                case "PREPAID_TRANSFER":
                    return "Doładowanie telefonu";
                case "SMS_TRANSFER":
                    return "Przelew na\u00A0SMS";
                case "TAX_TRANSFER":
                    return "Przelew do\u00A0urzędu skarbowego";
                case "TRANSFER":
                    return "Przelew krajowy";
                case "VAT_OWN_TRANSFER":
                    return "Przelew własny VAT";
                case "VAT_TRANSFER":
                    return "Przelew VAT";
                default:
                    return category;
            }
        }

        /// <summary>
        /// Maps an operation type code to a Polish label, and several codes share a label. An
        /// unknown code, or null, comes back unchanged.
        /// </summary>
        private static string DecodeOperationType(string opType)
        {
            switch (opType)
            {
                case "BLIK_L_REPAYMENT":
                    return "BLIK Spłata kredytu odnawialnego";
                case "BLIK_REFUND":
                    return "Zwrot BLIK";
                case "CARD_OPERATION":
                    return "Operacja kartą";
                case "CASH_ADVANCE":
                    return "Wypłata BLIK";
                case "CASH_DEPOSIT":
                    return "Wpłata BLIK";
                case "CASH_WITHDRAWAL":
                    return "Wypłata BLIK";
                case "POS_CASHBACK":
                    return "Płatność i wypłata BLIK w sklepie";
                case "POS_PURCHASE":
                    return "Płatność BLIK w sklepie";
                case "POS_RETURN":
                    return "Zwrot BLIK";
                case "TRANSFER_IN":
                    return "Przelew przychodzący";
                case "TRANSFER_OUT":
                    return "Przelew wychodzący";
                case "TRANSFER_VAS_GIFT_CARD":
                    return "Zakup karty podarunkowej";
                case "WEB_PURCHASE":
                    return "Płatność BLIK w internecie";
                case "WEB_RETURN":
                    return "Zwrot BLIK";
                default:
                    return opType;
            }
        }

        /// <summary>
        /// Builds a TransactionBase from one history entry. side selects the sign and also which
        /// counterparty block is read: recipient for debits and remitter for credits. Any parse
        /// error is sent to ThrowException together with the raw entry JSON.
        /// </summary>
        private ITransaction.TransactionBase ParseTransaction(JObject jTransaction)
        {
            try
            {
                string strID = "";
                if (jTransaction["ref_no"] != null)
                {
                    strID = jTransaction["ref_no"].Value<string>();
                }

                // side is required and compared in upper case. A missing side fails here and goes
                // to the catch block.
                bool flagDebit = jTransaction["side"].Value<string>().ToUpper() == "DEBIT";
                decimal dAmount = jTransaction["amount"]["amount"].Value<decimal>();
                // Debits are stored as negative amounts. For example, a debit with amount 25.50
                // becomes -25.50.
                if (flagDebit) dAmount *= -1M;
                decimal dBalance = 0.0M;
                // A missing balance leaves 0.
                if (jTransaction["balance"] != null)
                    dBalance = jTransaction["balance"]["amount"].Value<decimal>();
                string strOpType = "";
                if (jTransaction["operation_type"] != null)
                    strOpType = DecodeOperationType(jTransaction["operation_type"].Value<string>());
                string strOpCategory = "";
                if (jTransaction["category"] != null)
                    strOpCategory = DecodeCategory(jTransaction["category"].Value<string>());
                // Both dates must be exactly yyyy-MM-dd under the invariant culture. Any other
                // format throws and goes to the catch block.
                DateTime dtOper = DateTime.ParseExact(jTransaction["date"].Value<string>(), "yyyy-MM-dd", CultureInfo.InvariantCulture).Date;
                DateTime dtAccept = DateTime.ParseExact(jTransaction["accounting_date"].Value<string>(), "yyyy-MM-dd", CultureInfo.InvariantCulture).Date;
                string strSName = "";
                string strSAddress = "";
                string strSAccount = "";
                string strDetails = "";
                // For a debit the counterparty is the recipient, and for a credit it is the
                // remitter. Each field is read only when present and otherwise stays empty.
                if (flagDebit)
                {
                    if (jTransaction["recipient"] != null)
                    {
                        if (jTransaction["recipient"]["name"] != null)
                            strSName = jTransaction["recipient"]["name"].Value<string>();
                        if (jTransaction["recipient"]["address"] != null)
                            strSAddress = jTransaction["recipient"]["address"].Value<string>();
                        if (jTransaction["recipient"]["nrb"] != null)
                        {
                            if (jTransaction["recipient"]["nrb"]["account_number"] != null)
                                strSAccount = jTransaction["recipient"]["nrb"]["account_number"].Value<string>();
                        }
                    }
                }
                else
                {
                    if (jTransaction["remitter"] != null)
                    {
                        if (jTransaction["remitter"]["name"] != null)
                            strSName = jTransaction["remitter"]["name"].Value<string>();
                        if (jTransaction["remitter"]["address"] != null)
                            strSAddress = jTransaction["remitter"]["address"].Value<string>();
                        if (jTransaction["remitter"]["nrb"] != null)
                        {
                            if (jTransaction["remitter"]["nrb"]["account_number"] != null)
                                strSAccount = jTransaction["remitter"]["nrb"]["account_number"].Value<string>();
                        }
                    }
                }

                if (jTransaction["title"] != null)
                    strDetails = jTransaction["title"].Value<string>();

                string strInv = "";
                if (jTransaction["invoice_number"] != null)
                    strInv = jTransaction["invoice_number"]?.Value<string>() ?? "";
                string strIdc = "";
                if (jTransaction["invoice_issuer_identificator"] != null)
                    strIdc = jTransaction["invoice_issuer_identificator"]?.Value<string>() ?? "";
                string strTxt = "";
                if (jTransaction["title"] != null)
                    strTxt = jTransaction["title"]?.Value<string>() ?? "";
                decimal dwvat = 0.0M;
                if ((jTransaction["vat_amount"] != null) && (jTransaction["vat_amount"].Type != JTokenType.Null))
                    dwvat = jTransaction["vat_amount"].Value<JObject>()["amount"].Value<decimal>();
                // When an invoice number is present, the plain title is replaced with a tagged
                // string: "/VAT/" plus the VAT amount formatted with nfPL, then "/IDC/" issuer,
                // "/INV/" number and "/TXT/" title. VAT defaults to 0 when vat_amount is absent or
                // null.
                if (!string.IsNullOrEmpty(strInv))
                    strDetails = ("/VAT/" + dwvat.ToString(nfPL) + "/IDC/" + strIdc + "/INV/" + strInv + "/TXT/" + strTxt).Trim();

                // Joins the non-empty name, address, account and details, each on its own line.
                // For example, name "A" and details "B" give "A", a newline, then "B", because
                // Trim removes the leading newline.
                string strCombinedReceiver = "";
                if (!string.IsNullOrEmpty(strSName))
                    strCombinedReceiver += Environment.NewLine + strSName;
                if (!string.IsNullOrEmpty(strSAddress))
                    strCombinedReceiver += Environment.NewLine + strSAddress;
                if (!string.IsNullOrEmpty(strSAccount))
                    strCombinedReceiver += Environment.NewLine + strSAccount;
                if (!string.IsNullOrEmpty(strDetails))
                    strCombinedReceiver += Environment.NewLine + strDetails;
                strCombinedReceiver = strCombinedReceiver.Trim();

                // Order matters: the ID, the operation and accounting dates, the signed amount,
                // the balance and the decoded type come first, then the combined text, the
                // counterparty name, the details and the counterparty account.
                TransactionBase oRes = new TransactionBase(
                    //transactionID
                    strID,
                    //date
                    dtOper,
                    //AcceptDate
                    dtAccept,
                    //ammount
                    dAmount,
                    //Balance
                    dBalance,
                    strOpType,
                    //Details
                    strCombinedReceiver,
                    //Sender
                    strSName,
                    //Comments
                    strDetails,
                    //info
                    strSAccount);
                return oRes;
            }
            catch (Exception ex)
            {
                // The message includes the exception text and the whole entry JSON so the failing
                // record can be identified.
                ThrowException("Błąd podczas odczytywania informacji o transakcji:\r\n" + ex.Message + "\r\nDane:\r\n" + jTransaction.ToString());
                // Reached only if ThrowException returns, and the history loop skips the null
                // result.
                return null;
            }
        }

    }

}
