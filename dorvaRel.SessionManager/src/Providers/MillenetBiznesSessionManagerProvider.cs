/*
 * Connects a bank session to the app's account interface: it keeps the web session alive, lists
 * current accounts, and downloads account history. History comes either as JSON pages or as a CSV
 * report, chosen by the provider's "ImportMode" setting. Both history paths first look up the
 * account in a reporting list to get its internal number and type. Results are not returned but
 * raised one by one through OnAccountProcessed and OnTransactionProccesed. Request helpers such as
 * CreateJsonPOST, DoPOST and DoGET share the session held by the base class, so calls are expected
 * to run after a session is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using dorvaRel.Base.Helpers;

using ITransaction;
using IAccount;

using Newtonsoft.Json.Linq;

namespace dorvaRel.SessionManager.Providers
{
	public class MillenetBiznesSessionManagerProvider:MillenetBiznesSessionManager, Interfaces.ISessionManagerAccounts
	{
		public MillenetBiznesSessionManagerProvider():base()
		{
			this.MinAccountHistoryDate = new DateTime(2000,1,1);
		}
		
		/// <summary>
		/// Keeps the server session alive by posting to a token refresh endpoint and then a
		/// keep-alive endpoint. The loop repeats while IsSessionBrokenAndNeedReEstablish rejects
		/// the last reply, which is expected to equal {"d":1}. If OpenNewSessionIfNeeded fails, the
		/// method returns and the delegated action is never performed.
		/// </summary>
		protected override void PerformRefreshImplementation(Actions.DelegateParamsBase args)
		{
			HttpWebRequest request = null;
			String responseUri = "";
			String response = "";

			do
			{
				if (!OpenNewSessionIfNeeded()) { return; }

				// When authorization has failed or a critical exception was recorded, no request
				// is sent and the loop check sees the previous response, which is empty on the
				// first pass.
				if (!_authorizedHasFailed && !_criticalExceptionOccured)
				{
					OnConnectionStatusChanged(Events.ConnectionStatusEnum.csInProgress);
					try
					{
						request = CreateJsonPOST("https://firmy.bankmillennium.pl/firmy/authentication/tokens/refresh");
						CreateXMLHttpRequest(request, ORIGIN, false);
						response = DoPOST(request,"", out responseUri);

						request = CreateJsonPOST("https://firmy.bankmillennium.pl/firmy/Ajax/CommonServices.asmx/KeepSessionAlive");
						CreateXMLHttpRequest(request, ORIGIN, false);
						response = DoPOST(request,"", out responseUri);
					}
					catch (WebException e)
					{
						// jedno wyjątkowe zachowanie połączenia - raz może nie być dostępu (Unauthorized)
						HttpStatusCode httpStatusCode = HttpStatusCode.OK;
						HandleWebException(e, false, out httpStatusCode);
						if (httpStatusCode == HttpStatusCode.Unauthorized)
						{
							// A sentinel string replaces the reply so the loop condition gets a
							// non-matching response instead of the exception ending the method.
							response = "Unauthorized";
						}
						else
						{
							// Any other HTTP status is rethrown unchanged after HandleWebException
							// has seen it.
							throw;
						}
					}
				}
			} while (this.IsSessionBrokenAndNeedReEstablish(response, @"{""d"":1}", responseUri));

			PerformDelegatedAction(args, "");
		}

		/// <summary>
		/// Reads one page of up to 200 current accounts and raises an event for each, or only for
		/// the one whose number equals account.AccountNumber when account is not null. With
		/// onlyTags set, numbers are read but no account is built or raised.
		/// </summary>
		protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string refreshString, bool onlyTags)
		{
			HttpWebRequest request = CreateJsonPOST("https://firmy.bankmillennium.pl/firmy/Ajax/CurrentAccountsServices.asmx/GetCurrentAccounts");
			
			String payload = "{\"getCurrentAccountsRequest\":{\"pageNumber\":0,\"recordsPerPage\":200,\"sortColumn\":null,\"sortDirection\":null,\"currencyCode\":-1,\"accountsNumbers\":null,\"groupsIds\":null,\"groupFilterMode\":\"All\",\"onlyEditAccounts\":false,\"accountType\":0,\"orderGroup\":\"AccountsList\"}}";
			string response = DoPOST(request, payload);

			if (String.IsNullOrEmpty(response))
			{
				ThrowException("Błąd pobierania informacji o kontach bieżących - spróbuj ponownie za chwilę.");
			}

			// The reply is expected to hold the list under "d"."AccountsList"; a missing key fails
			// here with a null reference rather than a friendly message.
			JObject j = JObject.Parse(response);
			JArray jAccounts = (JArray)j["d"]["AccountsList"];

			for (int i = 0; i < jAccounts.Count; i++)
			{
				String sAccountNumber = jAccounts[i]["Number"].ToString();
				if (!onlyTags)
				{
					String sAccountName = jAccounts[i]["Description"].ToString();
					decimal balance = jAccounts[i]["CurrentBalance"].Value<decimal>();
					decimal availableFunds = jAccounts[i]["AvailableFunds"].Value<decimal>();
					String currency = jAccounts[i]["CurrencyName"].ToString().Trim().ToUpper();

					AccountBase acc = new AccountBase(BankInstitution, sAccountNumber, sAccountName, balance, availableFunds, currency);
					if (account == null || account.AccountNumber == acc.AccountNumber)
					{
						OnAccountProcessed(new Events.AccountProcessedEA(acc));
					}
				}
			}
		}

		/// <summary>
		/// Caps the requested range at 365 days after the base defaults are applied, keeping dateTo
		/// and moving dateSince forward. For example, a 400-day range becomes the 365 days ending
		/// at dateTo.
		/// </summary>
		protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
		{
			base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);

			if ((dateTo.Subtract(dateSince)).TotalDays > 365)
			{
				dateSince = dateTo.AddDays(-365);
			}
		}

		/// <summary>
		/// A missing configuration or missing "ImportMode" leaves the mode empty, so the CSV path
		/// is the default. Only "JSON", in any letter case, selects the paged JSON path.
		/// </summary>
		protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
		{
			String importMode = "";
			JObject providerConfig = this.GetSessionManagerProviderConfiguration();
			if (providerConfig != null && providerConfig["ImportMode"] != null)
			{
				importMode = providerConfig["ImportMode"].Value<String>();
			}
			
			if (importMode.ToUpper() == "JSON".ToUpper())
			{
				PerformGetAccountHistoryImplementationJSON(account, dateSince, dateTo);
			}
			else
			{
				PerformGetAccountHistoryImplementationCSV(account, dateSince, dateTo);
			}
		}

		/// <summary>
		/// Finds the account in the reporting list, then pages through its history ten records at a
		/// time, raising each parsed transaction in the order received.
		/// </summary>
		private void PerformGetAccountHistoryImplementationJSON(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
		{
			HttpWebRequest request = null;
			String payload = "";
			String response = "";

			JObject jPayload1 = JObject.Parse(@"{""getAccountsRequest"":{""GroupFilter"":null,""Sort"":{""Column"":""Account"",""Direction"":""ASC""},""AccountNumbers"":""""}}");
			// The filter uses characters 16 to 25 of the account number, the last ten digits of a
			// 26-character number. A shorter number throws ArgumentOutOfRangeException. The value
			// is a JSON array serialized into a string, not a nested array.
			jPayload1["getAccountsRequest"]["AccountNumbers"] = (new JArray(account.AccountNumber.Substring(16, 10))).ToString(Newtonsoft.Json.Formatting.None);
			payload = jPayload1.ToString(Newtonsoft.Json.Formatting.None);

			request = CreateJsonPOST("https://firmy.bankmillennium.pl/firmy/Ajax/ReportingServices.asmx/GetAccountsList");
			response = DoPOST(request, payload);

			if (String.IsNullOrEmpty(response))
			{
				ThrowException("Błąd pobierania informacji o kontach - spróbuj ponownie za chwilę.");
			}

			JObject j = null;
			try
			{
				j = JObject.Parse(response);
			}
			catch (Exception ex)
			{
				ThrowException("Problem z dekodowaniem odpowiedzi z serwera: " + ex.Message + ".\r\nDane:\r\n" + response);

			}

			// If "d" is a JSON string, ToString yields its contents, which are parsed again. If it
			// is already an object, ToString gives its JSON text. Either way j ends up holding the
			// inner object with "Items".
			string pItems = j["d"].ToString();

			try
			{
				pItems = JToken.Parse(pItems).ToString(Newtonsoft.Json.Formatting.None);
				j = JObject.Parse(pItems);

			}
			catch (Exception ex)
			{
				ThrowException("Problem z dekodowaniem odpowiedzi z serwera (2): " + ex.Message + ".\r\nDane:\r\n" + response);
			}



			JArray jItems = (JArray)j["Items"];
			if (jItems.Count == 0)
			{
				ThrowException("Brak informacji o rachunku: " + account.AccountNumber);
			}

			JObject acId = null;
			// The match needs exact equality of "FullNumber" with the stored account number, so
			// any difference in formatting leaves acId null.
			foreach (JObject jri in jItems)
			{
				if (jri["FullNumber"].ToString() == account.AccountNumber)
				{
					acId = jri;
					break;
				}
			}
			if (acId == null)
			{
				ThrowException("Brak informacji o rachunku (2): " + account.AccountNumber);
			}

			String nextPageCoinToken = "";
			bool hasMoreTransactions = false;

			try
			{
				do
				{
					hasMoreTransactions = false;


					// The template is rebuilt on every page so only the coin token from the
					// previous page carries over. The first request sends a null coinToken.
					jPayload1 = JObject.Parse(@"{""getAccountHistoryRequest"":{""recordsPerPage"":10,""direction"":""Next"",""accountNumber"":"""",""accountType"":0,""coinToken"":null,""dateRangeFilter"":{""DateFrom"":"""",""DateTo"":""""},""amountRangeFilter"":{""FromAmount"":"""",""ToAmount"":""""},""recipientAccountNumber"":"""",""senderAccountNumber"":"""",""transactionDescription"":"""",""recipientName"":"""",""senderName"":"""",""transactionTypes"":""null""}}");



					jPayload1["getAccountHistoryRequest"]["recordsPerPage"] = 10;
					jPayload1["getAccountHistoryRequest"]["accountNumber"] = acId["Number"].ToString();



					jPayload1["getAccountHistoryRequest"]["accountType"] = acId["AccountType"].Value<int>();
					if (!String.IsNullOrEmpty(nextPageCoinToken))
					{
						jPayload1["getAccountHistoryRequest"]["coinToken"] = nextPageCoinToken;
					}
					jPayload1["getAccountHistoryRequest"]["dateRangeFilter"]["DateFrom"] = dateSince.ToString("yyyy-MM-dd");
					jPayload1["getAccountHistoryRequest"]["dateRangeFilter"]["DateTo"] = dateTo.ToString("yyyy-MM-dd");
					payload = jPayload1.ToString(Newtonsoft.Json.Formatting.None);

					request = CreateJsonPOST("https://firmy.bankmillennium.pl/firmy/Ajax/CurrentAccountsServices.asmx/GetAccountHistory");
					response = DoPOST(request, payload);

					j = JObject.Parse(response);

					if (j["d"].Value<JObject>()["TransactionsList"] == null)
					{
                        ThrowException("Błąd odczytu historii operacji: system nie zwrócił żadnych elementów.\r\nDane:\r\n" + response);
					}

					foreach (JObject jt in j["d"].Value<JObject>()["TransactionsList"].Value<JArray>())
					{
						ITransaction.TransactionBase t = this.ParseTransaction(jt);
                        OnTransactionProccesed(new Events.TransactionProcessedEA(account, t), null);
					}

					// "HasMoreRecords" drives the loop; the "CoinToken" from this reply is needed
					// by the next request to continue where this page ended.
					hasMoreTransactions = j["d"].Value<JObject>()["HasMoreRecords"].Value<bool>();
					if (hasMoreTransactions)
					{
						nextPageCoinToken = j["d"].Value<JObject>()["CoinToken"].Value<string>();
					}
				}
				while (hasMoreTransactions);
			}
			catch (Exception ex)
			{
				ThrowException("Błąd odczytu historii operacji: " + ex.Message + "\r\nDane:\r\n" + response);
			}
		}

		/// <summary>
		/// Builds a transaction from one JSON history item, pulling party details from the
		/// "TransactionDetails" list by its Polish label. For a negative amount, the description is
		/// the "Do" value and the partner account is the first line of "Na rachunek". For other
		/// amounts, the description is the "Od" value and the partner account is empty. Each label
		/// must occur at most once, because SingleOrDefault throws on duplicates, which the catch
		/// turns into an error showing the item.
		/// </summary>
		private ITransaction.TransactionBase ParseTransaction(JObject jTransaction)
		{
			TransactionBase t = null;
			try
			{
				String _TransactionRefNumber = jTransaction["Id"].ToString();
				Decimal _TransactionAmount = jTransaction["Amount"].Value<Decimal>();
				Decimal _TransactionBalance = jTransaction["Balance"].Value<Decimal>();
				// The transaction type is always left empty on this path.
				String _TransactionType = "";
				DateTime _TransactionOperationDate = jTransaction["TransactionDate"].Value<DateTime>();
				DateTime _TransactionBookingDate = jTransaction["EffectiveDate"].Value<DateTime>();
				String _TransactionPartnerName = jTransaction["TransactionDetails"].Where(w => w["Label"].ToString() == "Do").Select(s => s["Value"].ToString()).SingleOrDefault() ?? String.Empty;
				String _TransactionPartnerAccountNo = jTransaction["TransactionDetails"].Where(w => w["Label"].ToString() == "Od").Select(s => s["Value"].ToString()).SingleOrDefault() ?? String.Empty;
				String _TransactionOriginalPartnerName = jTransaction["TransactionDetails"].Where(w => w["Label"].ToString() == "Na rachunek").Select(s => s["Value"].ToString()).SingleOrDefault() ?? String.Empty;
				if (_TransactionOriginalPartnerName.Contains("\r\n"))
				{
					_TransactionOriginalPartnerName = _TransactionOriginalPartnerName.Remove(_TransactionOriginalPartnerName.IndexOf("\r\n"));
				}

				String _TransactionPaymentDetails = jTransaction["TransactionDetails"].Where(w => w["Label"].ToString() == "Tytułem").Select(s => s["Value"].ToString()).SingleOrDefault();
				if (_TransactionPaymentDetails == null) _TransactionPaymentDetails = String.Empty;

				String _TransactionDescription = "";
				String _transactionPartnerAccountNo_asOrginalPartner = "";
				String _transactionPaymentDetails_asTitle = "";
				String _transactionPartnerName_asPartner = "";
				String _transactionPartnerName_modified = "";

				if (_TransactionAmount < 0)
				{
					_TransactionDescription = _TransactionPartnerName;
					_transactionPartnerAccountNo_asOrginalPartner = _TransactionOriginalPartnerName;
				}
				else
				{
					_TransactionDescription = _TransactionPartnerAccountNo;
					_transactionPartnerAccountNo_asOrginalPartner = "";
				}
				_transactionPaymentDetails_asTitle = _TransactionPaymentDetails;
				_transactionPartnerName_asPartner = _TransactionDescription;

				// The combined partner text joins description, partner account and title with
				// Environment.NewLine, skipping empty parts, then trims. For example, amount -50
				// with Do "A", Na rachunek "1\r\nX" and Tytułem "T" gives "A", newline, "1",
				// newline, "T".
				_transactionPartnerName_modified = _transactionPartnerName_asPartner;
				if (!String.IsNullOrEmpty(_transactionPartnerAccountNo_asOrginalPartner))
				{
					_transactionPartnerName_modified += System.Environment.NewLine + _transactionPartnerAccountNo_asOrginalPartner;
				}
				if (!string.IsNullOrEmpty(_transactionPaymentDetails_asTitle))
				{
					_transactionPartnerName_modified += System.Environment.NewLine + _transactionPaymentDetails_asTitle;
				}
				_transactionPartnerName_modified = _transactionPartnerName_modified.Trim();

                t = new ITransaction.TransactionBase(_TransactionRefNumber, _TransactionOperationDate, _TransactionBookingDate, _TransactionAmount, _TransactionBalance, _TransactionType, _transactionPartnerName_modified, _TransactionDescription, _transactionPaymentDetails_asTitle, _transactionPartnerAccountNo_asOrginalPartner);
			}
			catch (Exception ex)
			{
				ThrowException("Wystąpił błąd podczas dekodowania jednej z operacji:\r\n" + ex.Message + "\r\nSzczegóły operacji:" + jTransaction.ToString());
			}

			return t;
		}

		/// <summary>
		/// Requests a CSV report of the account's operations for the date range through a form
		/// post, then hands the file to the CSV importer and raises each transaction.
		/// </summary>
		private void PerformGetAccountHistoryImplementationCSV(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
		{
			HttpWebRequest request = null;
			String payload = "";
			String response = "";

			String finalInfo = "";

			JObject jPayload1 = JObject.Parse(@"{""getAccountsRequest"":{""GroupFilter"":null,""Sort"":{""Column"":""Account"",""Direction"":""ASC""},""AccountNumbers"":""""}}");
			jPayload1["getAccountsRequest"]["AccountNumbers"] = (new JArray(account.AccountNumber.Substring(16, 10))).ToString(Newtonsoft.Json.Formatting.None);
			payload = jPayload1.ToString(Newtonsoft.Json.Formatting.None);

			request = CreateJsonPOST("https://firmy.bankmillennium.pl/firmy/Ajax/ReportingServices.asmx/GetAccountsList");
			response = DoPOST(request, payload);

			if (String.IsNullOrEmpty(response))
			{
				ThrowException("Błąd pobierania informacji o kontach - spróbuj ponownie za chwilę.");
			}

			JObject j = null;
			try
			{
				j = JObject.Parse(response);
			}
			catch (Exception ex)
			{
				ThrowException("Problem z dekodowaniem odpowiedzi z serwera: " + ex.Message + ".\r\nDane:\r\n" + response);

			}


			string pItems = j["d"].ToString();

			try
			{
				pItems = JToken.Parse(pItems).ToString(Newtonsoft.Json.Formatting.None);
				j = JObject.Parse(pItems);

			}
			catch (Exception ex)
			{
				ThrowException("Problem z dekodowaniem odpowiedzi z serwera (2): " + ex.Message + ".\r\nDane:\r\n" + response);
			}



			JArray jItems = (JArray)j["Items"];
			if (jItems.Count == 0)
			{
				ThrowException("Brak informacji o rachunku: " + account.AccountNumber);
			}

			JObject acId = null;
			foreach (JObject jri in jItems)
			{
				if (jri["FullNumber"].ToString() == account.AccountNumber)
				{
					acId = jri;
					break;
				}
			}
			if (acId == null)
			{
				ThrowException("Brak informacji o rachunku (2): " + account.AccountNumber);
			}

			// Both pages are fetched in order before the form post. The second page's HTML is kept
			// in response because its hidden form fields are copied into the payload below.
			response = DoGET("https://firmy.bankmillennium.pl/firmy/STCurrentAccounts.qz");
			response = DoGET("https://firmy.bankmillennium.pl/firmy/OSAccountActivity.qz");

			// Group filter sent as JSON with no groups listed and AllChecked set.
			JObject jGroupInfo = new JObject();
			jGroupInfo["GroupsList"] = new JArray();
			jGroupInfo["SelectedGroupsIdsList"] = new JArray();
			jGroupInfo["WithGroupChecked"] = false;
			jGroupInfo["NoGroupChecked"] = false;
			jGroupInfo["AllChecked"] = true;
            
			JObject selAccounts = new JObject();
			selAccounts["Items"] = new JArray(new JObject());
			selAccounts["Items"][0]["Number"] = acId["Number"].ToString();
			// Spaces already encoded as %20 are turned into + before URL-encoding, so they reach
			// the server as encoded plus signs rather than as a doubly encoded %20.
			selAccounts["Items"][0]["Alias"] = UrlEncodeExt(acId["Alias"].ToString().Replace("%20", "+"), Encoding.UTF8);
			selAccounts["Items"][0]["Name"] = UrlEncodeExt(acId["Name"].ToString().Replace("%20", "+"), Encoding.UTF8);
			selAccounts["Items"][0]["CompanyName"] = UrlEncodeExt(acId["CompanyName"].ToString().Replace("%20", "+"), Encoding.UTF8);
			// An empty group is sent as the literal text "null" rather than an empty string.
			selAccounts["Items"][0]["Group"] = String.IsNullOrEmpty(acId["Group"].ToString()) ? "null" : UrlEncodeExt(acId["Group"].ToString().Replace("%20", "+"), Encoding.UTF8);
			selAccounts["Items"][0]["AccountType"] = acId["AccountType"].ToString();
			selAccounts["DefaultSortType"] = null;

			payload = "ReportType=E_CURRENT_ACCOUNTS&FileFormat=CSV&PeriodRadioSelector=Range&CalFromDate=" + dateSince.DateTimeToString("Y-M-d", true)
																	+ "&CalTillDate=" + dateTo.DateTimeToString("Y-M-d", true)
																	+ "&PeriodLastValue=10&LastPeriodType=Day&AccountMultiselect=&AccountsGroups=" + UrlEncodeExt(jGroupInfo.ToString(Newtonsoft.Json.Formatting.None), Encoding.UTF8) + "&ProductsList=" + UrlEncodeExt(selAccounts.ToString(Newtonsoft.Json.Formatting.None), Encoding.UTF8);
			payload += this.TrackHiddenFieldsValues(response, false, null);
			// The hidden fields carry an empty QuartzEvent and QuartzTimeStamp. These replacements
			// set the download event and insert the current time, so the hidden fields must be
			// appended first.
			payload = payload.Replace("QuartzEvent=&", "QuartzEvent=E_DOWNLOAD&");

			payload = payload.Replace("QuartzTimeStamp=", "QuartzTimeStamp=" + CreateTimeStamp());

			response = DoPOST("https://firmy.bankmillennium.pl/firmy/OSAccountActivity.qz", payload, out finalInfo);

			// A non-empty finalInfo is followed with a GET, using it as is when it starts with
			// "http" and otherwise treating it as a path on the site's host.
			if (!String.IsNullOrEmpty(finalInfo)) response = DoGET(finalInfo.StartsWith("http") ? finalInfo : "https://www.bankmillennium.pl" + finalInfo);

			// The server's "no history records match the filter" message counts as a valid empty
			// result, so the method returns without raising anything.
			if (response.Contains("Nie znaleziono żadnych zapisów historii dla danych kryteriów filtrowania"))
			{
				return;
			}
			if (response.Contains("Raport zawiera zbyt dużo transakcji"))
			{
				ThrowException("Raport zawiera zbyt dużo transakcji. Zmniejsz zakres dat.");
			}

            // Any HTML reply means no CSV was produced. Known messages get their own error, and
            // every other page falls through to the generic unexpected-format error.
            if (response.Contains("<html"))
            {
                if (response.Contains("nie posiada wystarczających uprawnień"))
                {
                    ThrowException("Użytkownik nie posiada wystarczających uprawnień aby wykonać tę akcję (\"Raporty na żądanie\"->\"Transakcje na rachunku bieżącym\").\r\nDane:\r\n" + response);
                }
                if (response.Contains("Nie można zapisać komunikatu z błędem"))
                {
                    ThrowException(String.Format("Nie można zapisać komunikatu z błędem.\r\nKonto:\r\n{0}\r\nPayload:\r\n{1}\r\nDane:\r\n{2}", acId, payload, response));
                }
                if (response.Contains("W trakcie wykonywania operacji wystąpił błąd o numerze kodowym"))
                {
                    ThrowException(String.Format("W trakcie wykonywania operacji wystąpił błąd o numerze kodowym **.\r\nKonto:\r\n{0}\r\nPayload:\r\n{1}\r\nDane:\r\n{2}", acId, payload, response));
                }
                ThrowException(String.Format("Nieoczekiwany format eksportu historii operacji za okres {0} - {1} .\r\nKonto:\r\n{2}\r\nPayload:\r\n{3}\r\nDane:\r\n{4}",
                                                dateSince.DateTimeToString("Y-M-d", true), dateTo.DateTimeToString("Y-M-d", true), acId, payload, response));
            }


			// ",Saldo," is treated as a sign of the CSV header. A reply that is neither HTML nor
			// contains it is ignored silently, with no transactions raised.
			if (response.Contains(@",Saldo,"))
			{
				Imports.IFileImporter fileImporter = Imports.ImporterTools.GetFileImporterInstance(typeof(Imports.Banks.ImportCSVMillenetBiznes));

				try
				{
					// The importer needs the account number and currency set before Prepare parses
					// the file.
					fileImporter.AccountNumber = account.AccountNumber;
					fileImporter.AccountCurrency = account.AccountCurrency;
 
					fileImporter.Prepare(response, fileImporter.Encoding);
				}
				catch (Exception ex)
				{
					ThrowException("Błędny format pliku historii:\r\n" + ex.Message + "\r\nDane:\r\n"+response);
				}

				ITransaction.ITransaction transaction = null;

				int cnt = 0;

				// GetNextTransaction returning null ends the loop. Each row is copied into a new
				// TransactionBase before it is raised.
				while (true)
				{
					cnt++;
					transaction = fileImporter.GetNextTransaction();
					if (transaction == null) break;

					ITransaction.TransactionBase tb = new ITransaction.TransactionBase(transaction.TransactionRefNumber, transaction.TransactionOperationDate, transaction.TransactionBookingDate, transaction.TransactionAmount,
																						transaction.TransactionBalance, transaction.TransactionType, transaction.TransactionDescription, transaction.TransactionPartnerName,
																						transaction.TransactionPaymentDetails, transaction.TransactionPartnerAccountNo);

					OnTransactionProccesed(new Events.TransactionProcessedEA(account, tb), null);
				}
			}
		}

		/// <summary>
		/// Local time as hours, minutes, seconds and milliseconds with no separators. For example,
		/// 14:05:09.123 gives "140509123".
		/// </summary>
		private string CreateTimeStamp()
		{
			return DateTime.Now.ToString("HHmmssfff");
		}
	}
}
