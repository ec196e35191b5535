/*
 * Two Asseco EBP providers, for Toyota Bank and Volkswagen Bank, that each set a name, an
 * institution, UTF-8 responses and a base URL, and each convert one operation JSON into a
 * TransactionBase. Both parsers negate debit amounts and shift the epoch dates by one day. Both
 * build the description from the beneficiary or remitter lines plus the opposite account number,
 * then append the text of the description array. The Toyota parser takes the type from
 * transactionTypeDesc and leaves out counterparty lines for card charges, while the VW parser
 * takes it from operationTypeName and always includes them.
 */
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace dorvaRel.SessionManager.Providers
{
    public class ToyotaBankSessionManagerProvider : AssecoEBPSessionManagerProvider, Interfaces.ISessionManager, Interfaces.ISessionManagerAccounts
    {
		public override string ProviderFriendlyName => "Toyota Bank";

		public override IAccount.BankInstitutions BankInstitution => IAccount.BankInstitutions.biToyotaBank;

		public override Encoding SessionManagerEncodingResponse => Encoding.UTF8;

        protected override String GetBaseURL() { return "https://konto.toyotabank.pl"; }
		

		/// <summary>
		/// Maps one Toyota Bank operation to a TransactionBase. side decides the sign: a DEBIT of
		/// 50.00 becomes -50.00, and any other side stays positive. On any failure the raw
		/// operation is included in the report and null is returned.
		/// </summary>
		protected override ITransaction.TransactionBase ParseTransaction(JObject t)
		{
			try
			{
				bool isDebit = t["side"].ToString().ToUpper() == "DEBIT";

				string id = t["referenceNumber"].ToString();
				decimal amount = t["amountInAccountCurrency"].Value<decimal>();
				if (isDebit)
				{
					amount = amount * (-1);
				}

				decimal balanceAfterTransaction = t["balanceAfterOperation"].Value<decimal>();

				string transactionTypeDescription = t["transactionTypeDesc"].ToString();

				long dateTransLng = t["transactionDate"].ToObject<long>();
				// The epoch value is converted, moved one day forward and cut to the date; the
				// booking date below is handled the same way.
				DateTime transactionDateTime = GetEpochDate(dateTransLng).AddDays(1).Date;

				long dateAcceptLng = t["bookingDate"].ToObject<long>();
				DateTime dateAccept = GetEpochDate(dateAcceptLng).AddDays(1).Date;

				string oppositeAccountNo = t["oppositeAccountNo"].ToString() ?? "";

				string osobanadawcy = "";

				string description = "";

				// Card charges get no counterparty lines and no account number, so their
				// description comes only from the description array.
				if (!transactionTypeDescription.ToLower().Contains("obciążenie kartą"))
				{
					if (isDebit)
					{
						// For debits the counterparty is the beneficiary, and for credits the
						// remitter. Only element 0, when not blank, sets osobanadawcy. Every
						// non-blank element is added on its own line, with newline characters
						// normalised and the sequence /n also turned into a newline.
						JArray jArrayBeneficient = t["beneficiary"] as JArray;
						if (jArrayBeneficient != null)
						{
							for (int i = 0; i <= jArrayBeneficient.Count - 1; i++)
							{
								JToken line = jArrayBeneficient[i];
								if (line.ToString().Trim().Length > 0)
								{
									if (i == 0)
									{
										osobanadawcy = line.ToString().Trim();
									}

									description += line.ToString().Replace("\n", Environment.NewLine).Replace("/n", Environment.NewLine) + Environment.NewLine;
								}
							}
						}
					}
					else
					{
						JArray jArrayRemitter = t["remitter"] as JArray;
						if (jArrayRemitter != null)
						{
							for (int i = 0; i <= jArrayRemitter.Count - 1; i++)
							{
								JToken line = jArrayRemitter[i];
								if (line.ToString().Trim().Length > 0)
								{
									// Poniższa operacja: Uwaga: To nie jest tytułu wpłaty. To po prostu odbiorca.
									if (i == 0)
									{
										osobanadawcy = line.ToString().Trim();
									}

									description += line.ToString().Replace("\n", Environment.NewLine).Replace("/n", Environment.NewLine) + Environment.NewLine;
								}
							}
						}
					}
					description = description.Trim();

					// The opposite account number follows the counterparty lines on its own line.
					if (oppositeAccountNo.Length > 0)
					{
						description += Environment.NewLine + oppositeAccountNo;
					}
				}

				string buddyName = "";

				string tDetails = "";

				// JArray description - tam gdzie done jest potrzebne wiele informacji - tylko tyle są informacje
				foreach (JToken line in t["description"])
				{
					// Uwaga: JTokenType with (string)line are not the same.
					if (line.Type != JTokenType.Null)
					{
						string lineText = (line == null ? null : line.Value<string>()) ?? "";
						if (!string.IsNullOrEmpty(lineText.Trim()))
						{
							tDetails += line + Environment.NewLine;
						}
					}
				}

				tDetails = tDetails.Trim();
				// Only the text after the first 'Treść: ' is kept, so 'Nr 5 Treść: Rent' becomes
				// 'Rent'. The result serves both as buddyName and as the last part of the
				// description.
				if (tDetails.Contains("Treść: "))
				{
					tDetails = tDetails.Substring(tDetails.IndexOf("Treść: ") + "Treść: ".Length);
				}

				if (tDetails.Length > 0)
				{
					buddyName = tDetails;
					description += Environment.NewLine + tDetails;
				}

				description = description.Trim();

				// Arguments in order: id, transaction date, booking date, signed amount, balance
				// after the operation, type text, description, counterparty, detail text and
				// opposite account.
				return new ITransaction.TransactionBase(id, transactionDateTime, dateAccept, amount, balanceAfterTransaction, transactionTypeDescription, description, osobanadawcy, buddyName, oppositeAccountNo);
			}
			catch (Exception ex)
			{
				ThrowException("Błąd przetwarzania operacji:\r\n" + ex.Message + "\r\nDane:\r\n" + t.ToString());
				return null;
			}
		}
	}

	/// <summary>
	/// Applies the same mapping as the Toyota provider to the VW e-direct service. The type is
	/// taken from operationTypeName, and counterparty lines are included for every operation.
	/// </summary>
	public class VWBankSessionManagerProvider : AssecoEBPSessionManagerProvider, Interfaces.ISessionManager, Interfaces.ISessionManagerAccounts
	{
		public override string ProviderFriendlyName => "Volkswagen Bank (e-direct)";

		public override IAccount.BankInstitutions BankInstitution => IAccount.BankInstitutions.biVWBank;

		public override Encoding SessionManagerEncodingResponse => Encoding.UTF8;

		protected override String GetBaseURL() { return "https://online.vwfs.pl"; }


		/// <summary>
		/// Parses one VW operation. The sign, dates, counterparty lines, opposite account and
		/// 'Treść: ' extraction follow the Toyota parser step by step, and a failure is reported
		/// and returns null.
		/// </summary>
		protected override ITransaction.TransactionBase ParseTransaction(JObject t)
		{
			try
			{
				bool isDebit = t["side"].ToString().ToUpper() == "DEBIT";

				string id = t["referenceNumber"].ToString();
				decimal amount = t["amountInAccountCurrency"].Value<decimal>();
				if (isDebit)
				{
					amount = amount * (-1);
				}

				decimal balanceAfterTransaction = t["balanceAfterOperation"].Value<decimal>();

				string transactionTypeDescription = t["operationTypeName"].ToString();

				long dateTransLng = t["transactionDate"].ToObject<long>();
				DateTime transactionDateTime = GetEpochDate(dateTransLng).AddDays(1).Date;

				long dateAcceptLng = t["bookingDate"].ToObject<long>();
				DateTime dateAccept = GetEpochDate(dateAcceptLng).AddDays(1).Date;

				string oppositeAccountNo = t["oppositeAccountNo"].ToString() ?? "";

				string osobanadawcy = "";

				string description = "";
				// There is no card-charge exception here, so debits always use beneficiary lines
				// and credits always use remitter lines.
				if (isDebit)
				{
					JArray jArrayBeneficient = t["beneficiary"] as JArray;
					if (jArrayBeneficient != null)
					{
						for (int i = 0; i <= jArrayBeneficient.Count - 1; i++)
						{
							JToken line = jArrayBeneficient[i];
							if (line.ToString().Trim().Length > 0)
							{
								if (i == 0)
								{
									osobanadawcy = line.ToString().Trim();
								}

								description += line.ToString().Replace("\n", Environment.NewLine).Replace("/n", Environment.NewLine) + Environment.NewLine;
							}
						}
					}
				}
				else
				{
					JArray jArrayRemitter = t["remitter"] as JArray;
					if (jArrayRemitter != null)
					{
						for (int i = 0; i <= jArrayRemitter.Count - 1; i++)
						{
							JToken line = jArrayRemitter[i];
							if (line.ToString().Trim().Length > 0)
							{
								// Poniższa operacja: Uwaga: To nie jest tytułu wpłaty. To po prostu odbiorca.
								if(i == 0)
								{
									osobanadawcy = line.ToString().Trim();
								}

								description += line.ToString().Replace("\n", Environment.NewLine).Replace("/n", Environment.NewLine) + Environment.NewLine;
							}
						}
					}
				}

				description = description.Trim();

				if (oppositeAccountNo.Length > 0)
				{
					description += Environment.NewLine + oppositeAccountNo;
				}

				string buddyName = "";

				string tDetails = "";

				// JArray description - tam gdzie done jest potrzebne wiele informacji - tylko tyle są informacje
				foreach (JToken line in t["description"])
				{
					// Uwaga: JTokenType with (string)line are not the same.
					if (line.Type != JTokenType.Null)
					{
						string lineText = (line == null ? null : line.Value<string>()) ?? "";
						if (!string.IsNullOrEmpty(lineText.Trim()))
						{
							tDetails += line + Environment.NewLine;
						}
					}
				}

				tDetails = tDetails.Trim();
				if (tDetails.Contains("Treść: "))
				{
					tDetails = tDetails.Substring(tDetails.IndexOf("Treść: ") + "Treść: ".Length);
				}

				if (tDetails.Length > 0)
				{
					buddyName = tDetails;
					description += Environment.NewLine + tDetails;
				}

				description = description.Trim();

				string tFakturaNr = "";
				decimal tVat = 0;

				// invoiceNumber is read only when the key is present, and a JSON null becomes an
				// empty string.
				if (t["invoiceNumber"] != null)
				{
					var tInvoiceNumber = t["invoiceNumber"];
					string tInvoiceNumberVal = (tInvoiceNumber == null ? null : tInvoiceNumber.Value<string>()) ?? "";
					tFakturaNr = tInvoiceNumberVal;
				}

				if (t["taxIdentifier"]!=null)
				{
					var taxIdentifier = t["taxIdentifier"];
					string taxIdentifierText = (taxIdentifier == null ? null : taxIdentifier.Value<string>()) ?? "";
				}

				// amountVat is read only when it is present and not JSON null; otherwise tVat
				// stays 0.
				if ((t["amountVat"]!=null) && (t["amountVat"].Type != JTokenType.Null))
				{
					tVat = t["amountVat"].Value<decimal>();
				}

				return new ITransaction.TransactionBase(id, transactionDateTime, dateAccept, amount, balanceAfterTransaction, transactionTypeDescription, description, osobanadawcy, buddyName, oppositeAccountNo);
			}
			catch (Exception ex)
			{				
				ThrowException("Błąd przetwarzania operacji:\r\n" + ex.Message + "\r\nDane:\r\n" + t.ToString());
				return null;
			}
		}
	}
}
