/*
 * Reads accounts and transaction history from the iBiznes24 2.0 JSON API, using the session kept
 * by the base class. A refresh sends a keep-alive and a first accounts page. It repeats this until
 * the base class no longer judges the session broken, then hands the last response on. Account
 * details page through every account and do one of two things: fill _accountsTags with IBAN-to-id
 * pairs, or raise an event per account. History needs those tags, so a tags-only details call must
 * run before history is read for an account. After each API call, the x-token response header is
 * stored in _xToken.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;

using dorvaRel.Crypto;

using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;

using IAccount;
using ITransaction;

using static dorvaRel.Base.LogEngine;

namespace dorvaRel.SessionManager.Providers
{
	public class ErsteBankIBiznes24SessionManagerProvider : ErsteBankIBiznes24SessionManager, ISessionManagerAccounts, ISessionManager
	{
		/// <summary>
		/// Maps an account IBAN to the bank's numeric account id as a string; filled only when
		/// details are read with onlyTags, and read by the history methods.
		/// </summary>
		private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

		public ErsteBankIBiznes24SessionManagerProvider() : base()
		{
			MinAccountHistoryDate = new DateTime(2001, 1, 1);
		}

		/// <summary>
		/// Each pass first calls OpenNewSessionIfNeeded and returns without a delegated action if
		/// that fails; the loop repeats while IsSessionBrokenAndNeedReEstablish, given the marker
		/// "iban" and the response URI, rejects the last response.
		/// </summary>
		protected override void PerformRefreshImplementation(DelegateParamsBase args)
		{
			HttpWebRequest wr = null;
			string responseUri = "";
			string responseSDU = "";

			do
			{
				if (!OpenNewSessionIfNeeded())
					return;

				// When authorization has already failed or a critical exception occurred, no
				// request is sent and responseSDU keeps its previous value for the loop check.
				if (!_authorizedHasFailed && !_criticalExceptionOccured)
				{
					OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
					try
					{
						// keepAlive
						wr = CreateJsonPUT("https://ibiznes24.pl/2.0/login-session/api/session/keepAlive?module=accounts");
						DoPOST(wr, "{\"activityAgeInSeconds\":0.404}");

						// accounts
						wr = CreateJsonPOST("https://ibiznes24.pl/2.0/account/api/accounts");
						responseSDU = DoPOST(wr, "{\"liveGridFilter\":{\"accountFilter\":{\"showForWidget\":true,\"ignoreWidgetExcludedAccounts\":true}},\"loadConfig\":{\"limit\":20,\"offset\":0,\"sortInfo\":{\"sortField\":\"iban\",\"sortDir\":\"ASC\",\"priviligedIds\":null}}}", out responseUri);
						_xToken = _lastResponseHeaders["x-token"];
					}
					catch (WebException webEx)
					{
						HttpStatusCode statCode = HttpStatusCode.OK;
						// A 403 or 401 becomes a marker string so the loop condition can decide to
						// open a new session; any other status rethrows the original WebException.
						HandleWebException(webEx, false, out statCode);
						if (statCode == HttpStatusCode.Forbidden)
							responseSDU = "Forbidden";
						else if (statCode == HttpStatusCode.Unauthorized)
							responseSDU = "Unauthorized";
						else
							throw;
					}
				}
			} while (IsSessionBrokenAndNeedReEstablish(responseSDU, "iban", responseUri));

			// Runs only once the loop has ended, with the last response body or marker string.
			PerformDelegatedAction(args, responseSDU, true);
		}

		private JArray GetAccountsCallIBiznes_2_0()
		{
			HttpWebRequest wr = null;
			JArray accs = new JArray();
			JArray accsPage = new JArray();
			int accPageNumber = 0;
			// Pages through accounts with limit 100 and stops on the first empty page. The offset
			// grows by 100 per page, so page n asks for offset n * 100.
			do
			{
				// accounts page
				wr = CreateJsonPOST("https://ibiznes24.pl/2.0/account/api/accounts");
				// Example: the third pass (accPageNumber 2) sends limit 100 and offset 200.
				string responseSDU = DoPOST(
					wr,
					String.Format(
						"{{\"liveGridFilter\":{{\"accountFilter\":{{\"showForWidget\":true,\"ignoreWidgetExcludedAccounts\":true}}}},\"loadConfig\":{{\"limit\":{0},\"offset\":{1},\"sortInfo\":{{\"sortField\":\"iban\",\"sortDir\":\"ASC\",\"priviligedIds\":null}}}}}}",
						100,
						accPageNumber * 100));
				_xToken = _lastResponseHeaders["x-token"];

				// account parse
				JObject jOAcc = JObject.Parse(responseSDU);
				// data.root holds the page's account objects; a missing key throws and ends the
				// whole read.
				accsPage = jOAcc["data"]["root"].Value<JArray>();
				if (accsPage.Count > 0)
					accs = new JArray(accs.Union(accsPage));

				accPageNumber++;
			} while (accsPage.Count > 0);

			return accs;
		}

		/// <summary>
		/// Fetches every account again and overwrites jsonString with the fetched array, which then
		/// serves only in error messages. With onlyTags the tag map is rebuilt; otherwise one
		/// AccountBase is raised per account, or only for the matching one when an account is
		/// given. Errors are raised when a given account is not in the list or the list is empty.
		/// </summary>
		protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string jsonString, bool onlyTags)
		{
			bool wasAccounts = false;
			bool wasAccountFound = false;
			string responseSDU = jsonString;

			if (onlyTags)
			{
				lock (_accountsTags)
				{
					// Cleared before fetching, so accounts no longer returned lose their tags.
					_accountsTags.Clear();
				}
			}

			try
			{
				// account call and parsing little differt in comparison to iBiznes24 (old)
				JArray ibAccounts = GetAccountsCallIBiznes_2_0();
				responseSDU = jsonString = ibAccounts.ToString(Formatting.None);

				for (int i = 0; i < ibAccounts.Count; i++)
				{
					wasAccounts = true;
					JObject ibAccount = (JObject)ibAccounts[i];
					string accountNo = ibAccount["iban"].Value<string>();
					if (account != null)
						if (accountNo == account.AccountNumber)
							wasAccountFound = true;

					if (onlyTags)
					{
						int ibAccTag = ibAccount["id"].Value<int>();
						string accTag;
						accTag = ibAccTag.ToString();
						lock (_accountsTags)
						{
							// The first id seen for an IBAN is kept; a later duplicate IBAN is
							// ignored.
							if (!_accountsTags.ContainsKey(accountNo))
							{
								_accountsTags.Add(accountNo, accTag);
							}
						}
					}
					else
					{
						// A null name becomes empty, and a null balance becomes 0.
						string accountName = ibAccount["accountName"].Value<string>() ?? "";
						decimal availableFunds = 0.0M;
						if (ibAccount["availableFunds"] != null)
							availableFunds = ibAccount["availableFunds"].Value<decimal?>() ?? 0.0M;
						decimal currentBalance = 0.0M;
						currentBalance = ibAccount["currentBalance"].Value<decimal?>() ?? 0.0M;
						string currency = ibAccount["currency"].Value<string>();

						AccountBase acc = new AccountBase(
							BankInstitution, accountNo, accountName, currentBalance, availableFunds, currency);

						// With no account given, every account is reported; otherwise only the one
						// whose IBAN matches.
						if (account == null || acc.AccountNumber == account.AccountNumber)
							OnAccountProcessed(new AccountProcessedEA(acc));
					}
				}
			}
			catch (Exception ex)
			{
				ThrowException(
					"Błąd odczytu rachunków z serwisu iBiznes24 (nowy): " + ex.Message + ".\r\n" +
					"Dane:\r\n" +
					responseSDU);
			}

			// jsonString by now holds the full fetched account list.
			if (!wasAccountFound && account != null)
				ThrowException(
					"Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + ".\r\n" +
					"Dane:\r\n" +
					jsonString);

			// wasAccounts stays false only when the merged list was empty.
			if (!wasAccounts)
				ThrowException(
					"Nie rozpoznano żadnych rachunków użytkownika.\r\n" +
					"Dane:\r\n" +
					responseSDU);
		}

		/// <summary>
		/// Maps the bank's numeric currency ids to currency codes; any id not listed yields "???".
		/// </summary>
		private static string DecodeCurrencyId(int currencyId)
		{
			switch (currencyId)
			{
				case 134: return "LTL";
				case 135: return "LVL";
				case 207: return "HUF";
				case 211: return "RUB";
				case 213: return "CZK";
				case 232: return "UAH";
				case 325: return "ISK";
				case 330: return "RON";
				case 331: return "TRY";
				case 471: return "NZD";
				case 613: return "CNY";
				case 666: return "MXN";
				case 781: return "AUD";
				case 784: return "JPY";
				case 787: return "USD";
				case 788: return "CAD";
				case 789: return "GBP";
				case 792: return "DKK";
				case 796: return "NOK";
				case 797: return "CHF";
				case 798: return "SEK";
				case 861: return "XDR";
				case 978: return "EUR";
				case 985: return "XXX";
				case 999: return "PLN";
			}
			return "???";
		}

		/// <summary>
		/// Example: a 1000-day span is cut so that dateSince lies 730 days before dateTo, while a
		/// 730-day span stays as given.
		/// </summary>
		protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
		{
			base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);

			// użytkownik może podać jakąkolwiek datę w przeszłości, ale serwisowi to nie pasuje (historia ograniczona), stąd zabezpieczenie
			if (dateTo.Subtract(dateSince).TotalDays > 730)
				dateSince = dateTo.AddDays(-730);
		}

		protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
		{
			PerformGetAccountHistoryImplementationIBiznes_2_0(account, dateSince, dateTo);
		}

		/// <summary>
		/// Needs the tag map filled by an onlyTags details call; without a tag ThrowNoAccountTag is
		/// called. It first asks the bank to synchronize the whole-day range and waits 10 s when it
		/// reports that this is needed. It then pages through history 20 at a time, raising one
		/// event per parsed transaction.
		/// </summary>
		private void PerformGetAccountHistoryImplementationIBiznes_2_0(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
		{
			if (!_accountsTags.ContainsKey(account.AccountNumber))
				ThrowNoAccountTag(account);

			HttpWebRequest wr = null;
			string requestSDU = "";
			string responseSDU = "";
			JObject jOTHis = null;

			// account history update and waiting
			// {"accountIds":["1234567"],"startDate":"1698019200","endDate":"1698619199"}
			jOTHis = JObject.Parse("{\"accountIds\":[],\"startDate\":\"\",\"endDate\":\"\"}");
			jOTHis["accountIds"] = new JArray(_accountsTags[account.AccountNumber].ToString());
			jOTHis["startDate"] = GetEpochDate(dateSince.Date).ToString();
			// The end is the last second of dateTo's day, so the range covers whole days from
			// dateSince at midnight through dateTo at 23:59:59.
			jOTHis["endDate"] = GetEpochDate(dateTo.Date.AddDays(1).AddSeconds(-1)).ToString();
			requestSDU = jOTHis.ToString(Formatting.None);
			wr = CreateJsonPOST("https://ibiznes24.pl/2.0/account/api/accounts/history/synchronize");
			responseSDU = DoPOST(wr, requestSDU, out string responseUri);
			_xToken = _lastResponseHeaders["x-token"];
			jOTHis = JObject.Parse(responseSDU);
			if (jOTHis["isSynchronizationNeeded"].Value<bool>())
				// example: {"isSynchronizationNeeded":true}
				SlowDown(10_000); // 10s for download

			// account history call in loop
			// {"liveGridFilter":{"accountId":"1234567",
			// "startDate":"1698019200","endDate":"1698619199","transactionTypes":[],
			// "showIncomes":true,"showExpenses":true},
			// "loadConfig":{"limit":20,"offset":0,"sortInfo":{"sortField":"postingDate","sortDir":"ASC","priviligedIds":null}}}
			int transOffset = 0;
			bool wasNextPage = false;
			do
			{
				wasNextPage = false;
				jOTHis = JObject.Parse("{\"liveGridFilter\":{\"accountId\":\"\",\"ib2\":true," +
					"\"startDate\":\"\",\"endDate\":\"\",\"transactionTypes\":[],\"showIncomes\":true,\"showExpenses\":true}," +
					"\"loadConfig\":{\"limit\":20,\"offset\":0,\"sortInfo\":{\"sortField\":\"postingDate\",\"sortDir\":\"ASC\",\"priviligedIds\":null}}}");
				jOTHis["liveGridFilter"]["accountId"] = _accountsTags[account.AccountNumber].ToString();
				jOTHis["liveGridFilter"]["startDate"] = GetEpochDate(dateSince.Date).ToString();
				jOTHis["liveGridFilter"]["endDate"] = GetEpochDate(dateTo.Date.AddDays(1).AddSeconds(-1)).ToString();
				jOTHis["loadConfig"]["limit"] = 20;
				// offset grows by 20 after each full page: 0, 20, 40 and so on.
				jOTHis["loadConfig"]["offset"] = transOffset;

				requestSDU = jOTHis.ToString(Formatting.None);
				wr = CreateJsonPOST("https://ibiznes24.pl/2.0/account/api/account/history");
				responseSDU = DoPOST(wr, requestSDU, out responseUri);
				_xToken = _lastResponseHeaders["x-token"];

				try
				{
					jOTHis = JObject.Parse(responseSDU);
					if (jOTHis["totalCount"].Value<int>() > 0)
					{
						// data is itself a JSON string; its root is an array whose first element
						// is the array of transactions.
						string jsonString = jOTHis["data"].Value<string>();
						if (!String.IsNullOrEmpty(jsonString))
						{
							JArray jT = JObject.Parse(jsonString)["root"].Value<JArray>()[0].Value<JArray>();
							foreach (JObject jOT in jT)
							{
								TransactionBase transaction = ParseTransactionIBiznes_2_0(jOT);
								if (transaction != null)
								{
									OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
								}
							} // foreach
							// A page of fewer than 20 ends the loop; after exactly 20 one more
							// request is sent, and an empty reply then stops it.
							if (jT.Count >= 20) // if 20 there might be more pages
							{
								transOffset += 20;
								wasNextPage = true;
							}
						} // if stringjson
					} // if count
				}
				catch (Exception ex)
				{
					// Any failure here, including one raised from ParseTransactionIBiznes_2_0, is
					// reported together with the raw response.
					ThrowException(
						"Błąd odczytu historii operacji: " + ex.Message + ".\r\n" +
						"Dane:\r\n" +
						responseSDU);
				}

			} while (wasNextPage);
		}

		/// <summary>
		/// Datę sparsować zgodnie z localtime. Resztę zgodnie z US.
		/// </summary>
		private TransactionBase ParseTransactionIBiznes_2_0(JObject jOT)
		{
			TransactionBase transaction = null;
			try
			{
				long id = jOT["id"].Value<long>();
				DateTime dateOper, dateCeased;
				// postingDate and valueDate are epoch seconds sent as strings; the date kept is
				// the calendar day after the one GetEpochDateInSec returns.
				dateOper = GetEpochDateInSec(long.Parse(jOT["postingDate"].Value<string>())).AddDays(1).Date;
				dateCeased = GetEpochDateInSec(long.Parse(jOT["valueDate"].Value<string>())).AddDays(1).Date;
				string sender = "", senderNumber = "", title = "";
				if (jOT["partyAddress"] != null)
					sender = (jOT["partyAddress"].Value<string>() ?? "").Trim();
				if (jOT["partyAccountIban"] != null)
					senderNumber = (jOT["partyAccountIban"].Value<string>() ?? "").Trim();
				if (jOT["transactionHistoryTitle"] != null)
					title = (jOT["transactionHistoryTitle"].Value<string>() ?? "").Trim();
				string transactionTypeName = (jOT["operationType"].Value<string>() ?? "").Trim();
				// Amounts are parsed with nfUS, so the dot is the decimal separator; a missing or
				// JSON-null balance stays 0.
				decimal transactionAmount = decimal.Parse(jOT["transactionHistoryAmount"].Value<string>(), nfUS);
				decimal balance = 0.0M;
				if (jOT["balance"] != null && jOT["balance"].Type != JTokenType.Null)
				{
					balance = decimal.Parse(jOT["balance"].Value<string>(), nfUS);
				}
				// sender may end with e.g. " ELIXIR 01-12-2010", removed by regex
				if (!String.IsNullOrEmpty(sender))
					sender = Regex.Replace(sender, @"\s{1,}ELIXIR \d{2}-\d{2}-\d{4}$", "");
				// Sender, IBAN and title are joined on separate lines, skipping empty parts; the
				// final Trim drops the leading newline when the sender is empty.
				string transactionFullDescription = "";
				if (!String.IsNullOrEmpty(sender))
					transactionFullDescription += sender;
				if (!String.IsNullOrEmpty(senderNumber))
					transactionFullDescription += Environment.NewLine + senderNumber;
				if (!String.IsNullOrEmpty(title))
					transactionFullDescription += Environment.NewLine + title;
				transactionFullDescription = transactionFullDescription.Trim();
				
				transaction = new TransactionBase(
					id.ToString(), dateCeased, dateOper, transactionAmount, balance,
					transactionTypeName, transactionFullDescription, sender, title, senderNumber);
			}
			catch (Exception ex)
			{
				ThrowException(
					"Błąd parsowania operacji: " + ex.Message + "\r\n" +
					"Dane:\r\n" + jOT.ToString());
			}
			return transaction;
		}
	}
}
