/*
 * Reads balances and transaction history for a PayPal business account from its REST reporting
 * endpoints and turns the JSON into the host's account and transaction objects. A refresh fetches
 * the balances JSON, retrying while the session helper reports a broken session, and hands the raw
 * text on for delegated processing. Account details raise one account event per currency balance.
 * History requests the transaction report page by page, keeps only entries in the account's
 * currency, and sends each one through ParseTransaction, which builds the amount, the type text
 * and a multi-line description. Optional settings from the provider configuration choose the
 * amount kind, the extra JSON sections to import and a diagnostic text trigger.
 */
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using ITransaction;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Web;
using System.Windows.Forms;

namespace dorvaRel.SessionManager.Providers {
	#region PayPalBusinessRestAPISessionManagerProvider
	/// <summary>
	/// Adds PayPal reporting parsing on top of the shared PayPal REST session base, and exposes it
	/// through the session manager and account interfaces.
	/// </summary>
	public class PayPalBusinessRestAPISessionManagerProvider : PayPalBusinessRestAPISessionManager, dorvaRel.SessionManager.Interfaces.ISessionManagerAccounts, dorvaRel.SessionManager.Interfaces.ISessionManager {
		/// <summary>
		/// Maps PayPal transaction event codes to readable type text. ParseTransaction looks up
		/// each record's event code here, and a code that is not listed gives an empty type text.
		/// </summary>
		private Dictionary<string, string> _dict_transaction_event_codes = new Dictionary<string, string> {
			{"T0001", "MassPay payment."},
			{"T0002", "Subscription payment. Either payment sent or payment received."},
			{"T0003", "Pre-approved payment (BillUser API). Either sent or received."},
			{"T0004", "eBay auction payment."},
			{"T0005", "Direct payment API."},
			{"T0006", "PayPal Checkout APIs."},
			{"T0007", "Website payments standard payment."},
			{"T0008", "Postage payment to carrier."},
			{"T0009", "Gift certificate payment. Purchase of gift certificate."},
			{"T0010", "Third-party auction payment."},
			{"T0011", "Mobile payment, made through a mobile phone."},
			{"T0012", "Virtual terminal payment."},
			{"T0013", "Donation payment."},
			{"T0014", "Rebate payments."},
			{"T0015", "Third-party payout."},
			{"T0016", "Third-party recoupment."},
			{"T0017", "Store-to-store transfers."},
			{"T0018", "PayPal Here payment."},
			{"T0019", "Generic instrument-funded payment."},
			{"T0021", "Cryptocurrency payment."},
			{"T0101", "Website payments. Pro account monthly fee."},
			{"T0102", "Foreign bank withdrawal fee."},
			{"T0103", "WorldLink check withdrawal fee."},
			{"T0104", "Mass payment batch fee."},
			{"T0105", "Check withdrawal."},
			{"T0106", "Chargeback processing fee."},
			{"T0107", "Payment fee."},
			{"T0108", "ATM withdrawal."},
			{"T0109", "Auto-sweep from account."},
			{"T0110", "International credit card withdrawal."},
			{"T0111", "Warranty fee for warranty purchase."},
			{"T0112", "Gift certificate expiration fee."},
			{"T0113", "Partner fee."},
			{"T0114", "Dispute fee."},
			{"T0200", "General currency conversion."},
			{"T0201", "User-initiated currency conversion."},
			{"T0202", "Currency conversion required to cover negative balance. PayPal-system generated."},
			{"T0300", "General funding of PayPal account."},
			{"T0301", "PayPal balance manager funding of PayPal account."},
			{"T0302", "ACH funding for funds recovery from account balance."},
			{"T0303", "Electronic funds transfer (EFT) (German banking)."},
			{"T0400", "General withdrawal from PayPal account."},
			{"T0401", "AutoSweep."},
			{"T0500", "General PayPal debit card transaction."},
			{"T0501", "Virtual PayPal debit card transaction."},
			{"T0502", "PayPal debit card withdrawal to ATM."},
			{"T0503", "Hidden virtual PayPal debit card transaction."},
			{"T0504", "PayPal debit card cash advance."},
			{"T0505", "PayPal debit authorization."},
			{"T0600", "General credit card withdrawal."},
			{"T0700", "General credit card deposit."},
			{"T0701", "Credit card deposit for negative PayPal account balance."},
			{"T0801", "Debit card cash back bonus."},
			{"T0802", "Merchant referral account bonus."},
			{"T0803", "Balance manager account bonus."},
			{"T0804", "PayPal buyer warranty bonus."},
			{"T0805", "PayPal protection bonus, payout for PayPal buyer protection, payout for full protection with PayPal buyer credit."},
			{"T0806", "Bonus for first ACH use."},
			{"T0807", "Credit card security charge refund."},
			{"T0808", "Credit card cash back bonus."},
			{"T0900", "General incentive or certificate redemption."},
			{"T0901", "Gift certificate redemption."},
			{"T0902", "Points incentive redemption."},
			{"T0903", "Coupon redemption."},
			{"T0904", "eBay loyalty incentive."},
			{"T0905", "Offers used as funding source."},
			{"T1000", "Bill pay transaction."},
			{"T1101", "Reversal of ACH withdrawal transaction."},
			{"T1102", "Reversal of debit card transaction."},
			{"T1103", "Reversal of points usage."},
			{"T1104", "Reversal of ACH deposit."},
			{"T1105", "Reversal of general account hold."},
			{"T1106", "Payment reversal, initiated by PayPal."},
			{"T1107", "Payment refund, initiated by merchant."},
			{"T1108", "Fee reversal."},
			{"T1109", "Fee refund."},
			{"T1111", "Cancellation of hold for dispute resolution."},
			{"T1112", "MAM reversal."},
			{"T1113", "Non-reference credit payment."},
			{"T1114", "MassPay reversal transaction."},
			{"T1115", "MassPay refund transaction."},
			{"T1116", "Instant payment review (IPR) reversal."},
			{"T1117", "Rebate or cash back reversal."},
			{"T1118", "Generic instrument/Open Wallet reversals (seller side)."},
			{"T1119", "Generic instrument/Open Wallet reversals (buyer side)."},
			{"T1200", "General account adjustment."},
			{"T1201", "Chargeback."},
			{"T1202", "Chargeback reversal."},
			{"T1203", "Charge-off adjustment."},
			{"T1204", "Incentive adjustment."},
			{"T1205", "Reimbursement of chargeback."},
			{"T1207", "Chargeback re-presentment rejection."},
			{"T1208", "Chargeback cancellation."},
			{"T1300", "General authorization."},
			{"T1301", "Reauthorization."},
			{"T1302", "Void of authorization."},
			{"T1400", "General dividend."},
			{"T1501", "Account hold for open authorization."},
			{"T1502", "Account hold for ACH deposit."},
			{"T1503", "Temporary hold on available balance."},
			{"T1600", "PayPal buyer credit payment funding."},
			{"T1601", "BML credit. Transfer from BML."},
			{"T1602", "Buyer credit payment."},
			{"T1603", "Buyer credit payment withdrawal. Transfer to BML."},
			{"T1700", "General withdrawal to non-bank institution."},
			{"T1701", "WorldLink withdrawal."},
			{"T1800", "General buyer credit payment."},
			{"T1801", "BML withdrawal. Transfer to BML."},
			{"T1900", "General adjustment without business-related event."},
			{"T2000", "General intra-account transfer."},
			{"T2001", "Settlement consolidation."},
			{"T2002", "Transfer of funds from payable."},
			{"T2003", "Transfer to external GL entity."},
			{"T2004", "Receivables financing."},
			{"T2101", "General hold."},
			{"T2102", "General hold release."},
			{"T2103", "Reserve hold."},
			{"T2104", "Reserve release."},
			{"T2105", "Payment review hold."},
			{"T2106", "Payment review release."},
			{"T2107", "Payment hold."},
			{"T2108", "Payment hold release."},
			{"T2109", "Gift certificate purchase."},
			{"T2110", "Gift certificate redemption."},
			{"T2111", "Funds not yet available."},
			{"T2112", "Funds available."},
			{"T2113", "Blocked payments."},
		};
		/// <summary>
		/// Sets the lower bound that history requests are allowed to start from to a fixed early
		/// date, so the base class accepts long date ranges.
		/// </summary>
		public PayPalBusinessRestAPISessionManagerProvider() {
			this.MinAccountHistoryDate = new DateTime(1990, 1, 1);
		}
		#region PayPalBusinessRestAPISessionManager Overriden Implementation
		#region Refresh
		/// <summary>
		/// Each pass opens a session when needed. A failed open returns at once without delegating
		/// anything. The GET is skipped while the authorization-failed or critical-exception flag
		/// is set, and in that case _jsonString keeps its previous value, which is empty on the
		/// first pass. The loop repeats while IsSessionBrokenAndNeedReEstablish judges the text,
		/// using "total_balance" as its marker, as coming from a broken session.
		/// </summary>
		protected override void PerformRefreshImplementation(DelegateParamsBase args) {
			string last_url = "";
			string _jsonString = "";
			do {
				if (!OpenNewSessionIfNeeded())
					return;
				if (!(_authorizedHasFailed) && !(_criticalExceptionOccured)) {
					OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);
					_jsonString = DoGET(GetBASEURL() + "/reporting/balances");
				}
			} while (IsSessionBrokenAndNeedReEstablish(_jsonString, "total_balance", last_url));
			// Passes the last balances JSON on to the delegated action together with the caller's
			// arguments.
			PerformDelegatedAction(args, _jsonString);
		}
		#endregion
		#region Account : GetAccountDetails
		/// <summary>
		/// Expects a "balances" array with one entry per currency, each holding total_balance,
		/// available_balance and currency. With a null account, every currency is reported with an
		/// empty number and name. Otherwise only the matching currency is reported. For example,
		/// USD and EUR balances with an account in EUR raise one event. The response currency is
		/// upper-cased but the account's currency is compared as it is, so that value must be
		/// upper-case to match.
		/// </summary>
		protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string responseString, bool onlyTags) {
			JArray j_balances = (JObject.Parse(responseString)["balances"]).Value<JArray>();
			for (int i = 0; i < j_balances.Count; i++) {
				JObject jO = j_balances[i].Value<JObject>();
				decimal account_balance = jO["total_balance"]["value"].Value<decimal>();
				decimal account_balance_available = jO["available_balance"]["value"].Value<decimal>();
				string account_currency = jO["currency"].Value<string>().ToUpper();
				var aB = new IAccount.AccountBase(BankInstitution, account?.AccountNumber ?? "", account?.AccountName ?? "", account_balance, account_balance_available, account_currency);
				if (account is null || aB.AccountCurrency == account.AccountCurrency)
					OnAccountProcessed(new AccountProcessedEA(aB));
			}
		}
		#endregion
		#region Account : GetAccountHistory
		/// <summary>
		/// Lets the base fill in its defaults first, then caps the end date at today so the report
		/// is never asked for future days.
		/// </summary>
		protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo) {
			base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
			if (dateTo > DateTime.Today)
				dateTo = DateTime.Today;
		}
		/// <summary>
		/// Requires a non-null account, because its currency filters every record. Optional
		/// settings are read first. TransactionAmountImportKind chooses the amount, and ImportData
		/// names the extra JSON sections. The mere presence of DebugMode turns on diagnostics, and
		/// its value is the text to watch for in responses.
		/// </summary>
		protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction) {
			HttpWebRequest request = null;
			string requestUrlString = "";
			string responseString = "";
			string transactionAmountImportKind = "";
			string importData = "";
			bool onlyTags = false;
			string errorContains = "";
			JObject confObj = GetSessionManagerProviderConfiguration();
			if (confObj != null) {
				if (confObj["TransactionAmountImportKind"] != null)
					transactionAmountImportKind = confObj["TransactionAmountImportKind"].Value<string>();
				if (confObj["ImportData"] != null)
					importData = confObj["ImportData"].Value<string>();
				if (confObj["DebugMode"] != null) {
					onlyTags = true;
					errorContains = confObj["DebugMode"].Value<string>();
				}
			}
			// Pages are 1-based. The loop asks for page 1, 2 and so on, and stops once the
			// response's page number reaches total_pages.
			int page_nr = 0;
			bool continue_process = false;
			do {
				page_nr++;
				continue_process = false;
				// Sends whole days. The start is dateSince at midnight, and the end is the last
				// second of dateTo: for a dateTo of day D, D+1 00:00:00 minus one second gives D
				// 23:59:59. The dates are written as local values followed by a literal Z, with no
				// conversion to UTC.
				requestUrlString = "start_date=" + dateSince.Date.ToString("yyyy-MM-ddTHH:mm:ssZ") + "&end_date=" + dateTo.Date.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-ddTHH:mm:ssZ");
				requestUrlString += "&fields=all&balance_affecting_records_only=Y";
				// Asks for every field, balance-affecting records only, and 25 records per page.
				requestUrlString += $"&page_size={25}&page={page_nr}";
				request = CreateJsonGET(GetBASEURL() + "/reporting/transactions?" + requestUrlString);
				try {
					responseString = DoGET(request);
				} catch (WebException ex) {
					HttpStatusCode status_code = HttpStatusCode.OK;
					// Reads the error body through the base handler. A body that contains the
					// API's 31-day limit message is reported with a dedicated date-range message.
					// Any other error is reported with the exception message and the body.
					responseString = this.HandleWebException(ex, true, out status_code);
					if (responseString.Contains("Date range is greater than 31 days"))
						ThrowException("Zakres dat nie może przekraczać 31 dni.");
					ThrowException($"Wystąpił błąd podczas pobierania historii operacji:\r\n{ex.Message}\r\nDane:\r\n{responseString}");
				}
				// In diagnostic mode, a response that contains the configured text is raised as a
				// message carrying the account number, the currency, the full request URL and the
				// raw response, so the exact payload can be inspected.
				if (onlyTags && responseString.Contains(errorContains))
					ThrowException("Komunikat diagnostyczny dla rachunku: " + account.AccountNumber + " " + account.AccountCurrency + ".\r\nDane:\r\n" + request.RequestUri.AbsoluteUri + "\r\n" + responseString);
				JObject jO = JObject.Parse(responseString);
				// An empty page, or one without transaction_details, raises nothing. Paging still
				// continues from the page counters below.
				if (jO["total_items"].Value<int>() > 0) {
					if (jO["transaction_details"] != null) {
						JArray transactionDetails = jO["transaction_details"].Value<JArray>();
						if (transactionDetails.Count > 0) {
							foreach (JObject d_jO in transactionDetails) {
								// Skips records whose amount currency differs from the account's
								// currency, because one PayPal account can hold balances in
								// several currencies.
								if (d_jO["transaction_info"]["transaction_amount"]["currency_code"].Value<string>().ToUpper() != account.AccountCurrency)
									continue;
								// Null comes back for denied or pending records, and those raise
								// no event.
								TransactionBase transaction = this.ParseTransaction(d_jO, transactionAmountImportKind, importData);
								if (transaction != null)
									this.OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
								// The comma is required, so the fee import runs only when
								// FeeAmount follows another kind. With "GrossAmount,FeeAmount",
								// the first parse gives the gross amount and this second parse
								// gives the fee, typed "FEE" and carrying the same reference ID.
								// The fee record is raised only when the fee is non-zero.
								if (transactionAmountImportKind.Contains(",FeeAmount")) {
									TransactionBase feeAmountTransaction = this.ParseTransaction(d_jO, "FeeAmount", importData);
									if (feeAmountTransaction != null && feeAmountTransaction.TransactionAmount != 0.0m)
										this.OnTransactionProccesed(new TransactionProcessedEA(account, feeAmountTransaction), null);
								}
							}
						}
					}
				}
				// Read from the response itself, so a missing page or total_pages field fails here
				// instead of ending the loop.
				continue_process = jO["page"].Value<int>() < jO["total_pages"].Value<int>();
			} while (continue_process);
		}
		#region Parse Transaction
		/// <summary>
		/// Builds one TransactionBase from a transaction_details entry, or returns null for skipped
		/// statuses. transactionAmountImportKind is matched by prefix. importData is searched
		/// case-insensitively for "shipping_info" and "cart_info" to decide whether those sections
		/// are added to the description.
		/// </summary>
		private TransactionBase ParseTransaction(JObject jO, string transactionAmountImportKind, string importData) {
			TransactionBase result = null;
			try {
				// Operation status: denied (D) and pending (P) operations are skipped
				string maskOS = (jO["transaction_info"]["transaction_status"].Value<string>() ?? "");
				// Returns null before any other field is read, so denied and pending records never
				// reach the caller.
				if (maskOS == "D" || maskOS == "P")
					return null;
				// REF ID
				string maskRefId = (jO["transaction_info"]["transaction_id"].Value<string>() ?? "");
				// Transaction Date
				DateTime transDate = jO["transaction_info"]["transaction_initiation_date"].Value<DateTime>().Date;
				// Settlement Date
				DateTime settDate = jO["transaction_info"]["transaction_updated_date"].Value<DateTime>().Date;
				// PPE
				string maskPPE = (jO["transaction_info"]["transaction_event_code"].Value<string>() ?? "");
				// The looked-up event description becomes the transaction type text. FeeAmount
				// mode later replaces it with "FEE".
				string maskPPEdesc = "";
				if (_dict_transaction_event_codes.ContainsKey(maskPPE))
					maskPPEdesc = _dict_transaction_event_codes[maskPPE];
				// Gross Amount
				decimal maskGrossAmount = jO["transaction_info"]["transaction_amount"]["value"].Value<decimal>();
				string maskCurrency = jO["transaction_info"]["transaction_amount"]["currency_code"].Value<string>().ToUpper();
				// Fee Amount
				decimal maskFeeAmount = 0.0m;
				// fee_amount is optional. When it is absent, the fee is zero and the net amount
				// equals the gross amount.
				if (jO["transaction_info"]["fee_amount"] != null)
					maskFeeAmount = jO["transaction_info"]["fee_amount"]["value"].Value<decimal>();
				// Net Amount
				decimal grossAmount = maskGrossAmount;
				// The fee is added rather than subtracted, which gives a net amount when the fee
				// comes signed negative. For example, gross 100.00 with fee -3.20 gives net 96.80.
				decimal netAmount = maskGrossAmount + maskFeeAmount;
				decimal transactionAmount = maskGrossAmount;
				// A prefix match, so "NetAmount,FeeAmount" still selects the net amount. Any
				// unrecognised or empty kind falls through to the gross amount set just above.
				if (transactionAmountImportKind.StartsWith("GrossAmount")) {
					transactionAmount = grossAmount;
				} else if (transactionAmountImportKind.StartsWith("NetAmount")) {
					transactionAmount = netAmount;
				} else if (transactionAmountImportKind.StartsWith("FeeAmount")) {
					maskPPEdesc = "FEE";
					transactionAmount = maskFeeAmount;
				}
				// Ending Balance
				decimal maskEndingBalance = 0.0m;
				// ending_balance is optional and defaults to zero when the record has none.
				if (jO["transaction_info"]["ending_balance"] != null)
					maskEndingBalance = jO["transaction_info"]["ending_balance"]["value"].Value<decimal>();
				// Payer
				string contractor = "";
				string payerName = "";
				string payerEmail = "";
				if (jO["payer_info"] != null) {
					if (jO["payer_info"]["payer_name"] != null) {
						// A payer name is built only when both given_name and surname are present.
						// An alternate_full_name that differs from it is appended on a new line.
						// For example, "Ann" and "Lee" with alternate "Ann Lee" stays "Ann Lee".
						if (jO["payer_info"]["payer_name"]["given_name"] != null && jO["payer_info"]["payer_name"]["surname"] != null)
							payerName = (jO["payer_info"]["payer_name"]["given_name"].Value<string>() + " " + jO["payer_info"]["payer_name"]["surname"].Value<string>()).Trim();
						if (jO["payer_info"]["payer_name"]["alternate_full_name"] != null) {
							string alternateFullName = jO["payer_info"]["payer_name"]["alternate_full_name"].Value<string>();
							if (payerName != alternateFullName)
								payerName = payerName + Environment.NewLine + alternateFullName;
						}
						// The payer name is the default contractor. A shipping section, when
						// imported, replaces it below.
						contractor = payerName;
					}
					if (jO["payer_info"]["email_address"] != null)
						payerEmail = jO["payer_info"]["email_address"].Value<string>() ?? "";
				}
				// Shipping
				string shippingName = "";
				string shippingAddress = "";
				// When shipping is imported and present, the contractor becomes the shipping name
				// even when that name is missing, which leaves it empty.
				if (importData.ToLower().Contains("shipping_info") && jO["shipping_info"] != null) {
					if (jO["shipping_info"]["name"] != null)
						shippingName = jO["shipping_info"]["name"].Value<string>();
					contractor = shippingName;
					if (jO["shipping_info"]["address"] != null) {
						// Each address part is prefixed with a line break. The leading break is
						// removed when the description is trimmed.
						if (jO["shipping_info"]["address"]["line1"] != null)
							shippingAddress = shippingAddress + Environment.NewLine + jO["shipping_info"]["address"]["line1"].Value<string>();
						if (jO["shipping_info"]["address"]["line2"] != null)
							shippingAddress = shippingAddress + Environment.NewLine + jO["shipping_info"]["address"]["line2"].Value<string>();
						if (jO["shipping_info"]["address"]["postal_code"] != null && jO["shipping_info"]["address"]["city"] != null)
							shippingAddress = shippingAddress + Environment.NewLine + (jO["shipping_info"]["address"]["postal_code"].Value<string>() + " " + jO["shipping_info"]["address"]["city"].Value<string>()).Trim();
					}
				}
				// Cart
				string cartItems = "";
				// Each cart item becomes its name and invoice number joined by a space. Items are
				// separated by commas, and empty items are dropped.
				if (importData.ToLower().Contains("cart_info") && jO["cart_info"] != null && jO["cart_info"]["item_details"] != null) {
					foreach (JObject item in jO["cart_info"]["item_details"].Value<JArray>()) {
						string itemText = "";
						if (item["item_name"] != null)
							itemText += item["item_name"].Value<string>();
						if (item["invoice_number"] != null)
							itemText = itemText + " " + item["invoice_number"].Value<string>();
						itemText = itemText.Trim();
						if (!string.IsNullOrEmpty(itemText))
							cartItems = cartItems + itemText + ",";
					}
					// Removes the comma left after the last item.
					cartItems = cartItems.TrimEnd(',');
				}
				// Title
				string title = "";
				string subject = "";
				if (jO["transaction_info"]["transaction_subject"] != null)
					subject = jO["transaction_info"]["transaction_subject"].Value<string>() ?? "";
				string invoiceId = "";
				if (jO["transaction_info"]["invoice_id"] != null)
					invoiceId = jO["transaction_info"]["invoice_id"].Value<string>() ?? "";
				string customField = "";
				if (jO["transaction_info"]["custom_field"] != null)
					customField = jO["transaction_info"]["custom_field"].Value<string>() ?? "";
				string note = "";
				if (jO["transaction_info"]["transaction_note"] != null)
					note = jO["transaction_info"]["transaction_note"].Value<string>() ?? "";
				// Subject, invoice ID and custom field are joined with single spaces and only the
				// outer spaces are trimmed. For example, "A", "" and "C" give "A  C".
				title = (subject + " " + invoiceId + " " + customField).Trim();
				// Description
				string description = "";
				// The description is assembled in a fixed order: payer, shipping name, address,
				// email, then the amounts line, the reference, the title, the note and the cart.
				// Each part goes on its own line.
				if (!string.IsNullOrEmpty(payerName))
					description += payerName;
				if (!string.IsNullOrEmpty(shippingName))
					description = description + Environment.NewLine + shippingName.Trim();
				if (!string.IsNullOrEmpty(shippingAddress))
					description = description + Environment.NewLine + shippingAddress.Trim();
				if (!string.IsNullOrEmpty(payerEmail))
					description = description + Environment.NewLine + payerEmail.Trim();
				// Writes gross, fee and net separated by pipes, for example "100.00|-3.20|96.80".
				// The default decimal formatting of the current culture is used.
				description = string.Concat(description, Environment.NewLine, grossAmount, "|", maskFeeAmount, "|", netAmount);
				description = description + Environment.NewLine + "REF: " + maskRefId;
				if (!string.IsNullOrEmpty(title))
					description = description + Environment.NewLine + title;
				if (!string.IsNullOrEmpty(note))
					description = description + Environment.NewLine + note;
				if (!string.IsNullOrEmpty(cartItems))
					description = description + Environment.NewLine + cartItems;
				// Removes the leading line break that appears when no payer name was found.
				description = description.Trim();
				// The contractor and the title are also stored in their own fields, besides
				// appearing in the description.
				result = new TransactionBase(maskRefId, transDate, settDate, transactionAmount, maskEndingBalance, maskPPEdesc, description, contractor, title, "");
			} catch (Exception ex) {
				// Any missing field or type conversion failure in the record is reported together
				// with the full JSON of the record. The result is still null at that point.
				ThrowException("Błąd parsowania operacji: " + ex.Message + "\r\nDane:\r\n" + jO.ToString());
			}
			return result;
		}
		#endregion
		#endregion
		#endregion
	}
	#endregion
}
