/*
 * Turns MT940 statement files into a flat list of transactions served one at a time. Prepare
 * parses a file or a string with Mt940Parser, using the format, culture, params and encoding
 * supplied by subclasses. It then flattens the statements, which optionally filters them by
 * account, translates each entry, computes running balances and appends the results.
 * GetNextTransaction then walks that list with a cursor and skips entries that UseImportParams
 * rejects. Prepare must run before GetNextTransaction or AllStatementsBelongToAccountNumber.
 */
using ITransaction;
using Raptorious.SharpMt940Lib;
using Raptorious.SharpMt940Lib.Mt940Format;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace dorvaRel.Imports
{
    public class ImportMT940Base : ImportBase, IFileImporter
    {
        /// <summary>
        /// This stays null until Prepare succeeds. FlattenBankStatments reverses it in place when
        /// StatementsInDESCOrder is set.
        /// </summary>
        protected CustomerStatementMessage[] _parsedStatements = null;
        /// <summary>
        /// This cursor into _transactions is advanced only by GetNextTransaction.
        /// </summary>
        private int _index = 0;
        /// <summary>
        /// Filled by FlattenBankStatments, statement by statement, in processing order.
        /// </summary>
        protected List<ITransaction.TransactionBase> _transactions = new List<ITransaction.TransactionBase>();

        public ImportMT940Base() : base()
        {
            Encoding = Encoding.UTF8;
            StatementsInDESCOrder = false;
            NewestTransactionsOnTop = false;

            // Prepends a description of the "-TylkoZRachunku" parameter to the existing Info text.
            // That parameter triggers the account filter in FlattenBankStatments.
            Info = "Parametry importu:\r\n-TylkoZRachunku - w przypadku, gdy plik MT940 zawiera wyciągi z kilku różnych rachunków, operacje dotyczące innych niż zdefiniowany numer rachunku zostaną zignorowane\r\n" + Environment.NewLine + Info;
        }

        public override String TemplateDescription
        {
            get
            {
                return "MT940";
            }
        }

        public virtual bool StatementsInDESCOrder { get; set; }
        /// <summary>
        /// This flag is not set in this constructor, so it is false unless a subclass or caller
        /// sets it. When it is false, TransactionBalance stays 0.
        /// </summary>
        public virtual bool CalculateTransactionsBalances { get; set; }
        public virtual CultureInfo CultureInfo { get; set; }
        public virtual GenericFormat GenericFormat { get; set; }
        public virtual MT940Params MT940Params { get; set; }

        public virtual void Prepare(String fileName)
        {
            try
            {
                // Any parse or flatten failure is rethrown as a plain Exception whose message
                // carries the importer name and template. Only the original message is kept.
                var parsedStatements = Mt940Parser.Parse(this.GenericFormat, fileName, this.CultureInfo, this.MT940Params, this.Encoding);
                this._parsedStatements = new CustomerStatementMessage[parsedStatements.Count];
                parsedStatements.CopyTo(this._parsedStatements, 0);
                this.ProcessBankStatments();
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("{0} ({1}) - Błąd podczas wczytywania pliku MT940: {2}", this.ImporterName, this.TemplateDescription, e.Message));
            }

        }
        public virtual void Prepare(string content, Encoding enc)
        {
            // A non-null enc replaces the importer's Encoding for later calls as well.
            if (enc != null)
            {
                this.Encoding = enc;
            }
            try
            {

                // The string is encoded to bytes and read back with the same encoding, so
                // Mt940Parser can take a stream. A null content is parsed as an empty string.
                using (StreamReader sr = new StreamReader(new MemoryStream(this.Encoding.GetBytes(content ?? "")), this.Encoding)) {
                    var parsedStatements = Mt940Parser.Parse(this.GenericFormat, sr, this.CultureInfo, this.MT940Params);
                    this._parsedStatements = new CustomerStatementMessage[parsedStatements.Count];
                    parsedStatements.CopyTo(this._parsedStatements, 0);
                    this.ProcessBankStatments();
                }
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("{0} ({1}) - Błąd podczas wczytywania pliku MT940: {2}", this.ImporterName, this.TemplateDescription, e.Message));
            }

        }

        /// <summary>
        /// Returns the next transaction that UseImportParams accepts. Rejected entries are skipped
        /// without returning. The method returns null when the list is exhausted or a null entry is
        /// reached, and a null entry also ends the loop early.
        /// </summary>
        public virtual ITransaction.ITransaction GetNextTransaction()
        {
            ITransaction.ITransaction t = null;
            do
            {
                if (_index >= _transactions.Count)
                    return null;

                t = _transactions[_index++];

                if (t == null)
                    return null;

                if (UseImportParams(t) == false)
                    continue;

                break;
            } while (true);

            return t;
        }
        /// <summary>
        /// Builds a TransactionBase from one parsed entry. The reference is the trimmed
        /// Details.RefNumber, or t.Reference if that is blank. The description joins the name, the
        /// first non-blank of AccountVirtual, Account and Account2 (with spaces removed), and the
        /// detail description, one per line. If all of these are blank, it uses the transaction
        /// type, then the raw t.Description. The amount is positive for credits and negated
        /// otherwise. The balance starts at 0 and is filled by SetTransactionsBalancesOnStatement
        /// if enabled.
        /// </summary>
        protected virtual ITransaction.TransactionBase TranslateTransaction(CustomerStatementMessage csm, Transaction t)
        {
            String referenceNumber = "";

            if (String.IsNullOrWhiteSpace(t.Details.RefNumber) == false)
                referenceNumber = t.Details.RefNumber.Trim();
            else
                referenceNumber = t.Reference;

            var transactionType = t.Details.TransactionType.Trim();
            
            var transactionPartnerName = "";
            var transactionPartnerAccountNo = "";
            var transactionPaymentDetails = "";

            var transactionDescription = "";

            if (String.IsNullOrWhiteSpace(t.Details.Name) == false) { 
                transactionPartnerName = t.Details.Name.Trim();
                transactionDescription = transactionPartnerName;
            }

            if (String.IsNullOrWhiteSpace(t.Details.AccountVirtual) == false) { 
                transactionPartnerAccountNo = t.Details.AccountVirtual.Replace(" ", String.Empty).Trim();
                transactionDescription += Environment.NewLine + transactionPartnerAccountNo;
            }
            else if (String.IsNullOrWhiteSpace(t.Details.Account) == false) { 
                transactionPartnerAccountNo = t.Details.Account.Replace(" ", String.Empty).Trim();
                transactionDescription += Environment.NewLine + transactionPartnerAccountNo;
            }
            else if (String.IsNullOrWhiteSpace(t.Details.Account2) == false) { 
                transactionPartnerAccountNo = t.Details.Account2.Replace(" ", String.Empty).Trim();
                transactionDescription += Environment.NewLine + transactionPartnerAccountNo;
            }

            if (String.IsNullOrWhiteSpace(t.Details.Description) == false) { 
                transactionPaymentDetails = t.Details.Description.Trim();
                transactionDescription += Environment.NewLine + transactionPaymentDetails;
            }

            if (String.IsNullOrEmpty(transactionDescription))
            {
                if (String.IsNullOrEmpty(transactionType) == false)
                    transactionDescription = transactionType;
                else
                    transactionDescription = t.Description ?? "";
            }
            // Trimming drops the leading newline added when the name was blank. For example, only
            // account "PL 12 34" gives "\nPL1234" and then "PL1234".
            transactionDescription = transactionDescription.Trim();

            DateTime transactionDate = t.ValueDate;
            // With no entry date, the posting date equals the value date.
            DateTime transactionPostingDate = t.EntryDate ?? t.ValueDate;

            // This handles year rollover. Take a value date of 30 December and an entry date read
            // as 2 January of the same year. The entry date is earlier and the months differ, so a
            // year is added, giving 2 January of the next year.
            if (transactionPostingDate < t.ValueDate) {
                if (t.ValueDate.Month == 12 && t.ValueDate.Month != transactionPostingDate.Month) { 
                    transactionPostingDate = transactionPostingDate.AddYears(1);
                }
            }

            return new TransactionBase(
                    referenceNumber,
                    transactionDate, 
                    transactionPostingDate,
                    t.DebitCredit == DebitCredit.Credit ? t.Amount.Value : decimal.MinusOne * t.Amount.Value,
                    0.0M,
                    transactionType,
                    transactionDescription,
                    transactionPartnerName,
                    transactionPaymentDetails,
                    transactionPartnerAccountNo
                );
        }
        /// <summary>
        /// This is an override point. By default it only flattens the statements.
        /// </summary>
        protected virtual void ProcessBankStatments()
        {
            this.FlattenBankStatments();
        }
        /// <summary>
        /// Returns true for an empty statement set. Matching is by substring, so a partial number
        /// can match. _parsedStatements must be set by Prepare first.
        /// </summary>
        public virtual bool AllStatementsBelongToAccountNumber(String accountNumber)
        {
            for(int i = 0; i < _parsedStatements.Length; i++)
            {
                CustomerStatementMessage csm = _parsedStatements[i];
                if (csm.Account == null || csm.Account.Contains(accountNumber) == false)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Statements are handled in order, after the optional reversal for descending files. Each
        /// one is translated, ordered for balancing, given running balances, returned to output
        /// order and appended to _transactions.
        /// </summary>
        protected virtual void FlattenBankStatments()
        {
            if (this.StatementsInDESCOrder)
                Array.Reverse(_parsedStatements);

            for (int i = 0; i < _parsedStatements.Length; i++)
            {
                CustomerStatementMessage csm = _parsedStatements[i];

                // The flag is found by a case-insensitive substring search of ImportParams. When
                // it is present, a statement without an account aborts the import, and statements
                // whose account does not contain AccountNumber are skipped.
                if (this.ImportParams.ToLower().Contains("-" + "TylkoZRachunku".ToLower()))
                {
                    if (csm.Account == null)
                        throw new Exception("Nie można określić numeru rachunku na wyciągu MT940.");
                    if (csm.Account.Contains(this.AccountNumber) == false)
                        continue;
                }

                List<TransactionBase> transactionsOnStatement = new List<TransactionBase>();

                foreach (Transaction bt in csm.Transactions)
                {
                    var t = TranslateTransaction(csm, bt);
                    transactionsOnStatement.Add(t);
                }                

                SortTransactionsOnStatementPreBalance(transactionsOnStatement);

                // Balances are only computed for statements with at least one transaction. A
                // missing opening balance stops the whole flatten.
                if (this.CalculateTransactionsBalances && csm.Transactions.Count > 0)
                {
                    if (csm.OpeningBalance == null)
                        throw new Exception("Błąd: nie można odczytać salda początkowego wyciągu.");
                    
                    decimal openingBalance = csm.OpeningBalance.Balance.Value;

                    // A debit opening balance is made negative. For example, debit 100 followed by
                    // amounts +50 and -30 gives running balances -50 and -80.
                    if (csm.OpeningBalance.DebitCredit == DebitCredit.Debit && openingBalance > 0)
                        openingBalance = decimal.MinusOne * openingBalance;

                    SetTransactionsBalancesOnStatement(transactionsOnStatement, openingBalance);
                }

                SortTransactionsOnStatementPostBalance(transactionsOnStatement);

                _transactions.AddRange(transactionsOnStatement);
            }
        }
        /// <summary>
        /// Both sort hooks reverse when NewestTransactionsOnTop is set. The first reversal puts the
        /// entries oldest first for balancing, and the second restores the file order.
        /// </summary>
        protected virtual void SortTransactionsOnStatementPreBalance(List<TransactionBase> transactionsOnStatement)
        {
            if (this.NewestTransactionsOnTop)
                transactionsOnStatement.Reverse();
        }
        protected virtual void SortTransactionsOnStatementPostBalance(List<TransactionBase> transactionsOnStatement)
        {
            if (this.NewestTransactionsOnTop)
                transactionsOnStatement.Reverse();
        }
        /// <summary>
        /// Adds each amount to the running total in list order and stores the total as that
        /// transaction's balance, so the list must already be oldest first.
        /// </summary>
        protected virtual void SetTransactionsBalancesOnStatement(List<TransactionBase> transactionsOnStatement, decimal openingBalance)
        {
            decimal tranBalance = openingBalance;

            foreach(var tran in transactionsOnStatement)
            {
                tranBalance = tranBalance + tran.TransactionAmount;
                tran.TransactionBalance = tranBalance;
            }
        }

        /// <summary>
        /// These explicit interface members only forward to the AccountNumber and AccountCurrency
        /// held by ImportBase.
        /// </summary>
        string IFileImporter.AccountNumber
        {
            get
            {
                return base.AccountNumber;
            }
            set
            {
                base.AccountNumber = value;
            }
        }

        string IFileImporter.AccountCurrency
        {
            get
            {
                return base.AccountCurrency;
            }
            set
            {
                base.AccountCurrency = value;
            }
        }
    }
}
