/*
 * Adds account listing and transaction history on top of the logon session. Refresh posts a
 * session-renew request, repeating until the session check accepts the outcome, and then hands
 * args to PerformDelegatedAction. Account details come from parsing the HTML account table. In
 * onlyTags mode that same pass stores each account's numeric tag, which the history call needs.
 * History is capped at 84 days, fetched as a CSV export and read by the CSV importer, one
 * transaction event per row.
 */
using System;
using System.Text;


using System.Collections.Generic;
using System.Linq;

using System.Text.RegularExpressions;

using ITransaction;
using IAccount;

using dorvaRel.Base.Helpers;
using dorvaRel.Imports;

using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;

using dorvaRel.Imports.Banks;

namespace dorvaRel.SessionManager.Providers
{
	public class BOSiBOSSBankSessionManagerProvider : BOSiBOSSBankSessionManager, ISessionManagerAccounts
	{
		/// <summary>
		/// Account number without spaces, mapped to the bank's internal account id. It is filled by
		/// an onlyTags details pass and read by the history call.
		/// </summary>
		private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

		public BOSiBOSSBankSessionManagerProvider() : base()
		{
			MinAccountHistoryDate = new DateTime(2001, 1, 1);
		}

		protected override void PerformRefreshImplementation(DelegateParamsBase args)
		{
			string responseStringPath = "";
			string responseString = "";

			// Repeats open-and-renew while IsSessionBrokenAndNeedReEstablish, given the reply, the
			// expected SUCCESS text and the redirect path, returns true.
			do
			{
				if (!OpenNewSessionIfNeeded()) { return; }

				if (!_authorizedHasFailed && !_criticalExceptionOccured)
				{
					OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

					try
					{
						responseString = DoPOST(@"https://iboss24.pl/corpo_web/start.do?action=renewSession", "", out responseStringPath);
					}
					catch (System.Net.WebException ex)
					{
						System.Net.HttpStatusCode statusCode = System.Net.HttpStatusCode.OK;
						HandleWebException(ex, false, out statusCode);

						// A 401 is passed on as a marker string instead of being thrown; any other
						// web error is rethrown.
						if (statusCode == System.Net.HttpStatusCode.Unauthorized)
						{
							responseString = "Unauthorized";
						}
						else
						{
							throw;
						}
					}
				}

			} while (IsSessionBrokenAndNeedReEstablish(responseString, "SUCCESS", responseStringPath));

			PerformDelegatedAction(args, "", true);
		}

		private string GetAccountsCall()
		{
			string responsesPath = "";
			string result = DoGET(@"https://iboss24.pl/corpo_web/menu.do?item=rachunki", out responsesPath);

			return result;
		}

		protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string refreshString, bool onlyTags)
		{
			var responsesString = GetAccountsCall();

			bool anyAccount = false;
			bool accountFound = false;

			string responsesStringProper = responsesString;

			// Cuts the page to the span between the table heading and the footer. If either marker
			// is missing, that end is left as it is.
			int pos0 = responsesString.IndexOf("Nazwa produktu");
			if (pos0 != -1)
			{
				responsesString = responsesString.Remove(0, pos0);
			}

			pos0 = responsesString.IndexOf("footer");
			if (pos0 != -1)
			{
				responsesString = responsesString.Substring(0, pos0);
			}

			if (onlyTags) { lock (_accountsTags) { _accountsTags.Clear(); } }

			while (true)
			{
				// Each pass takes one chunk, from a <tr> up to the next <tr> (or, for the last
				// row, up to </table>). It then removes that chunk so the next IndexOf finds the
				// following row.
				int pos1 = responsesString.IndexOf("<tr>");
				if (pos1 == -1) { break; }

				string accountTable = responsesString.Substring(pos1, responsesString.IndexOf("<tr>", pos1 + 1) == -1 ? responsesString.IndexOf("</table>") - pos1 : responsesString.IndexOf("<tr>", pos1 + 1) - pos1);

				// A row matches only when it has a numeric tag, a number laid out as 2 digits plus
				// six groups of 4, a three-letter currency and a balance link; other rows are
				// skipped. For example "12 3456 …" becomes a 26-digit number once its spaces are
				// removed.
				var m = Regex.Match(accountTable.Substring(accountTable.IndexOf("<tr>")), @"<td.* value=""(?<accountTag>\d+)"".*>\s*(?<accountNr>\d{2} \d{4} \d{4} \d{4} \d{4} \d{4} \d{4}).*<td class=""currency"">&#160;(?<accountCurrency>[A-Z]{3})</td>.*rachunek_akcja.*>(?<saldo>[\-\d\s,]{3,})</a>", RegexOptions.Singleline | RegexOptions.IgnoreCase);

				if (m.Success)
				{
					anyAccount = true;

					string accountTag = m.Groups["accountTag"].Value;
					string accountNumber = FormatExt.RemoveSpaces(m.Groups["accountNr"].Value);

					if (account != null && accountNumber == account.AccountNumber) { accountFound = true; }

					if (onlyTags)
					{
						// Add throws if the same account number appears twice.
						lock (_accountsTags) { _accountsTags.Add(accountNumber, accountTag); }
					}
					else
					{
						string accountName = m.Groups["accountName"].Value.Trim();
						string accountBalance = m.Groups["saldo"].Value.Trim();
						string accountCurrency = m.Groups["accountCurrency"].Value.Trim().ToUpper();

						// The one parsed balance, read with nfPL, serves as both the book and the
						// available balance.
						AccountBase result = new AccountBase(BankInstitution, accountNumber, accountName, decimal.Parse(accountBalance, nfPL), decimal.Parse(accountBalance, nfPL), accountCurrency);
						if (account == null || result.AccountNumber == account.AccountNumber)
						{
							OnAccountProcessed(new AccountProcessedEA(result));
						}
					}
				}

				responsesString = responsesString.Remove(pos1, accountTable.Length);
			}

			// The full, uncut page is attached when the requested account is absent or no row
			// matched.
			if (!accountFound && account != null) { ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + ".\r\nDane:\r\n" + responsesStringProper); }
			if (!anyAccount) { ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + responsesStringProper); }
		}

		/// <summary>
		/// Caps the range at 84 days counted back from dateTo, so a 100-day request keeps only its
		/// last 84 days.
		/// </summary>
		protected override void SetAccountHistoryDefaultDates(ref System.DateTime dateSince, ref System.DateTime dateTo)
		{
			base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
			if (dateTo.Subtract(dateSince).TotalDays > 84) { dateSince = dateTo.AddDays(-84); }
		}

		protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, System.DateTime dateSince, System.DateTime dateTo, ITransaction.ITransaction latestTransaction)
		{
			string responsesString = "";

			// The tag must come from an earlier onlyTags details pass.
			if (!_accountsTags.ContainsKey(account.AccountNumber)) { ThrowNoAccountTag(account); }

			// Opens the export form for the account before the search is posted; the reply text
			// itself is not used.
			responsesString = DoGET(string.Format(@"https://iboss24.pl/corpo_web/eksport_wirt_akcja.do?action=szukajPrzygotuj&idRachunku={0}&eksport=histRach", _accountsTags[account.AccountNumber]));

			string postQuery = string.Format(@"operacja=ER&rodzajOperacjiWartosc=ALL&konwersjaWartosc=BK&dataOd={0}&dataDo={1}&rodzajOperacji=ALL",
				dateSince.DateTimeToString("y-M-d"), dateTo.DateTimeToString("y-M-d")
				);

			responsesString = DoPOST("https://iboss24.pl/corpo_web/eksport_wirt_wyszukiwanie.do?action=szukaj", postQuery);

			// An error box fails the call with the page attached. Otherwise the body is the CSV
			// export, and an empty body yields no transactions.
			if (responsesString.Contains("Wystąpiły następujące błędy"))
			{
				ThrowException("Wystąpił błąd przy pobieraniu historii operacji:" + Environment.NewLine +
												"Szczegóły:" + Environment.NewLine + responsesString);
			}

			if (responsesString.Length > 0)
			{
				// Each row is copied into a TransactionBase and raised. Reading stops at the first
				// null from the importer.
				IFileImporter oImporter = ImporterTools.GetFileImporterInstance(typeof(ImportCSVBOSiBOSS));
				oImporter.Prepare(responsesString, oImporter.Encoding);

				ITransaction.ITransaction tr = null;
				int i = 0;

				do
				{
					++i;
					tr = oImporter.GetNextTransaction();
					if (tr == null)
					{
						break;
					}

					TransactionBase tOut = new TransactionBase(tr.TransactionRefNumber, tr.TransactionOperationDate, tr.TransactionBookingDate,
						tr.TransactionAmount, tr.TransactionBalance, tr.TransactionType,
						tr.TransactionDescription,
						tr.TransactionPartnerName, tr.TransactionPaymentDetails, tr.TransactionPartnerAccountNo
					);

					OnTransactionProccesed(new TransactionProcessedEA(account, tOut), null);
				} while (tr != null);
			}
		}
	}
}
