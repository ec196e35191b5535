/*
 * Keeps a banking session alive, lists the user's accounts and reads paged account history, all
 * through JSON POST requests to the bank's web endpoint. PerformRefreshImplementation calls the
 * refresh endpoint and repeats while IsSessionBrokenAndNeedReEstablish asks for it, then runs the
 * delegated action. PerformGetAccountDetailsImplementation reads the account list. It either
 * rebuilds _accountsTags, which maps account numbers to the key the bank uses, or raises an
 * AccountProcessed event for each account. PerformGetAccountHistoryImplementation depends on that
 * map being filled first. It pages through history, handles an SMS strong-authentication challenge
 * when the bank sends one, and raises an event for each entry that ParseTransaction builds.
 */
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace dorvaRel.SessionManager.Providers
{
    public class BankNowyBankNOWY24SessionManagerProvider : BankNowyBankNOWY24SessionManager, ISessionManagerAccounts
    {
        /// <summary>
        /// Path segments added after GetBaseURL for the refresh, account-list and history calls;
        /// each call adds its own broker_action and action query parameters.
        /// </summary>
        private const string refresh_url = "d94cdd104d30ae5ea234c2c3dd75483e69e0eff8";
        private const string account_list_url = "9e4a247abd30753984487b77413d3e4f2aa78d4b";
        private const string history_url = "fc57eccc02ce4c5ba3a570e30cd28b41ab2c87b5";
        /// <summary>
        /// Maps a space-free account number (nrb) to the rachunek value that the history request
        /// sends. It is written only by a tag-only account-details run, which clears it first, and
        /// writes happen under a lock on the dictionary itself.
        /// </summary>
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

        public BankNowyBankNOWY24SessionManagerProvider() : base()
        {
            // Sets the earliest date from which account history may be requested.
            this.MinAccountHistoryDate = new DateTime(2000, 1, 1);
        }

        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            var request = (System.Net.HttpWebRequest)null;
            var requestParams = "";
            var responseString = "";
            var accessResult = "";
            do
            {
                // If no session can be opened, the refresh ends without running the delegated
                // action.
                if (!OpenNewSessionIfNeeded())
                    return;

                // After an authorization failure or a critical exception, no request is sent and
                // accessResult keeps its previous value (empty on the first pass) for the loop
                // condition.
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(Events.ConnectionStatusEnum.csInProgress);
                    try
                    {
                        // The refresh call carries an empty JSON object as its body.
                        requestParams = "{}";
                        request = CreateJsonPOST(this.GetBaseURL() + "/" + refresh_url + "?broker_action=1&action=15");
                        accessResult = DoPOST(request, requestParams, out responseString);
                        // Any response containing wb_error is reduced to that marker; every other
                        // response becomes OK, which is the value the loop condition compares
                        // against.
                        if (accessResult.Contains("wb_error"))
                            accessResult = "wb_error";
                        else
                            accessResult = "OK";
                    }
                    catch (System.Net.WebException wEx)
                    {
                        // HandleWebException reports the HTTP status. Only 401 becomes a result
                        // the loop can react to; any other web error is rethrown.
                        var statusCode = System.Net.HttpStatusCode.OK;
                        HandleWebException(wEx, false, out statusCode);
                        if (statusCode == System.Net.HttpStatusCode.Unauthorized)
                            accessResult = "Unauthorized";
                        else
                            throw;
                    }
                }

            }
            while (IsSessionBrokenAndNeedReEstablish(accessResult, "OK", responseString));

            // Runs once the refresh loop has finished.
            PerformDelegatedAction(args, "", true); 
        }

        /// <summary>
        /// Posts the portfolio id to the account-list endpoint and returns the raw response body;
        /// the response URI output is discarded.
        /// </summary>
        private string GetAccountsCall()
        {
            var webRequest = (System.Net.HttpWebRequest)null;
            var requestParams = "";
            var responseUri = "";

            // Request template in which each field pairs a selft type tag with a self value. Only
            // portfel.self is filled in; appfunc and funcp stay at -1.
            var jOParams = JObject.Parse("{\"portfel\":{\"selft\":\"sec\",\"self\":\"\"},\"appfunc\":{\"selft\":\"long\",\"self\":-1},\"funcp\":{\"selft\":\"long\",\"self\":-1}}");
            jOParams["portfel"]["self"] = _portfelId;
            requestParams = jOParams.ToString(Formatting.None);

            webRequest = CreateJsonPOST(this.GetBaseURL() + "/" + account_list_url + "?broker_action=1&action=6");
            return DoPOST(webRequest, requestParams, out responseUri);
        }

        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string refreshString, bool onlyTags)
        {
            var responseData = GetAccountsCall();
            var anyFound = false;
            var matchingFound = false;
            var response = responseData;

            // Accounts sit at response.ack.rachunki.item.lista.item and VAT accounts at the
            // matching rachunki_vat path. The lista.item value is an array for several accounts or
            // a bare object for one.
            var jObjectRes = JObject.Parse(responseData);
            var jA_rachunki = new JArray();
            // If rachunki has no item, the list stays empty. A single object is wrapped into the
            // array so both shapes are handled the same way.
            if (jObjectRes["response"]["ack"]["rachunki"]["item"] != null)
            {
                if (jObjectRes["response"]["ack"]["rachunki"]["item"]["lista"]["item"].Type == JTokenType.Array)
                    jA_rachunki = jObjectRes["response"]["ack"]["rachunki"]["item"]["lista"]["item"].Value<JArray>();
                else
                    if (jObjectRes["response"]["ack"]["rachunki"]["item"]["lista"]["item"].Type == JTokenType.Object)
                    jA_rachunki.Add(jObjectRes["response"]["ack"]["rachunki"]["item"]["lista"]["item"].Value<JObject>());
            }

            var jA_rachunki_VAT = new JArray();
            // Same handling for the VAT account list.
            if (jObjectRes["response"]["ack"]["rachunki_vat"]["item"] != null)
            {
                if (jObjectRes["response"]["ack"]["rachunki_vat"]["item"]["lista"]["item"].Type == JTokenType.Array)
                    jA_rachunki_VAT = jObjectRes["response"]["ack"]["rachunki_vat"]["item"]["lista"]["item"].Value<JArray>();
                else
                    if (jObjectRes["response"]["ack"]["rachunki_vat"]["item"]["lista"]["item"].Type == JTokenType.Object)
                    jA_rachunki_VAT.Add(jObjectRes["response"]["ack"]["rachunki_vat"]["item"]["lista"]["item"].Value<JObject>());
            }

            // In tag mode the map is rebuilt from scratch, so accounts missing from this response
            // drop out of it.
            if (onlyTags)
                lock (_accountsTags) {
                    _accountsTags.Clear();
                }
            // Merges ordinary and VAT accounts into one list that is processed in a single pass.
            var jA_all_accounts = System.Linq.Enumerable.Union<JToken>(jA_rachunki, jA_rachunki_VAT);
            var jA_accounts = new JArray(jA_all_accounts);
            for (var i = 0; i < jA_accounts.Count; i++)
            {
                anyFound = true;
                // Spaces are removed so the number matches AccountNumber and works as the map key;
                // for example "12 3456" becomes "123456".
                var nrb = FormatExt.RemoveSpaces(jA_accounts[i]["nrb"]["self"].Value<string>());
                var id = jA_accounts[i]["id"]["self"].Value<long>().ToString();
                var rachunek = jA_accounts[i]["rachunek"]["self"].Value<string>();
                // A match is recorded in both modes, so the not-found check below works either
                // way.
                if (account != null && nrb == account.AccountNumber)
                    matchingFound = true;
                if (onlyTags)
                    lock (_accountsTags)
                    {
                        // Dictionary.Add throws ArgumentException if the same nrb appears twice in
                        // one response.
                        _accountsTags.Add(nrb, rachunek);
                    }
                else
                {
                    var name = jA_accounts[i]["nazwa_full"]["self"].Value<string>();
                    var balance = new decimal(0);
                    // If srodki is absent, the balance stays at zero.
                    if (jA_accounts[i]["srodki"] != null)
                        balance = jA_accounts[i]["srodki"]["self"].Value<decimal>();
                    var balanceToSpend = new decimal(0);
                    if (jA_accounts[i]["srodki"] != null)
                        balanceToSpend = jA_accounts[i]["srodki"]["self"].Value<decimal>();
                    // The currency is read without a null check, so srodki_w must be present.
                    var balanceCurrency = jA_accounts[i]["srodki_w"]["self"].Value<string>();

                    var accountBase = new AccountBase(BankInstitution, nrb, name, balanceToSpend, balance,
                        balanceCurrency);
                    // With no target account, every account is reported; otherwise only the one
                    // whose number matches.
                    if (account == null || account.AccountNumber == accountBase.AccountNumber)
                        OnAccountProcessed(new AccountProcessedEA(accountBase));
                }
            }

            // A specific account was asked for but its number was not among those returned. The
            // error message carries the user context and the raw response.
            if (!matchingFound && account != null)
                this.ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + ".\r\n" + "Dane:\r\n" + response);
            // An empty account list is an error even when no particular account was requested.
            if (!anyFound)
                this.ThrowException("Nie rozpoznano żadnych rachunków użytkownika.\r\n" + "Dane:\r\n" + response);
        }

        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            // The tag map must already hold this account, which requires a tag-only
            // account-details call beforehand; otherwise ThrowNoAccountTag is called.
            if (!_accountsTags.ContainsKey(account.AccountNumber))
                this.ThrowNoAccountTag(account);

            var request = (System.Net.HttpWebRequest)null;
            var jO = (JObject)null;
            var response = "";
            var nextPage = false;
            // Paging cursor. When another page exists, the values are replaced from the server's
            // search_num and search_poz and sent in the continuation body.
            var src_num = 0;
            var src_pos = 20;
            // Empty for the first request. After the first page it holds a fixed action_name, so
            // later requests ask for a continuation.
            var src_act_name_suffix = "";
            // Filter body template. Portfolio, account key and both dates are overwritten below;
            // the other fields are sent as they stand.
            jO = JObject.Parse("{\"portfel\":{\"selft\":\"sec\",\"self\":\"\"},\"rachunek\":{\"selft\":\"sec\",\"self\":\"\"},\"fraza\":{},\"filtr_oper\":{\"selft\":\"long\",\"self\":0},\"kwota_od\":{},\"kwota_do\":{},\"data_od\":{\"selft\":\"date\",\"self\":\"2021-03-01\"},\"data_do\":{\"selft\":\"date\",\"self\":\"2021-04-16\"},\"druklink\":{\"selft\":\"wstrvar\",\"self\":\"/dspm/res/wTyIByb9dvx69r6caeFimS245w0T95RbuKif8KqahjxtTuTFwHlBaDHgMgjzmlxMDRsFaVy1EytKwr9KEwAdhU_3ZRnpvw9ipW844d0euuPyYg0BRwzQe4akK16ll0Ri6OrHJIXg6yBhdCKbJRAemiSxdA0A1Y2NhM-QsDrjKwgceu_6mGKO1VuSEQ9cCdshyucKSXLg6yooPbj9S2Vsf7OvQhvNK0_cvCofb6W0-pdWcoVNzvK98tS4xgdj6UN_trU1bQYyB3mdUbt-ZktkyCn7oo7-3XqblW8d8dvIW3JJsYQF1zzL42XpsaR4ygxqKf9_iDpCXkzMbFaMPXiWh7d0cViZGo6KffU3OjbVVeZjd8lYWLhRuBCk4l9fOtqcB6BoTyD4XRr0txPCNt_n4DtexGhdklzpkgjd2aOg-nOUPTk3ZzpM0hp0_Fruo62Q3w3wOX_pe8Gd0Qk3Br385m-ZOg0uOSRbbcU7RdZXtYEk-pizVxWp0F2wSri4kY2cRLrVbbrAs3ZAUlFKci6I-JdWaed7O1p1nSjXTWOKsiXyKXng75JAVdlMvihN7b8se9pg-aNxMFfsrv6Rh6psOJysVdsnjMb0qbiML_r0Zecc6_Hp8sTs_XQsGEo75vWj3swRT9Z3AIxc0r0qWb3ZDhO97euYJdhH2hID3da21XaT_32S1JYLiyhvyttrxkpg\"},\"search_num\":{},\"search_poz\":{}}");
            jO["portfel"]["self"] = _portfelId;
            jO["rachunek"]["self"] = _accountsTags[account.AccountNumber];
            jO["data_od"]["self"] = FormatExt.DateTimeToString(dateSince, "y-M-d", true);
            jO["data_do"]["self"] = FormatExt.DateTimeToString(dateTo, "y-M-d", true);
            // Kept as a string so the first-page request can be sent again after an SMS challenge.
            var requestParams = jO.ToString(Formatting.None);

            do
            {
                nextPage = false;

                request = CreateJsonPOST(this.GetBaseURL() + "/" + history_url + "?broker_action=1&action=1" + src_act_name_suffix);
                // The first pass sends the filter body; later passes send the
                // search_num/search_poz body built at the end of the previous pass.
                response = DoPOST(request, jO.ToString(Formatting.None));
                // From here on jO holds the parsed response rather than the request.
                jO = JObject.Parse(response);

                try
                {
                    // A non-null msg in the acknowledgement means the bank rejected the request,
                    // and its text goes into the error.
                    if (jO["response"]["ack"]["msg"] != null && jO["response"]["ack"]["msg"].Type != JTokenType.Null)
                        this.ThrowException("Błąd podczas pobierania historii operacji: " + jO["response"]["ack"]["msg"]["self"].Value<string>());
                    // A noaccess block is an error only when its meta.hide flag is false.
                    if (jO["response"]["ack"]["noaccess"] != null && jO["response"]["ack"]["noaccess"].Type != JTokenType.Null && !jO["response"]["ack"]["noaccess"]["meta"]["hide"]["self"].Value<bool>())
                        this.ThrowException("Brak uprawnień do historii rachunku.\r\n" + "Dane:\r\n" + response);

                    // A challenge_text means strong authentication is required. It takes two
                    // action=10 steps, after which the original filter request is sent again.
                    if (jO["response"]["ack"]["challenge_text"] != null && jO["response"]["ack"]["challenge_text"].Type != JTokenType.Null)
                    {
                        var tytul = jO["response"]["ack"]["tytul"]["self"].Value<string>();
                        var id_trans = jO["response"]["ack"]["id_trans"]["self"].Value<string>();

                        // Step 1 sends id_trans as ctho and receives the challenge texts and
                        // id_ptw, which is used in step 2.
                        jO = JObject.Parse("{\"ctho\":{\"selft\":\"sec\",\"self\":\"\"},\"step\":{\"selft\":\"long\",\"self\":1},\"src_action_type\":{\"selft\":\"int\",\"self\":1}}");
                        jO["ctho"]["self"] = id_trans;
                        request = CreateJsonPOST(this.GetBaseURL() + "/" + history_url + "?broker_action=1&action=10");
                        response = DoPOST(request, jO.ToString(Formatting.None));
                        jO = JObject.Parse(response);
                        var challenge_text = jO["response"]["ack"]["challenge_text"]["self"].Value<string>();
                        var challenge_short = jO["response"]["ack"]["challenge_short"]["self"].Value<string>();
                        var id_ptw = jO["response"]["ack"]["id_ptw"]["self"].Value<string>();

                        // Asks the caller for an SMS code for the current account. The ten-digit
                        // validator matches the hint of a 4-digit PIN followed by a 6-digit SMS
                        // code.
                        var eventAction = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                        eventAction.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                        eventAction.AccountHistoryPSD2 = true;
                        eventAction.AuthCodeValidator = @"\d{10}";
                        eventAction.CodeNoHint = "Wprowadź łącznie kod PIN (4 cyfry) i kod SMS (6 cyfr)";

                        OnAuthenticationCodeRequested(eventAction);
                        // Cancelling leaves the paging loop without raising an error, so history
                        // reading simply stops.
                        if (eventAction.Cancel)
                            break;
                        var authCode = eventAction.AuthCode;

                        jO = JObject.Parse("{\"ptw_resp\":{\"selft\":\"wstrvar\",\"self\":\"\"},\"ctho_ptw\":{\"selft\":\"sec\",\"self\":\"\"},\"step\":{\"selft\":\"long\",\"self\":2},\"src_action_type\":{\"selft\":\"int\",\"self\":1}}");
                        var obj = new JObject();
                        // The combined code is split by position; for example "1234567890" gives
                        // pin "1234" and kod "567890". A code shorter than ten characters makes
                        // Substring throw, and the catch below reports it.
                        obj["pin"] = authCode.Substring(0, 4);
                        obj["kod"] = authCode.Substring(4, 6);
                        obj["pass"] = "";
                        obj["cecha"] = "";
                        jO["ctho_ptw"]["self"] = id_ptw;
                        // ptw_resp carries the pin/kod object serialized as a compact JSON string,
                        // not as a nested object.
                        jO["ptw_resp"]["self"] = obj.ToString(Formatting.None);
                        request = CreateJsonPOST(this.GetBaseURL() + "/" + history_url + "?broker_action=1&action=10");
                        response = DoPOST(request, jO.ToString(Formatting.None));
                        jO = JObject.Parse(response);

                        // Any ptw_result other than 1 counts as a failed authentication.
                        var result = jO["response"]["ack"]["ptw_result"]["self"].Value<long>();
                        if (result != 1)
                            ThrowException("Błąd silnego uwierzytelnienia SMS.\r\n" + "Dane:\r\n" + response);
                        // Repeats the request with the original filter body, now that
                        // authentication has passed.
                        jO = JObject.Parse(requestParams);
                        request = CreateJsonPOST(this.GetBaseURL() + "/" + history_url + "?broker_action=1&action=1" + src_act_name_suffix);
                        response = DoPOST(request, jO.ToString(Formatting.None));
                        jO = JObject.Parse(response);
                    }

                    var jA = new JArray();
                    // Entries arrive either directly in lista.item or in lista.append.item. item
                    // takes precedence, and a bare object is wrapped into the array.
                    if (jO["response"]["ack"]["lista"]["item"] != null || (jO["response"]["ack"]["lista"]["append"] != null && jO["response"]["ack"]["lista"]["append"]["item"] != null))
                    {
                        if (jO["response"]["ack"]["lista"]["item"] != null)
                        {
                            if (jO["response"]["ack"]["lista"]["item"].Type == JTokenType.Array)
                                jA = jO["response"]["ack"]["lista"]["item"].Value<JArray>();
                            else
                                jA.Add(jO["response"]["ack"]["lista"]["item"].Value<JObject>());

                        }
                        else if (jO["response"]["ack"]["lista"]["append"] != null && jO["response"]["ack"]["lista"]["append"]["item"] != null)
                        {
                            if (jO["response"]["ack"]["lista"]["append"]["item"].Type == JTokenType.Array)
                                jA = jO["response"]["ack"]["lista"]["append"]["item"].Value<JArray>();
                            else
                                jA.Add(jO["response"]["ack"]["lista"]["append"]["item"].Value<JObject>());
                        }
                        foreach (JObject jOT in jA)
                        {
                            // Uses operacja as the transaction reference, or an empty string when
                            // it is null.
                            var transactionRefNo = (jOT["operacja"]["self"].Value<string>() ?? "").ToString();
                            var trans = ParseTransaction(jOT);
                            // Only entries that parse into a transaction are passed on through the
                            // processed event.
                            if (trans != null)
                            {
                                trans.TransactionRefNumber = transactionRefNo;
                                OnTransactionProccesed(new TransactionProcessedEA(account, trans), "");
                            }
                        }
                    }

                    // When btn_more is present, another page exists only if its meta.hide is 0.
                    if (jO["response"]["ack"]["btn_more"] != null)
                    {
                        nextPage = jO["response"]["ack"]["btn_more"]["meta"]["hide"]["self"].Value<int>() == 0;
                    }
                    else if (jO["response"]["ack"]["btn_more"] == null && !String.IsNullOrEmpty(src_act_name_suffix))
                    {
                        nextPage = true;
                    }



                    if (nextPage)
                    {
                        // Waits a random 250–500 delay, in SlowDownRandom's units, before the next
                        // page request.
                        SlowDownRandom(250, 500);

                        // search_num is optional and keeps its previous value when absent;
                        // search_poz must be present.
                        if (jO["response"]["ack"]["search_num"] != null)
                            src_num = jO["response"]["ack"]["search_num"]["self"].Value<int>();
                        src_pos = jO["response"]["ack"]["search_poz"]["self"].Value<int>();

                        // Continuation body that replaces jO and is sent on the next pass in place
                        // of the filter body.
                        jO = JObject.Parse("{\"search_num\":{\"selft\":\"int\",\"self\":1},\"search_poz\":{\"selft\":\"int\",\"self\":20}}");
                        jO["search_num"]["self"] = src_num;
                        jO["search_poz"]["self"] = src_pos;

                        src_act_name_suffix = "&action_name=e7c95b4c28243c79cd41d964c2c889a4d29d25da";
                    }

                    // An empty page ends paging even when nextPage was set.
                    if (jA.Count == 0)
                        break;
                }
                catch (Exception ex)
                {
                    // Any exception raised while handling the page is passed to ThrowException,
                    // with its message and the raw response appended.
                    this.ThrowException("Wystąpił błąd podczas odczytu listy operacji: " + ex.Message + "\r\n" + "Dane:\r\n" + response);
                }

            }
            while (nextPage);

        }
        /// <summary>
        /// Turns one history entry into a TransactionBase. Any parsing exception goes to
        /// ThrowException together with the indented JSON of the entry.
        /// </summary>
        private TransactionBase ParseTransaction(JObject jOT)
        {
            try
            {
                // Both dates must be exactly yyyy-MM-dd, parsed with the invariant culture and
                // with the time part dropped.
                var transactionDate = DateTime.ParseExact(jOT["data_oper"]["self"].Value<string>(), "yyyy-MM-dd", CultureInfo.InvariantCulture).Date;
                var transactionAcceptDate = DateTime.ParseExact(jOT["data_ks"]["self"].Value<string>(), "yyyy-MM-dd", CultureInfo.InvariantCulture).Date;
                var transactionType = jOT["rodzaj"]["self"].Value<string>() ?? "";
                var transactionEvent = jOT["zdarzenie"]["self"].Value<long>();
                var amount = jOT["kwota"]["self"].Value<decimal>();
                var amountLeft = jOT["saldo"]["self"].Value<decimal>();
                // The sign of kwota picks the counterparty fields. A positive amount reads the
                // nadawca_* fields; zero or negative reads odbiorca_*, so -25.00 takes
                // odbiorca_nazwa.
                var isReceiveTransaction = amount > 0;
                var recipientName = jOT[isReceiveTransaction ? "nadawca_nazwa" : "odbiorca_nazwa"]["self"].Value<string>() ?? "";
                var recipientAddress = jOT[isReceiveTransaction ? "nadawca_adres" : "odbiorca_adres"]["self"].Value<string>() ?? "";
                var recipientAccount = FormatExt.RemoveSpaces(jOT[isReceiveTransaction ? "nadawca_nrb" : "odbiorca_nrb"]["self"].Value<string>() ?? "");
                var title = jOT["tytulem"]["self"].Value<string>() ?? "";
                // Double pipes become line breaks and the remaining single pipes become spaces, so
                // "A||B|C" turns into "A", a new line, then "B C".
                var description = (jOT["opis"]["self"].Value<string>() ?? "").Replace("||", Environment.NewLine).Replace("|", " ").Trim();

                // Joins the non-empty parts (name, address, account, title) with line breaks. The
                // final Trim removes the leading break when the name is empty, so an address "X"
                // alone gives "X".
                var terminal = "";
                if (!string.IsNullOrEmpty(recipientName))
                    terminal += recipientName;
                if (!string.IsNullOrEmpty(recipientAddress))
                    terminal += Environment.NewLine + recipientAddress;
                if (!string.IsNullOrEmpty(recipientAccount))
                    terminal += Environment.NewLine + recipientAccount;
                if (!string.IsNullOrEmpty(title))
                    terminal += Environment.NewLine + title;
                terminal = terminal.Trim();

                // The first argument is left empty; the caller sets TransactionRefNumber from
                // operacja afterwards.
                return new TransactionBase("", transactionDate, transactionAcceptDate, amount, amountLeft,
                    transactionType, terminal, recipientName, title, recipientAccount);
            }
            catch (Exception ex)
            {
                this.ThrowException("Błąd podczas odczytywania informacji o transakcji:\r\n" + ex.Message + "\r\n" + "Dane:\r\n" + jOT.ToString(Formatting.Indented));
                return null;
            }
        }
    }
}
