using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using IAccount;
using ITransaction;
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.SessionManager.Events;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using dorvaRel.Base;
using dorvaRel.SessionManager;

namespace dorvaRel.SessionManager.Providers
{
	public class InteligoSessionManagerProvider : InteligoSessionManager, ISessionManagerAccounts, ISessionManager
	{
		public InteligoSessionManagerProvider() : base()
		{
			MinAccountHistoryDate = new DateTime(2001, 1, 1);
		}


		protected override void PerformRefreshImplementation(DelegateParamsBase args)
		{
			HttpWebRequest myReq = null;

			string payload = "";
			string responseUri = "";
			string responseString = "";

			do
			{
				if (!OpenNewSessionIfNeeded())
				{
					return;
				}

				if ((!_authorizedHasFailed) && (!_criticalExceptionOccured))
				{
					OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

					payload = "ias_sid=" + UrlEncodeExt(_ias_sid);

					myReq = CreatePOST("https://inteligo.pl/secure/igo2/ajax/refresh_session");
					CreateXMLHttpRequest(myReq, ORIGIN, false);
					responseString = DoPOST(myReq, payload, out responseUri);

					payload =
						@"&__ie__bug__workaround__=&ias_post_into=/accounts/accounts/submit" +
						@"&menu=" + GetPayloadHiddenFields(null) +
						_dynSubRachunki;

					myReq = CreatePOST("https://inteligo.pl/secure/igo2");
					responseString = DoPOST(myReq, payload, out responseUri);

					GetPayloadHiddenFields(responseString);
				}
			} while (IsSessionBrokenAndNeedReEstablish(responseString, "Stan środków pieniężnych", responseUri));
			PerformDelegatedAction(args, "");
		}


		private string GetAccountsCall()
		{
			HttpWebRequest myReq = null;

			string payload = "";
			string responseString = "";
			string responseUri;

			payload =
				@"&__ie__bug__workaround__=&ias_post_into=/accounts/accounts/submit" +
				@"&menu=" + GetPayloadHiddenFields(null) +
				_dynSubRachunki; 

			myReq = CreatePOST("https://inteligo.pl/secure/igo2");
			responseString = DoPOST(myReq, payload, out responseUri);

			GetPayloadHiddenFields(responseString);

			return responseString;
		}


		protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount a, string refreshString, bool onlyTags)
		{
			string accountsHtml = GetAccountsCall();

			int i = accountsHtml.LastIndexOf("Lista rachunków");
			if (i != -1)
			{
				accountsHtml = accountsHtml.Remove(0, i);
			}

			i = accountsHtml.LastIndexOf("Wnioski o konto");
			if (i != -1)
			{
				accountsHtml = accountsHtml.Substring(0, i);
			}

			Regex regex = new Regex(
				@">(?<accountNr>[0-9 ]{26,32})</span>.*" +
				@"<td class=""balance_avail AmountField CharField"">(?<dostepne>[\-\d ,]+)</td>.*" +
				@"<td class=""balance_ledger AmountField CharField"">(?<saldo>[\-\d ,]+)</td>.*",
				RegexOptions.IgnoreCase | RegexOptions.Singleline);

			while (true)
			{
				try
				{
					Match m;
					int rowStart = accountsHtml.IndexOf(@"<tr class=""row");
					if (rowStart == -1)
					{
						break; // wszystko sie przeszukało ;) 
					}
					string accountRowHtml = accountsHtml.Substring(rowStart, accountsHtml.IndexOf(@"<tr class=""row", rowStart + 1) == -1 ? (accountsHtml.LastIndexOf(@"Wszystkie rachunki") - rowStart) : (accountsHtml.IndexOf(@"<tr class=""row", rowStart + 1) - rowStart));
					string rowHtml = accountRowHtml.Substring(accountRowHtml.IndexOf(@"<tr class=""row"));

					m = regex.Match(rowHtml);

					if (m.Success && (!onlyTags))
					{
						string accountNo = FormatExt.RemoveSpaces(m.Groups["accountNr"].Value);
						accountNo = accountNo.Replace("<br>", string.Empty);

						string accountName = "";

						string saldo = m.Groups["saldo"].Value;

						string dostepne = m.Groups["dostepne"].Value;

						AccountBase acc = new AccountBase(
							bankInstitution: BankInstitution,
							accountNumber: accountNo,
							accountName: accountName,
							accountBalance: decimal.Parse(saldo, nfPL),
							accountAvailableFunds: decimal.Parse(dostepne, nfPL));

						if ((a == null) || (acc.AccountNumber == a.AccountNumber))
						{
							OnAccountProcessed(new AccountProcessedEA(acc));
						}
					}


					accountsHtml = accountsHtml.Remove(rowStart, accountRowHtml.Length);
				}
				catch (ArgumentOutOfRangeException)
				{
					ThrowException("Błąd analizy sald na rachunkach.\r\nDane:\r\n" + accountsHtml);
				}
			}
		}


		protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
		{
			base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
		}

		protected override void PerformGetAccountHistoryImplementation(
			IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
		{
			string payload = "";
			string responseString = "";

			payload =
				"&__ie__bug__workaround__=&ias_post_into=%2Faccounts%2Faccounts%2Fsubmit" + 
				"&menu=" + GetPayloadHiddenFields(null) +
				_dynSubHistoria;

			responseString = DoPOST("https://inteligo.pl/secure/igo2", payload);

			payload =
				"&__ie__bug__workaround__=&ias_post_into=%2Faccounts%2Faccounts%2Fsubmit" +
				"&menu=" + GetPayloadHiddenFields(responseString) +
			   _dynSubHistoria;

			responseString = DoPOST("https://inteligo.pl/secure/igo2", payload);

			if (responseString.Contains("Twoja sesja została przerwana"))
			{
				ThrowException("Twoja sesja została przerwana.");
			}


			string besc = string.Empty;
			Match m = Regex.Match(responseString, "value=\"Pokaż\" name=\"(?<value>\\S+)\"", RegexOptions.IgnoreCase);
			if (!m.Success)
			{
				ThrowException("Brak opcji filtru danych.\r\nDane:\r\n" + responseString);
			}
			else
			{
				besc = m.Groups["value"].Value + "=Pokaż";
			}

			string cbody = string.Format(
				"fields_search-selected_acc={0}" +
				"&fields_search-show_advanced=1" +
				"&fields_advanced-date_period=custom" +
				"&fields_advanced-date_range-since={1}" +
				"&fields_advanced-date_range-to={2}" +
				"&fields_advanced-filter_tx_type=ACC%3AALL" +
				"&format=xml",
			  account.AccountNumber,
			  FormatExt.DateTimeToString(dateSince, "y-M-d", true),
			  FormatExt.DateTimeToString(dateTo, "y-M-d", true)
			);

			payload = cbody +
				"&__ie__bug__workaround__=&ias_post_into=%2Faccounts%2Fhistory%2Fsubmit&menu=&fax=&email=&content=&subject=" +
				GetPayloadHiddenFields(responseString) +
				"&" + besc;

			responseString = DoPOST("https://inteligo.pl/secure/igo2", payload);
			GetPayloadHiddenFields(responseString);

			if (!responseString.Contains("Nie znaleziono transakcji"))
			{
				m = Regex.Match(responseString, "name=\"(?<value>\\S+)\">Pobierz</a>", RegexOptions.IgnoreCase);
				if (!m.Success)
				{
					ThrowException("Brak opcji eksportu danych.\r\nDane:\r\n" + responseString);
				}
				besc = m.Groups["value"].Value + "=xml";

				payload = cbody +
					"&__ie__bug__workaround__=&ias_post_into=%2Faccounts%2Fhistory%2Fsubmit&menu=&fax=&email=&content=&subject=" +
					GetPayloadHiddenFields(null) +
					"&" + besc;

				string responseUri = "";

				HttpWebRequest req1 = CreatePOST("https://inteligo.pl/secure/igo2");
				responseString = DoPOST(req1, payload, out responseUri, Encoding.GetEncoding("iso-8859-2"));

				if (!responseString.StartsWith("<?xml"))
				{
					GetPayloadHiddenFields(responseString);

					if (String.IsNullOrEmpty(responseString))
					{
						ThrowException("Serwis nie zwrócił danych - spróbuj ponownie za chwilę.");
					}
					if (responseString.Contains("Twoja sesja zos"))
					{
						ThrowException("Twoja sesja została przerwana - spróbuj ponownie za chwilę.");
					}
					if (responseString.Contains("<html"))
					{
						ThrowException("Serwis zwrócił niepoprawne dane - spróbuj ponownie za chwilę.\r\nDane:\r\n" + responseString);
					}

				}

				dorvaRel.Imports.IFileImporter importFile = dorvaRel.Imports.ImporterTools.GetFileImporterInstance(typeof(dorvaRel.Imports.Banks.ImportXMLPKOBP));

				try
				{
					importFile.Prepare(responseString, importFile.Encoding);
				}
				catch (Exception e)
				{
					ThrowException(e.Message + "\r\nBłędny format pliku historii:\r\n" + responseString);
				}


				ITransaction.ITransaction t = null;
				int ix = 0;
				while (true)
				{
					ix++;
					t = importFile.GetNextTransaction();
					if (t == null)
					{
						break;
					}

					TransactionBase myTransaction = new TransactionBase(
						t.TransactionRefNumber,
						t.TransactionOperationDate,
						t.TransactionBookingDate,
						t.TransactionAmount,
						t.TransactionBalance,
						t.TransactionType,
						t.TransactionDescription,
						t.TransactionPartnerName,
						t.TransactionPaymentDetails,
						t.TransactionPartnerAccountNo);

					OnTransactionProccesed(
						new TransactionProcessedEA(
							account,
							myTransaction), null);
				}
			}
		}
	}
}
