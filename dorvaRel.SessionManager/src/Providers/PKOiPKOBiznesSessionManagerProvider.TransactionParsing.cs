/*
 * Turns one JSON row of a transaction listing into a TransactionBase. ParseTransaction reads the
 * row's "cells" array by position: cell 0 holds the order and execution dates, cell 1 the
 * operation details (id, beneficiary, title, invoice and VAT, obligation, card data), cell 2 the
 * type code, and cell 3 the amount and ending balance. The payment text is passed through
 * _titlesMap and then _automaticTitles, and the type code through _transactionTypes. Each lookup
 * returns its input unchanged when no key matches exactly. The three tables are static, so all
 * instances share them.
 */
using dorvaRel.Base;
using System;
using System.Collections;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Linq;
using IAccount;
using ITransaction;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.Crypto;

namespace dorvaRel.SessionManager.Providers
{
    public partial class PKOiPKOBiznesSessionManagerProvider : PKOiPKOBiznesSessionManager, ISessionManagerAccounts, ISessionManager
    {
        /// <summary>
        /// Keys are whole strings matched exactly; a replacement applies only when the entire text
        /// equals a key.
        /// </summary>
        private static Hashtable _titlesMap = new Hashtable();        
        private static Hashtable _automaticTitles = new Hashtable();        
        private static Hashtable _transactionTypes = new Hashtable();

