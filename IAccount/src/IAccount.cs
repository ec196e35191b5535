/*
 * Declares a fixed set of institution codes, a read-only account contract, and a base account
 * class whose state is set only through chained constructors. Callers read balances and names
 * through the interface, and UpdateTransaction is the single hook for applying a transaction,
 * which the base class leaves as a no-op. An extension method pulls a 26-digit number in
 * parentheses out of an account's name.
 */
using System;
using System.Text.RegularExpressions;
using ITransaction;

namespace IAccount
{
    /// <summary>
    /// Every member has an explicit value, so reordering or inserting members never changes an
    /// existing member's number. Casting an unlisted integer gives an unnamed value rather than an
    /// error.
    /// </summary>
    public enum BankInstitutions
    {
        /// <summary>
        /// Zero is what default(BankInstitutions) and an unset field of this type hold, so
        /// unassigned institutions read as biUnknown.
        /// </summary>
        biUnknown = 0,
        biInteligo = 4,
        biErsteBankOnline = 8,
        biVWBank = 15,
        bimBankVenezia = 24,
        biToyotaBank = 25,
        biVeloBank = 27,
        biPKOiPKO2 = 29,
        biPekaoBiznes24 = 30,
        biAliorBankBusinessPro = 32,
        biBNPParibasGOonlineBiznes = 33,
        biBNPParibasGOoptima = 34,
        biBankPocztowyPocztowy24 = 37,
        biKompaktFinanse = 39,
        biBOSiBOSS = 40,
        biAliorBankKantor = 41,
        biMillenet = 42,
        biINGMojeING = 44,
        biTPay = 48,
        biPrzelewy24 = 49,
        biPayUBiz = 51,
        biMillenetBiznes = 54,
        biDotPayFirmowe = 56,
        biVeloBankGB24 = 58,
        bimBankCompanyNet = 59,
        biCitiBankOnline = 64,
        biINGBusiness = 65,
        biPayPalNVPSOAPAPI = 67,
        biAliorBankAliorOnline = 68,
        biPKOiPKOBiznes2 = 69,
        biPlusBank = 70,
        biBankPocztowyNowyPocztowy24 = 71,
        biCashBill = 72,
        biNestBank = 73,
        biCA24eBank = 74,
        biFiobanka = 75,
        biBOSBank24 = 76,
        biBNPParibasGOonline = 77,
        biAllegroFinanseAPI = 78,
        biPekao24 = 79,
        biINGPay = 80,
        biPePOnline = 81,
        biBraintree = 82,
        biStripe = 83,
        biPayPalRESTAPI = 84,
        biErsteBankIBiznes24 = 85,
        biSGBBankSGB24 = 86,
        biAssecoEBP = 87,
        biSoftNeteBankNet = 88,
        biIBSeBankOnline = 89,
        biNovumInternetBanking = 90,
        biSantanderConsumerBank = 91,
        biRevolutBusinessAPI = 93,
        biWiseAPI = 94,
        biKlarnaAPI = 95,
        biBankNowyBankNOWY24 = 96,
        biRevolutMerchantAPI = 98,
        biAutopay = 99,
        biSoftNetECorpoNet = 100,
        biGoCardlessBankAccountDataAPI = 101,
        biInPostPayAPI = 102,
        biBankBPSOnline = 103,
        biErliAPI = 104,
        biUniCreditBank = 105,
        biAliorBankAliorBusiness = 106,
        biAutomatycznyImportPlikowy = 900,
    };

    /// <summary>
    /// Everything here is get-only, so the only member through which a caller can ask an account to
    /// change is UpdateTransaction.
    /// </summary>
    public interface IAccount
    {
        BankInstitutions BankInstitution { get; }
        int AccountId { get; }
        Int32? AccountProviderId { get; }
        string AccountNumber { get; }
        string AccountName { get; }
        decimal AccountBalance { get; }
        decimal AccountAvailableFunds { get; }
        decimal AccountPrevBalance { get; }
        decimal AccountPrevAvailableFunds { get; }
        string AccountCurrency { get; }
        string AccountFullName { get; }

        void UpdateTransaction(ITransaction.ITransaction t);
    }

