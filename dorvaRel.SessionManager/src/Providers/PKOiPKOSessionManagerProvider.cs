/*
 * Connects to an online banking service through JSON POST requests, reusing the login handled by
 * the base session manager, to list accounts and import account history. The account-details call
 * downloads the init payload and either caches an account-number-to-tag map (tags-only mode) or
 * raises one AccountProcessed event per matching account. Both history paths look up that cached
 * tag, so a tags-only details call must come before any history request. History first runs a
 * strong-authentication flow when the start date is old enough, then pages through completed
 * operations and turns them into transactions, either from JSON items or from a downloaded XML
 * statement. The version 3 payloads carry a "<seq>" placeholder, which SetCustomPOSTHeaders
 * replaces with a per-instance increasing counter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using IAccount;
using ITransaction;
using dorvaRel.Imports;
using dorvaRel.Imports.Banks;
using dorvaRel.SessionManager.Events;
using dorvaRel.Base.Helpers;
using dorvaRel.SessionManager.Actions;

namespace dorvaRel.SessionManager.Providers
{
    /// <summary>
    /// Session provider that adds account listing and history import on top of the login logic
    /// inherited from PKOiPKOBiznesSessionManager. Instance state is the request counter and the
    /// account tag cache; the two translation tables are static and shared by every instance.
    /// </summary>
    public class PKOiPKOSessionManagerProvider : PKOiPKOBiznesSessionManager, dorvaRel.SessionManager.Interfaces.ISessionManagerAccounts, dorvaRel.SessionManager.Interfaces.ISessionManager
    {
        /// <summary>
        /// Serwis tego dostawcy (logowanie dziedziczone po menedżerze sesji serwisu pokrewnego).
        /// </summary>
        public override string ProviderFriendlyName => "PKO BP (iPKO)";
        /// <summary>
        /// Identifies which bank institution value is stamped on every AccountBase this provider
        /// creates in PerformGetAccountDetailsImplementation.
        /// </summary>
        public override BankInstitutions BankInstitution => BankInstitutions.biPKOiPKO2;

        /// <summary>
        /// Adres serwisu iPKO: Origin i Referer żądań XMLHttpRequest.
        /// </summary>
        protected const string ORIGIN = "https://www.ipko.pl";
        /// <summary>
        /// Numer kolejny żądania serwisu iPKO; każdy odczyt daje następny numer.
        /// </summary>
        private int _seqCounter = 0;
        /// <summary>
        /// The getter has a side effect: it pre-increments, so the first read returns 1, the next
        /// 2, and so on. Reading it only for logging or inspection would skip a number in the
        /// sequence sent to the server.
        /// </summary>
        private int _seq => ++_seqCounter;

        /// <summary>
        /// Wstawia numer kolejny żądania w miejsce "&lt;seq&gt;" treści wysyłanej do serwisu.
        /// </summary>
        protected override void SetCustomPOSTHeaders(HttpWebRequest req, ref string payload)
        {
            // The base handling runs first, so the placeholder is replaced in whatever payload the
            // base leaves behind.
            base.SetCustomPOSTHeaders(req, ref payload);
            // The counter only advances for payloads that contain the placeholder, so the
            // status-polling request, which has no "<seq>", does not use up a number.
            if (payload.Contains("<seq>"))
            {
                // _seq is read once, so every "<seq>" occurrence in one payload gets the same
                // number; for example, with the counter at 4 the payload is sent with "seq":"5".
                payload = payload.Replace("<seq>", _seq.ToString());
            }
        }

        /// <summary>
        /// Primary code-to-description table consulted first by DecodeTransactionType. For a key
        /// present in both tables, the text here wins.
        /// </summary>
        private static Hashtable _transactionTypes;
        /// <summary>
        /// Fallback table consulted only when the primary table has no entry. It holds codes found
        /// only here, such as hold, currency-exchange and order-status codes, plus "UNDEFINED".
        /// </summary>
        private static Hashtable _transactionTypesBis;
        /// <summary>
        /// Builds both tables once, before first use of the class. A duplicate key inside either
        /// initializer makes Hashtable.Add throw, which fails type initialization and makes the
        /// whole class unusable, so new keys must be unique within each table.
        /// </summary>
        static PKOiPKOSessionManagerProvider()
        {
            // Keys are matched exactly and case-sensitively. For example, "FOREIGN_TRANSFER"
            // decodes to "Przelew zagraniczny" from this table, even though the fallback table
            // maps the same code to a longer text.
            _transactionTypes = new Hashtable()
            {
                { "SPLIT_PAYMENT", "Split payment" },
                { "SPLIT_PAYMENT_TRANSFER", "Split payment" },
                { "STANDING_ORDER_CREATE", "Utworzenie zlecenia stałego" },
                { "STANDING_ORDER_MODIFY", "Modyfikacja zlecenia stałego" },
                { "TRANSFER_NORMAL", "Przelew z konta" },
                { "TRANSFER", "Przelew z konta" },
                { "CORRECTION", "Korekta" },
                { "INTEREST", "Naliczenie odsetek" },
                { "CORR_INTEREST", "Korekta odsetek" },
                { "FEE", "Opłata" },
                { "ACCOUNT_FEE", "Opłata za prowadzenie rachunku" },
                { "TRANSFER_OUT_URGENT", "Przelew pilny" },
                { "NEW_TRANSFER_ZUS", "Przelew do ZUS" },
                { "ZUS_TRANSFER", "Przelew do ZUS" },
                { "US_URGENT", "Przelew pilny do US" },
                { "US_TRANSFER", "Przelew podatkowy" },
                { "TAX", "Podatek od odsetek" },
                { "PAYMENT_BY_BILL", "Zlecenie zmienne" },
                { "PAYMENT_BY_BILL_OLD", "Płatność ustalona" },
                { "STANDING_ORDER", "Zlecenie stałe" },
                { "STANDING_ORDER_COMMISSION", "Prowizja za wykonanie zlecenia stałego" },
                { "TERMDEP_OPEN", "Otwarcie lokaty" },
                { "TERMDEP_PREMAT", "Zerwanie lokaty" },
                { "ALIMONY_HOLD", "Zaj.kom. Alimenty" },
                { "BAILIFF_TAKEOVER", "Przelew z konta - zajęcia egzekucyjne" },
                { "CASH_IN", "Wpłata gotówkowa w kasie" },
                { "CASH_IN_ATM", "Wpłata gotówki we wpłatomacie" },
                { "CASH_OUT", "Wypłata gotówkowa z kasy" },
                { "CASH_OUT_COMMISSION", "Prowizja za wpłatę gotówkową" },
                { "CASH_PAYMENT_CREDIT", "Wpłata" },
                { "CASH_PAYMENT_DEBIT", "Wypłata" },
                { "CREDIT_CARD_AUTO_REPAYMENT", "Autospłata karty kredytowej" },
                { "FOREIGN_TRANSFER", "Przelew zagraniczny" },
                { "FOREIGN_TRANSFER_HOLD", "Przelew zagraniczny" },
                { "FOREIGN_TRANSFER_IN", "Przelew zagraniczny" },
                { "INSURANCE", "Opłata składki ubezpieczeniowej" },
                { "INTERNAL", "Przelew wewnętrzny" },
                { "INTERNAL_BANK_HOLD", "Blokada Banku" },
                { "MANUAL_HOLD", "Blokada własna" },
                { "LOAN_COMMISSION", "Prowizja od udzielenia kredytu" },
                { "LOAN_PAYOFF", "Spłata kredytu" },
                { "LOAN_RENEW_COMMISSION", "Prowizja za odnowienie kredytu" },
                { "LOAN_TRANSFER_FROM", "Przelew środków z kredytu" },
                { "RISE_LOAN_COMMISSION", "Prowizja za podwyższenie kredytu" },
                { "UNUSED_LOAN_COMMISSION", "Prowizja od niewykorzystanego kredytu" },
                { "BROKER_TRANSFER", "Zakup na rachunku maklerskim" },
                { "CARD_ATM", "Wypłata z bankomatu" },
                { "CARD_ATM_OTHER", "Wypłata w obcym bankomacie" },
                { "CARD_ATM_OWN", "Wypłata w bankomacie PKO BP" },
                { "CARD_CALCULATE", "Rozliczenie karty" },
                { "CARD_CREDIT", "Uznanie karty" },
                { "CARD_DEBIT", "Obciążenie karty" },
                { "CARD_FEE", "Opłata za użytkowanie karty" },
                { "CARD_PAYMENT", "Płatność kartą" },
                { "CARD_PAYMENT_HOLD", "Blokada kartowa" },
                { "NEW_CARD_FEE", "Opłata za wydanie nowej karty" },
                { "VISA_CARD_FEE", "Opłata za kartę VISA" },
                { "CARDMONEY", "Przelew na kartę" },
                { "CARDMONEY_CANCEL", "Anulowanie przelewu na kartę" },
                { "CARD_PAYMENT_RETURN", "Zwrot płatności kartą" },
                { "CASH_ATM_OUT_RETURN", "Zwrot wypłaty w bankomacie" },
                { "CASH_OUT_POS", "Wypłata gotówki w POS" },
                { "CESSION_HOLD", "Blokada pod cesję" },
                { "CHEQUE_FEE", "Opłata za czeki" },
                { "CHEQUE_PAYMENT", "Płatność czekiem" },
                { "CHEQUE_POST_CASH_OUT", "Realizacja czeku na poczcie" },
                { "COMPLAIN_HOLD", "Blokada pod reklamacje" },
                { "CLIENT_DEATH_HOLD", "Klient zmarł" },
                { "COMMISSION", "Prowizja" },
                { "CONSOLIDATION_OPERATION", "Przekazanie środków zgodn. z umową" },
                { "CREDIT", "Uznanie" },
                { "CURRENCY_CASH_IN", "Wpłata waluty" },
                { "CURRENCY_CASH_OUT", "Wypłata waluty" },
                { "CURRENCY_CHEQUE_BUYING", "Skup czeku walutowego" },
                { "CURRENCY_CHEQUE_PURCHASE", "Sprzedaż czeków walutowych" },
                { "DEBIT", "Obciążenie" },
                { "DIRECT_DEBIT", "Polecenie Zapłaty" },
                { "DIRECT_DEBIT_REFUSE", "Odmowa realizacji polecenia zapłaty" },
                { "DIRECT_DEBIT_RETURN", "Odwołanie Polecenia Zapłaty" },
                { "HIGH_ORDER", "Zlecenie wysokokwotowe" },
                { "INCOME_TAX", "Zobowiązania Publiczno Prawne" },
                { "PAYCARD_TRANSFER", "Przelew z karty" },
                { "PAYCARD_TRANSFER_CANCEL", "Anulowanie przelewu z karty" },
                { "MOBILE_PAYMENT_POS_TX_CODE", "Zakup w terminalu - kod mobilny" },
                { "MOBILE_PAYMENT_POS_CHEQUE", "Zakup w terminalu - czek" },
                { "MOBILE_PAYMENT_POS_TX_CODE_CANCEL", "Anulowanie zakupu w terminalu - kod mobilny" },
                { "MOBILE_PAYMENT_POS_CHEQUE_CANCEL", "Anulowanie zakupu w terminalu - czek" },
                { "MOBILE_PAYMENT_POS_RETURN", "Zwrot w terminalu" },
                { "MOBILE_PAYMENT_POS_RETURN_CANCEL", "Anulowanie zwrotu w terminalu" },
                { "MOBILE_PAYMENT_ATM_TX_CODE", "Wypłata w bankomacie - kod mobilny" },
                { "MOBILE_PAYMENT_ATM_CHEQUE", "Wypłata w bankomacie - czek" },
                { "MOBILE_PAYMENT_ATM_TX_CODE_CANCEL", "Anulowanie wypłaty w bankomacie - kod mobilny" },
                { "MOBILE_PAYMENT_ATM_CHEQUE_CANCEL", "Anulowanie wypłaty w bankomacie - czek" },
                { "MOBILE_PAYMENT_POS_NO_CARD_TX_CODE", "Płatność web - kod mobilny" },
                { "MOBILE_PAYMENT_POS_NO_CARD_CHEQUE", "Płatność web - czek" },
                { "MOBILE_CONTACTLESS_PAYMENT", "Płatność zbliżeniowa telefonem" },
                { "MOBILE_CONTACTLESS_PAYMENT_RETURN", "Zwrot płatności zbliżeniowej telefonem" },
                { "MOBILE_PAYMENT_POS_NO_CARD_TX_CODE_CANCEL", "Anulowanie płatności web - kod mobilny" },
                { "MOBILE_PAYMENT_POS_NO_CARD_CHEQUE_CANCEL", "Anulowanie płatności web - czek" },
                { "MOBILE_PAYMENT_C2C_DEBIT", "Przelew na telefon wychodzący wew." },
                { "MOBILE_PAYMENT_C2C_CREDIT", "Przelew na telefon przychodz. wew." },
                { "MOBILE_PAYMENT_C2C_EXTERNAL_DEBIT", "Przelew na telefon wychodzący zew." },
                { "MOBILE_PAYMENT_C2C_EXTERNAL_CREDIT", "Przelew na telefon przychodz. zew." },
                { "MOBILE_PAYMENT_C2C_CANCEL_DEBIT", "Anulowanie przelewu wychodzącego na nr tel." },
                { "MOBILE_PAYMENT_C2C_CANCEL_CREDIT", "Anulowanie przelewu przychodzącego na nr tel." },
                { "MOBILE_CHEQUE_HOLD", "Blokada pod mobilny voucher" },
                { "MOBILE_DEBIT_ATM_HOLD", "Blokada pod wypłatę mobilną w ATM" },
                { "MOBILE_DEBIT_POS_HOLD", "Blokada pod mobilną płatność w POS" },
                { "MOBILE_DEBIT_WEB_HOLD", "Blokada pod mobilną płatność web" },
                { "NO_TYP", "Operacja na koncie" },
                { "PHONE_DISPOSAL", "Dyspozycja telefoniczna" },
                { "REMINDER_FEE", "Opłata za monit" },
                { "RESTRICT_ACCOUNT_HOLD", "Blokada pod zastrzeżenie konta" },
                { "STATEMENT_FEE", "Opłata za wyciąg" },
                { "TAX_RETURN", "Korekta podatku" },
                { "TRANSFER_BIK_HOLD", "Blokada pod płatności za raporty z BIK" },
                { "TRANSFER_CORRECTION", "Korekta transakcji" },
                { "TRANSFER_IN", "Przelew na konto" },
                { "TRANSFER_RETURN", "Zwrot przelewu" },
                { "TRANSFER_CREDIT", "Przelew na konto" },
                { "PRINT_BALANCE_FEE", "Opłata za wydruk potwierdzenia salda" },
                { "PRINT_STATEMENT_FEE", "Opłata za wydruk mini_wyciągu" },
                { "PRINT_BALANCE_FEE_RETURN", "Anulowanie opłaty za wydruk potwierdzenia salda" },
                { "PRINT_STATEMENT_FEE_RETURN", "Anulowanie opłaty za wydruk mini-wyciągu" },
                { "VISA_MONEYBACK", "Premia za zakup kartą" },
                { "WU_TRANSFER", "Przekaz Western Union" },
                { "KIR_INTERPAY", "Przelew Paybynet" },
                { "KIR_INTERPAY_COMMISSION", "Prowizja KIR" },
                { "KIR_INTERPAY_BLIK", "Przelew Paybynet BLIK" },
                { "RECHARGE_ELECTRICITY_DEBIT", "Doładowanie licznika energetycznego" },
                { "RECHARGE_ELECTRICITY_CREDIT", "Doładowanie licznika energetycznego - anulowanie" },
                { "TRANSFER_EXPRESS_ELIXIR", "Przelew natychmiastowy" },
                { "US_TRANSFER_EXPRESS_ELIXIR", "Przelew podatkowy natychmiastowy" },
                { "TRANSFER_EXPRESS_ELIXIR_IN", "Przelew Natychmiastowy na konto" },
                { "BLIK_CONTACTLESS_PAYMENT", "Płatność zbliżeniowa BLIKIEM" },
                { "CASH_IN_ATM_TX_CODE", "Wpłata BLIKIEM we wpłatomacie" },
                { "BLIK_CONTACTLESS_PAYMENT_FOREIGN", "Zagraniczna płatność zbliżeniowa BLIKIEM" },
                { "BLIK_CONTACTLESS_PAYMENT_RETURN", "Zwrot płatności zbliżeniowej BLIKIEM" },
                { "AUTOSAVER", "Zwrot płatności zbliżeniowej BLIKIEM" },
                { "BLIK_RECURRING_PAYMENT", "Płatność powtarzalna BLIKIEM" },
                { "BLIK_RECURRING_PAYMENT_CANCEL", "Anulowanie płatności powtarzalnej BLIKIEM" },
                { "BLIK_RECURRING_PAYMENT_RETURN", "Zwrot płatności powtarzalnej BLIKIEM" },
                { "BLIK_RECURRING_PAYMENT_RETURN_CANCEL", "Anulowanie zwrotu płatności powtarzalnej BLIKIEM" },
                { "BLIK_CONTACTLESS_PAYMENT_CANCEL", "Anulowanie płatności zbliżeniowej BLIKIEM" },
                { "BLIK_CONTACTLESS_PAYMENT_FOREIGN_CANCEL", "Anulowanie zagranicznej płatności zbliżeniowej BLIKIEM" },
                { "BLIK_CONTACTLESS_PAYMENT_FOREIGN_RETURN", "Zwrot zagranicznej płatności zbliżeniowej BLIKIEM" },
                { "BLIK_CONTACTLESS_PAYMENT_FOREIGN_RETURN_CANCEL", "Anulowanie zwrotu zagranicznej płatności zbliżeniowej BLIKIEM" },
                { "BLIK_CONTACTLESS_PAYMENT_RETURN_CANCEL", "Anulowanie zwrotu płatności zbliżeniowej BLIKIEM" },
                { "TRANSBORDER_TRANSFER", "Przelew zagraniczny i walutowy" }
            };


            // Reached only for codes missing from the primary table. For example, "HOLD_DEFAULT"
            // decodes to "Blokada środków" and "SODPOW_SETTLED" to "Zlecenie zrealizowane" from
            // here.
            _transactionTypesBis = new Hashtable()
            {
                { "ACCOUNT_FEE", "Opłata za prowadzenie rachunku" },
                { "ALIMONY_HOLD", "Zaj.kom. Alimenty" },
                { "AUTOSAVER", "Autooszczędzanie" },
                { "AUTOSAVER_TRANSFER", "Autooszczędzanie przelew" },
                { "AUTOSAVER_TRANSFER_CANCEL", "Autooszczędzanie przelew anulowany" },
                { "BAILIFF_TAKEOVER", "Przelew z konta - zajęcia egzekucyjne" },
                { "BLIK_CONTACTLESS_PAYMENT", "Płatność zbliżeniowa BLIKIEM" },
                { "BLIK_CONTACTLESS_PAYMENT_CANCEL", "Anulowanie płatności zbliżeniowej BLIKIEM" },
                { "BLIK_CONTACTLESS_PAYMENT_FOREIGN", "Zagraniczna płatność zbliżeniowa BLIKIEM" },
                { "BLIK_CONTACTLESS_PAYMENT_FOREIGN_CANCEL", "Anulowanie zagranicznej płatności zbliżeniowej BLIKIEM" },
                { "BLIK_CONTACTLESS_PAYMENT_FOREIGN_RETURN", "Zwrot zagranicznej płatności zbliżeniowej BLIKIEM" },
                { "BLIK_CONTACTLESS_PAYMENT_FOREIGN_RETURN_CANCEL", "Anulowanie zwrotu zagranicznej płatności zbliżeniowej BLIKIEM" },
                { "BLIK_CONTACTLESS_PAYMENT_RETURN", "Zwrot płatności zbliżeniowej BLIKIEM" },
                { "BLIK_CONTACTLESS_PAYMENT_RETURN_CANCEL", "Anulowanie zwrotu płatności zbliżeniowej BLIKIEM" },
                { "BLIK_RECURRING_PAYMENT", "Płatność powtarzalna BLIKIEM" },
                { "BLIK_RECURRING_PAYMENT_CANCEL", "Anulowanie płatności powtarzalnej BLIKIEM" },
                { "BLIK_RECURRING_PAYMENT_RETURN", "Zwrot płatności powtarzalnej BLIKIEM" },
                { "BLIK_RECURRING_PAYMENT_RETURN_CANCEL", "Anulowanie zwrotu płatności powtarzalnej BLIKIEM" },
                { "BROKER_TRANSFER", "Zakup na rachunku maklerskim" },
                { "CARDMONEY", "Przelew na kartę" },
                { "CARDMONEY_CANCEL", "Anulowanie przelewu na kartę" },
                { "CARD_ATM", "Wypłata z bankomatu" },
                { "CARD_ATM_OTHER", "Wypłata w obcym bankomacie" },
                { "CARD_ATM_OWN", "Wypłata w bankomacie PKO BP" },
                { "CARD_CALCULATE", "Rozliczenie karty" },
                { "CARD_CREDIT", "Uznanie karty" },
                { "CARD_DEBIT", "Obciążenie karty" },
                { "CARD_FEE", "Opłata za użytkowanie karty" },
                { "CARD_PAYMENT", "Płatność kartą" },
                { "CARD_PAYMENT_HOLD", "Blokada kartowa" },
                { "CARD_PAYMENT_RETURN", "Zwrot płatności kartą" },
                { "CASH_ATM_OUT_RETURN", "Zwrot wypłaty w bankomacie" },
                { "CASH_IN", "Wpłata gotówkowa w kasie" },
                { "CASH_IN_ATM", "Wpłata gotówki we wpłatomacie" },
                { "CASH_IN_ATM_TX_CODE", "Wpłata BLIKIEM we wpłatomacie" },
                { "CASH_IN_ATM_TX_CODE_CANCEL", "Anulowanie wpłaty BLIKIEM we wpłatomacie" },
                { "CASH_IN_ATM_TX_CODE_FEE", "Opłata za wpłatę BLIKIEM we wpłatomacie" },
                { "CASH_IN_ATM_TX_CODE_FEE_CANCEL", "Anulowanie opłaty za wpłatę BLIKIEM we wpłatomacie" },
                { "CASH_OUT", "Wypłata gotówkowa z kasy" },
                { "CASH_OUT_COMMISSION", "Prowizja za wpłatę gotówkową" },
                { "CASH_OUT_POS", "Wypłata gotówki w POS" },
                { "CASH_PAYMENT_CREDIT", "Wpłata" },
                { "CASH_PAYMENT_DEBIT", "Wypłata" },
                { "CESSION_HOLD", "Blokada pod cesję" },
                { "CHEQUE_FEE", "Opłata za czeki" },
                { "CHEQUE_PAYMENT", "Płatność czekiem" },
                { "CHEQUE_POST_CASH_OUT", "Realizacja czeku na poczcie" },
                { "CLIENT_DEATH_HOLD", "Klient zmarł" },
                { "COMMISSION", "Prowizja" },
                { "COMPLAIN_HOLD", "Blokada pod reklamacje" },
                { "CONSOLIDATION_OPERATION", "Przekazanie środków zgodn. z umową" },
                { "CORRECTION", "Korekta" },
                { "CORR_INTEREST", "Korekta odsetek" },
                { "CREDIT", "Uznanie" },
                { "CREDIT_CARD_AUTO_REPAYMENT", "Autospłata karty kredytowej" },
                { "CURRENCY_CASH_IN", "Wpłata waluty" },
                { "CURRENCY_CASH_OUT", "Wypłata waluty" },
                { "CURRENCY_CHEQUE_BUYING", "Skup czeku walutowego" },
                { "CURRENCY_CHEQUE_PURCHASE", "Sprzedaż czeków walutowych" },
                { "CURRENCY_EXCHANGE_CREDIT", "WYMIANA W KANTORZE - UZNANIE" },
                { "CURRENCY_EXCHANGE_DEBIT", "WYMIANA W KANTORZE - OBCIĄŻENIE" },
                { "DEBIT", "Obciążenie" },
                { "DIRECT_DEBIT", "Polecenie Zapłaty" },
                { "DIRECT_DEBIT_REFUSE", "Odmowa realizacji polecenia zapłaty" },
                { "DIRECT_DEBIT_RETURN", "Odwołanie Polecenia Zapłaty" },
                { "FEE", "Opłata" },
                { "FOREIGN_TRANSFER", "Przelew zagraniczny i walutowy" },
                { "FOREIGN_TRANSFER_HOLD", "Przelew zagraniczny i walutowy" },
                { "FOREIGN_TRANSFER_IN", "Przelew zagraniczny i walutowy" },
                { "HIGH_ORDER", "Zlecenie wysokokwotowe" },
                { "HOLD_CARD_ATM", "Wypłata z karty z bankomatu" },
                { "HOLD_CARD_OPERATION", "Blokada na poczet operacji kartowych" },
                { "HOLD_CARD_PAYMENT", "Płatność kartą" },
                { "HOLD_CASH_OUT_POS", "Wypłata z karty w POS" },
                { "HOLD_CHEQUE", "Blokada - czek" },
                { "HOLD_DEFAULT", "Blokada środków" },
                { "HOLD_IKO_WITHDRAWAL", "Blokada - wypłata IKO" },
                { "HOLD_PAYCARD_COMPLAINT", "Blokada - reklamacja kartowa" },
                { "HOLD_PAYMENT_WEB", "Blokada - płatność WEB" },
                { "HOLD_POS_PURCHASE", "Blokada - zakup w terminalu" },
                { "HOLD_TRANSFER_NORMAL", "Blokada pod przelew jednorazowy z datą przyszłą" },
                { "INCOME_TAX", "Zobowiązania Publiczno Prawne" },
                { "INSURANCE", "Opłata składki ubezpieczeniowej" },
                { "INTEREST", "Naliczenie odsetek" },
                { "INTERNAL", "Przelew wewnętrzny" },
                { "INTERNAL_BANK_HOLD", "Blokada Banku" },
                { "KIR_INTERPAY", "Przelew Paybynet" },
                { "KIR_INTERPAY_BLIK", "Przelew Paybynet BLIK" },
                { "KIR_INTERPAY_COMMISSION", "Prowizja KIR" },
                { "LOAN_COMMISSION", "Prowizja od udzielenia kredytu" },
                { "LOAN_PAYOFF", "Spłata kredytu" },
                { "LOAN_RENEW_COMMISSION", "Prowizja za odnowienie kredytu" },
                { "LOAN_TRANSFER_FROM", "Przelew środków z kredytu" },
                { "MANUAL_HOLD", "Blokada własna" },
                { "MOBILE_CHEQUE_HOLD", "Płatność czekiem BLIK" },
                { "MOBILE_CONTACTLESS_PAYMENT", "Płatność zbliżeniowa telefonem" },
                { "MOBILE_CONTACTLESS_PAYMENT_RETURN", "Zwrot płatności zbliżeniowej telefonem" },
                { "MOBILE_DEBIT_ATM_HOLD", "Wypłata BLIKIEM z bankomatu" },
                { "MOBILE_DEBIT_POS_HOLD", "Płatność kodem BLIK" },
                { "MOBILE_DEBIT_WEB_HOLD", "Płatność internetowa BLIKIEM" },
                { "MOBILE_PAYMENT_ATM_CHEQUE", "Wypłata czekiem BLIK z bankomatu" },
                { "MOBILE_PAYMENT_ATM_CHEQUE_CANCEL", "Anulowanie wypłaty czekiem BLIK z bankomatu" },
                { "MOBILE_PAYMENT_ATM_TX_CODE", "Wypłata BLIKIEM z bankomatu" },
                { "MOBILE_PAYMENT_ATM_TX_CODE_CANCEL", "Anulowanie wypłaty BLIKIEM z bankomatu" },
                { "MOBILE_PAYMENT_C2C_CANCEL_CREDIT", "Anulowanie przelewu na telefon" },
                { "MOBILE_PAYMENT_C2C_CANCEL_DEBIT", "Anulowanie przelewu na telefon" },
                { "MOBILE_PAYMENT_C2C_CREDIT", "Przelew na telefon - odebrany" },
                { "MOBILE_PAYMENT_C2C_DEBIT", "Przelew na telefon - wysłany" },
                { "MOBILE_PAYMENT_C2C_EXTERNAL_CREDIT", "Przelew na telefon - odebrany" },
                { "MOBILE_PAYMENT_C2C_EXTERNAL_DEBIT", "Przelew na telefon - wysłany" },
                { "MOBILE_PAYMENT_POS_CHEQUE", "Płatność czekiem BLIK" },
                { "MOBILE_PAYMENT_POS_CHEQUE_CANCEL", "Anulowanie płatności czekiem BLIK" },
                { "MOBILE_PAYMENT_POS_NO_CARD_CHEQUE", "Płatność internetowa czekiem BLIK" },
                { "MOBILE_PAYMENT_POS_NO_CARD_CHEQUE_CANCEL", "Anulowanie płatności internetowej czekiem BLIK" },
                { "MOBILE_PAYMENT_POS_NO_CARD_TX_CODE", "Płatność internetowa BLIKIEM" },
                { "MOBILE_PAYMENT_POS_NO_CARD_TX_CODE_CANCEL", "Anulowanie płatności internetowej BLIKIEM" },
                { "MOBILE_PAYMENT_POS_RETURN", "Zwrot płatności BLIKIEM" },
                { "MOBILE_PAYMENT_POS_RETURN_CANCEL", "Anulowanie zwrotu płatności kodem BLIK" },
                { "MOBILE_PAYMENT_POS_TX_CODE", "Płatność kodem BLIK" },
                { "MOBILE_PAYMENT_POS_TX_CODE_CANCEL", "Anulowanie płatności BLIKIEM" },
                { "NEW_CARD_FEE", "Opłata za wydanie nowej karty" },
                { "NEW_TRANSFER_ZUS", "Przelew do ZUS" },
                { "NO_TYP", "Operacja na koncie" },
                { "PAYCARD_TRANSFER", "Przelew z karty" },
                { "PAYCARD_TRANSFER_CANCEL", "Anulowanie przelewu z karty" },
                { "PAYMENT_BY_BILL", "Zlecenie zmienne" },
                { "PAYMENT_BY_BILL_OLD", "Płatność ustalona" },
                { "PHONE_DISPOSAL", "Dyspozycja telefoniczna" },
                { "PRINT_BALANCE_FEE", "Opłata za wydruk potwierdzenia salda" },
                { "PRINT_BALANCE_FEE_RETURN", "Anulowanie opłaty za wydruk potwierdzenia salda" },
                { "PRINT_STATEMENT_FEE", "Opłata za wydruk mini-wyciągu" },
                { "PRINT_STATEMENT_FEE_RETURN", "Anulowanie opłaty za wydruk mini-wyciągu" },
                { "QLIPS_TRANSFER", "Płatność Qlips" },
                { "QLIPS_TRANSFER_CANCEL", "Anulowanie płatności Qlips" },
                { "RECHARGE_ELECTRICITY_CREDIT", "Doładowanie licznika energetycznego - anulowanie" },
                { "RECHARGE_ELECTRICITY_DEBIT", "Doładowanie licznika energetycznego" },
                { "REMINDER_FEE", "Opłata za monit" },
                { "RESTRICT_ACCOUNT_HOLD", "Blokada pod zastrzeżenie konta" },
                { "RISE_LOAN_COMMISSION", "Prowizja za podwyższenie kredytu" },
                { "SODPOW_CANCELLED", "Zlecenie anulowane" },
                { "SODPOW_NEGOTIATION", "Zlecenie do negocjacji" },
                { "SODPOW_REJECTED", "Zlecenie odrzucone" },
                { "SODPOW_RESIGNATION", "Zlecenie anulowane" },
                { "SODPOW_RETURNED", "Zlecenie zwrócone" },
                { "SODPOW_SETTLED", "Zlecenie zrealizowane" },
                { "SODPOW_TO_BE_SETTLED", "Zlecenie przyjęte do realizacji" },
                { "SODPOW_WAITING_FOR_CONFIRMATION", "Zlecenie wymagające potwierdzenia" },
                { "SODPOW_WAITING_FOR_SETTLE_DATE", "Zlecenie zarejestrowane" },
                { "STANDING_ORDER", "Zlecenie stałe" },
                { "STANDING_ORDER_COMMISSION", "Prowizja za wykonanie zlecenia stałego" },
                { "STATEMENT_FEE", "Opłata za wyciąg" },
                { "TAX", "Podatek od odsetek" },
                { "TAX_RETURN", "Korekta podatku" },
                { "TERMDEP_OPEN", "Otwarcie lokaty" },
                { "TERMDEP_PREMAT", "Zerwanie lokaty" },
                { "TRANSBORDER_TRANSFER", "Przelew zagraniczny i walutowy" },
                { "TRANSFER", "Przelew z konta" },
                { "TRANSFER_BIK_HOLD", "Blokada pod płatności za raporty z BIK" },
                { "TRANSFER_CORRECTION", "Korekta transakcji" },
                { "TRANSFER_CREDIT", "Przelew na konto" },
                { "TRANSFER_EXPRESS_ELIXIR", "Przelew natychmiastowy" },
                { "TRANSFER_EXPRESS_ELIXIR_IN", "Przelew Natychmiastowy na konto" },
                { "TRANSFER_IN", "Przelew na konto" },
                { "TRANSFER_NORMAL", "Przelew z konta" },
                { "TRANSFER_OUT_URGENT", "Przelew pilny" },
                { "TRANSFER_RETURN", "Zwrot przelewu" },
                { "UNDEFINED", "Wszystkie" },
                { "UNUSED_LOAN_COMMISSION", "Prowizja od niewykorzystanego kredytu" },
                { "US_TRANSFER", "Przelew podatkowy" },
                { "US_TRANSFER_EXPRESS_ELIXIR", "Przelew podatkowy natychmiastowy" },
                { "US_URGENT", "Przelew pilny do US" },
                { "VISA_CARD_FEE", "Opłata za kartę VISA" },
                { "VISA_MONEYBACK", "Premia za zakup kartą" },
                { "WU_TRANSFER", "Przekaz Western Union" },
                { "ZUS_TRANSFER", "Przelew do ZUS" }
            };

        }

        /// <summary>
        /// Maps an account number, as text, to the tag string the service uses in account_ids. It
        /// is filled only by a tags-only details call, and both history methods read it to build
        /// the source_account filter.
        /// </summary>
        private Dictionary<string, string> _accountsTags = new Dictionary<string, string>();

        public PKOiPKOSessionManagerProvider() : base()
        {
            // Sets the earliest date allowed for history requests for this provider.
            MinAccountHistoryDate = new DateTime(2001, 1, 1);
        }


        protected override void ClearSessionToken()
        {
            // An empty _sid is the "no token" state: the refresh loop skips its requests and
            // reports "Brak tokena sesji" to the session-broken check.
            _sid = "";
        }

        /// <summary>
        /// Keeps the session alive by calling the session refresh endpoint and then the home init
        /// endpoint. It loops until the base check accepts the outcome, then runs the delegated
        /// action.
        /// </summary>
        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            HttpWebRequest req = null;
            string post = "";
            string response = "";

            do
            {
                // When no session can be opened, the method returns without running the delegated
                // action.
                if (!OpenNewSessionIfNeeded())
                {
                    return;
                }
                // After a failed authorization or a critical exception, no request is sent. The
                // loop condition is still evaluated, using either the missing-token text or the
                // current response.
                if (!_authorizedHasFailed && !_criticalExceptionOccured)
                {
                    OnConnectionStatusChanged(SessionManager.Events.ConnectionStatusEnum.csInProgress);

                    // Requests are only attempted with a token present; otherwise the loop
                    // condition gets "Brak tokena sesji".
                    if (!string.IsNullOrEmpty(_sid))
                    {
                        try
                        {
                            // The refresh body carries an empty data object; its reply is
                            // overwritten by the init call, so only the second response reaches
                            // the session check.
                            post = "{\"version\":3,\"seq\":\"<seq>\",\"location\":\"\",\"data\":{}}";
                            req = CreateJsonPOST("https://www.ipko.pl/ipko3/session/refresh");
                            CreateXMLHttpRequest(req, ORIGIN, false);
                            response = DoPOST(req, post);

                            // The home init body has no data member. Its response text is what
                            // IsSessionBrokenAndNeedReEstablish inspects.
                            post = "{\"version\":3,\"seq\":\"<seq>\",\"location\":\"\"}";
                            req = CreateJsonPOST("https://www.ipko.pl/ipko3/home/init");
                            CreateXMLHttpRequest(req, ORIGIN, false);
                            response = DoPOST(req, post);
                        }
                        catch (WebException exc)
                        {
                            // Initial value for the out parameter; HandleWebException supplies the
                            // real status code.
                            HttpStatusCode status = HttpStatusCode.OK;
                            response = HandleWebException(exc, true, out status);

                            // An HTTP 401 is turned into the marker text "Unauthorized", so the
                            // loop condition can decide on re-establishing the session instead of
                            // the exception escaping.
                            if (status == HttpStatusCode.Unauthorized)
                            {
                                response = "Unauthorized";
                            }
                            else if (status == HttpStatusCode.InternalServerError && response.Contains("Trwa przerwa modernizacyjna"))
                            {
                                response = "HTTP 500: sesja wygasła/trwa przerwa modernizacyjna";
                            }
                            else
                                throw;
                        }
                    }
                }
            } while (IsSessionBrokenAndNeedReEstablish(string.IsNullOrEmpty(_sid) ? "Brak tokena sesji" : response, "last_login", ""));

            // Reached only after the loop ends without a return, meaning a session was available
            // and the check no longer demanded a rebuild.
            PerformDelegatedAction(args, "", true);
        }

        /// <summary>
        /// Requests the init payload, asking for both the accounts map and the account_ids list.
        /// The raw response text is returned for the caller to parse.
        /// </summary>
        private string GetAccountsJSONCall()
        {
            HttpWebRequest req = null;
            string post = "";

            post = "{\"version\":3,\"seq\":\"<seq>\",\"location\":\"\",\"data\":{\"accounts\":{},\"account_ids\":{}}}";
            req = CreateJsonPOST("https://www.ipko.pl/ipko3/init");
            CreateXMLHttpRequest(req, ORIGIN, false);
            return DoPOST(req, post);
        }

        /// <summary>
        /// Posts one object_id inside the data member. The id is inserted into the JSON text as-is,
        /// so it must not contain a double quote or backslash.
        /// </summary>
        private string GetAccountDetailsJSONCall(string object_id)
        {
            HttpWebRequest req = null;
            string post = "";

            post = "{\"version\":3,\"seq\":\"<seq>\",\"location\":\"\",\"data\":{\"object_id\":\"" + object_id + "\"}}";
            req = CreateJsonPOST("https://www.ipko.pl/ipko3/accounts/details");
            CreateXMLHttpRequest(req, ORIGIN, false);
            return DoPOST(req, post);
        }

        /// <summary>
        /// Parses the init payload. With onlyTags it rebuilds the tag cache; otherwise it raises
        /// AccountProcessed for every account, or only for the requested one. It also validates
        /// that the requested account and at least one account exist.
        /// </summary>
        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount account, string refreshString, bool onlyTags)
        {
            // Called before the try block, so a network failure propagates directly rather than as
            // a decoding error.
            string response = GetAccountsJSONCall();
            bool accountFound = false;
            bool foundInAdditionalList = false;

            string incoming = response;
            // Clearing first means numbers from an earlier listing do not remain cached after a
            // tags-only call.
            if (onlyTags)
            {
                lock (_accountsTags)
                {
                    _accountsTags.Clear();
                }
            }
            try
            {
                JObject jSON = JObject.Parse(response);
                // Iteration follows the order of account_ids. Each id is then looked up as a key
                // in the accounts object.
                JArray accountsList = (JArray)jSON["response"]["data"]["account_ids"];
                for (int i = 0; i < accountsList.Count; i++)
                {
                    // Any id in the list counts as found, even one with no matching entry in
                    // accounts, so only an empty account_ids list triggers the "no accounts"
                    // error.
                    accountFound = true;
                    string tag = accountsList[i].ToString();
                    if (jSON["response"]["data"]["accounts"][tag] != null)
                    {
                        JObject aI = (JObject)jSON["response"]["data"]["accounts"][tag];

                        string accountNumber = aI["number"]["value"].ToString();
                        // Exact string comparison on the account number; a formatting difference
                        // such as spaces means the requested account is not found.
                        if (account != null && accountNumber == account.AccountNumber)
                        {
                            foundInAdditionalList = true;
                        }

                        if (onlyTags)
                        {
                            lock (_accountsTags)
                            {
                                // Dictionary.Add throws on a repeated account number. That
                                // exception is caught below and reported as a decoding error along
                                // with the raw data.
                                _accountsTags.Add(accountNumber, tag);
                            }
                        }
                        else
                        {
                            string name = aI["name"].Value<string>() ?? "";
                            // -0.1 is the value used when the available balance is missing or
                            // null.
                            decimal balanceAvail = -0.1M;
                            if (aI["balance"] != null && aI["balance"].Type != JTokenType.Null)
                            {
                                // The balance field may be an object carrying avail.value or a
                                // plain number; both shapes are accepted, and null falls back to
                                // -0.1.
                                if (aI["balance"].Type == JTokenType.Object)
                                {
                                    balanceAvail = aI["balance"]["avail"]["value"].Value<decimal?>() ?? -0.1M;
                                }
                                else
                                {
                                    balanceAvail = aI["balance"].Value<decimal?>() ?? -0.1M;
                                }
                            }
                            // Ledger and holds are read from top-level fields of the account
                            // entry, each falling back to -0.1 when null.
                            decimal balanceLedger = aI["ledger"].Value<decimal?>() ?? -0.1M;
                            decimal balanceHolds = aI["holds"].Value<decimal?>() ?? -0.1M;
                            // Currency defaults to PLN when null and is normalised, so " pln "
                            // becomes "PLN".
                            string currency = (aI["currency"].Value<string>() ?? "PLN").Trim().ToUpper();

                            // The ledger balance is passed before the available balance.
                            var accountInfo = new AccountBase(BankInstitution, accountNumber, name, balanceLedger, balanceAvail, currency);
                            // With no account requested, every account is reported; with one
                            // requested, only the entry whose number matches.
                            if (account == null || accountInfo.AccountNumber == account.AccountNumber)
                            {
                                OnAccountProcessed(new AccountProcessedEA(accountInfo));
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any parse or cast failure, such as a missing response, data or number node, is
                // reported together with the full raw response.
                ThrowException("Błąd dekodowania informacji o kontach:\r\n" + exc.Message + "\r\nDane:\r\n" + incoming);
            }
            // Evaluated after the loop and before the no-accounts check, in both modes: asking for
            // a specific account that is not in the list is an error even when only tags are being
            // refreshed.
            if (!foundInAdditionalList && account != null)
            {
                ThrowException("Nie odnaleziono rachunku użytkownika '" + UserContext + "': " + account.AccountNumber + ".\r\nDane:\r\n" + response);
            }
            // Fires only when account_ids was empty.
            if (!accountFound)
            {
                ThrowException("Nie odnaleziono żadnych rachunków użytkownika '" + UserContext + "'.\r\nDane:\r\n" + response);
            }
        }

        /// <summary>
        /// Adds nothing; the default date range comes entirely from the base implementation.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
        }

        /// <summary>
        /// Chooses the history source from the optional "ImportMode" configuration value, compared
        /// after upper-casing. For example, "file" selects the XML statement download; "JSON", any
        /// other value or a missing setting selects JSON parsing.
        /// </summary>
        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount account, DateTime dateSince, DateTime dateTo, ITransaction.ITransaction latestTransaction)
        {
            string importMode = "";
            JObject cfg = GetSessionManagerProviderConfiguration();
            if (cfg != null)
            {
                if (cfg["ImportMode"] != null)
                {
                    importMode = cfg["ImportMode"].Value<string>().ToUpper();
                }
            }
            if (importMode == "JSON")
            {
                PerformGetAccountHistoryImplementationFromJSON(account, dateSince, dateTo);
            }
            else if (importMode == "FILE")
            {
                PerformGetAccountHistoryImplementationFromFILE(account, dateSince, dateTo);
            }
            else
            {
                PerformGetAccountHistoryImplementationFromJSON(account, dateSince, dateTo);
            }
        }

        /// <summary>
        /// Runs the strong-authentication flow if needed, pages through the completed-operations
        /// search only to learn whether any item exists, and then downloads the XML statement for
        /// the range and imports it. Requires the account's tag in _accountsTags.
        /// </summary>
        private void PerformGetAccountHistoryImplementationFromFILE(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            // The tag is needed for the search filter; without a prior tags-only details call this
            // fails at once.
            if (!_accountsTags.ContainsKey(account.AccountNumber))
            {
                ThrowNoAccountTag(account);
            }

            HttpWebRequest req = null;
            string post = "";
            string response = "";
            JObject jSON = null;

            // Blok silnego uwierzytelniania
            if ((DateTime.Today - dateSince).TotalDays >= PSD2_HISTORY_DAYS)
            {
                // Strong authentication is needed when dateSince lies PSD2_HISTORY_DAYS or more
                // days before today. The first call, with no data, opens the flow and returns
                // flow_id, token and the chosen method.
                post = "{\"version\":3,\"seq\":\"<seq>\",\"location\":\"\"}";
                req = CreateJsonPOST("https://www.ipko.pl/ipko3/accounts/operations/authorize-history");
                CreateXMLHttpRequest(req, ORIGIN, false);
                response = DoPOST(req, post);
                jSON = JObject.Parse(response);

                // Initial state name, sent back in the submit call for the SMS, printed-code and
                // mobile-app paths.
                string state_id = "history_auth";

                string flow_id = jSON["flow_id"].Value<string>();
                string token = jSON["token"].Value<string>();
                // Upper-casing makes the comparisons below independent of case.
                string auth_method = jSON["response"]["auth"]["auth_method"].Value<string>().ToUpper(); // "SMS", "MOBILE_APPLICATION", "PRINTED"
                // SMS and printed codes share one path; only the hint prefix differs.
                if (auth_method == "SMS" || auth_method == "PRINTED")
                {
                    // The index tells the user which code to enter; it is shown in the hint.
                    string tan_index = jSON["response"]["auth"]["tan_index"].Value<string>();

                    // The event carries the account being processed so the handler can tell the
                    // user which account is asking.
                    AuthenticationCodeRequestedEA e = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    e.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                    e.AccountHistoryPSD2 = true;
                    // The handler is told to accept exactly six digits.
                    e.AuthCodeValidator = "\\d{6}";
                    // For example, with method PRINTED and tan_index 7 the hint starts "Kod nr 7 z
                    // dn. " followed by the current local time.
                    e.CodeNoHint = (auth_method == "SMS" ? "SMS" : "Kod") + " nr " + tan_index + " z dn. " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                    OnAuthenticationCodeRequested(e);
                    // Cancelling ends the import quietly with no transactions and no exception.
                    if (e.Cancel)
                    {
                        return;
                    }
                    string code = e.AuthCode;

                    // The submit echoes state_id, flow_id and token from the first reply and
                    // carries the entered code in tan_code.
                    post = "{\"version\":3,\"seq\":\"<seq>\",\"location\":\"\",\"state_id\":\"" + state_id + "\",\"flow_id\":\"" + flow_id + "\",\"token\":\"" + token + "\",\"action\":\"submit\",\"data\":{\"tan_code\":\"" + code + "\"}}";
                    req = CreateJsonPOST("https://www.ipko.pl/ipko3/accounts/operations/authorize-history");
                    CreateXMLHttpRequest(req, ORIGIN, false);
                    response = DoPOST(req, post);

                    jSON = JObject.Parse(response);
                    // Only a state of "END" counts as success; anything else raises an error with
                    // the raw response.
                    state_id = jSON["state_id"].Value<string>();
                    if (state_id != "END")
                    {
                        ThrowException("Błąd silnego uwierzytelniania (SMS lub TAN).\r\nDane:\r\n" + response);
                    }
                }
                else if (auth_method == "MOBILE_APPLICATION")
                {
                    // session_id and the "auth_id:"-prefixed authorization id identify the
                    // long-poll entry to query.
                    string session_id = jSON["response"]["auth"]["session_id"].Value<string>();
                    string lp_key = "auth_id:" + jSON["response"]["auth"]["authorization_id"].Value<string>();
                    string authorizationStatus = "";

                    // No code is collected here; the event only tells the user to confirm in the
                    // mobile app. Cancelling still aborts the import.
                    AuthenticationCodeRequestedEA e = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    e.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
                    e.CodeNoHint = "Potwierdź dostęp do historii rachunku w aplikacji mobilnej";
                    OnAuthenticationCodeRequested(e);
                    if (e.Cancel)
                    {
                        return;
                    }

                    // 2022-12-23: Inserted 3 second delay before status checks.
                    SlowDown(3000);
                    // The timeout is measured from here, after the initial delay.
                    DateTime firstCheckTime = DateTime.Now;
                    do
                    {
                        // Polling stops after about 1.8 minutes or on a terminal error status, and
                        // the "!= READY" check after the loop reports it.
                        if ((DateTime.Now - firstCheckTime).TotalMinutes > 1.8 || authorizationStatus == "LP_ERROR" || authorizationStatus == "OBJECT_NOT_FOUND" || authorizationStatus == "INTERNAL_SERVER_ERROR")
                        {
                            // Exits early on the timeout or a terminal error status. The check
                            // after the loop turns any non-READY status into an error.
                            break;
                        }

                        // Sprawdzanie statusu uwierzytelnienia co 5 sekund
                        SlowDown(5000);
                        // Ignoring request time, the 5-second sleeps and the 1.8-minute (108 s)
                        // limit allow about 22 polls before the timeout break.
                        req = CreateJsonPOST("https://www.ipko.pl/api/get_lp_hook_status");
                        CreateXMLHttpRequest(req, ORIGIN, false);
                        // lp_value "PENDING" is the value being waited on to change. This body has
                        // no "<seq>", so the counter is not advanced.
                        post = "{\"lp_type\":\"AUTHORIZATION_STATUS\",\"lp_id\":\"" + session_id + "\",\"lp_key\":\"" + lp_key + "\",\"lp_value\":\"PENDING\"}";
                        response = DoPOST(req, post);
                        jSON = JObject.Parse(response);
                        // ToString on the token returns the bare text for a string value; a
                        // missing lp_value would make this line throw.
                        authorizationStatus = jSON["lp_value"].ToString();
                    }
                    while (authorizationStatus != "READY");

                    // True only after a break. The first iteration always polls, so the message
                    // shows the last status received.
                    if (authorizationStatus != "READY")
                    {
                        ThrowException("Błąd silnego uwierzytelniania (MOBILE APP) - status: " + authorizationStatus + ".\r\nDane:\r\n" + response);
                    }

                    // After approval in the app, the flow is completed with an empty data object,
                    // again requiring the "END" state.
                    post = "{\"version\":3,\"seq\":\"<seq>\",\"location\":\"\",\"state_id\":\"" + state_id + "\",\"flow_id\":\"" + flow_id + "\",\"token\":\"" + token + "\",\"action\":\"submit\",\"data\":{}}";
                    req = CreateJsonPOST("https://www.ipko.pl/ipko3/accounts/operations/authorize-history");
                    CreateXMLHttpRequest(req, ORIGIN, false);
                    response = DoPOST(req, post);
                    jSON = JObject.Parse(response);
                    state_id = jSON["state_id"].Value<string>();
                    if (state_id != "END")
                    {
                        ThrowException("Błąd silnego uwierzytelniania (MOBILE APP).\r\nDane:\r\n" + response);
                    }
                }
                else
                {
                    // Any other method, for example an unknown one, stops the import.
                    ThrowException("Nieobsługiwana metoda silnego uwierzytelniania - '" + auth_method + "'.");
                }
            }

            // The first page request is a SEARCH over the date range for the cached account tag.
            // Later pages are requested with NEXT, which carries no filter.
            post = "{\"version\":3,\"seq\":\"<seq>\",\"location\":\"\",\"data\":{\"action\":{\"type\":\"SEARCH\"},\"filter_form\":{\"date_from\":\"" + FormatExt.DateTimeToString(dateSince, "y-M-d", true) + "\",\"date_to\":\"" + FormatExt.DateTimeToString(dateTo, "y-M-d", true) + "\",\"source_account\":\"" + _accountsTags[account.AccountNumber] + "\"}}}";

            bool hasMore;
            // Set once any page returns at least one item; holds count too, since items are not
            // inspected here.
            bool itemsProcessed = false;
            do
            {
                hasMore = false;
                req = CreateJsonPOST("https://www.ipko.pl/ipko3/accounts/operations/completed/full");
                CreateXMLHttpRequest(req, ORIGIN, false);
                response = DoPOST(req, post);

                try
                {
                    jSON = JObject.Parse(response);
                }
                catch (Exception exc)
                {
                    ThrowException("Błędny format danych z historią operacji:\r\n" + response + Environment.NewLine + exc.Message);
                }

                if (jSON["errors"] != null && jSON["errors"].Type != JTokenType.Null)
                {
                    ThrowException("Wystąpił problem z historią operacji:\r\n" + jSON.ToString());
                }

                JArray jitems = null;
                // Takes items when present, otherwise next_items. If neither is present, jitems
                // stays null.
                if (jSON["response"]["data"]["items"] != null)
                {
                    jitems = (JArray)jSON["response"]["data"]["items"];
                }
                else if (jSON["response"]["data"]["next_items"] != null)
                {
                    jitems = (JArray)jSON["response"]["data"]["next_items"];
                }

                if (jitems.Count > 0)
                {
                    itemsProcessed = true;
                }

                // Paging stops when next is missing or null, or when a page is empty, even if next
                // is set.
                hasMore = jSON["response"]["data"]["next"] != null && jSON["response"]["data"]["next"].Type != JTokenType.Null && jitems.Count > 0;

                post = "{\"version\":3,\"seq\":\"<seq>\",\"location\":\"\",\"data\":{\"action\":{\"type\":\"NEXT\"}}}";
            }
            while (hasMore);

            if (itemsProcessed)
            {
                // This version 2 request embeds the sequence number directly as an unquoted
                // number, which also advances the counter, and uses the account number rather than
                // the tag. The "<sid>" placeholder is left for the session id.
                post = "{\"version\":2,\"seq\":" + _seq + ",\"location\":\"\",\"request\":{\"format\":\"xml\",\"account\":\"" + account.AccountNumber + "\",\"date_from\":\"" + FormatExt.DateTimeToString(dateSince, "y-M-d", true) + "\",\"date_to\":\"" + FormatExt.DateTimeToString(dateTo, "y-M-d", true) + "\",\"operation_type\":\"ALL\",\"amount_smaller\":\"\",\"amount_greater\":\"\",\"other_side_owner\":\"\",\"other_side_account\":\"\",\"title\":\"\"},\"_method\":\"POST\",\"sid\":\"<sid>\"}";
                req = CreateJsonPOST("https://www.ipko.pl/secure/ikd3/api/accounts/operations/completed/download");

                // Receives the payload by reference, so the session id can be written into it
                // before sending.
                AddSidReqHeader(req, ref post);
                response = DoPOST(req, post);
                try
                {
                    jSON = JObject.Parse(response);
                }
                catch (Exception)
                {
                    ThrowException("Błędna odpowiedź z serwera (ticket_id): " + response);
                }

                // The ticket id names the prepared XML statement to fetch.
                string ticket_id = jSON["response"]["ticket_id"].ToString();
                // The session id goes into a form field with ':' written as %3A, so "a:b" is sent
                // as "a%3Ab".
                post = "ticketId=" + ticket_id + "&ias_sid=" + _sid.Replace(":", "%3A");
                // A plain form POST without the XMLHttpRequest headers.
                req = CreatePOST("https://www.ipko.pl/print/" + ticket_id);
                string responseUri;
                // The body is decoded as UTF-8; the final URI is returned but not used further
                // here.
                response = DoPOST(req, post, out responseUri, Encoding.UTF8);
                // Format danych e-wyciągu XML (ale jest nieprawidłowy)
                // dane wyciągu mogą zawierać niekodowane znaki & oraz < >
                IFileImporter importer = ImporterTools.GetFileImporterInstance(typeof(ImportXMLPKOBP));
                try
                {
                    // The importer is prepared with its own declared encoding; a parse failure is
                    // reported together with the whole downloaded text.
                    importer.Prepare(response, importer.Encoding);
                }
                catch (Exception exc)
                {
                    ThrowException("Błędny format pliku historii: " + response + Environment.NewLine + exc.Message);
                }

                ITransaction.ITransaction transaction = null;
                int transNo = 0;
                // Reads transactions until the importer returns null.
                while (true)
                {
                    transNo++;

                    transaction = importer.GetNextTransaction();

                    if (transaction == null)
                    {
                        break;
                    }

                    // Fields are copied one by one into a new TransactionBase in the same order
                    // the importer exposes them.
                    var transactionX = new TransactionBase(
                         transaction.TransactionRefNumber,
                         transaction.TransactionOperationDate,
                         transaction.TransactionBookingDate,
                         transaction.TransactionAmount,
                         transaction.TransactionBalance,
                         transaction.TransactionType,
                         transaction.TransactionDescription,
                         transaction.TransactionPartnerName,
                         transaction.TransactionPaymentDetails,
                         transaction.TransactionPartnerAccountNo);

                    // Each imported transaction is reported against the requested account.
                    OnTransactionProccesed(new TransactionProcessedEA(account, transactionX), null);
                }
            }
        }


        /// <summary>
        /// Runs the strong-authentication flow if needed, then pages through completed operations
        /// and turns every non-hold item into a transaction event. Requires the account's tag in
        /// _accountsTags.
        /// </summary>
        private void PerformGetAccountHistoryImplementationFromJSON(IAccount.IAccount account, DateTime dateSince, DateTime dateTo)
        {
            if (!_accountsTags.ContainsKey(account.AccountNumber))
            {
                ThrowNoAccountTag(account);
            }
            // When "DebugMode" is configured, its text is searched for in each operation's JSON.
            // The first match aborts the import with that operation shown as indented JSON.
            bool optionDebug = false;
            string debugString = "";
            JObject cfg = GetSessionManagerProviderConfiguration();
            if (cfg != null)
            {
                if (cfg["DebugMode"] != null)
                {
                    optionDebug = true;
                    debugString = cfg["DebugMode"].Value<string>();
                }
            }

            HttpWebRequest req = null;
            string post = "";
            string response = "";
            JObject jSON = null;

            // Blok silnego uwierzytelniania
            if ((DateTime.Today - dateSince).TotalDays >= PSD2_HISTORY_DAYS)
            {
                // Same flow as the file path: the first call opens the flow and selects the
                // method. The SMS submit below sends the literal state "history_auth".
                post = "{\"version\":3,\"seq\":\"<seq>\",\"location\":\"\"}";
                req = CreateJsonPOST("https://www.ipko.pl/ipko3/accounts/operations/authorize-history");
                CreateXMLHttpRequest(req, ORIGIN, false);
                response = DoPOST(req, post);
                jSON = JObject.Parse(response);

                string state_id = "history_auth";

                string flow_id = jSON["flow_id"].Value<string>();
                string token = jSON["token"].Value<string>();
                string auth_method = jSON["response"]["auth"]["auth_method"].Value<string>().ToUpper(); // "SMS", "MOBILE_APPLICATION", "PRINTED"
                if (auth_method == "SMS" || auth_method == "PRINTED")
                {
                    string tan_index = jSON["response"]["auth"]["tan_index"].Value<string>();

                    // The handler receives the current account, a six-digit validator and a hint
                    // naming the code number and current time.
                    AuthenticationCodeRequestedEA e = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    e.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.SMS;
                    e.AccountHistoryPSD2 = true;
                    e.AuthCodeValidator = "\\d{6}";
                    e.CodeNoHint = (auth_method == "SMS" ? "SMS" : "Kod") + " nr " + tan_index + " z dn. " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
                    OnAuthenticationCodeRequested(e);
                    if (e.Cancel)
                    {
                        return;
                    }
                    string code = e.AuthCode;

                    // Echoes flow_id and token from the first reply together with the entered
                    // code.
                    post = "{\"version\":3,\"seq\":\"<seq>\",\"location\":\"\",\"state_id\":\"history_auth\",\"flow_id\":\"" + flow_id + "\",\"token\":\"" + token + "\",\"action\":\"submit\",\"data\":{\"tan_code\":\"" + code + "\"}}";
                    req = CreateJsonPOST("https://www.ipko.pl/ipko3/accounts/operations/authorize-history");
                    CreateXMLHttpRequest(req, ORIGIN, false);
                    response = DoPOST(req, post);

                    jSON = JObject.Parse(response);
                    state_id = jSON["state_id"].Value<string>();
                    if (state_id != "END")
                    {
                        ThrowException("Błąd silnego uwierzytelniania (SMS).\r\nDane:\r\n" + response);
                    }
                }
                else if (auth_method == "MOBILE_APPLICATION")
                {
                    // Same long-poll identifiers as the file path.
                    string session_id = jSON["response"]["auth"]["session_id"].Value<string>();
                    string lp_key = "auth_id:" + jSON["response"]["auth"]["authorization_id"].Value<string>();
                    string authorizationStatus = "";

                    AuthenticationCodeRequestedEA e = new AuthenticationCodeRequestedEA(_accountForCurrentAction);
                    e.AuthCodeType = AuthenticationCodeRequestedEA.AuthCodeTypeEnum.MobileApp;
                    e.CodeNoHint = "Potwierdź dostęp do historii rachunku w aplikacji mobilnej";
                    OnAuthenticationCodeRequested(e);
                    if (e.Cancel)
                    {
                        return;
                    }
                    // 2022-12-23: Inserted 3 second delay before status checks.
                    SlowDown(3000);
                    // The timeout is measured after the initial delay.
                    DateTime firstCheckTime = DateTime.Now;
                    do
                    {
                        // Exits early on the timeout or a terminal error status; the check after
                        // the loop reports any non-READY status.
                        if ((DateTime.Now - firstCheckTime).TotalMinutes > 1.8 || authorizationStatus == "LP_ERROR" || authorizationStatus == "OBJECT_NOT_FOUND" || authorizationStatus == "INTERNAL_SERVER_ERROR")
                        {
                            break;
                        }

                        // Sprawdzanie statusu uwierzytelnienia co 5 sekund
                        SlowDown(5000);
                        // Polls every 5 seconds, about 22 times at most within the 1.8-minute
                        // window, ignoring request time.
                        req = CreateJsonPOST("https://www.ipko.pl/api/get_lp_hook_status");
                        CreateXMLHttpRequest(req, ORIGIN, false);
                        post = "{\"lp_type\":\"AUTHORIZATION_STATUS\",\"lp_id\":\"" + session_id + "\",\"lp_key\":\"" + lp_key + "\",\"lp_value\":\"PENDING\"}";
                        response = DoPOST(req, post);
                        jSON = JObject.Parse(response);
                        authorizationStatus = jSON["lp_value"].ToString();
                    }
                    while (authorizationStatus != "READY");

                    if (authorizationStatus != "READY")
                    {
                        ThrowException("Błąd silnego uwierzytelniania (MOBILE APP) - status: " + authorizationStatus + ".\r\nDane:\r\n" + response);
                    }

                    // Completes the flow after READY; anything other than "END" is an error.
                    post = "{\"version\":3,\"seq\":\"<seq>\",\"location\":\"\",\"state_id\":\"" + state_id + "\",\"flow_id\":\"" + flow_id + "\",\"token\":\"" + token + "\",\"action\":\"submit\",\"data\":{}}";
                    req = CreateJsonPOST("https://www.ipko.pl/ipko3/accounts/operations/authorize-history");
                    CreateXMLHttpRequest(req, ORIGIN, false);
                    response = DoPOST(req, post);
                    jSON = JObject.Parse(response);
                    state_id = jSON["state_id"].Value<string>();
                    if (state_id != "END")
                    {
                        ThrowException("Błąd silnego uwierzytelniania (MOBILE APP).\r\nDane:\r\n" + response);
                    }
                }
                else
                {
                    ThrowException("Nieobsługiwana metoda silnego uwierzytelniania - '" + auth_method + "'.");
                }
            }

            // The first page is a SEARCH filtered by date range and account tag; later pages use
            // NEXT.
            post = "{\"version\":3,\"seq\":\"<seq>\",\"location\":\"\",\"data\":{\"action\":{\"type\":\"SEARCH\"},\"filter_form\":{\"date_from\":\"" + FormatExt.DateTimeToString(dateSince, "y-M-d", true) + "\",\"date_to\":\"" + FormatExt.DateTimeToString(dateTo, "y-M-d", true) + "\",\"source_account\":\"" + _accountsTags[account.AccountNumber] + "\"}}}";

            bool hasMore;
            do
            {
                hasMore = false;
                req = CreateJsonPOST("https://www.ipko.pl/ipko3/accounts/operations/completed/full");
                CreateXMLHttpRequest(req, ORIGIN, false);
                response = DoPOST(req, post);

                try
                {
                    jSON = JObject.Parse(response);
                }
                catch (Exception exc)
                {
                    ThrowException("Błędny format danych z historią operacji:\r\n" + response + Environment.NewLine + exc.Message);
                }

                // A non-null errors member fails the whole import, even after earlier pages were
                // already reported.
                if (jSON["errors"] != null && jSON["errors"].Type != JTokenType.Null)
                {
                    ThrowException("Wystąpił problem z historią operacji:\r\n" + jSON.ToString());
                }

                JArray jitems = null;
                if (jSON["response"]["data"]["items"] != null)
                {
                    // The first page is read from items; if that is absent, next_items is used.
                    jitems = (JArray)jSON["response"]["data"]["items"];
                }
                else if (jSON["response"]["data"]["next_items"] != null)
                {
                    jitems = (JArray)jSON["response"]["data"]["next_items"];
                }

                if (jitems.Count > 0)
                {
                    // Each element is cast to JObject; a non-object element would throw here.
                    foreach (JObject jOT in jitems)
                    {
                        // Tylko przetwarzaj transakcje niebędące blokadami
                        if (jOT["is_hold"] == null || jOT["is_hold"].Type == JTokenType.Null || !jOT["is_hold"].Value<bool>())
                        {
                            // The diagnostic check runs before parsing, so a matching operation is
                            // never reported.
                            if (optionDebug)
                            {
                                if (jOT.ToString().Contains(debugString))
                                {
                                    ThrowException("Komunikat diagnostyczny - dane operacji dla tekstu '" + debugString + "':\r\n" + jOT.ToString(Formatting.Indented));
                                }
                            }

                            // Each parsed operation is reported immediately, so consumers receive
                            // pages as they arrive.
                            TransactionBase transaction = ParseTransaction(jOT);
                            OnTransactionProccesed(new TransactionProcessedEA(account, transaction), null);
                        }
                    }
                }

                // Continues only while next is non-null and the current page had items.
                hasMore = jSON["response"]["data"]["next"] != null && jSON["response"]["data"]["next"].Type != JTokenType.Null && jitems.Count > 0;

                // Later pages rely on the server keeping the search, so no filter is repeated.
                post = "{\"version\":3,\"seq\":\"<seq>\",\"location\":\"\",\"data\":{\"action\":{\"type\":\"NEXT\"}}}";
            }
            while (hasMore);
        }

        /// <summary>
        /// Builds a TransactionBase from one operation object: dates from details, partner and
        /// title from several optional fields, a type text decoded through a fallback chain, and a
        /// combined partner description. Any failure is reported with the operation's JSON.
        /// </summary>
        private TransactionBase ParseTransaction(JObject jOT)
        {
            // jOT == Operacja na koncie
            // jOT["operation_kind"]["channel"]	
            // jOT["operation_kind"]["side"]	
            // jOT["operation_kind"]["code"]	
            // jOT["operation_type"]

            TransactionBase transaction = null;
            try
            {
                // A null operation_id becomes an empty string; a missing one would throw and be
                // reported below.
                string transactionId = jOT["operation_id"].Value<string>() ?? "";
                string operationType = jOT["operation_type"]?.Value<string>() ?? "";
                // Order and execution dates come from details, and .Date drops the time part. A
                // missing details object throws here.
                DateTime operationDate = jOT["details"].Value<JObject>()["order_date"].Value<DateTime>().Date;
                DateTime execDate = jOT["details"].Value<JObject>()["exec_date"].Value<DateTime>().Date;
                string partnerName = "";
                string partnerAddress = "";
                string partnerAccountNo = "";
                string description = "";

                string other_side = "";
                // other_side is used below to split the partner's name from the address.
                if (jOT["other_side"] != null && jOT["other_side"].Type != JTokenType.Null)
                {
                    other_side = jOT["other_side"].Value<string>().Trim();
                }
                // Address source priority: sender, then recipient, then a plain address field.
                if (jOT["details"]["sender_name_and_address"] != null && jOT["details"]["sender_name_and_address"].Type != JTokenType.Null)
                {
                    partnerAddress = jOT["details"]["sender_name_and_address"].Value<string>().Trim();
                }
                else if (jOT["details"]["recipient_name_and_address"] != null && jOT["details"]["recipient_name_and_address"].Type != JTokenType.Null)
                {
                    partnerAddress = jOT["details"]["recipient_name_and_address"].Value<string>().Trim();
                }
                else if (jOT["details"]["address"] != null && jOT["details"]["address"].Type != JTokenType.Null)
                {
                    partnerAddress = jOT["details"]["address"].Value<string>().Trim();
                }
                if (jOT["details"]["other_account"] != null && jOT["details"]["other_account"].Type != JTokenType.Null)
                {
                    partnerAccountNo = jOT["details"]["other_account"].Value<string>().Trim();
                }
                // The title in details is preferred over a top-level title.
                if (jOT["details"]["title"] != null && jOT["details"]["title"].Type != JTokenType.Null)
                {
                    description = jOT["details"]["title"].Value<string>().Trim();
                }
                else if (jOT["title"] != null && jOT["title"].Type != JTokenType.Null)
                {
                    description = jOT["title"].Value<string>().Trim();
                }
                if (jOT["details"] != null)
                {
                    string details_invoice_id = "";
                    if (jOT["details"]["invoice_id"] != null)
                    {
                        details_invoice_id = jOT["details"]["invoice_id"]?.Value<string>() ?? "";
                    }
                    string recipient_identifier = "";
                    if (jOT["details"]["recipient_identifier"] != null)
                    {
                        recipient_identifier = jOT["details"]["recipient_identifier"]?.Value<string>() ?? "";
                    }
                    string details_description = "";
                    if (jOT["details"]["description"] != null)
                    {
                        details_description = jOT["details"]["description"]?.Value<string>() ?? "";
                    }
                    decimal VAT__ = 0.0M;
                    if (jOT["details"]["vat_money"] != null && jOT["details"]["vat_money"].Type != JTokenType.Null)
                    {
                        VAT__ = jOT["details"]["vat_money"].Value<JObject>()["amount"].Value<decimal>();
                    }
                    // When an invoice id is present, the title is replaced by a structured text.
                    // For example, identifier 123, invoice FV1 and text abc give
                    // "/VAT/<vat>/IDC/123/INV/FV1/TXT/abc", with the VAT amount formatted by nfPL
                    // and 0 when vat_money is null.
                    if (!string.IsNullOrEmpty(details_invoice_id))
                    {
                        description = ("/VAT/" + VAT__.ToString(nfPL) + "/IDC/" + recipient_identifier + "/INV/" + details_invoice_id + "/TXT/" + details_description).Trim();
                    }
                }

                string transactionType = "";
                // Najprawdopodobniej kodowanie wg typu pola:
                // jOT["operation_kind"]["channel"]	
                // jOT["operation_kind"]["side"]	
                // jOT["operation_kind"]["code"]	
                transactionType = jOT["operation_kind"]["code"].Value<string>() + "_" + jOT["operation_kind"]["side"].Value<string>();
                string result = DecodeTransactionType(transactionType);
                // An unchanged result means the code was in neither table.
                if (result == transactionType)
                {
                    // Second try: the code alone. For example, "CARD_PAYMENT_DEBIT" is unknown,
                    // but "CARD_PAYMENT" decodes to "Płatność kartą".
                    transactionType = jOT["operation_kind"]["code"].Value<string>() ?? "";
                    result = DecodeTransactionType(transactionType);
                    if (result == transactionType)
                    {
                        // Third try is operation_type, and the last is the side alone, such as
                        // "CREDIT" to "Uznanie". If every try fails, the result is the side text
                        // unchanged.
                        transactionType = operationType;
                        result = DecodeTransactionType(operationType);
                        if (result == operationType)
                        {
                            result = DecodeTransactionType(jOT["operation_kind"]["side"].Value<string>() ?? "");
                        }
                    }
                }
                // The decoded text, not the raw code, is stored as the type.
                transactionType = result;

                // The amount comes from money.amount, and the balance after the operation from
                // ending_balance.amount, or 0 when ending_balance is null.
                decimal amount = jOT["money"].Value<JObject>()["amount"].Value<decimal>();
                decimal balance = 0.0M;
                if (jOT["ending_balance"] != null && jOT["ending_balance"].Type != JTokenType.Null)
                {
                    balance = jOT["ending_balance"].Value<JObject>()["amount"].Value<decimal>();
                }

                string fullPartnerInfo = "";
                // Line breaks are flattened so the prefix comparison below works on single-line
                // text.
                other_side = other_side.Replace("\r", "").Replace("\n", " ");
                partnerAddress = partnerAddress.Replace("\r", "").Replace("\n", " ");
                // If the address begins with other_side, that prefix is the name and the rest
                // moves to a new line. For example, other_side "Shop A" and address "Shop A Main
                // St 1" give name "Shop A" and address "Shop A", newline, "Main St 1". An empty
                // other_side always matches, leaving an empty name and the address unchanged.
                if (partnerAddress.StartsWith(other_side))
                {
                    partnerName = other_side;
                    partnerAddress = (other_side + Environment.NewLine + partnerAddress.Remove(0, other_side.Length).Trim()).Trim();
                }
                else
                {
                    // Otherwise the whole address line is also used as the name.
                    partnerName = partnerAddress;
                }
                // The combined text is the address (or the name), then the partner account and the
                // description, each on its own line when present.
                if (!string.IsNullOrEmpty(partnerAddress))
                {
                    fullPartnerInfo += partnerAddress;
                }
                else if (!string.IsNullOrEmpty(partnerName))
                {
                    fullPartnerInfo += partnerName;
                }
                if (!string.IsNullOrEmpty(partnerAccountNo))
                {
                    fullPartnerInfo += Environment.NewLine + partnerAccountNo;
                }
                if (!string.IsNullOrEmpty(description))
                {
                    fullPartnerInfo += Environment.NewLine + description;
                }

                fullPartnerInfo = fullPartnerInfo.Trim();

                // The combined partner text fills the description slot, and the title goes into
                // the payment-details slot.
                transaction = new TransactionBase(transactionId, operationDate, execDate, amount, balance, transactionType,
                    fullPartnerInfo,
                    partnerName, description, partnerAccountNo);

            }
            catch (Exception exc)
            {
                // Parsing errors are reported together with the operation's JSON.
                ThrowException("Błąd parsowania operacji: " + exc.Message + "\r\nDane:\r\n" + jOT.ToString());
            }

            return transaction;
        }


        /// <summary>
        /// Looks up the code in the primary table, then the fallback table, and returns the input
        /// unchanged when neither has it. Callers use that unchanged result to detect an unknown
        /// code. ParseTransaction never passes null here, because every argument is a concatenation
        /// or falls back to an empty string.
        /// </summary>
        private static string DecodeTransactionType(string transactionType)
        {
            if (_transactionTypes.ContainsKey(transactionType))
            {
                return _transactionTypes[transactionType].ToString();
            }
            if (_transactionTypesBis.ContainsKey(transactionType))
            {
                return _transactionTypesBis[transactionType].ToString();
            }
            return transactionType;
        }
    }
}
