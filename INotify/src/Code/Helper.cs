/*
 * Decides whether a transaction should be skipped by testing it against a list of ignore rules,
 * returning true at the first rule that matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ITransaction;
using INotify.Classes;

namespace INotify.Code
{
    public class Helper
    {
        public static bool CheckIfIgnoreTransaction(ITransaction.ITransaction t, List<IgnoredTransactionKeywords> ignoredTransactions)
        {
            // The description is trimmed and lowered once, and the keywords are lowered too, but
            // they match as substrings, so "pay" also matches "payment".
            var desc = t.TransactionDescription.Trim().ToLower();

            foreach (IgnoredTransactionKeywords transaction in ignoredTransactions)
            {
                bool transactionType = false;
                bool transactionDescription = false;
                if (!String.IsNullOrEmpty(transaction.TransactionType) && t.TransactionType.Trim().ToLower() == transaction.TransactionType.Trim().ToLower())
                {
                    transactionType = true;
                }

                if (!String.IsNullOrEmpty(transaction.TransactionDescription))
                {
                    // Every space-separated keyword must appear somewhere in the description, in
                    // any order; e.g. the rule "card fee" matches "fee for card".
                    if (transaction.TransactionDescription.ToLower().Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).All(k => desc.Contains(k)))
                    {
                        transactionDescription = true;
                    }
                }

                // A rule with both fields needs both to match, and a rule with one field needs
                // only that one; a rule with neither field set never matches.
                if ((!String.IsNullOrEmpty(transaction.TransactionType) && !String.IsNullOrEmpty(transaction.TransactionDescription)) && (transactionType && transactionDescription))
                {
                    return true;
                }

                if (!String.IsNullOrEmpty(transaction.TransactionType) && (transactionType) && String.IsNullOrEmpty(transaction.TransactionDescription))
                {
                    return true;
                }

                if (!String.IsNullOrEmpty(transaction.TransactionDescription) && (transactionDescription) && String.IsNullOrEmpty(transaction.TransactionType))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
