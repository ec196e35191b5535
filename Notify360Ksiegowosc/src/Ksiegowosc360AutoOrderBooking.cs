/*
 * Connects the invoice-booking framework to an accounting service's web API. GetOrders pulls
 * unpaid sales and purchase invoices for the configured booking period and turns each one into an
 * Order. UpdateReceivedPaymentData later posts a matched bank payment back against one of those
 * invoices. Each endpoint URL is built from _APIUrl, and the overridden CreateRequest appends an
 * ApiId, a local timestamp and an HMAC-SHA256 signature keyed with _APIKey. The "SIHId:" or
 * "PIHId:" prefix stored in OrderItem links each order back to the endpoint used for its payment.
 */
using IAutoOrderBooking;
using IAutoOrderBooking.Interface;
using ITransaction;

using Newtonsoft.Json.Linq;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace dorvaRel
{
	public class Ksiegowosc360AutoOrderBooking : AutoOrderBookingWeb
	{
		private const int RESULT_LIMIT = 20;

		public override string BookingSystem
		{
			get { return "360ksiegowosc.pl"; }
		}

		private static string GetTimestamp()
		{
			// Uses the local clock, not UTC, to the second. CreateRequest signs and sends this
			// same string, so the two always match.
			return DateTime.Now.ToString("yyyyMMddHHmmss");
		}

		/// <summary>
		/// Both strings are encoded as ASCII, so any character outside that range becomes '?'
		/// before hashing. Returns lowercase hex, two characters per byte.
		/// </summary>
		private static string HmacSha256Digest(string message, string secret)
		{
			ASCIIEncoding encoding = new ASCIIEncoding();

			byte[] keyBytes = encoding.GetBytes(secret);

			byte[] messageBytes = encoding.GetBytes(message);

			HMACSHA256 cryptographer = new HMACSHA256(keyBytes);

			byte[] bytes = cryptographer.ComputeHash(messageBytes);

			return BitConverter.ToString(bytes).Replace("-", "").ToLower();
		}

		/// <summary>
		/// Signs APIID, timestamp and payload joined with no separators, keyed with APIKey. The hex
		/// digest is turned back into bytes, so the result is the Base64 of the raw 32-byte HMAC.
		/// </summary>
		private string GetSignature(string timestamp, string payload)
		{
			return HexString2B64String(HmacSha256Digest(this._APIID + timestamp + payload, this._APIKey));
		}

		private static string HexString2B64String(string input)
		{
			return Convert.ToBase64String(HexStringToHex(input));
		}

		/// <summary>
		/// Reads pairs of hex digits: "0aff" gives {0x0A, 0xFF}, which Base64 encodes as "Cv8=". An
		/// odd trailing digit is dropped by the integer halving, and a non-hex pair throws
		/// FormatException.
		/// </summary>
		private static byte[] HexStringToHex(string inputHex)
		{
			var len = inputHex.Length / 2;
			var bytes = new byte[len];
			for (int i = 0; i < len; i++)
			{
				bytes[i] = Convert.ToByte(inputHex.Substring(i * 2, 2), 16);
			}
			return bytes;
		}

		protected override HttpWebRequest CreateRequest(string url, string payload)
		{
			string timestamp = GetTimestamp();
			string signature = GetSignature(timestamp, payload);

			// Uses "&" when the URL already carries a query, such as the Param4Net one added by
			// DoGET, and "?" otherwise. The signature is escaped because Base64 output can contain
			// '+', '/' and '='.
			var req = base.CreateRequest($"{url}{(url.Contains("?") ? "&" : "?")}ApiId={this._APIID}&timestamp={timestamp}&signature={Uri.EscapeDataString(signature)}", payload);

			return req;
		}

		/// <summary>
		/// Responses arrive as a JSON value wrapped in a string. The outer double quotes are
		/// stripped and each \" becomes ", so a quoted [{\"a\":1}] turns into [{"a":1}]. Other
		/// escape sequences are left unchanged.
		/// </summary>
		private string ResponseString(string responseString)
		{
			responseString = responseString.Trim(new char[] { '\"' });
			responseString = responseString.Replace("\\\"", "\"");

			return responseString;
		}

		protected override string DoGET(string url, string payload, out string movedTo)
		{
			// The out parameter must be assigned on every path; only the empty-payload branch lets
			// the base class set it.
			movedTo = "";

			if (string.IsNullOrEmpty(payload))
			{
				return base.DoGET(url, payload, out movedTo);
			}

			// A non-empty payload travels in the Param4Net query parameter instead of a request
			// body, and the response is unwrapped before it is returned.
			string payloadUrl = $"{url}?Param4Net={payload}";
			string resultStr = DoGET(payloadUrl);
			resultStr = ResponseString(resultStr);

			return resultStr;
		}

		public override bool TestConnectivity()
		{
			string resultStr = "";

			{
				// This request sits outside the try block, so a network or HTTP failure propagates
				// to the caller. Only a response that fails to parse is reported by message box.
				resultStr = DoGET(_APIUrl.TrimEnd('/') + "/getaccounts");
				resultStr = ResponseString(resultStr);

				// Returns true only when the account list parses as a JSON array with at least one
				// entry; an empty array falls through to false.
				try
				{
					// /getaccounts
					if (JArray.Parse(resultStr).Count() > 0)
					{
						return true;
					}
				}
				catch (Exception e)
				{
					Logger.MsgBox("Wystąpił błąd: " + e.Message);
				}
			}

			return false;
		}

		/// <summary>
		/// Sales invoices are fetched and mapped first, then purchase invoices, into one list. An
		/// exception while mapping any single record is rethrown with that record's raw JSON and
		/// aborts the whole call, so no partial list is returned. Fetch or parse errors from the J*
		/// helpers propagate unchanged.
		/// </summary>
		public override List<Order> GetOrders()
		{
			List<Order> orders = new List<Order>();

			{
				JArray salesInvoices = JGetSalesInvoices();
				Logger.LogMsg(string.Format("Pobieranie faktur sprzedaży z okresu {0} dni: {1}", BookingRules.BookingPeriodInDays, salesInvoices.Count), false);

				if (salesInvoices.Count > 0)
				{
					List<Order> lst = new List<Order>();

					foreach (JToken o in salesInvoices)
					{
						try
						{
							// Skips any record with PaidAmount above zero, so partially paid
							// invoices are excluded too. A missing PaidAmount throws and is
							// reported by the catch below.
							if (o["PaidAmount"].Value<decimal>() > 0)
							{
								continue;
							}

							// DocumentDate is used only when the JSON reader produced a Date
							// token; a missing field, an unparsed string or any other type falls
							// back to today. Customer and CustomerLastname both get the full
							// customer name. The "SIHId:" prefix tells UpdateReceivedPaymentData
							// to use the sales-payment endpoint.
							var toAdd = new Order()
							{
								Id = o["InvoiceNo"].Value<string>() ?? "",
								CreateDate = o["DocumentDate"] != null && o["DocumentDate"].Type != JTokenType.String ? (o["DocumentDate"].Type == JTokenType.Date ? o["DocumentDate"].Value<DateTime>() : DateTime.Today) : DateTime.Today,
								Customer = o["CustomerName"].Value<string>() ?? "",
								CustomerLastname = o["CustomerName"].Value<string>() ?? "",
								OrderNumber = o["InvoiceNo"].Value<string>() ?? "",
								OrderInvoiceNumber = o["InvoiceNo"].Value<string>() ?? "",
								OrderValue = o["TotalSum"].Value<decimal>(),
								OrderItem = "SIHId:" + o["SIHId"].Value<string>(),
								PayOnDelivery = false,
							};
							// Keeps only invoice numbers that pass the check against the
							// configured AllowedOrderNumberPrefixes.
							if (CheckIfAllowedOrderNumberPrefix(toAdd.OrderNumber, BookingRules.AllowedOrderNumberPrefixes))
							{
								lst.Add(toAdd);
							}
						}
						catch (Exception e)
						{
							throw new Exception("Wystąpił błąd podczas pobierania faktur sprzedaży: " + e.Message + ".\r\nDane:\r\n" + o.ToString(Newtonsoft.Json.Formatting.None));
						}
					}

					orders.AddRange(lst);
				}
			}

			{
				JArray purchaseInvoices = JGetPurchaseInvoices();
				Logger.LogMsg(string.Format("Pobieranie faktur zakupu z okresu {0} dni: {1}", BookingRules.BookingPeriodInDays, purchaseInvoices.Count), false);

				if (purchaseInvoices.Count > 0)
				{
					List<Order> lst = new List<Order>();

					foreach (JToken o in purchaseInvoices)
					{
						try
						{
							if (o["PaidAmount"].Value<decimal>() > 0)
							{
								continue;
							}

							// Same mapping as for sales invoices, but reads BillNo and VendorName,
							// and the "PIHId:" prefix marks the order for the purchase-payment
							// endpoint.
							var toAdd = new Order()
							{
								Id = o["BillNo"].Value<string>() ?? "",
								CreateDate = o["DocumentDate"] != null && o["DocumentDate"].Type != JTokenType.String ? (o["DocumentDate"].Type == JTokenType.Date ? o["DocumentDate"].Value<DateTime>() : DateTime.Today) : DateTime.Today,
								Customer = o["VendorName"].Value<string>() ?? "",
								CustomerLastname = o["VendorName"].Value<string>() ?? "",
								OrderNumber = o["BillNo"].Value<string>() ?? "",
								OrderInvoiceNumber = o["BillNo"].Value<string>() ?? "",
								OrderValue = o["TotalSum"].Value<decimal>(),
								OrderItem = "PIHId:" + o["PIHId"].Value<string>(),
								PayOnDelivery = false,
							};
							if (CheckIfAllowedOrderNumberPrefix(toAdd.OrderNumber, BookingRules.AllowedOrderNumberPrefixes))
							{
								lst.Add(toAdd);
							}
						}
						catch (Exception e)
						{
							throw new Exception("Wystąpił błąd podczas pobierania faktur zakupowych: " + e.Message + ".\r\nDane:\r\n" + o.ToString(Newtonsoft.Json.Formatting.None));
						}
					}

					orders.AddRange(lst);
				}
			}

			Logger.LogMsg(string.Format("Lista faktur sprzedaży / zakupu z okresu {0} dni: {1} pozycji.", BookingRules.BookingPeriodInDays, orders.Count), false);

			// Runs once over the merged list, after both prefix filters.
			foreach (Order o in orders)
			{
				AutoOrderBooking.FixCustomerLastname(o);
			}

			return orders;
		}

		private JArray JGetSalesInvoices()
		{
			string resultStr = "";

			// With BookingPeriodInDays = 30, the window runs from the date 30 days before today
			// through today. Both dates use yyyyMMdd with invariant culture, so the digits don't
			// depend on locale.
			string periodStart = DateTime.Today.AddDays(-BookingRules.BookingPeriodInDays).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
			string periodEnd = DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture);

			var json = new JObject();
			json["PeriodStart"] = periodStart;
			json["PeriodEnd"] = periodEnd;
			// Asks the API for unpaid invoices only; GetOrders still filters on PaidAmount
			// afterwards.
			json["UnPaid"] = true;

			resultStr = DoGET(_APIUrl.TrimEnd('/') + "/getinvoices", json.ToString(Newtonsoft.Json.Formatting.None));
			resultStr = ResponseString(resultStr);

			// Throws if the unwrapped response is not a JSON array, for example an error object.
			return JArray.Parse(resultStr);
		}

		private JArray JGetPurchaseInvoices()
		{
			string resultStr = "";

			string periodStart = DateTime.Today.AddDays(-BookingRules.BookingPeriodInDays).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
			string periodEnd = DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture);

			var json = new JObject();
			json["PeriodStart"] = periodStart;
			json["PeriodEnd"] = periodEnd;
			json["UnPaid"] = true;

			// Same request as JGetSalesInvoices, sent to the purchase endpoint.
			resultStr = DoGET(_APIUrl.TrimEnd('/') + "/getpurchorders", json.ToString(Newtonsoft.Json.Formatting.None));
			resultStr = ResponseString(resultStr);

			return JArray.Parse(resultStr);
		}

		private bool JAddSalesInvoicePayment(IOrder order, ITransaction.ITransaction transaction, decimal amount)
		{
			//{
			//	"IBAN": "",
			//  "CustomerName": "",
			//	"InvoiceNo": "",
			//	"RefNo": "",
			//	"Amount": 0.00
			//}

			var payment = JObject.Parse("{\"IBAN\":\"\", \"CustomerName\":\"\", \"InvoiceNo\":\"\", \"RefNo\":\"\", \"Amount\":0.00}");

			// IBAN is the bank account this notifier watches, not the customer's account.
			payment["IBAN"] = this.Account.AccountNumber;
			payment["CustomerName"] = order.Customer;
			payment["InvoiceNo"] = order.OrderNumber;
			payment["RefNo"] = transaction.TransactionPaymentDetails;
			// Uses the absolute value, so an outgoing transfer of -150.00 is still reported as
			// 150.00.
			payment["Amount"] = Math.Abs(amount);

			string json = payment.ToString(Newtonsoft.Json.Formatting.None);
			string resultStr = "";

			resultStr = DoPOST(_APIUrl.TrimEnd('/') + "/sendpayment", json);
			resultStr = ResponseString(resultStr);

			// Success is judged only by the literal "InvoiceId" key appearing in the response
			// text; any other body, including an error message, yields false.
			if (!resultStr.Contains("\"InvoiceId\""))
			{
				return false;
			}

			return true;
		}

		private bool JAddPurschaseInvoicePayment(IOrder order, ITransaction.ITransaction transaction, decimal amount)
		{
			//{
			//	"IBAN": "",
			//  "VendorName": "",
			//  "BillNo": "",
			//	"RefNo": "",
			//	"Amount": 0.00
			//}

			var payment = JObject.Parse("{\"IBAN\":\"\", \"VendorName\":\"\", \"BillNo\":\"\", \"RefNo\":\"\", \"Amount\":0.00}");

			payment["IBAN"] = this.Account.AccountNumber;
			payment["VendorName"] = order.Customer;
			payment["BillNo"] = order.OrderNumber;
			payment["RefNo"] = transaction.TransactionPaymentDetails;
			payment["Amount"] = Math.Abs(amount);

			string json = payment.ToString(Newtonsoft.Json.Formatting.None);
			string resultStr = "";

			// Purchase payments use this separate endpoint with VendorName/BillNo keys; success is
			// checked the same way.
			resultStr = DoPOST(_APIUrl.TrimEnd('/') + "/sendPaymentV", json);
			resultStr = ResponseString(resultStr);

			if (!resultStr.Contains("\"InvoiceId\""))
			{
				return false;
			}

			return true;
		}

		public override bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
		{
			bool result = false;

			// Dispatches on the prefix GetOrders stored in OrderItem. An order with neither prefix
			// sends nothing and returns false.
			if (order.OrderItem.StartsWith("SIHId"))
			{
				result = JAddSalesInvoicePayment(order, transaction, amount);
			}
			else if (order.OrderItem.StartsWith("PIHId"))
			{
				result = JAddPurschaseInvoicePayment(order, transaction, amount);
			}

			return result;
		}

		public override void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
		{
		}

		public override void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
		{
		}
	}
}