        /// <summary>
        /// Any exception from a missing or mistyped token is caught and passed to ThrowException
        /// along with the full row JSON; if that call returns, the method returns null.
        /// </summary>
        private TransactionBase ParseTransaction(JObject jOT)
        {
            TransactionBase transaction = null;

            try
            {
                // .Date drops the time of day, so the order and posting dates carry only the
                // calendar day.
                DateTime orderDate = jOT["cells"].Value<JArray>()[0]["value"].Value<JObject>()["order_date"].Value<DateTime>().Date;
                DateTime postingDate = jOT["cells"].Value<JArray>()[0]["value"].Value<JObject>()["exec_date"].Value<DateTime>().Date;
                // A missing operation_id yields an empty transaction number rather than an
                // exception.
                string transactionNumber = jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["operation_id"]?.Value<string>() ?? "";

                string senderReceiverName = "";
                // Only the key's presence is checked; a JSON null value gives a null string, which
                // the ?? turns into an empty name.
                if (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["beneficiary_address"] != null)
                {
                    senderReceiverName = (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["beneficiary_address"].Value<string>() ?? "").Trim();
                }
                // Carriage returns are removed before newlines become spaces, so a "\r\n" pair
                // collapses to a single space.
                senderReceiverName = senderReceiverName.Replace("\r", "").Replace("\n", " ");

                string accountNumber = "";
                // The Type check is needed because beneficiary_account_number can be present as an
                // explicit null, and indexing ["number"] on it would fail.
                if (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["beneficiary_account_number"] != null && jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["beneficiary_account_number"].Type != JTokenType.Null)
                {
                    accountNumber = (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["beneficiary_account_number"]["number"].Value<string>() ?? "").Trim();
                }

                string paymentDetails = "";
                string title = "";
                if (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["title"] != null)
                {
                    // The title is either an object, where "text" is preferred over "code", or a
                    // plain string value.
                    if (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["title"].Type == JTokenType.Object)
                    {
                        if (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["title"].Value<JObject>()["text"] != null)
                        {
                            title = jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["title"].Value<JObject>()["text"].Value<string>().Trim();
                        }
                        else if (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["title"].Value<JObject>()["code"] != null)
                        {
                            title = jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["title"].Value<JObject>()["code"].Value<string>().Trim();
                        }
                    }
                    else
                    {
                        title = jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["title"].Value<string>().Trim();
                    }
                }
                paymentDetails = title;

                string beneficiaryId = "";
                if (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["beneficiary_id"] != null)
                {
                    beneficiaryId = (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["beneficiary_id"].Value<string>() ?? "").Trim();
                    // The beneficiary id is appended only when the title does not already contain
                    // it; an empty id is always "contained", so nothing is added in that case.
                    if (!paymentDetails.Contains(beneficiaryId))
                    {
                        paymentDetails += " " + beneficiaryId;
                    }
                }

                string invoiceNumber = "";
                if (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["invoice_number"] != null)
                {
                    invoiceNumber = (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["invoice_number"].Value<string>() ?? "").Trim();
                }

                decimal vatAmount = 0.0m;
                if (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["vat_money"] != null &&
                    jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["vat_money"].Type == JTokenType.Object)
                {
                    // The value is rendered and parsed with the same nfUS format, so the decimal
                    // separator matches on both sides.
                    vatAmount = decimal.Parse(((JValue)jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["vat_money"]["amount"]).ToString(SessionManagerBase.nfUS), SessionManagerBase.nfUS);
                }

                // With an invoice number, the text built so far is replaced by a structured form,
                // e.g. beneficiary id 123, invoice F1, title Rent gives
                // "/VAT/<vat>/IDC/123/INV/F1/TXT/Rent", with the VAT formatted by nfPL.
                if (!string.IsNullOrEmpty(invoiceNumber))
                {
                    paymentDetails = "/VAT/" + vatAmount.ToString(SessionManagerBase.nfPL) + "/IDC/" + beneficiaryId + "/INV/" + invoiceNumber + "/TXT/" + title;
                    paymentDetails = paymentDetails.Trim();
                }

                // The obligation id is appended after any invoice formatting, and again only if it
                // is not already present in the text.
                if (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["obligation_id"] != null)
                {
                    string obligationId = jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["obligation_id"]?.Value<string>() ?? "";
                    if (!paymentDetails.Contains(obligationId))
                    {
                        paymentDetails = paymentDetails + " " + obligationId;
                    }
                }

                // The card location's address serves only as a fallback name when no beneficiary
                // address was found.
                if (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["paycard_location"] != null)
                {
                    JObject paycard_location = jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["paycard_location"].Value<JObject>();

                    if (string.IsNullOrEmpty(senderReceiverName) && paycard_location["address"] != null)
                    {
                        senderReceiverName = paycard_location["address"].Value<string>() ?? "";
                    }
                }

                // The masked card number likewise fills the account number only when no
                // beneficiary account was read.
                if (jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["paycard_card_number_masked"] != null)
                {
                    string cardNumberMasked = jOT["cells"].Value<JArray>()[1]["value"].Value<JObject>()["paycard_card_number_masked"].Value<string>() ?? "";

                    if (string.IsNullOrEmpty(accountNumber) && !string.IsNullOrEmpty(cardNumberMasked))
                    {
                        accountNumber = cardNumberMasked;
                    }
                }

                // _titlesMap is applied first and _automaticTitles to its result; because both
                // match the whole string, text with an appended id or obligation no longer matches
                // a key for the bare title.
                paymentDetails = DecodeTransactionAutomaticTitle(
                         DecodeTransactionTitle(
                                paymentDetails.Replace("\r", "").Replace("\n", " ")
                            )
                      );

                // Cell 2's code is mapped to a display type, or kept as is when unknown; ?? keeps
                // a null key away from the Hashtable.
                string transactionType = DecodeTransactionType(jOT["cells"].Value<JArray>()[2]["value"].Value<JObject>()["code"].Value<string>() ?? "");

                decimal amount = 0.0m;
                // The amount is taken from value.money.amount when present, otherwise from
                // value.amount directly.
                if (jOT["cells"].Value<JArray>()[3]["value"].Value<JObject>()["money"] != null)
                {
                    amount = jOT["cells"].Value<JArray>()[3]["value"].Value<JObject>()["money"].Value<JObject>()["amount"].Value<decimal>();
                }
                else if (jOT["cells"].Value<JArray>()[3]["value"] != null)
                {
                    amount = jOT["cells"].Value<JArray>()[3]["value"].Value<JObject>()["amount"].Value<decimal>();
                }

                decimal balance = 0.0m;
                // The balance stays 0 when ending_balance is absent or its amount is null.
                if (jOT["cells"].Value<JArray>()[3]["value"].Value<JObject>()["ending_balance"] != null)
                {
                    decimal? endingBalance = jOT["cells"].Value<JArray>()[3]["value"].Value<JObject>()["ending_balance"].Value<JObject>()["amount"].Value<decimal?>();
                    balance = endingBalance != null ? endingBalance.Value : 0.0m;
                }

                // The notes join name, account and details on separate lines, skipping empty
                // parts. E.g. empty name, account "123", details "X" gives a leading newline that
                // the Trim below removes, leaving "123", a newline, then "X".
                string notesString = "";

                if (!string.IsNullOrEmpty(senderReceiverName))
                {
                    notesString += senderReceiverName;
                }

                if (!string.IsNullOrEmpty(accountNumber))
                {
                    notesString += Environment.NewLine + accountNumber;
                }

                if (!string.IsNullOrEmpty(paymentDetails))
                {
                    notesString += Environment.NewLine + paymentDetails;
                }

                notesString = notesString.Trim();

                transaction = new TransactionBase(transactionNumber, orderDate, postingDate, amount, balance, transactionType, notesString, senderReceiverName, paymentDetails, accountNumber);
            }
            catch (Exception e)
            {
                // The message includes the whole row JSON, so the failing input can be seen in
                // full.
                ThrowException("Błąd parsowania operacji: " + e.Message + "\r\nDane:\r\n" + jOT.ToString());
            }

            return transaction;
        }

        /// <summary>
        /// Returns the mapped value's ToString() for an exact key match, otherwise the code
        /// unchanged.
        /// </summary>
        private static string DecodeTransactionType(string transactionType)
        {
            if (_transactionTypes.ContainsKey(transactionType))
            {
                return _transactionTypes[transactionType].ToString();
            }

            return transactionType;
        }

        /// <summary>
        /// Same lookup pattern as DecodeTransactionType, applied to the already title-mapped
        /// payment text.
        /// </summary>
        private static string DecodeTransactionAutomaticTitle(string transactionTitle)
        {
            if (_automaticTitles.ContainsKey(transactionTitle))
            {
                return _automaticTitles[transactionTitle].ToString();
            }

            return transactionTitle;
        }

        /// <summary>
        /// The first of the two title lookups; its output feeds DecodeTransactionAutomaticTitle.
        /// </summary>
        private static string DecodeTransactionTitle(string transactionTitle)
        {
            if (_titlesMap.ContainsKey(transactionTitle))
            {
                return _titlesMap[transactionTitle].ToString();
            }

            return transactionTitle;
        }
    }
}
