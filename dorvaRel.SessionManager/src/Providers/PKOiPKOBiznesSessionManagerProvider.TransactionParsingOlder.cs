/*
 * Converts one JSON row of a transaction history table into a TransactionBase: cells[0] supplies
 * the dates, cells[1] the operation id, beneficiary, title, references and card data, cells[2] a
 * type code, and cells[3] the amount and ending balance. The title passes through two lookup
 * tables in turn and the type code through a third, and each lookup returns its input unchanged
 * when the key is absent. The three static Hashtables are only read here and are shared by every
 * instance. Any exception during parsing, including one from a table that is still null, is passed
 * to ThrowException together with the raw row text.
 */
using System;
using System.Collections;
using System.Linq;
using ISessionManager;
using Newtonsoft.Json.Linq;
using IAccount;
using ITransaction;

namespace dorvaRel.SessionManager.Providers
{
    public partial class PKOiPKOBiznesSessionManagerProvider: PKOiPKOBiznesSessionManager, dorvaRel.SessionManager.Interfaces.ISessionManagerAccounts, dorvaRel.SessionManager.Interfaces.ISessionManager
    {
        /// <summary>
        /// Keyed by the whole title after line breaks are removed; this is the first of the two
        /// title lookups.
        /// </summary>
        private static Hashtable _titlesMap;
        /// <summary>
        /// Applied to the output of _titlesMap, so its keys must match the text after that first
        /// mapping.
        /// </summary>
        private static Hashtable _automaticTitles;
        /// <summary>
        /// Maps the code from cells[2] to a type name; codes that are not in the table pass through
        /// unchanged.
        /// </summary>
        private static Hashtable _transactionTypes;

