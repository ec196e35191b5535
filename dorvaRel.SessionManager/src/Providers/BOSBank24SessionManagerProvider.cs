/*
 * Supplies the bank-specific parts of a session manager whose login, account and history flow come
 * from its base class: the base URL, UTF-8 decoding of responses and the mapping of one JSON
 * history entry to a TransactionBase. ParseTransaction signs the amount, shifts the epoch dates,
 * builds the counterparty text from the remitter or beneficiary lines and takes the title from the
 * description lines. Any failure is reported together with the raw entry and yields null.
 */
using System;
using System.Text;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using dorvaRel.Base;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using IAccount;
using ITransaction;

namespace dorvaRel.SessionManager.Providers
{
    public class BOSBank24SessionManagerProvider : AssecoEBPSessionManagerProvider, ISessionManager, ISessionManagerAccounts
    {
        public override string ProviderFriendlyName => "BOŚ Bank (BOŚBank24)";
        public override BankInstitutions BankInstitution => BankInstitutions.biBOSBank24;
        public override Encoding SessionManagerEncodingResponse { get { return Encoding.UTF8; } }

        protected override string GetBaseURL()
        {
            return "https://bosbank24.pl";
        }

        protected override ITransaction.TransactionBase ParseTransaction(JObject t)
        {
            try
            {
                // A DEBIT side sets isReceived and makes the amount negative, while any other side
                // keeps it positive. Example: DEBIT with 50.00 gives -50.00.
                bool isReceived = t["side"].ToString().ToUpper() == "DEBIT";
                string docNumber = t["referenceNumber"].ToString();
                decimal amount = t["amountInAccountCurrency"].Value<decimal>();
                if (isReceived) amount = -amount;
                decimal saldoPo = t["balanceAfterOperation"].Value<decimal>();
                string transType = t["transactionTypeDesc"].ToString();

                // Both timestamps go through GetEpochDate, then one day is added and the time is
                // dropped. transactionDate feeds dataKsiegowania and bookingDate feeds
                // dataOperacji.
                DateTime dataKsiegowania = GetEpochDate(t["transactionDate"].ToObject<long>()).AddDays(1).Date;
                DateTime dataOperacji = GetEpochDate(t["bookingDate"].ToObject<long>()).AddDays(1).Date;

                string accNoConneced = t["oppositeAccountNo"].ToString() ?? "";

                string cont = "";
                string accountOwner = "";
                string tytul = "";

                // Card charges skip the counterparty block, so cont and accountOwner stay empty
                // and the opposite account is not appended to cont.
                if (!transType.ToLower().Contains("obciążenie kartą"))
                {
                    // DEBIT entries read the beneficiary lines and all others read the remitter
                    // lines. The first line, if not blank, becomes the owner, and every non-blank
                    // line is added to cont with both real and literal /n breaks turned into line
                    // breaks.
                    if (isReceived)
                    {
                        JArray jsa = t["beneficiary"] as JArray;
                        if (jsa != null)
                        {
                            for (int i = 0; i <= jsa.Count - 1; i++)
                            {
                                JToken jt = jsa[i];
                                if (jt.ToString().Trim().Length > 0)
                                {
                                    if (i == 0) accountOwner = jt.ToString().Trim();
                                    cont += jt.ToString().Replace("\n", Environment.NewLine).Replace("/n", Environment.NewLine) + Environment.NewLine;
                                }
                            }
                        }
                    }
                    else
                    {
                        JArray jsa = t["remitter"] as JArray;
                        if (jsa!= null)
                        {
                            for (int i = 0; i <= jsa.Count - 1; i++)
                            {
                                JToken jt = jsa[i];
                                if (jt.ToString().Trim().Length > 0)
                                {
                                    if (i == 0) accountOwner = jt.ToString().Trim();
                                    cont += jt.ToString().Replace("\n", Environment.NewLine).Replace("/n", Environment.NewLine) + Environment.NewLine;
                                }
                            }
                        }
                    }
                    cont = cont.Trim();
                    if (accNoConneced.Length > 0) cont += Environment.NewLine + accNoConneced;
                }

                tytul = "";
                string tresc = "";
                // Non-null, non-blank description lines are joined by newlines. Only the text
                // after the first Treść: label is kept, and it becomes both the title and the last
                // part of cont.
                foreach (JToken jt in t["description"])
                {
                    if (jt.Type != JTokenType.Null)
                    {
                        string jValue = jt?.Value<string>() ?? "";
                        if (!string.IsNullOrEmpty(jValue.Trim()))
                        {
                            tresc = tresc + jt + Environment.NewLine;
                        }
                    }
                }

                tresc = tresc.Trim();
                if (tresc.Contains("Treść: ")) tresc = tresc.Substring(tresc.IndexOf("Treść: ") + "Treść: ".Length);
                if (tresc.Length > 0)
                {
                    tytul = tresc;
                    cont += Environment.NewLine + tresc;
                }

                cont = cont.Trim();

                // Dane VAT
                string invNo = "", nip = "";
                // Reads the invoice number, the tax identifier, the last description line and the
                // VAT amount; a null amountVat leaves the amount at 0.
                if (t["invoiceNumber"] != null)
                {
                    invNo = t["invoiceNumber"]?.Value<string>() ?? "";
                }
                if (t["taxIdentifier"] != null)
                {
                    nip = t["taxIdentifier"]?.Value<string>() ?? "";
                }
                string strAmountVAT = "";
                if (t["description"] != null)
                {
                    JToken d = t["description"].Value<JArray>()[t["description"].Value<JArray>().Count - 1];
                    if (d == null) strAmountVAT = "";
                    else strAmountVAT = d.Value<string>();
                }
                decimal amountVAT = 0;
                if (t["amountVat"] != null)
                {
                    if (t["amountVat"].Type != JTokenType.Null) amountVAT = t["amountVat"].Value<decimal>();
                }

                return new ITransaction.TransactionBase(docNumber, dataKsiegowania, dataOperacji, amount, saldoPo, transType, cont, accountOwner, tytul, accNoConneced);
            }
            catch (Exception ex)
            {
                // Failures are reported with the message and the raw entry, and null is returned
                // afterwards.
                ThrowException("Błąd przetwarzania operacji:\r\n" + ex.Message + "\r\nDane:\r\n" + t.ToString());
                return null;
            }
        }
    }
}
