/*
 * Imports a semicolon-separated, windows-1250 business bank statement export, where each data row
 * becomes one transaction. Prepare reads the first line of the input and checks it against two
 * accepted header layouts, so it must run before any transaction is requested.
 * GetNextTransactionImplementation then takes one row at a time from the shared reader and picks
 * fields by fixed column position. Both header layouts share the same leading columns, so the same
 * indices work for either file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using dorvaRel.Base.Helpers;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVCreditAgricoleBiznes: ImportCSVBankBase, IFileImporterInternal, IFileImporter
    {
        private const string HEADER_1_OLD_BIZNES = @"Kategoria transakcji;Rodzaj transakcji;Numer rachunku;Nadawca;Adres;Kraj;Rachunek nadawcy;Skrócony numer rachunku;Odbiorca;Adres;Kraj;Rachunek odbiorcy;Skrócony numer rachunku;Tytuł;Zlecający;Numer telefonu;Operator;Identyfikator doładowania;Numer karty;Miejsce transakcji;Miasto akceptanta;Kraj akceptanta;NIP płatnika;Typ identyfikatora uzupełniającego;Identyfikator uzupełniający;Typ wpłaty;Deklaracja;Numer deklaracji;Numer decyzji;Typ identyfikatora płatnika;Identyfikator płatnika;Symbol formularza lub płatności;Okres;Identyfikator zobowiązania;Fundusz;Subfundusz;Numer rejestru;Numer polisy;Okres;W tym gotówką;NIP/NIW;Identyfikator płatności;Numer lokaty;Krótka nazwa;Produkt;Okres;Opcja odsetkowa;Opcja zakończenia;Kapitał lokaty;Naliczone odsetki;Odsetki bonusowe;Odsetki;Odsetki obniżone;Obniżenie oprocentowania;Podatek od odsetek;Numer referencyjny;Priorytet przelewu;Koszty przelewu pokrywa;Numer identyfikacyjny przelewu;Data waluty pierwotnego przelewu;Kwota pierwotnego przelewu;Przyczyna zwrotu przelewu;Rachunek operacji;Operacja;Data operacji;Data księgowania;Data waluty;Kwota;Kurs wymiany;Odsetki od salda pożyczki;Odsetki karne;Prowizja;Kwota przelewu po pobraniu prowizji;Opłata pobrana przez Bank zwracający;Kwota transakcji;Kurs;Kwota;Prowizja;Rachunek pobrania prowizji;Saldo po operacji;Opis;Usługa reprezentatywna;Identyfikator płatności EE;Numer transakcji BLIK;Adres www sklepu;Numer transakcji;Data zawarcia transakcji;Data rozliczenia transakcji;Kwota waluty kupowanej przez Bank;Kwota waluty sprzedawanej przez Bank;Kurs walutowy";

        /// <summary>
        /// The second accepted layout is the first one plus four trailing columns, so no column
        /// index used below shifts between them.
        /// </summary>
        private const string HEADER_2_OLD_BIZNES = @"Kategoria transakcji;Rodzaj transakcji;Numer rachunku;Nadawca;Adres;Kraj;Rachunek nadawcy;Skrócony numer rachunku;Odbiorca;Adres;Kraj;Rachunek odbiorcy;Skrócony numer rachunku;Tytuł;Zlecający;Numer telefonu;Operator;Identyfikator doładowania;Numer karty;Miejsce transakcji;Miasto akceptanta;Kraj akceptanta;NIP płatnika;Typ identyfikatora uzupełniającego;Identyfikator uzupełniający;Typ wpłaty;Deklaracja;Numer deklaracji;Numer decyzji;Typ identyfikatora płatnika;Identyfikator płatnika;Symbol formularza lub płatności;Okres;Identyfikator zobowiązania;Fundusz;Subfundusz;Numer rejestru;Numer polisy;Okres;W tym gotówką;NIP/NIW;Identyfikator płatności;Numer lokaty;Krótka nazwa;Produkt;Okres;Opcja odsetkowa;Opcja zakończenia;Kapitał lokaty;Naliczone odsetki;Odsetki bonusowe;Odsetki;Odsetki obniżone;Obniżenie oprocentowania;Podatek od odsetek;Numer referencyjny;Priorytet przelewu;Koszty przelewu pokrywa;Numer identyfikacyjny przelewu;Data waluty pierwotnego przelewu;Kwota pierwotnego przelewu;Przyczyna zwrotu przelewu;Rachunek operacji;Operacja;Data operacji;Data księgowania;Data waluty;Kwota;Kurs wymiany;Odsetki od salda pożyczki;Odsetki karne;Prowizja;Kwota przelewu po pobraniu prowizji;Opłata pobrana przez Bank zwracający;Kwota transakcji;Kurs;Kwota;Prowizja;Rachunek pobrania prowizji;Saldo po operacji;Opis;Usługa reprezentatywna;Identyfikator płatności EE;Numer transakcji BLIK;Adres www sklepu;Numer transakcji;Data zawarcia transakcji;Data rozliczenia transakcji;Kwota waluty kupowanej przez Bank;Kwota waluty sprzedawanej przez Bank;Kurs walutowy;Numer faktury;NIP odbiorcy;Tekst wolny;Kwota VAT";

        public ImportCSVCreditAgricoleBiznes()
        {
            Separator = ";";
            DecimalSeparator = ",";
            DateTimeFormat = "dd.MM.yyyy";
            Encoding = Encoding.GetEncoding("windows-1250");
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "Credit Agricole (firmowy)"; }
        }

        /// <summary>
        /// Prepares from in-memory content, then consumes the header line so later reads start at
        /// the first data row.
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            string line = _sr.ReadLine();
            ValidateHeaders(new string[] { HEADER_1_OLD_BIZNES, HEADER_2_OLD_BIZNES }, line);
        }

        /// <summary>
        /// The same header check as the content overload, applied to a file.
        /// </summary>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            string line = _sr.ReadLine();
            ValidateHeaders(new string[] { HEADER_1_OLD_BIZNES, HEADER_2_OLD_BIZNES }, line);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // An empty or missing line yields null, which ends this importer's output for that
            // call.
            string line = GetNextLine(false);
            if (string.IsNullOrEmpty(line))
                return null;

            // Fields are split on the first character of Separator, with double quotes as the
            // quote mark.
            string[] _cols = GetLineDataFromCSV(line, Separator[0], "\"");

            string type = _cols[0];
            // Column 64 is the operation date and column 65 the booking date, both parsed by
            // DateParse with the dd.MM.yyyy format set in the constructor.
            DateTime dateOperation = DateParse(_cols[64]);
            DateTime dateBooking = DateParse(_cols[65]);

            decimal amount = 0.0M;
            // Column 76 is an amount cell whose last three characters are dropped before parsing.
            // For example, "-12,50 EUR" becomes "-12,50 " and trims to "-12,50". A cell shorter
            // than three characters makes Remove throw ArgumentOutOfRangeException.
            string strAmount = _cols[76].Remove(_cols[76].Length - 3).Trim();
            amount = DecimalParse(strAmount);

            decimal amountBalance = 0.0M;
            // Column 79, the balance after the operation, is cut and parsed the same way as the
            // amount.
            string strAmountBalance = _cols[79].Remove(_cols[79].Length - 3).Trim();
            amountBalance = DecimalParse(strAmountBalance);

            string description = "";
            // A negative amount joins columns 8 to 10 (recipient name, address, country). Zero or
            // a positive amount joins columns 3 to 5 (sender name, address, country). The parts
            // are joined with no separator between them.
            if (amount < 0.0M) 
            {
                for (int i = 8; i < (8 + 3); ++i)
                    if (!string.IsNullOrEmpty(_cols[i]))
                        description += _cols[i];
            } 
            else 
            {
                for (int i = 3; i < (3 + 3); ++i)
                    if (!string.IsNullOrEmpty(_cols[i]))
                        description += _cols[i];
            }
            
            // Both account cells are stripped of spaces up front, whichever one the sign of the
            // amount selects.
            string t3 = _cols[11].RemoveSpaces();
            string t4 = _cols[6].RemoveSpaces();
            // For a debit this holds the recipient account from column 11; only
            // credits take the sender account from column 6.
            string counterpartyAccount = amount < 0.0M 
                ? t3
                : t4;

            // Column 13 holds the transfer title.
            string copyInfo = _cols[13];

            string longDescription = "";

            // The long description stacks the name, the account and the title on separate lines.
            // If the name is empty, it starts with a newline, which the Trim below removes. For
            // example, an empty name, account "123" and title "Fee" give "123" and "Fee" on two
            // lines.
            if (!string.IsNullOrEmpty(description))
                longDescription = description;
            if (!string.IsNullOrEmpty(counterpartyAccount))
                longDescription += Environment.NewLine + counterpartyAccount;
            if (!string.IsNullOrEmpty(copyInfo))
                longDescription += Environment.NewLine + copyInfo;

            longDescription = longDescription.Trim();

            // The transaction gets an empty first argument, and the short description (the name
            // only) alongside the combined long one.
            return new TransactionBase(string.Empty,
                                      dateOperation,
                                      dateBooking,
                                      amount,
                                      amountBalance,
                                      type,
                                      longDescription,
                                      description,
                                      copyInfo,
                                      counterpartyAccount);
        }
    }
}