        /// <summary>
        /// Returns null only if ThrowException returns instead of throwing; the row must contain at
        /// least four cells.
        /// </summary>
        private TransactionBase ParseTransaction(JObject jOT)
        {
            TransactionBase tb = null;
            try
            {
                // .Date drops the time of day, so both dates keep only the calendar day.
                DateTime dtSettlementDate = jOT["cells"][0]["value"]["order_date"].Value<DateTime>().Date;
                DateTime dtPostingDate = jOT["cells"][0]["value"]["exec_date"].Value<DateTime>().Date;
                string transactionNumber = jOT["cells"][1]["value"]["operation_id"].Value<string>() ?? "";
                string accountNumber = "";
                string cardNumber = "";
                string senderReceiverName = "";
                if (jOT["cells"][1]["value"]["beneficiary_address"] != null)
                {
                    senderReceiverName = (jOT["cells"][1]["value"]["beneficiary_address"].Value<string>() ?? "").Trim();
                }
                // "\r" is removed before "\n" is replaced, so "A\r\nB" becomes "A B" with a single
                // space.
                senderReceiverName = senderReceiverName.Replace("\r", "").Replace("\n", " ");
                // Checks both for an absent key and for an explicit JSON null, because indexing
                // ["number"] on a null token would throw.
                if (jOT["cells"][1]["value"]["beneficiary_account_number"] != null && jOT["cells"][1]["value"]["beneficiary_account_number"].Type != JTokenType.Null)
                {
                    accountNumber = (jOT["cells"][1]["value"]["beneficiary_account_number"]["number"].Value<string>() ?? "").Trim();
                }
                string transactionTitle = "";
                // The title may be an object, where "text" is preferred over "code", or a plain
                // string.
                if ( jOT["cells"][1]["value"]["title"] != null )
                {
                    if (jOT["cells"][1]["value"]["title"].Type == JTokenType.Object)
                    {
                        if (jOT["cells"][1]["value"]["title"]["text"] != null)
                        {
                            transactionTitle = jOT["cells"][1]["value"]["title"]["text"].Value<string>().Trim();
                        }
                        else if (jOT["cells"][1]["value"]["title"]["code"] != null)
                        {
                            transactionTitle = jOT["cells"][1]["value"]["title"]["code"].Value<string>().Trim();
                        }
                    }
                    else
                    {
                        transactionTitle = jOT["cells"][1]["value"]["title"].Value<string>().Trim();
                    }
                }
                // A reference is appended after a space only if the title does not already contain
                // it. For example, title "Rent" with invoice "A7" becomes "Rent A7", while "FV A7"
                // stays unchanged. An empty reference is never appended, because Contains("") is
                // true.
                if (jOT["cells"][1]["value"]["invoice_number"] != null)
                {
                    string strReference = (jOT["cells"][1]["value"]["invoice_number"].Value<string>() ?? "").Trim();
                    if (!transactionTitle.Contains(strReference))
                    {
                        transactionTitle += " " + strReference;
                    }
                }
                // Unlike the other two references, this value is not trimmed before the check.
                if (jOT["cells"][1]["value"]["obligation_id"] != null)
                {
                    string strReference = jOT["cells"][1]["value"]["obligation_id"].Value<string>() ?? "";
                    if (!transactionTitle.Contains(strReference))
                    {
                        transactionTitle += " " + strReference;
                    }
                }
                if (jOT["cells"][1]["value"]["beneficiary_id"] != null)
                {
                    string strReference = (jOT["cells"][1]["value"]["beneficiary_id"].Value<string>() ?? "").Trim();
                    if (!transactionTitle.Contains(strReference))
                    {
                        transactionTitle += " " + strReference;
                    }
                }
                // The card location address is used only as a fallback when the beneficiary
                // address gave no name.
                if (jOT["cells"][1]["value"]["paycard_location"] != null)
                {
                    JObject oPayCardLocation = jOT["cells"][1]["value"]["paycard_location"].Value<JObject>();
                    if (string.IsNullOrEmpty(senderReceiverName))
                    {
                        if (oPayCardLocation["address"] != null)
                        {
                            senderReceiverName = oPayCardLocation["address"].Value<string>() ?? "";
                        }
                    }
                }
                if (jOT["cells"][1]["value"]["paycard_card_number_masked"] != null)
                {
                    string maskedCardNumber = jOT["cells"][1]["value"]["paycard_card_number_masked"].Value<string>() ?? "".Trim();
                    // cardNumber is still empty at this point, so any non-empty masked number is
                    // taken.
                    if (string.IsNullOrEmpty(cardNumber) && !string.IsNullOrEmpty(maskedCardNumber))
                    {
                        cardNumber = maskedCardNumber;
                    }                     
                }               
                // The order is fixed: line breaks are removed first, then _titlesMap is applied,
                // then _automaticTitles is applied to its result.
                transactionTitle = DecodeTransactionAutomaticTitle(DecodeTransactionTitle(transactionTitle.Replace("\r", "").Replace("\n"," ")));
                string transactionType = DecodeTransactionType(jOT["cells"][2]["value"]["code"].Value<string>() ?? "");
                decimal amount = 0.0M;
                // "money.amount" is preferred, and "amount" directly under the value is the
                // fallback.
                if (jOT["cells"][3]["value"]["money"] != null)
                {
                    amount = jOT["cells"][3]["value"]["money"]["amount"].Value<decimal>();
                }
                else if( jOT["cells"][3]["value"] != null)
                {
                    amount = jOT["cells"][3]["value"]["amount"].Value<decimal>();
                }
                decimal balance = 0.0M;
                // A missing balance or a null amount leaves the balance at 0.
                if (jOT["cells"][3]["value"]["ending_balance"] != null)
                {
                    decimal? decBalance = jOT["cells"][3]["value"]["ending_balance"]["amount"].Value<decimal?>();
                    balance = decBalance.HasValue ? decBalance.Value : 0.0M;
                }

                #region extra details
                // The name, card number and title are joined with newlines, and empty parts are
                // skipped. With no name, card "1234" and title "X", the text is "\n1234\nX", which
                // the final Trim turns into "1234\nX".
                string description = "";
                if (!String.IsNullOrEmpty(senderReceiverName))
                {
                    description += senderReceiverName;
                }
                if (!String.IsNullOrEmpty(cardNumber))
                {
                    description += Environment.NewLine + cardNumber;
                }
                if (!String.IsNullOrEmpty(transactionTitle))
                {
                    description += Environment.NewLine + transactionTitle;
                }
                description = description.Trim();
                #endregion

                tb =  new TransactionBase(transactionNumber, dtSettlementDate, dtPostingDate, amount, balance, transactionType, description, senderReceiverName, transactionTitle, cardNumber);
            }
            catch (Exception e)
            {
                // The message includes the whole JSON row, so the failing input can be seen in the
                // error.
                ThrowException("Błąd parsowania operacji: " + e.Message + "\r\nDane:\r\n" + jOT.ToString());
            }

            return tb;            
        }

        /// <summary>
        /// Returns the mapped value's ToString for a known code, otherwise the code itself.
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
        /// This is an exact whole-string match; a partial match leaves the title unchanged.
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
        /// This is an exact whole-string match; the result is then passed to
        /// DecodeTransactionAutomaticTitle.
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
