/*
 * Drives the corporate JSON API for keep-alive, account listing and paged transaction history.
 * Refresh posts a keep-alive carrying the CSRF token, repeating until the session check accepts
 * the outcome, and then runs the requested action. Account details come from a JSON array of
 * accounts. History first reloads a map from account number to internal id for _ownerId, checks
 * the HTML history page, then pages through operations ten at a time. For each operation it
 * fetches the details and merges the pair in ParseTransaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Text;

using System.Net;

using ITransaction;
using IAccount;

using dorvaRel.Base.Helpers;
using dorvaRel.Imports;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.Imports.Banks;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace dorvaRel.SessionManager.Providers
{
	public class INGINGBusinessSessionManagerProvider : INGINGBusinessSessionManager, ISessionManagerAccounts
	{
		/// <summary>
		/// Account number to internal id. It is rebuilt from scratch at the start of every history
		/// call.
		/// </summary>
		private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

		public INGINGBusinessSessionManagerProvider() : base()
		{
			MinAccountHistoryDate = new DateTime(2000, 1, 1);
		}

		protected override void PerformRefreshImplementation(DelegateParamsBase args)
		{
			HttpWebRequest request = null;
			string requestPostData = "";
			string responseString = "";
			string responseStringP = "";

			// Repeats while IsSessionBrokenAndNeedReEstablish, given the marker and the expected
			// OK, returns true.
			do
			{
				if (!OpenNewSessionIfNeeded()) { return; }

				if (!_authorizedHasFailed && !_criticalExceptionOccured)
				{
					OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

					try
					{
						// The keep-alive carries the CSRF token and state headers. Its reply body
						// is ignored: any POST that does not throw counts as OK.
						request = CreateJsonPOST(@"https://ingbusiness.pl/ing2/json/context/keepAlive");
						CreateXMLHttpRequest(request, "", false);
						request.Headers.Add("X-CSRF-TOKEN", _csrfToken);
						request.Headers.Add("state", "accounts");
						request.Headers.Add("X-REQUEST-ELEMENT", "none");

						requestPostData = "";

						responseString = DoPOST(request, requestPostData, out responseStringP, Encoding.UTF8);
						responseString = "OK";
					}
					catch (WebException ex)
					{
						HttpStatusCode statusCode = HttpStatusCode.OK;
						HandleWebException(ex, false, out statusCode);

						// A 403, 401 or 500 becomes a marker string for the session check; any
						// other status is rethrown.
						if (statusCode == HttpStatusCode.Forbidden)
						{
							responseString = "Forbidden";
						}
						else if (statusCode == HttpStatusCode.Unauthorized)
						{
							responseString = "Unauthorized";
						}
						else if (statusCode == HttpStatusCode.InternalServerError)
						{
							responseString = "InternalServerError";
						}
						else
						{
							throw;
						}
					}
				}

			} while (IsSessionBrokenAndNeedReEstablish(responseString, "OK", responseStringP));

			PerformDelegatedAction(args, "");
		}

		private string GetAccountsCall()
		{
			string responseStringPath;

			HttpWebRequest request = CreateJsonGET(@"https://ingbusiness.pl/ing2/json/accounts/list");
			CreateXMLHttpRequest(request, "", false);
			request.Headers.Add("state", "accounts");
			request.Headers.Add("X-REQUEST-ELEMENT", "ACCOUNTS_LIST");

			// The reply must be a JSON array, or JArray.Parse throws in the caller.
			return DoGET(request, out responseStringPath, Encoding.UTF8);
		}

		protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string refreshString, bool onlyTags)
		{
			var responseString = GetAccountsCall();

			bool anyAccount = false;
			bool accountFound = false;

			string responsesString = responseString;
			var jResponse = JArray.Parse(responseString);

			// Every array element counts as an account, so only an empty array ends in the
			// no-accounts error.
			for (int i = 0; i < jResponse.Count; i++)
			{
				anyAccount = true;

				#region account attributes
				string accountNumber = jResponse[i]["number"].Value<string>();
				if (account != null && accountNumber == account.AccountNumber) { accountFound = true; }

				string accountName = jResponse[i]["name"].Value<string>();
				string accountTag = jResponse[i]["id"].Value<string>();
				string accountType = jResponse[i]["type"].Value<string>();
				string accountCurrency = jResponse[i]["currency"].Value<string>();
				#endregion

				// In onlyTags mode nothing is raised; the loop only checks that the requested
				// account exists.
				if (!onlyTags)
				{
					// A missing or null balance becomes 0.
					decimal accountBalance = jResponse[i]["bookBalance"].Value<decimal?>() ?? 0.0M;
					decimal accountBalanceAvailable = jResponse[i]["availableBalance"].Value<decimal?>() ?? 0.0M;

					AccountBase result = new AccountBase(BankInstitution, accountNumber, accountName, accountBalance, accountBalanceAvailable, accountCurrency);
					if (account == null || account.AccountNumber == result.AccountNumber)
					{
						OnAccountProcessed(new AccountProcessedEA(result));
					}
				}
			}

			// The error text carries the raw JSON reply.
			if (!accountFound && account != null) { ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + ".\r\nDane:\r\n" + responsesString); }
			if (!anyAccount) { ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + responsesString); }
		}

		protected override void SetAccountHistoryDefaultDates(ref System.DateTime dateSince, ref System.DateTime dateTo)
		{
			base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
		}

		protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, System.DateTime dateSince, System.DateTime dateTo, ITransaction.ITransaction latestTransaction)
		{
			HttpWebRequest request = null;
			string responseString = "";
			string responseStringP = "";

			// Clearing first makes the Count check always pass, so ids are reloaded on every call
			// for the current _ownerId.
			_accountsTags.Clear();

			if (_accountsTags.Count == 0)
			{
				request = CreateJsonGET(@"https://ingbusiness.pl/ing2/json/accounts/current?accRole=&addVatAccountsWithoutRoleCheck=false&countryType=&formName=operationHistoryForm&operType=&ownId=" + _ownerId + @"&vatOnlyWithPermisson=true&withoutRights=false");

				CreateXMLHttpRequest(request, "", false);
				request.Headers.Add("state", "app.historyListNew");
				request.Headers.Add("X-REQUEST-ELEMENT", "");

				try
				{
					responseString = DoGET(request, out responseStringP, Encoding.UTF8);
				}
				catch (System.Net.WebException ex)
				{
					ThrowException("Wystąpił problem z dostępem do identyfikatorów kont dla kontekstu '" + UserContext + "', rachunek '" + account.AccountNumber + "':\r\n" + ex.Message);
				}

				foreach (var o in JArray.Parse(responseString))
				{
					// Add throws on a repeated account number. An account missing from the list
					// fails right after, with the reply attached.
					_accountsTags.Add(o["number"].Value<string>(), o["id"].Value<string>());
				}

				if (!_accountsTags.ContainsKey(account.AccountNumber))
				{
					throw new Exception("Brak identyfikatora konta o numerze: " + account.AccountNumber + " dla kontekstu '" + UserContext + "'.\r\nDane:\r\n" + responseString + ".");
				}
			}

			if (!_accountsTags.ContainsKey(account.AccountNumber)) { ThrowNoAccountTag(account); }
			string tagId = _accountsTags[account.AccountNumber];
			try
			{
				// The HTML history page must contain its module marker before any JSON query runs.
				responseString = DoGET(@"https://ingbusiness.pl/ing2/web/history/historyList", out responseStringP);
				if (!responseString.Contains(@"MOD_HIS_LST"))
				{
					ThrowException("Brak wymaganego elementu w historii operacji" + Environment.NewLine + "Dane:" + Environment.NewLine + responseString);
				}
			}
			catch (System.Net.WebException ex)
			{
				ThrowException("Wystąpił problem z dostępem do historii operacji dla rachunku '" + account.AccountNumber + "':\r\n" + ex.Message);
			}

			JObject jResponse = null;
			int pageNo = 0;
			bool hasMore = false;
			int totalListSize = 0;
			int serverListSize = 0;

			// Pages hold 10 operations, newest booking date first, and cover whole days from
			// 00:00:00 to 23:59:59. totalListSize is the server's total and serverListSize counts
			// operations received so far. With a total of 25, pages 1, 2 and 3 bring 10, 10 and 5;
			// once the count reaches 25 paging stops unless more is true.
			do
			{
				pageNo++;

				string queryValues = string.Format(@"accountId={0}&accountNumber={1}&ascending=false&changeSortColumn=true&dateFilterFieldType=&dateFilterType=DT&dateRangeType=DT&endDate={2}T23:59:59&endNumber=&filterByLastUnit=DAY&filterByLastUnitValue=7&isMore=false&operationType=&ownId={3}&pageNo={4}&pageSize={5}&paging=true&showSplitOperations=true&sortColumnName=bookingDate&startDate={6}T00:00:00&startNumber=&useNumberRange=false",
							tagId, account.AccountNumber, dateTo.DateTimeToString("y-M-d"), _ownerId, pageNo.ToString(), 10, dateSince.DateTimeToString("y-M-d")
							);

				request = CreateJsonGET(@"https://ingbusiness.pl/ing2/json/operationHistory/getOperationHistory?" + queryValues);
				responseString = DoGET(request, out responseStringP, Encoding.UTF8);

				jResponse = JObject.Parse(responseString);

				totalListSize = jResponse["serverListSize"].Value<int>();

				// Each operation costs one extra details request, so a page of 10 means 11
				// requests.
				foreach (JObject jTransaction in jResponse["resultList"].Value<JArray>())
				{
					serverListSize++;

					string transactionId = jTransaction["id"].Value<string>();
					request = CreateJsonGET(@"https://ingbusiness.pl/ing2/json/operationHistory/details?id=" + transactionId);

					JObject jTransactionDetails = JObject.Parse(DoGET(request, out responseStringP, Encoding.UTF8));
					var transaction = ParseTransaction(jTransaction, jTransactionDetails);

					if (transaction != null)
					{
						OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
					}
				}

				hasMore = jResponse["more"].Value<bool>();
				// The loop keeps going while the received count is below the server total, even if
				// "more" is false, and stops once a page comes back empty.
				if (!hasMore && serverListSize < totalListSize && jResponse["resultList"].Value<JArray>().Count > 0) { hasMore = true; }
			}
			while (hasMore);
		}

		/// <summary>
		/// Merges a list entry with its details. Any failure is passed to ThrowException together
		/// with the entry's JSON; if that call returns, the result is null, which the caller skips.
		/// </summary>
		private ITransaction.TransactionBase ParseTransaction(JObject jTransaction, JObject jTransactionDetials)
		{
			try
			{
				string tRefNumber = jTransaction["referenceNumber"].Value<string>();
				// The id comes from the details' transaction number, or is empty when that is
				// null.
				string tId = jTransactionDetials["transactionNumber"].Value<string>() ?? "";
				string tClientRefNo = jTransactionDetials["clientRefNo"].Value<string>();
				decimal tAmount = jTransaction["amount"].Value<decimal>();
				decimal tBalance = jTransaction["balanceAfterOperation"].Value<decimal>();
				string tType = jTransaction["operationCode"].Value<string>();

				tType = ImportXMLINGBUSINESS.DecodeTypOperacjiKod(tType);

				// The epoch bookingDate is converted by GetEpochDate, moved one day forward and
				// cut to midnight. The result serves as both the operation date and the booking
				// date.
				long tEpochDate = jTransaction["bookingDate"].Value<long>();
				DateTime tDate = GetEpochDate(tEpochDate);
				tDate = tDate.AddDays(1);
				var tDateTrunc = tDate.Date;

				// The contractor text is split on |, and its first part is the partner name. All
				// parts joined by spaces start the info, so "A|B|C" gives name A and info "A B C".
				// The credit account and the operation name follow on new lines when present.
				var pInfo = (jTransaction["contractor"].Value<string>() ?? "").Split(new string[] { "|" }, StringSplitOptions.None);
				string tFroName = "";
				if (pInfo.Length > 0) { tFroName = pInfo[0]; }
				string tFroAccNo = jTransaction["creditAccNo"].Value<string>() ?? "";
				string tDescr = (jTransaction["operationName"].Value<string>() ?? "").Replace("|", " ").Trim();

				string tInfo = string.Join(" ", pInfo).Trim();

				if (!string.IsNullOrEmpty(tFroAccNo))
				{
					tInfo = tInfo + System.Environment.NewLine + tFroAccNo;
				}

				if (!string.IsNullOrEmpty(tDescr))
				{
					tInfo = tInfo + System.Environment.NewLine + tDescr;
				}

				return new TransactionBase(tId, tDateTrunc, tDateTrunc, tAmount, tBalance, tType, tInfo, tFroName, tDescr, tFroAccNo);
			}
			catch (Exception ex)
			{
				this.ThrowException("Błąd podczas odczytywania informacji o transakcji:\r\n" + ex.Message + "\r\nDane:\r\n" + jTransaction.ToString());
				return null;
			}
		}
	
	}
}