    public class AccountBase : IAccount
    {
        private BankInstitutions _bankInstitution;
        private int? accountProviderId = null;
        /// <summary>
        /// No shown member assigns this or accountProviderId, so AccountBase reports -1 and null
        /// for them.
        /// </summary>
        private int accountId = -1;
        private string _accountNumber = string.Empty;
        private string _accountName = string.Empty;
        private decimal _accountBalance = 0.0m;
        private decimal _accountAvailableFunds = 0.0m;
        /// <summary>
        /// The previous balance and available funds are not assigned by any shown member either, so
        /// they read as zero.
        /// </summary>
        private decimal accountPrevBalance = 0.0m;
        private decimal accountPrevAvailableFunds = 0.0m;
        /// <summary>
        /// The two shorter constructors keep this default, and only the six-argument overload
        /// replaces it.
        /// </summary>
        private string _accountCurrency = "PLN";

        /// <summary>
        /// Strings are stored as given with no null check, so a null account number or name can
        /// reach AccountFullName and GetVirtualAccount.
        /// </summary>
        public AccountBase(BankInstitutions bankInstitution, string accountNumber, string accountName)
        {
            _bankInstitution = bankInstitution;
            _accountNumber = accountNumber;
            _accountName = accountName;
        }

        /// <summary>
        /// Each longer constructor chains to the shorter one first and then sets only its extra
        /// fields.
        /// </summary>
        public AccountBase(BankInstitutions bankInstitution, string accountNumber, string accountName, decimal accountBalance, decimal accountAvailableFunds) 
            : this(bankInstitution, accountNumber, accountName)
        {
            _accountBalance = accountBalance;
            _accountAvailableFunds = accountAvailableFunds;
        }

        public AccountBase(BankInstitutions bankInstitution, string accountNumber, string accountName, decimal accountBalance, decimal accountAvailableFunds, string accountCurrency) 
            : this(bankInstitution, accountNumber, accountName, accountBalance, accountAvailableFunds)
        {
            _accountCurrency = accountCurrency;
        }

        public BankInstitutions BankInstitution
        {
            get { return _bankInstitution; }
        }

        public int AccountId
        {
            get { return accountId; }
        }

        public Int32? AccountProviderId
        {
            get { return accountProviderId; }
        }

        public string AccountNumber
        {
            get { return _accountNumber; }
        }

        public string AccountName
        {
            get { return _accountName; }
        }

        public decimal AccountBalance
        {
            get { return _accountBalance; }
        }

        public decimal AccountAvailableFunds
        {
            get { return _accountAvailableFunds; }
        }

        public decimal AccountPrevBalance
        {
            get { return accountPrevBalance; }
        }

        public decimal AccountPrevAvailableFunds
        {
            get { return accountPrevAvailableFunds; }
        }

        public string AccountCurrency
        {
            get { return _accountCurrency; }
        }

        public string AccountFullName
        {
            // For name "Main" and number "123" this gives "Main(123)", and for an empty number it
            // gives "Main". A null number is not equal to string.Empty and concatenates as empty,
            // so it gives "Main()".
            get { return String.Format("{0}{1}", AccountName, AccountNumber != string.Empty ? "(" + AccountNumber + ")" : string.Empty); }
        }

        /// <summary>
        /// Derived classes override this to apply a transaction, and the base version ignores it.
        /// </summary>
        public virtual void UpdateTransaction(ITransaction.ITransaction t)
        {
            //empty
        }
    }

    public static class AccountExt
    {
        /// <summary>
        /// Finds the first parenthesised run of exactly 26 digits in AccountName. "Acct
        /// (12345678901234567890123456)" yields the 26 digits, while 25 or 27 digits in the
        /// parentheses fail to match. The pattern has no letters or dots, so the IgnoreCase and
        /// Singleline options do not change the result. Regex.Match throws ArgumentNullException if
        /// AccountName is null.
        /// </summary>
        public static string GetVirtualAccount(this IAccount account)
        {
            string virtualBankAccount = "";
            Match extractedData = Regex.Match(account.AccountName, @"\((?<VirtualAccount>\d{26})\)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // Without a match, the empty string set above is returned.
            if(extractedData.Success)
                {
                virtualBankAccount = extractedData.Groups["VirtualAccount"].Value;
            }
            return virtualBankAccount;
        }
    }
}
