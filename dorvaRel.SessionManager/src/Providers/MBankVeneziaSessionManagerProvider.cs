/*
 * Connects a banking session to an online-banking web front end: it keeps the session alive, lists
 * accounts and cards, and imports transaction history. Login and session handling come from the
 * KompaktFinanseSessionManager base, and every request is built and sent with the inherited
 * CreateJsonPOST/CreateJsonGET and DoPOST/DoGET helpers. History import has two paths, chosen by
 * the provider's ImportMode setting. The Venezia path pages through HTML fragments and reads each
 * transaction's detail page with a cascade of regular expressions. The JSON path resolves a
 * product id, walks paged operation lists and builds each transaction from the list entry merged
 * with its details document.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using dorvaRel.Base;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;

namespace dorvaRel.SessionManager.Providers
{
	/// <summary>
	/// Provider for the "mBank (Venezia)" institution; it also implements ISessionManagerAccounts
	/// so account listings can be requested through that interface.
	/// </summary>
	public class MBankVeneziaSessionManagerProvider : KompaktFinanseSessionManager, ISessionManagerAccounts
	{
		/// <summary>
		/// Serwis tego dostawcy (logowanie dziedziczone po menedżerze sesji serwisu pokrewnego).
		/// </summary>
		public override string ProviderFriendlyName => "mBank (Venezia)";
		/// <summary>
		/// Identifies this provider's accounts; every AccountBase built in
		/// PerformGetAccountDetailsImplementation is tagged with this value.
		/// </summary>
		public override BankInstitutions BankInstitution => BankInstitutions.bimBankVenezia;

		/// <summary>
		/// Last value returned by GetRRandomValueVenezia; zero means no value has been drawn yet in
		/// this instance.
		/// </summary>
		private int _rValue = 0;
		/// <summary>
		/// Source of the first value drawn by GetRRandomValueVenezia; later values are derived from
		/// _rValue instead.
		/// </summary>
		private Random _random = new Random();

		/// <summary>
		/// Sets the earliest history date this provider accepts; the rest of the setup comes from
		/// the base constructor.
		/// </summary>
		public MBankVeneziaSessionManagerProvider() : base()
		{
			this.MinAccountHistoryDate = new DateTime(1990, 01, 01);
		}

		/// <summary>
		/// Resets the two inherited token fields to empty so the next request does not reuse values
		/// from a previous session.
		/// </summary>
		protected override void ClearSessionToken()
		{
			_ajaxTabId = "";
			_antiForgeryToken = "";
		}

		/// <summary>
		/// Keeps the remote session alive by posting to the keep-alive endpoint, and re-establishes
		/// the session when the base check reports it as broken. The loop repeats while
		/// IsSessionBrokenAndNeedReEstablish judges the reply (expected marker "success") to need a
		/// new session. After the loop the pending delegated action in args is run.
		/// </summary>
		protected override void PerformRefreshImplementation(DelegateParamsBase args)
		{
			string strReturn = "";
			string newProcessStatus = "";
			HttpWebRequest r = null;

			do
			{
				// Opening or reusing the session comes first; when that fails, the method returns
				// without running the delegated action.
				if (!OpenNewSessionIfNeeded()) return;

				// When authorization has already failed or a critical exception was recorded, no
				// request is sent, strReturn keeps its previous value and only the loop condition
				// decides what happens next.
				if (!_authorizedHasFailed && !_criticalExceptionOccured)
				{
					OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

					try
					{
						r = CreateJsonPOST(GetBaseURL() + "/LoginMain/Account/JsonSessionKeepAlive");
						try
						{
							strReturn = DoPOST(r, string.Empty);
						}
						catch (WebException)
						{
							// The pooled connections of this request's group are closed before the
							// error is passed on, so a retry starts on a new connection rather
							// than a possibly broken one.
							r.ServicePoint.CloseConnectionGroup(r.ConnectionGroupName);
							throw;
						}
					}
					catch (WebException ex)
					{
						HttpStatusCode status = HttpStatusCode.OK;

						// HandleWebException reports the HTTP status through the out parameter;
						// only the two statuses below are turned into reply text for the loop
						// check.
						HandleWebException(ex, false, out status);

						if (status == HttpStatusCode.Unauthorized)
						{
							// A 401 is not rethrown; the text "Unauthorized" goes to
							// IsSessionBrokenAndNeedReEstablish, which can then trigger a new
							// session.
							strReturn = "Unauthorized";
						}
						else if (status == (HttpStatusCode)520)
						{
							// Status 520 is handled the same way as 401 and reported to the loop
							// check as the text "520".
							strReturn = "520";
						}
						else
						{
							// Any other status ends the refresh by rethrowing the original
							// WebException.
							throw;
						}
					}
				}
			} while (IsSessionBrokenAndNeedReEstablish(strReturn, "success", newProcessStatus));

			// The delegated action runs only after the keep-alive loop has ended with a session
			// that the base check accepts.
			PerformDelegatedAction(args, "");
		}

		/// <summary>
		/// Posts an empty body to the accounts list endpoint and returns the raw JSON that
		/// PerformGetAccountDetailsImplementation parses.
		/// </summary>
		private string GetAccountsCall()
		{
			string responseUri = "";
			HttpWebRequest req = null;

			string currentFormState = "";

			req = CreateJsonPOST(GetBaseURL() + "/Accounts/Accounts/List");
			// The Referer points at the accounts view of the same base URL.
			req.Referer = GetBaseURL() + "#/accounts";

			return DoPOST(req, currentFormState, out responseUri);
		}

		/// <summary>
		/// Fetches the card list from a fixed absolute host rather than GetBaseURL, with the
		/// request passed through CreateXMLHttpRequest first; the JSON holds the creditCards array.
		/// </summary>
		private string GetCreditCardsCall()
		{
			HttpWebRequest req = null;
			string responseUri = "";

			req = CreateJsonGET("https://online.mbank.pl/api/cards/ib/v2/Cards/GetCardList");
			CreateXMLHttpRequest(req, "", false);
			req.Referer = "https://online.mbank.pl/cards2";

			return DoGET(req, out responseUri);
		}

		/// <summary>
		/// Asks for one card's details; the JSON body is built from a template whose three empty
		/// fields are filled in, so Json.NET escapes any quotes in the values.
		/// </summary>
		private string GetCreditCardsDetailsCall(string cardNumber, string contractNumber, string participationType)
		{
			HttpWebRequest req = null;
			string stringContent = "";
			string responseUri = "";

			// The template fixes the property order; each assignment below replaces one
			// placeholder.
			JObject stringData = JObject.Parse("{\"cardNumber\":\"\",\"contractNumber\":\"\",\"participationType\":\"\"}");

			stringData["cardNumber"] = cardNumber;
			stringData["contractNumber"] = contractNumber;
			stringData["participationType"] = participationType;

			stringContent = stringData.ToString(Newtonsoft.Json.Formatting.None);

			req = CreateJsonPOST("https://online.mbank.pl/api/cards/ib/v2/CardDetails/GetCardDetails");
			CreateXMLHttpRequest(req, "", false);
			req.Referer = "https://online.mbank.pl/cards2";

			return DoPOST(req, stringContent, out responseUri);
		}

		/// <summary>
		/// Lists all current, saving and VAT accounts, plus credit cards when the provider
		/// configuration sets AccountType to "CreditCard", and raises OnAccountProcessed for each
		/// one, or only for the requested account when one is given. With onlyTags set, no
		/// AccountBase is built; the entries are only scanned to check that the requested account
		/// exists. Every raw response is concatenated so the error messages at the end carry the
		/// full data.
		/// </summary>
		protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string refreshString, bool onlyTags)
		{
			bool bAnyAccount = false;
			bool bAccountMatched = false;
			string strTemp = "";
			string strConcatenatedResponse = "";
			JArray jOP = new JArray();
			JArray jOPSaving = new JArray();
			JArray jOPVat = new JArray();
			JArray jOCC = new JArray();
			string cfgAccountType = "";

			JObject providerConfig = GetSessionManagerProviderConfiguration();
			// Reads the optional AccountType setting; with no configuration or no such key the
			// value stays empty and cards are not fetched.
			if(providerConfig != null && providerConfig["AccountType"] != null) cfgAccountType = ((string)providerConfig["AccountType"]);

			strTemp = GetAccountsCall();
			strConcatenatedResponse += strTemp;

			JObject joData = JObject.Parse(strTemp);
			// A missing list yields null through the "as JArray" cast, and the null checks below
			// skip it.
			jOP = joData["properties"]["CurrentAccountsList"] as JArray;
			jOPSaving = joData["properties"]["SavingAccountsList"] as JArray;
			jOPVat = joData["properties"]["VatAccountsList"] as JArray;

			// Card data is requested only in "CreditCard" mode; otherwise jOCC stays an empty
			// array.
			if(cfgAccountType == "CreditCard")
			{
				strTemp = GetCreditCardsCall();
				strConcatenatedResponse += strTemp;

				JObject joCC = JObject.Parse(strTemp);
				jOCC = joCC["creditCards"] as JArray;
			}

			JArray jOPAll = new JArray();
			// Lists are appended in order current, saving, VAT, then cards, so account entries are
			// processed before card entries.
			if(jOP != null) jOPAll = new JArray(jOPAll.Union(jOP));
			if(jOPSaving != null) jOPAll = new JArray(jOPAll.Union(jOPSaving));
			if(jOPVat != null) jOPAll = new JArray(jOPAll.Union(jOPVat));
			if(jOCC != null) jOPAll = new JArray(jOPAll.Union(jOCC));

			for(int i = 0; i < jOPAll.Count; i++)
			{
				bAnyAccount = true;

				JToken j = jOPAll[i];

				string accountNumber = "";

				// Account entries carry a cID used as the identifier; card entries have none, so
				// the card number with spaces removed is used, e.g. "1234 5678 9012 3456" becomes
				// "1234567890123456".
				if(j["cID"] != null)
				{
					accountNumber = j["cID"].ToString();
				}
				else
				{
					accountNumber = FormatExt.RemoveSpaces((j["cardNumber"].Value<string>() ?? "").Trim());
				}

				// A match on any entry is enough to avoid the "account not found" error below,
				// even when onlyTags is set.
				if(account != null && accountNumber == account.AccountNumber)
				{
					bAccountMatched = true;
				}

				if(!onlyTags)
				{
					string accNumber = "";
					// Balances start at -0.1 and are overwritten by each branch below.
					decimal accBalance = -0.1M;
					decimal accAvailableBalance = -0.1M;
					string accCurrency = "";

					// A cardNumber property marks a card entry, which takes its numbers from the
					// card fields; every other entry is read as a bank account.
					if(j["cardNumber"] != null)
					{
						accNumber = FormatExt.RemoveSpaces(j["cardNumber"].ToString());

						if(j["cardLimit"] != null)
						{
							// A card's balance field holds its credit limit; when the list entry
							// has no cardLimit, one extra details call per card supplies
							// assignedLimit.
							accBalance = j["cardLimit"].Value<decimal>();
						}
						else
						{
							// The list entry's id, contractNumber and participantType are sent as
							// the card number, contract number and participation type of the
							// details request.
							accBalance = JObject.Parse(GetCreditCardsDetailsCall(j["id"].ToString(), j["contractNumber"].ToString(), j["participantType"].ToString()))["assignedLimit"].Value<decimal>();
						}

						accAvailableBalance = j["cardAvailableLimit"].Value<decimal>();
						accCurrency = j["currencyContract"].ToString().Trim().ToUpper();
					}
					else
					{
						// The display account number loses its spaces so it can be compared with
						// stored numbers.
						accNumber = FormatExt.RemoveSpaces(j["cAccountNumberForDisp"].ToString());

						accBalance = j["mBalance"].Value<decimal>();
						accAvailableBalance = j["mAvailableBalance"].Value<decimal>();
						accCurrency = j["cCurrency"].ToString().Trim().ToUpper();
					}

					AccountBase accBase = new AccountBase(BankInstitution, accountNumber, accNumber, accBalance, accAvailableBalance, accCurrency);

					// With no requested account every entry is reported; otherwise only the entry
					// whose number equals the requested one.
					if(account == null || accBase.AccountNumber == account.AccountNumber) OnAccountProcessed(new AccountProcessedEA(accBase));
				}
			}

			// The account-not-found check comes before the empty-list check, so a requested
			// account with an empty list reports the first message.
			if(!bAccountMatched && account != null) ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + ".\r\nDane:\r\n" + strConcatenatedResponse);
			if(!bAnyAccount) ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + strConcatenatedResponse);
		}

		/// <summary>
		/// Fills in open-ended history dates and limits the range: an unlimited end becomes six
		/// days after today, the start may not lie after today, and the span is capped at five
		/// years back from the end date.
		/// </summary>
		protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
		{
			if(dateTo == DateTime.MaxValue)
			{
				// The six-day margin past today is applied before the base adjustment, so the base
				// sees a concrete end date.
				dateTo = DateTime.Today.AddDays(6);
			}

			base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);

			if(dateSince > DateTime.Today)
			{
				dateSince = DateTime.Today;
			}

			int iRange = (dateTo - dateSince).Days;
			// Five years measured back from dateTo is 1826 or 1827 days depending on the leap days
			// inside; a 2000-day request is cut to start that many days before dateTo.
			int maxRange = (dateTo - dateTo.AddYears(-5)).Days;

			if(iRange > maxRange)
			{
				dateSince = dateTo.AddDays(-1 * maxRange);
			}
		}

		/// <summary>
		/// Chooses the history import path from the ImportMode setting, compared
		/// case-insensitively: "Venezia" uses the HTML pages, "JSON" or any other value, empty
		/// included, uses the JSON API, and "Altamira" is refused with an error.
		/// </summary>
		protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
		{
			string importMode = "";
			JObject providerConfig = GetSessionManagerProviderConfiguration();
			// With no configuration or no ImportMode key the mode stays empty and falls through to
			// the JSON path.
			if(providerConfig != null && providerConfig["ImportMode"] != null) importMode = ((string)providerConfig["ImportMode"]);

			if(importMode.ToUpper() == "Venezia".ToUpper())
			{
				PerformGetAccountHistoryVenezia(account, dateSince, dateTo);
			}
			else if(importMode.ToUpper() == "JSON".ToUpper())
			{
				PerformGetAccountHistoryJSON(account, dateSince, dateTo);
			}
			else if(importMode.ToUpper() == "Altamira".ToUpper())
			{
				ThrowException("Nieobsługiwany tryb importu operacji: Altamira.");
			}
			else
			{
				PerformGetAccountHistoryJSON(account, dateSince, dateTo);
			}
		}

		/// <summary>
		/// Imports history from the HTML history pages. It finds the product id of the account in
		/// the filter page, then requests list pages one after another, fetching and parsing every
		/// new transaction id. Each parsed transaction is reported through OnTransactionProccesed.
		/// Ids are remembered in foundIds so an entry listed again on a later page or window is
		/// neither fetched nor reported twice.
		/// </summary>
		private void PerformGetAccountHistoryVenezia(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
		{
			string result = "";

			result = GetAccountHistoryFilterOptionsVenezia();
			// Only the first sub-list up to its closing </ul> is searched; when no sub-list
			// exists, the whole page is searched.
			int foundIndex = result.IndexOf("<ul class=\"sub-list\">");
			if(foundIndex != -1)
			{
				result = result.Substring(foundIndex, result.IndexOf("</ul>", foundIndex) - foundIndex);
			}

			// The account appears on the page masked to its first and last four characters, e.g.
			// "1234 ... 5678"; the account number must therefore be at least four characters long.
			string formattedAccountNumber = account.AccountNumber.Substring(0, 4) + " ... " + account.AccountNumber.Substring(account.AccountNumber.Length - 4, 4);

			// The masked number is placed into the pattern as it stands, so its dots match any
			// character; the label's for and data-title values are captured.
			Match match = Regex.Match(result, @".label for.""(?<id>[^""]+)"" data.title.""(?<title>[^""]+)"".\s+.span.[^""]+..span.\s+.span." + formattedAccountNumber + @"..span.\s+..label.");
			if(match.Success)
			{
				// The product id is the label's for value with as many leading characters dropped
				// as the title has, e.g. for "Acc14190" and title "Acc" it is "14190".
				string productId = match.Groups["id"].Value.Substring(match.Groups["title"].Value.Length);
				List<string> foundIds = new List<string>();
				bool limitReached = false;
				int pageCounter = 1;
				TransactionBase transaction = null;

				do
				{
					result = GetTransactionsListVenezia(dateSince, dateTo, productId, pageCounter);

					// A page holding the "Brak operacji tego typu" text lists no transactions and
					// is skipped, but the page counter still advances.
					if(!result.Contains("Brak operacji tego typu"))
					{
						foreach(Match idMatch in Regex.Matches(result, "data-id=\"(?<id>\\d+)\" data-host-id"))
						{
							// The whole matched text is used to locate this entry's list item; its
							// text up to the next </li> is searched for the "Nierozliczone"
							// marker.
							string matchValue = idMatch.Groups[0].Value;
							int foundTransIndex = result.IndexOf(matchValue);

							// Entries whose list item contains "Nierozliczone" are left out; only
							// the remaining ones have their details fetched.
							if(foundTransIndex == -1 || !result.Substring(foundTransIndex, result.IndexOf("</li>", foundTransIndex) - foundTransIndex).Contains("Nierozliczone"))
							{
								string id = idMatch.Groups["id"].Value;

								if(!foundIds.Contains(id))
								{
									foundIds.Add(id);

									string transEntry = GetTransactionDetailsVenezia(id);
									transaction = ParseTransactionVenezia(transEntry, account.AccountNumber);

									if(transaction != null)
									{
										OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
									}
									else
									{
										// A detail page that no pattern in ParseTransactionVenezia
										// recognizes stops the import, with the page included in
										// the error.
										ThrowException("Nierozpoznana operacja:" + Environment.NewLine + transEntry);
									}
								}
							}
						}

						// foundIds is cumulative, so this only triggers while no id at all has
						// been found yet and the page lacks the "Czekamy na Twoją pierwszą
						// operację" text.
						if(foundIds.Count == 0 && !result.Contains("Czekamy na Twoją pierwszą operację"))
						{
							ThrowException(string.Format("Brak rozpoznanych transakcji na stronie: {0}.\r\nDane:\r\n{1}", pageCounter, result));
						}
					}

					pageCounter++;
					// After sixteen pages the session is kept alive and the window restarts at
					// page 1, with the end date moved to the booking date of the last parsed
					// transaction; foundIds keeps entries of the overlapping day from being
					// reported again.
					if(pageCounter > 16)
					{
						KeepJsonSessionAliveVenezia();

						dateTo = transaction.TransactionBookingDate;
						pageCounter = 1;
					}

					// Reading stops once 400 distinct ids have been collected, even when more
					// pages exist.
					if(foundIds.Count >= 400)
					{
						limitReached = true;
					}
				} while(result.Contains("show-next-transactions") && !limitReached);
			}
			else
			{
				ThrowException(string.Format("Brak identyfikatora konta {0} w historii operacji." + Environment.NewLine +
					"Sprawdź wpisany numer rachunku, kontekst użytkownika i upewnij się, że na rachunku zarejestrowane są jakieś operacje." + "\r\nDane:\r\n{1}", formattedAccountNumber, result));
			}
		}

		/// <summary>
		/// Posts to the same keep-alive endpoint as PerformRefreshImplementation, without its
		/// status handling or retry loop.
		/// </summary>
		private void KeepJsonSessionAliveVenezia()
		{
			HttpWebRequest req = CreateJsonPOST(GetBaseURL() + "/LoginMain/Account/JsonSessionKeepAlive");
			DoPOST(req, string.Empty);
		}

		/// <summary>
		/// Yields a changing number for the "_" query parameter, so each URL differs from the last.
		/// The first call draws a value in [1000000000, 1010000000) and every later call adds
		/// 10000000 to it.
		/// </summary>
		private int GetRRandomValueVenezia()
		{
			if(_rValue == 0)
			{
				_rValue = _random.Next(1000000000, 1010000000);
			}
			else
			{
				_rValue += 10000000;
			}

			return _rValue;
		}

		/// <summary>
		/// Returns the HTML of the history filter page; PerformGetAccountHistoryVenezia searches it
		/// for the account's product label.
		/// </summary>
		private string GetAccountHistoryFilterOptionsVenezia()
		{
			HttpWebRequest req = CreateJsonGET(GetBaseURL() + "/Pfm/TransactionHistory?_=" + GetRRandomValueVenezia());

			return DoGET(req);
		}

		/// <summary>
		/// Requests one page of the HTML transaction list for a product and date range. The
		/// template fixes the filter flags; only the dates, the product id list and pagesCount are
		/// replaced.
		/// </summary>
		private string GetTransactionsListVenezia(DateTime dateSince, DateTime dateTo, string productId, int pageCount)
		{
			string requestBody = "{\"periodFrom\":\"\",\"periodTo\":\"\",\"CategoryId\":\"0\",\"SaveShowIrrelevantTransactions\":false,\"SaveShowSavingsAndInvestments\":false,\"ProductIds\":[\"14190\"],\"ShowIrrelevantTransactions\":true,\"ShowSavingsAndInvestments\":true,\"ShowUncertainTransactions\":false,\"ShowCreditTransactionTypes\":false,\"ShowDebitTransactionTypes\":false,\"UseAbsoluteSearch\":false,\"AmountFrom\":null,\"AmountTo\":null,\"pagesCount\":1}";

			JObject stringData = JObject.Parse(requestBody);
			// Dates are sent day-first with dots, e.g. the 5th of March becomes "05.03." followed
			// by the year, with the invariant culture so the separator never changes.
			stringData["periodFrom"] = dateSince.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
			stringData["periodTo"] = dateTo.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
			// The single product id replaces the template's sample list as a one-element array.
			stringData["ProductIds"] = new JArray(productId);
			// The page number from the caller's counter is sent as pagesCount.
			stringData["pagesCount"] = pageCount;

			requestBody = stringData.ToString(Newtonsoft.Json.Formatting.None);

			HttpWebRequest req = CreateJsonPOST(GetBaseURL() + "/Pfm/TransactionHistory/TransactionList");

			return DoPOST(req, requestBody);
		}

		/// <summary>
		/// Fetches the HTML detail fragment of one transaction by its data-id, with a changing "_"
		/// value appended to the URL.
		/// </summary>
		private string GetTransactionDetailsVenezia(string dId)
		{
			HttpWebRequest request = CreateJsonGET(GetBaseURL() + "/Pfm/Transaction/Details?transactionId=" + dId + "&_=" + GetRRandomValueVenezia());
			request.ContentType = "application/x-www-form-urlencoded";

			return DoGET(request);
		}

		/// <summary>
		/// Reads one transaction from its HTML detail table by trying a series of layout patterns
		/// in order; the first pattern that matches supplies the named groups. Patterns use
		/// Singleline, so a ".*" between rows can skip any rows in between, line breaks included. A
		/// group name missing from the winning pattern reads as an empty string, which lets the
		/// shared code below handle every layout. Returns null when no pattern matches.
		/// </summary>
		private TransactionBase ParseTransactionVenezia(string htmlDetails, string accountNo)
		{
			// Set only by the linked-account layout; it enables the own-account check that can
			// turn a positive amount into a debit.
			bool checkCreditWithAccountNo = false;

			Match match;

			// Transfer layout with title, account name and number, counterparty address and city,
			// a full second block of counterparty details, amount, balance, both dates and the
			// operation number.
			match = Regex.Match(htmlDetails, @"<tr>\s+<th>Tytuł (przelewu|operacji)</th>\s+<td>(?<description>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Rachunek (odbiorcy|nadawcy)</th>\s+<td>(?<accountName>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th></th>\s+<td>(?<accountNo>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>(Odbiorca|Nadawca)</th>\s+<td>(.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Adres (odbiorcy|nadawcy)</th>\s+<td>(?<address1>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Miejscowość (odbiorcy|nadawcy)</th>\s+<td>(?<address2>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Rodzaj operacji</th>\s+<td>(?<operationType>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Nazwa (?<partner>(odbiorcy|nadawcy))</th>\s+<td>(?<partnerbis>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Rachunek (odbiorcy|nadawcy)</th>\s+<td>(?<accountNobis>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Nazwa konta (odbiorcy|nadawcy)</th>\s+<td>[^<>]*</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Bank (odbiorcy|nadawcy)</th>\s+<td>(?<bankbis>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Adres (odbiorcy|nadawcy)</th>\s+<td>(?<address1bis>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Miejscowość (odbiorcy|nadawcy)</th>\s+<td>(?<address2bis>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Kwota operacji</th>\s+<td>(?<amount>.*) [A-Z]{3}</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Saldo po operacji</th>\s+<td>(?<balance>.*) [A-Z]{3}</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Data operacji</th>\s+<td>(?<operationDate>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Data (księgowania|rozliczenia)</th>\s+<td>(?<bookingDate>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Numer operacji</th>\s+<td>(?<id>\d+)</td>\s+</tr>\s+", RegexOptions.Singleline);

			if(!match.Success)
			{
				// Same transfer layout without address rows and with a bank-data row in the second
				// block.
				match = Regex.Match(htmlDetails, @"<tr>\s+<th>Tytuł (przelewu|operacji)</th>\s+<td>(?<description>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Rachunek (odbiorcy|nadawcy)</th>\s+<td>(?<accountName>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th></th>\s+<td>(?<accountNo>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>(Odbiorca|Nadawca)</th>\s+<td>(.*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Rodzaj operacji</th>\s+<td>(?<operationType>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Nazwa (?<partner>(odbiorcy|nadawcy))</th>\s+<td>(?<partnerbis>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Rachunek (odbiorcy|nadawcy)</th>\s+<td>(?<accountNobis>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Dane banku (odbiorcy|nadawcy)</th>\s+<td>(?<bankbis>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Kwota operacji</th>\s+<td>(?<amount>.*) [A-Z]{3}</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Saldo po operacji</th>\s+<td>(?<balance>.*) [A-Z]{3}</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Data operacji</th>\s+<td>(?<operationDate>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Data (księgowania|rozliczenia)</th>\s+<td>(?<bookingDate>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Numer operacji</th>\s+<td>(?<id>\d+)</td>\s+</tr>\s+", RegexOptions.Singleline);
			}

			if(!match.Success)
			{
				// Transfer layout whose account number sits in the same row as the account label
				// rather than in a separate row.
				match = Regex.Match(htmlDetails, @"<tr>\s+<th>Tytuł (przelewu|operacji)</th>\s+<td>(?<description>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Rachunek (odbiorcy|nadawcy)</th>\s+<td>(?<accountNo>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>(Odbiorca|Nadawca)</th>\s+<td>(.*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Rodzaj operacji</th>\s+<td>(?<operationType>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Nazwa (?<partner>(odbiorcy|nadawcy))</th>\s+<td>(?<partnerbis>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Rachunek (odbiorcy|nadawcy)</th>\s+<td>(?<accountNobis>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Bank (odbiorcy|nadawcy)</th>\s+<td>(?<bankbis>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Kwota operacji</th>\s+<td>(?<amount>.*) [A-Z]{3}</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Saldo po operacji</th>\s+<td>(?<balance>.*) [A-Z]{3}</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Data operacji</th>\s+<td>(?<operationDate>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Data (księgowania|rozliczenia)</th>\s+<td>(?<bookingDate>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Numer operacji</th>\s+<td>(?<id>\d+)</td>\s+</tr>\s+", RegexOptions.Singleline);
			}

			if(!match.Success)
			{
				// IBAN layout with name-or-person rows and a single address row per side; it has
				// no balance row, so the balance becomes 0.
				match = Regex.Match(htmlDetails, @"<tr>\s+<th>Tytuł (przelewu|operacji)</th>\s+<td>(?<description>.*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Rachunek IBAN (odbiorcy|nadawcy)</th>\s+<td>(?<accountNo>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Nazwa/[i|I]mię i nazwisko (odbiorcy|nadawcy)</th>\s+<td>(.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Adres (odbiorcy|nadawcy)</th>\s+<td>(?<address1>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Rodzaj operacji</th>\s+<td>(?<operationType>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Rachunek IBAN (odbiorcy|nadawcy)</th>\s+<td>(?<accountNobis>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Bank (odbiorcy|nadawcy)</th>\s+<td>(?<bankbis>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Nazwa/[i|I]mię i nazwisko (odbiorcy|nadawcy)</th>\s+<td>(.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Adres (odbiorcy|nadawcy)</th>\s+<td>(?<address1bis>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Kwota (operacji|przelewu)</th>\s+<td>(?<amount>[^<>]*) [A-Z]{3}</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Data operacji</th>\s+<td>(?<operationDate>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Data (księgowania|rozliczenia)</th>\s+<td>(?<bookingDate>.*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Numer operacji</th>\s+<td>(?<id>\d+)</td>\s+</tr>\s+", RegexOptions.Singleline);
			}

			if(!match.Success)
			{
				// IBAN layout with an extra row giving the amount in another currency, captured as
				// SEPAamount and appended to the extended description.
				match = Regex.Match(htmlDetails, @"<tr>\s+<th>Tytuł (przelewu|operacji)</th>\s+<td>(?<description>.*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Rachunek IBAN (odbiorcy|nadawcy)</th>\s+<td>(?<accountNo>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Nazwa/[i|I]mię i nazwisko (odbiorcy|nadawcy)</th>\s+<td>(.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Adres (odbiorcy|nadawcy)</th>\s+<td>(?<address1>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Rodzaj operacji</th>\s+<td>(?<operationType>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Rachunek IBAN (odbiorcy|nadawcy)</th>\s+<td>(?<accountNobis>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Bank (odbiorcy|nadawcy)</th>\s+<td>(?<bankbis>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Nazwa/[i|I]mię i nazwisko (odbiorcy|nadawcy)</th>\s+<td>(.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Adres (odbiorcy|nadawcy)</th>\s+<td>(?<address1bis>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Kwota (operacji|przelewu)</th>\s+<td>(?<amount>[^<>]*) [A-Z]{3}</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Kwota (operacji|przelewu) w [A-Z]{3}</th>\s+<td>(?<SEPAamount>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Data operacji</th>\s+<td>(?<operationDate>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Data (księgowania|rozliczenia)</th>\s+<td>(?<bookingDate>.*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Numer operacji</th>\s+<td>(?<id>\d+)</td>\s+</tr>\s+", RegexOptions.Singleline);
			}

			if(!match.Success)
			{
				// Social-insurance payment layout with no title row; its four payment rows are
				// captured as zusDesc1 to zusDesc4.
				match = Regex.Match(htmlDetails, @"<tr>\s+<th>Rachunek (odbiorcy|nadawcy)</th>\s+<td>(?<accountName>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th></th>\s+<td>(?<accountNo>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>(Odbiorca|Nadawca)</th>\s+<td>(.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Adres (odbiorcy|nadawcy)</th>\s+<td>(?<address1>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Miejscowość (odbiorcy|nadawcy)</th>\s+<td>(?<address2>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Rodzaj operacji</th>\s+<td>(?<operationType>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Numer rachunku ZUS</th>\s+<td>(?<zusDesc1>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Typ wpłaty</th>\s+<td>(?<zusDesc2>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Deklaracja wpłaty</th>\s+<td>(?<zusDesc3>[^<>]*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Numer deklaracji</th>\s+<td>(?<zusDesc4>[^<>]*)</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Kwota operacji</th>\s+<td>(?<amount>.*) [A-Z]{3}</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Saldo po operacji</th>\s+<td>(?<balance>.*) [A-Z]{3}</td>\s+</tr>\s+" +
				@".*<tr>\s+<th>Data operacji</th>\s+<td>(?<operationDate>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Data (księgowania|rozliczenia)</th>\s+<td>(?<bookingDate>.*)</td>\s+</tr>\s+" +
				@"<tr>\s+<th>Numer operacji</th>\s+<td>(?<id>\d+)</td>\s+</tr>\s+", RegexOptions.Singleline);
			}

			if(!match.Success)
			{
				// Linked-account layout; only digits and spaces are accepted in the account row,
				// so it matches own-account operations.
				match = Regex.Match(htmlDetails, @"<tr>\s+<th>Tytuł operacji</th>\s+<td>(?<description>.*)</td>\s+</tr>\s+" +
					@"<tr>\s+<th>Numer rachunku powiązanego</th>\s+<td>(?<accountNo>[0-9 ]*)</td>\s+</tr>\s+" +
					@".*<tr>\s+<th>Rodzaj operacji</th>\s+<td>(?<operationType>[^<>]*)</td>\s+</tr>\s+" +
					@".*<tr>\s+<th>Kwota operacji</th>\s+<td>(?<amount>.*) [A-Z]{3}</td>\s+</tr>\s+" +
					@"<tr>\s+<th>Saldo po operacji</th>\s+<td>(?<balance>.*) [A-Z]{3}</td>\s+</tr>\s+" +
					@".*<tr>\s+<th>Data operacji</th>\s+<td>(?<operationDate>.*)</td>\s+</tr>\s+" +
					@"<tr>\s+<th>Data (księgowania|rozliczenia)</th>\s+<td>(?<bookingDate>.*)</td>\s+</tr>\s+" +
					@"<tr>\s+<th>Numer operacji</th>\s+<td>(?<id>\d+)</td>\s+</tr>\s+", RegexOptions.Singleline);

				if(match.Success)
				{
					checkCreditWithAccountNo = true;
				}
			}

			if(!match.Success)
			{
				// Minimal layout with only title, type, amount, balance, dates and number.
				match = Regex.Match(htmlDetails, @"<tr>\s+<th>Tytuł operacji</th>\s+<td>(?<description>.*)</td>\s+</tr>\s+" +
					@".*<tr>\s+<th>Rodzaj operacji</th>\s+<td>(?<operationType>[^<>]*)</td>\s+</tr>\s+" +
					@".*<tr>\s+<th>Kwota operacji</th>\s+<td>(?<amount>.*) [A-Z]{3}</td>\s+</tr>\s+" +
					@"<tr>\s+<th>Saldo po operacji</th>\s+<td>(?<balance>.*) [A-Z]{3}</td>\s+</tr>\s+" +
					@".*<tr>\s+<th>Data operacji</th>\s+<td>(?<operationDate>.*)</td>\s+</tr>\s+" +
					@"<tr>\s+<th>Data (księgowania|rozliczenia)</th>\s+<td>(?<bookingDate>.*)</td>\s+</tr>\s+" +
					@"<tr>\s+<th>Numer operacji</th>\s+<td>(?<id>\d+)</td>\s+</tr>\s+", RegexOptions.Singleline);
			}

			if(!match.Success)
			{
				// Debit-card layout; the description comes from the operation description row and
				// the amount from the account-currency row.
				match = Regex.Match(htmlDetails, @"<tr>\s+<th>Numer rachunku powiązanego</th>\s+<td>([0-9 ]*)</td>\s+</tr>\s+" +
					@"<tr>\s+<th>Numer karty debetowej</th>\s+<td>([^<>]*)</td>\s+</tr>\s+" +
					@".*<tr>\s+<th>Rodzaj operacji</th>\s+<td>(?<operationType>[^<>]*)</td>\s+</tr>\s+" +
					@".*<tr>\s+<th>Opis operacji</th>\s+<td>(?<description>[^<>]*)</td>\s+</tr>\s+" +
					@".*<tr>\s+<th>Kwota w walucie rachunku</th>\s+<td>(?<amount>[^<>]*) [A-Z]{3}</td>\s+</tr>\s+" +
					@"<tr>\s+<th>Saldo po operacji</th>\s+<td>(?<balance>[^<>]*) [A-Z]{3}</td>\s+</tr>\s+" +
					@".*<tr>\s+<th>Data operacji</th>\s+<td>(?<operationDate>.*)</td>\s+</tr>\s+" +
					@"<tr>\s+<th>Data (księgowania|rozliczenia)</th>\s+<td>(?<bookingDate>.*)</td>\s+</tr>\s+" +
					@"<tr>\s+<th>Numer operacji</th>\s+<td>(?<id>\d+)</td>\s+</tr>\s+", RegexOptions.Singleline);
			}

			if(!match.Success)
			{
				// Layout with a BLIK user row; it has no booking date, so the operation date is
				// used for both, and the description is the place or merchant row after the
				// operation number.
				match = Regex.Match(htmlDetails, @"<tr>\s+<th>Numer rachunku powiązanego</th>\s+<td>([0-9 ]*)</td>\s+</tr>\s+" +
			@"<tr>\s+<th>Użytkownik BLIK</th>\s+<td>([^<>]*)</td>\s+</tr>\s+" +
			@".*<tr>\s+<th>Rodzaj operacji</th>\s+<td>(?<operationType>[^<>]*)</td>\s+</tr>\s+" +
			@".*<tr>\s+<th>Kwota w walucie rachunku</th>\s+<td>(?<amount>[^<>]*) [A-Z]{3}</td>\s+</tr>\s+" +
			@"<tr>\s+<th>Saldo po operacji</th>\s+<td>(?<balance>[^<>]*) [A-Z]{3}</td>\s+</tr>\s+" +
			@".*<tr>\s+<th>Data operacji</th>\s+<td>(?<operationDate>.*)</td>\s+</tr>\s+" +
			@"<tr>\s+<th>Numer operacji</th>\s+<td>(?<id>\d+)</td>\s+</tr>\s+" +
			@".*<tr>\s+<th>(Miejsce transakcji|Nazwa i adres punktu handlowo-usługowego)</th>\s+<td>(?<description>[^<>]*)</td>\s+</tr>\s+", RegexOptions.Singleline);
			}

			if(!match.Success)
			{
				// Merchant layout with only name, city, country and date, with the id read from
				// the section's data-id; amount and balance are missing there, so both become 0.
				match = Regex.Match(htmlDetails, @"<tr>\s+<th>Nazwa sprzedawcy</th>\s+<td>(?<description>[^<>]*)</td>\s+</tr>\s+" +
			@"<tr>\s+<th>Miasto sprzedawcy</th>\s+<td>(?<description1>[^<>]*)</td>\s+</tr>\s+" +
			@"<tr>\s+<th>Kraj sprzedawcy</th>\s+<td>(?<description2>[^<>]*)</td>\s+</tr>\s+" +
			@"<tr>\s+<th>Data operacji</th>\s+<td>(?<operationDate>.*)</td>\s+</tr>\s+" +
			@".*<section class=""content-list-row"" data-id=""(?<id>\d+)"" data-isImported=""0"">\s+", RegexOptions.Singleline);
			}

			if(match.Success)
			{
				string id = match.Groups["id"].Value;
				// Spaces are removed before parsing, e.g. "-1 234,56" becomes "-1234,56", which is
				// parsed with the nfPL number format.
				string amt = FormatExt.RemoveSpaces(match.Groups["amount"].Value).Trim();
				string bal = FormatExt.RemoveSpaces(match.Groups["balance"].Value).Trim();
				string dt = match.Groups["operationDate"].Value;
				string bd = match.Groups["bookingDate"].Value;
				string opType = match.Groups["operationType"].Value;

				decimal accountAmt = 0;
				decimal accountBal = 0;

				// Unparseable or missing amounts and balances become 0 instead of failing.
				if(!decimal.TryParse(amt, NumberStyles.Any, nfPL, out accountAmt)) accountAmt = 0;
				if(!decimal.TryParse(bal, NumberStyles.Any, nfPL, out accountBal)) accountBal = 0;

				if(string.IsNullOrEmpty(bd))
				{
					bd = dt;
				}

				// Only positive amounts are checked for a debit; a negative value is kept as it
				// stands. The checks run in order: the page's expense flag, then a recipient-side
				// partner name row, then an own-account operation in the linked-account layout
				// whose type is not in the excluded list, then an "AUTOMATYCZNA SP" operation
				// type.
				if(accountAmt > 0)
				{
					if(htmlDetails.Contains("data-IsExpense=\"1\""))
					{
						accountAmt = accountAmt * -1;
					}
					else
					{
						// partner holds the word from the "Nazwa odbiorcy" or "Nazwa nadawcy"
						// header, so only the "odbiorcy" variant marks a debit here.
						if(match.Groups["partner"].Value.Equals("odbiorcy"))
						{
							accountAmt = accountAmt * -1;
						}
						else
						{
							if(checkCreditWithAccountNo && FormatExt.RemoveSpaces(match.Groups["accountNo"].Value).Equals(accountNo) && !(opType.Contains("STORNO") || opType.EndsWith("ANUL.") || opType.Contains("UZNANIE") || opType.EndsWith("KAPITALIZACJA ODSETEK")))
							{
								accountAmt = accountAmt * -1;
							}
							else if(opType.Contains("AUTOMATYCZNA SP"))
							{
								accountAmt = accountAmt * -1;
							}
						}
					}
				}

				// extTitle takes the counterparty name from the second detail block and is passed
				// to TransactionBase as its own argument.
				string extTitle = "";

				string extendedDescription = "";

				// The extended description is built one line per non-empty field: counterparty
				// name, both address rows, counterparty account, the insurance rows, the foreign
				// amount, then the description lines.
				if(!string.IsNullOrEmpty(match.Groups["partnerbis"].Value))
				{
					extTitle = match.Groups["partnerbis"].Value;
					extendedDescription += extTitle + Environment.NewLine;
				}
				if(!string.IsNullOrEmpty(match.Groups["address1bis"].Value))
				{
					extendedDescription += match.Groups["address1bis"].Value + Environment.NewLine;
				}
				if(!string.IsNullOrEmpty(match.Groups["address2bis"].Value))
				{
					extendedDescription += match.Groups["address2bis"].Value + Environment.NewLine;
				}
				string partnerAccount = "";
				if(!string.IsNullOrEmpty(match.Groups["accountNobis"].Value))
				{
					// The counterparty account loses its spaces both here and in the
					// partnerAccount value passed to TransactionBase.
					partnerAccount = FormatExt.RemoveSpaces(match.Groups["accountNobis"].Value);
					extendedDescription += partnerAccount + Environment.NewLine;
				}

				if(!string.IsNullOrEmpty(match.Groups["zusDesc1"].Value))
				{
					extendedDescription += match.Groups["zusDesc1"].Value + Environment.NewLine;
				}
				if(!string.IsNullOrEmpty(match.Groups["zusDesc2"].Value))
				{
					extendedDescription += match.Groups["zusDesc2"].Value + Environment.NewLine;
				}
				if(!string.IsNullOrEmpty(match.Groups["zusDesc3"].Value))
				{
					extendedDescription += match.Groups["zusDesc3"].Value + Environment.NewLine;
				}
				if(!string.IsNullOrEmpty(match.Groups["zusDesc4"].Value))
				{
					extendedDescription += match.Groups["zusDesc4"].Value + Environment.NewLine;
				}
				if(!string.IsNullOrEmpty(match.Groups["SEPAamount"].Value))
				{
					extendedDescription += match.Groups["SEPAamount"].Value + Environment.NewLine;
				}

				string txtDescription = "";
				if(!string.IsNullOrEmpty(match.Groups["description"].Value))
				{
					txtDescription += match.Groups["description"].Value + Environment.NewLine;
				}
				if(!string.IsNullOrEmpty(match.Groups["description1"].Value))
				{
					txtDescription += match.Groups["description1"].Value + Environment.NewLine;
				}
				if(!string.IsNullOrEmpty(match.Groups["description2"].Value))
				{
					txtDescription += match.Groups["description2"].Value + Environment.NewLine;
				}

				// HTML entities are decoded before the description lines join the extended
				// description, which is decoded again as a whole below.
				txtDescription = HttpUtility.HtmlDecode(txtDescription);

				extendedDescription += txtDescription;

				//Podsumowanie opisu transakcji
				txtDescription = txtDescription.Replace(Environment.NewLine, " ");
				// The short description becomes a single line, e.g. "Shop  " and "City" joined by
				// line breaks end as "Shop City".
				txtDescription = Regex.Replace(txtDescription, "[ ]{2,}", " ").Trim();
				extendedDescription = HttpUtility.HtmlDecode(extendedDescription);
				extendedDescription = Regex.Replace(extendedDescription, "[ ]{2,}", " ").Trim();

				// An eight-character date such as "yyyy-MM-" is completed with the first day of the
				// month so ParseExact can read it.
				if(dt.Length == 8) dt = dt + "01";
				if(bd.Length == 8) bd = bd + "01";

				// Both dates must be in yyyy-MM-dd form at this point; any other form makes
				// ParseExact throw, and that exception is not caught here.
				return new TransactionBase(id, DateTime.ParseExact(dt, @"yyyy-MM-dd", CultureInfo.InvariantCulture), DateTime.ParseExact(bd, @"yyyy-MM-dd", CultureInfo.InvariantCulture),
					accountAmt, accountBal, opType, extendedDescription, extTitle, txtDescription, partnerAccount);
			}

			return null;
		}

		/// <summary>
		/// Groups the first run of 26 digits as 2+4x6, e.g. "12345678901234567890123456" becomes
		/// "12 3456 7890 1234 5678 9012 3456"; text without such a run is returned unchanged.
		/// </summary>
		private static string GetAccountNumberFormatted(string accountNumber)
		{
			return Regex.Replace(accountNumber, @"(\d{2})(\d{4})(\d{4})(\d{4})(\d{4})(\d{4})(\d{4})", @"$1 $2 $3 $4 $5 $6 $7");
		}

		/// <summary>
		/// Imports history through the JSON history API. It primes the history view, resolves
		/// either a product id in the currency of the account or a host contract alias, then
		/// follows nextPageUrl links through the operation lists. For every entry it fetches the
		/// details and reports the parsed transaction through OnTransactionProccesed.
		/// </summary>
		private void PerformGetAccountHistoryJSON(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
		{
			HttpWebRequest req = null;
			JObject data = null;

			// Numbers other than 16 characters long first get a GetAccountHistory post carrying
			// the number grouped by GetAccountNumberFormatted; the reply is not read.
			if(account.AccountNumber.Length != 16)
			{
				req = CreateJsonPOST(GetBaseURL() + "/Accounts/Accounts/GetAccountHistory");
				DoPOST(req, "{\"senderAccount\":\"" + GetAccountNumberFormatted(account.AccountNumber) + "\"}");
			}

			req = CreateJsonGET(GetBaseURL() + "/Pfm/HistoryApi/GetHistoryModeInfo?shouldOverWriteFilters=true");
			// The history mode info reply is not read; only the request itself matters here.
			DoGET(req);

			req = CreateJsonGET(GetBaseURL() + "/Pfm/HistoryApi/GetHostInitialData");
			data = JObject.Parse(DoGET(req));
			// SingleOrDefault gives null when no host product has this contract number and throws
			// when more than one has.
			string productIdHost = data["hostProducts"].Value<JArray>().Where(w => (string)((JObject)w)["contractNumber"] == account.AccountNumber).Select(s => (string)((JObject)s)["contractAlias"]).SingleOrDefault();

			req = CreateJsonGET(GetBaseURL() + "/Pfm/HistoryApi/GetPfmInitialData?shouldOverWriteFilters=true&transactionTypes=");

			data = JObject.Parse(DoGET(req));
			JArray pfmProducts = data["pfmProducts"].Value<JArray>();
			// A product with no contractCurrency counts as "PLN", so such a product only matches
			// an account whose currency is "PLN".
			string productIdPfm = pfmProducts.Where(w => (string)((JObject)w)["contractNumber"] == account.AccountNumber && ((string)((JObject)w)["contractCurrency"] ?? "PLN") == account.AccountCurrency).Select(s => (string)((JObject)s)["id"]).SingleOrDefault();

			// The import needs at least one of the two ids; the error carries the pfmProducts
			// list.
			if(string.IsNullOrEmpty(productIdPfm) && string.IsNullOrEmpty(productIdHost)) ThrowException("Nie odnaleziono rachunku '" + account.AccountNumber + "' w walucie " + account.AccountCurrency + " w filtrze hostProducts\\pfmProducts." + "\r\nDane:\r\n" + pfmProducts.ToString(Newtonsoft.Json.Formatting.None));

			string uriString = "";
			// The product id wins over the host alias when both were found.
			if(!string.IsNullOrEmpty(productIdPfm))
			{
				// Dates are sent as the local midnight converted to UTC in round-trip format; in a
				// UTC+1 zone the start day is sent as 23:00 of the day before with a Z suffix.
				uriString = "Pfm/HistoryApi/GetOperationsPfm?productIds=" + productIdPfm + "&amountFrom=null&amountTo=null&useAbsoluteSearch=false&currency=&categories=&operationTypes=&searchText=&dateFrom=" + dateSince.Date.ToUniversalTime().ToString("o") + "&dateTo=" + dateTo.Date.ToUniversalTime().ToString("o") + "&standingOrderId=&showDebitTransactionTypes=false&showCreditTransactionTypes=false&showIrrelevantTransactions=true&showSavingsAndInvestments=true&saveShowIrrelevantTransactions=false&saveShowSavingsAndInvestments=false&selectedSuggestionId=&selectedSuggestionType=&showUncategorizedTransactions=false&debitCardNumber=&showBalance=true&counterpartyAccountNumbers=&sortingOrder=ByBalance&tags=";
			}
			else
			{
				uriString = "Pfm/HistoryApi/GetOperationsHost?accountNumber=" + UrlEncodeExt(productIdHost) + "&amountFrom=null&amountTo=null&operationType=ALL000000&dateFrom=" + dateSince.Date.ToUniversalTime().ToString("o") + "&dateTo=" + dateTo.Date.ToUniversalTime().ToString("o") + "&operationTitle=&nameAndAddress=&accountFilter=&cryptedAccountNumber=" + UrlEncodeExt(productIdHost);
			}

			bool hasNextPage;
			do
			{
				hasNextPage = false;
				// The first pass uses the query built above; later passes use the nextPageUrl of
				// the previous page, appended to the base URL after a slash.
				req = CreateJsonGET(GetBaseURL() + "/" + uriString);

				data = JObject.Parse(DoGET(req));
				foreach(JObject entry in data["transactions"].Value<JArray>())
				{
					string itemAccountNumber = entry["accountNumber"].Value<string>();
					long itemOperationNumber = entry["operationNumber"].Value<long>();
					string itemOperationType = entry["operationType"].Value<string>();
					long itemPfmId = entry["pfmId"].Value<long>();

					// SlowDownRandom(250, 500) is called before every details request, so each
					// entry costs one extra call after a pause.
					SlowDownRandom(250, 500);

					req = CreateJsonGET($"{GetBaseURL()}/pfm/HistoryApi/GetDetails?accountNumber={UrlEncodeExt(itemAccountNumber)}&operationNumber={itemOperationNumber}&operationType={itemOperationType}&pfmId={itemPfmId}");
					JObject transDetails = JObject.Parse(DoGET(req));

					// Details of type "UnsettledLock" are skipped, and these entries are not
					// reported.
					if(transDetails["type"].Value<string>() != "UnsettledLock")
					{
						TransactionBase trans = ParseTransactionJSON(entry, transDetails);

						if(trans != null)
						{
							OnTransactionProccesed(new TransactionProcessedEA(account, trans), null);
						}

						bool debugMode = false;
						string debugModeWord = "";

						// The configuration is read again for every entry; a present DebugMode key
						// turns the check on, and its value is the word to search for.
						JObject providerConfig = GetSessionManagerProviderConfiguration();
						if(providerConfig != null && providerConfig["DebugMode"] != null)
						{
							debugMode = true;
							debugModeWord = ((string)providerConfig["DebugMode"]);
						}

						// When the transaction description contains the configured word, ignoring
						// case, the import stops with a diagnostic message holding both raw JSON
						// documents.
						if(debugMode && trans.TransactionDescription.ToLower().Contains(debugModeWord.ToLower()))
						{
							ThrowException("Komunikat diagnostyczny.\r\nDane:\r\n" + entry.ToString(Newtonsoft.Json.Formatting.None) + "\r\n" + transDetails.ToString(Newtonsoft.Json.Formatting.None));
						}
					}
				}

				// A missing or null nextPageUrl ends paging.
				uriString = data["nextPageUrl"].Value<string>() ?? "";
				hasNextPage = uriString.Length > 0;
			} while(hasNextPage);
		}

		/// <summary>
		/// Builds one transaction from a list entry and its details document. For most fields
		/// several detail keys are tried; in else-if chains the first key present wins, while in
		/// runs of separate ifs the last key present wins. Any exception while reading is reported
		/// through ThrowException together with both JSON documents.
		/// </summary>
		private TransactionBase ParseTransactionJSON(JObject jOT, JObject jODetails)
		{
			try
			{
				decimal amount;
				decimal? balance;
				string pDate;
				DateTime opDate;
				string bDate;
				DateTime bookingDate;
				string desc;
				string accountNo;
				string inst;
				string desc2;
				string title;
				string descExt;

				// The operation number from the list entry becomes the transaction id.
				string id = jOT["operationNumber"].Value<long>().ToString();

				//Kwota operacji
				amount = jOT["amount"].Value<decimal>();

				//Saldo po operacji
				balance = jOT["balance"].Value<decimal?>();
				if(balance == null)
				{
					string strTemp = "";
					// When both mBalance and balance exist, balance wins because it is read
					// second.
					if(jODetails["details"]["mBalance"] != null) strTemp = ((string)jODetails["details"]["mBalance"]["value"]);
					if(jODetails["details"]["balance"] != null) strTemp = ((string)jODetails["details"]["balance"]["value"]);
					if(!string.IsNullOrEmpty(strTemp))
						balance = decimal.Parse(FormatExt.RemoveSpaces(strTemp.Substring(0, strTemp.Length - 3)).Trim(), nfPL);
					else
						balance = 0.0M;
				}

				//Data operacji
				pDate = "";
				// Operation date priority: dValueDate, dOpDate, operationDate, then the list
				// entry's transactionDate.
				if(jODetails["details"]["dValueDate"] != null)
				{
					pDate = ((string)jODetails["details"]["dValueDate"]["value"]);
				}
				else if(jODetails["details"]["dOpDate"] != null)
				{
					pDate = ((string)jODetails["details"]["dOpDate"]["value"]);
				}
				else if(jODetails["details"]["operationDate"] != null)
				{
					pDate = ((string)jODetails["details"]["operationDate"]["value"]);
				}
				else if(jOT["transactionDate"] != null)
				{
					pDate = FormatExt.DateTimeToString(jOT["transactionDate"].Value<DateTime>(), "y-M-d", true);
				}

				if(string.IsNullOrEmpty(pDate)) ThrowException("Brak daty operacji.");

				// Only the first ten characters are parsed, so a value with a time part still
				// reads as its date.
				opDate = DateTime.ParseExact(pDate.Substring(0, 10), @"yyyy-MM-dd", CultureInfo.InvariantCulture);

				//Data ksiegowania transakcji
				bDate = "";
				// Booking date priority: dTransDate, bookingDate, dProcDate; with none present the
				// operation date is used.
				if(jODetails["details"]["dTransDate"] != null)
				{
					bDate = ((string)jODetails["details"]["dTransDate"]["value"]);
				}
				else if(jODetails["details"]["bookingDate"] != null)
				{
					bDate = ((string)jODetails["details"]["bookingDate"]["value"]);
				}
				else if(jODetails["details"]["dProcDate"] != null)
				{
					bDate = ((string)jODetails["details"]["dProcDate"]["value"]);
				}

				if(string.IsNullOrEmpty(bDate))
				{
					bDate = pDate;
				}

				bookingDate = DateTime.ParseExact(bDate.Substring(0, 10), @"yyyy-MM-dd", CultureInfo.InvariantCulture);

				//Tytuł transakcji
				desc = "";
				// Short description priority: cDescription, operationSort, then the list entry's
				// operationType.
				if(jODetails["details"]["cDescription"] != null)
				{
					desc = ((string)jODetails["details"]["cDescription"]["value"]);
				}
				else if(jODetails["details"]["operationSort"] != null)
				{
					desc = ((string)jODetails["details"]["operationSort"]["value"]);
				}
				else if(jOT["operationType"] != null)
				{
					desc = jOT["operationType"].Value<string>();
				}

				//Nazwa nadawcy/odbiorcy
				accountNo = "";
				// The sign of the amount decides which side's fields name the counterparty: sender
				// fields for amounts of zero or more, receiver fields for negative ones.
				if(amount >= 0)
				{
					if(jODetails["details"]["sender"] != null)
					{
						accountNo = ((string)jODetails["details"]["sender"]["value"] ?? "").Trim();
					}
					if(jODetails["details"]["senderName"] != null)
					{
						accountNo = ((string)jODetails["details"]["senderName"]["value"] ?? "").Trim();
					}
					if(jODetails["details"]["SenderName"] != null)
					{
						accountNo = ((string)jODetails["details"]["SenderName"]["value"] ?? "").Trim();
					}
				}
				else
				{
					if(jODetails["details"]["receiver"] != null)
					{
						accountNo = ((string)jODetails["details"]["receiver"]["value"] ?? "").Trim();
					}
					if(jODetails["details"]["receiverName"] != null)
					{
						accountNo = ((string)jODetails["details"]["receiverName"]["value"] ?? "").Trim();
					}
				}

				// eShopName and posName are appended straight after the counterparty name with no
				// separator.
				if(jODetails["details"]["eShopName"] != null)
				{
					accountNo += ((string)jODetails["details"]["eShopName"]["value"] ?? "").Trim();
				}
				if(jODetails["details"]["posName"] != null)
				{
					accountNo += ((string)jODetails["details"]["posName"]["value"] ?? "").Trim();
				}

				// The counterparty text is trimmed and runs of spaces are collapsed to one.
				accountNo = Regex.Replace(accountNo.Trim(), "[ ]{2,}", " ");

				inst = "";
				desc2 = "";
				if(amount >= 0)
				{
					// The address line and city are joined by a line break, but
					// merchantNameAndAddress replaces both when present.
					if(jODetails["details"]["cSenderAddress1"] != null)
					{
						desc2 = ((string)jODetails["details"]["cSenderAddress1"]["value"] ?? "").Trim();
					}
					if(jODetails["details"]["cSenderCity"] != null)
					{
						desc2 += Environment.NewLine + ((string)jODetails["details"]["cSenderCity"]["value"] ?? "").Trim();
					}
					if(jODetails["details"]["merchantNameAndAddress"] != null)
					{
						desc2 = ((string)jODetails["details"]["merchantNameAndAddress"]["value"] ?? "").Trim();
					}

					desc2 = desc2.Trim();

					// Of the account fields, the one read last that is present wins; spaces are
					// removed.
					if(jODetails["details"]["senderAccountNumber"] != null)
					{
						inst = FormatExt.RemoveSpaces(((string)jODetails["details"]["senderAccountNumber"]["value"] ?? "").Trim());
					}
					if(jODetails["details"]["senderIBAN"] != null)
					{
						inst = FormatExt.RemoveSpaces(((string)jODetails["details"]["senderIBAN"]["value"] ?? "").Trim());
					}
					if(jODetails["details"]["cSAccNo"] != null)
					{
						inst = FormatExt.RemoveSpaces(((string)jODetails["details"]["cSAccNo"]["value"] ?? "").Trim());
					}
				}
				else
				{
					if(jODetails["details"]["cRecAddress1"] != null)
					{
						desc2 = ((string)jODetails["details"]["cRecAddress1"]["value"] ?? "").Trim();
					}
					if(jODetails["details"]["cRecCity"] != null)
					{
						desc2 += Environment.NewLine + ((string)jODetails["details"]["cRecCity"]["value"] ?? "").Trim();
					}
					if(jODetails["details"]["merchantNameAndAddress"] != null)
					{
						desc2 = ((string)jODetails["details"]["merchantNameAndAddress"]["value"] ?? "").Trim();
					}

					desc2 = desc2.Trim();

					if(jODetails["details"]["receiverAccountNumber"] != null)
					{
						inst = FormatExt.RemoveSpaces(((string)jODetails["details"]["receiverAccountNumber"]["value"] ?? "").Trim());
					}
					if(jODetails["details"]["receiverIBAN"] != null)
					{
						inst = FormatExt.RemoveSpaces(((string)jODetails["details"]["receiverIBAN"]["value"] ?? "").Trim());
					}
					if(jODetails["details"]["zusAccountNo"] != null)
					{
						inst = FormatExt.RemoveSpaces(((string)jODetails["details"]["zusAccountNo"]["value"] ?? "").Trim());
					}
				}

				title = "";
				// Title priority: title over cTitle1 over cTitle, with cMerchantName appended
				// after a space.
				if(jODetails["details"]["cTitle"] != null)
				{
					title = ((string)jODetails["details"]["cTitle"]["value"]);
				}
				if(jODetails["details"]["cTitle1"] != null)
				{
					title = ((string)jODetails["details"]["cTitle1"]["value"]);
				}
				if(jODetails["details"]["title"] != null)
				{
					title = ((string)jODetails["details"]["title"]["value"]);
				}
				if(jODetails["details"]["cMerchantName"] != null)
				{
					title += " " + ((string)jODetails["details"]["cMerchantName"]["value"] ?? "").Trim();
				}

				// An empty title falls back to the list entry's description, then to the short
				// description.
				if(string.IsNullOrEmpty(title) && jOT["description"] != null)
				{
					title = jOT["description"].Value<string>();
				}

				if(string.IsNullOrEmpty(title))
				{
					title = desc;
				}

				title = Regex.Replace(title.Trim(), "[ ]{2,}", " ");

				//Opis transakcji rozszerzony
				descExt = "";

				// The extended description lists counterparty, address, account and title, each on
				// its own line; empty parts are skipped and the leading line break is trimmed.
				if(!string.IsNullOrEmpty(accountNo)) descExt = descExt + accountNo;
				if(!string.IsNullOrEmpty(desc2)) descExt = descExt + Environment.NewLine + desc2;
				if(!string.IsNullOrEmpty(inst)) descExt = descExt + Environment.NewLine + inst;
				if(!string.IsNullOrEmpty(title)) descExt = descExt + Environment.NewLine + title;
				descExt = descExt.Trim();

				// balance is never null here, since a missing value was replaced by a parsed one
				// or 0 above.
				return new TransactionBase(id, opDate, bookingDate, amount, balance.Value, desc, descExt, accountNo, title, inst);
			}
			catch(Exception ex)
			{
				// The error holds the exception message and both JSON documents, indented for
				// reading.
				ThrowException("Błąd podczas odczytywania informacji o transakcji:" + Environment.NewLine + ex.Message + "\r\nDane:\r\n" + jOT.ToString(Newtonsoft.Json.Formatting.Indented) + "\r\nSzczegóły:\r\n" + jODetails.ToString(Newtonsoft.Json.Formatting.Indented));
				return null;
			}
		}
	}
}
