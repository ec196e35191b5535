/*
 * Parses semicolon-separated bank statement exports into TransactionBase objects. It accepts
 * eleven fixed header lines, which differ in column order, in whether a leading Na rachunek/Z
 * rachunku column or an Opis szczegółowy column is present, and in whether a Saldo po operacji
 * column exists. Prepare reads the first line into _header and validates it. Each later
 * GetNextTransactionImplementation call uses that stored header to pick one of four row readers,
 * which reads one line, splits it on the separator and takes fields by fixed column index. Prepare
 * must run before any row is read, and every index below depends on the exact header strings.
 */
using dorvaRel.Base.Helpers;
using dorvaRel.Imports.Banks;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
	/// <summary>
	/// Supplies the accepted header set and, for each layout, the mapping from column positions to
	/// transaction fields. Line reading, splitting and date and decimal parsing come from
	/// ImportCSVBankBase.
	/// </summary>
	public class ImportCSVCreditAgricoleCA24eBank : ImportCSVBankBase
	{
		/// <summary>
		/// Oldest layout, 91 columns starting with Kategoria transakcji. It is read by
		/// GetNextTransactionImplementation_HEADER_OLD_BIZNES, which uses fields 0, 3–13, 64, 65,
		/// 76 and 79.
		/// </summary>
		private const string HEADER_1_OLD_BIZNES = "Kategoria transakcji;Rodzaj transakcji;Numer rachunku;Nadawca;Adres;Kraj;Rachunek nadawcy;Skrócony numer rachunku;Odbiorca;Adres;Kraj;Rachunek odbiorcy;Skrócony numer rachunku;Tytuł;Zlecający;Numer telefonu;Operator;Identyfikator doładowania;Numer karty;Miejsce transakcji;Miasto akceptanta;Kraj akceptanta;NIP płatnika;Typ identyfikatora uzupełniającego;Identyfikator uzupełniający;Typ wpłaty;Deklaracja;Numer deklaracji;Numer decyzji;Typ identyfikatora płatnika;Identyfikator płatnika;Symbol formularza lub płatności;Okres;Identyfikator zobowiązania;Fundusz;Subfundusz;Numer rejestru;Numer polisy;Okres;W tym gotówką;NIP/NIW;Identyfikator płatności;Numer lokaty;Krótka nazwa;Produkt;Okres;Opcja odsetkowa;Opcja zakończenia;Kapitał lokaty;Naliczone odsetki;Odsetki bonusowe;Odsetki;Odsetki obniżone;Obniżenie oprocentowania;Podatek od odsetek;Numer referencyjny;Priorytet przelewu;Koszty przelewu pokrywa;Numer identyfikacyjny przelewu;Data waluty pierwotnego przelewu;Kwota pierwotnego przelewu;Przyczyna zwrotu przelewu;Rachunek operacji;Operacja;Data operacji;Data księgowania;Data waluty;Kwota;Kurs wymiany;Odsetki od salda pożyczki;Odsetki karne;Prowizja;Kwota przelewu po pobraniu prowizji;Opłata pobrana przez Bank zwracający;Kwota transakcji;Kurs;Kwota;Prowizja;Rachunek pobrania prowizji;Saldo po operacji;Opis;Usługa reprezentatywna;Identyfikator płatności EE;Numer transakcji BLIK;Adres www sklepu;Numer transakcji;Data zawarcia transakcji;Data rozliczenia transakcji;Kwota waluty kupowanej przez Bank;Kwota waluty sprzedawanej przez Bank;Kurs walutowy";
		/// <summary>
		/// Same as HEADER_1_OLD_BIZNES plus four trailing columns (Numer faktury, NIP odbiorcy,
		/// Tekst wolny, Kwota VAT), 95 in all. The shared reader never touches those four, so both
		/// layouts map identically.
		/// </summary>
		private const string HEADER_2_OLD_BIZNES = "Kategoria transakcji;Rodzaj transakcji;Numer rachunku;Nadawca;Adres;Kraj;Rachunek nadawcy;Skrócony numer rachunku;Odbiorca;Adres;Kraj;Rachunek odbiorcy;Skrócony numer rachunku;Tytuł;Zlecający;Numer telefonu;Operator;Identyfikator doładowania;Numer karty;Miejsce transakcji;Miasto akceptanta;Kraj akceptanta;NIP płatnika;Typ identyfikatora uzupełniającego;Identyfikator uzupełniający;Typ wpłaty;Deklaracja;Numer deklaracji;Numer decyzji;Typ identyfikatora płatnika;Identyfikator płatnika;Symbol formularza lub płatności;Okres;Identyfikator zobowiązania;Fundusz;Subfundusz;Numer rejestru;Numer polisy;Okres;W tym gotówką;NIP/NIW;Identyfikator płatności;Numer lokaty;Krótka nazwa;Produkt;Okres;Opcja odsetkowa;Opcja zakończenia;Kapitał lokaty;Naliczone odsetki;Odsetki bonusowe;Odsetki;Odsetki obniżone;Obniżenie oprocentowania;Podatek od odsetek;Numer referencyjny;Priorytet przelewu;Koszty przelewu pokrywa;Numer identyfikacyjny przelewu;Data waluty pierwotnego przelewu;Kwota pierwotnego przelewu;Przyczyna zwrotu przelewu;Rachunek operacji;Operacja;Data operacji;Data księgowania;Data waluty;Kwota;Kurs wymiany;Odsetki od salda pożyczki;Odsetki karne;Prowizja;Kwota przelewu po pobraniu prowizji;Opłata pobrana przez Bank zwracający;Kwota transakcji;Kurs;Kwota;Prowizja;Rachunek pobrania prowizji;Saldo po operacji;Opis;Usługa reprezentatywna;Identyfikator płatności EE;Numer transakcji BLIK;Adres www sklepu;Numer transakcji;Data zawarcia transakcji;Data rozliczenia transakcji;Kwota waluty kupowanej przez Bank;Kwota waluty sprzedawanej przez Bank;Kurs walutowy;Numer faktury;NIP odbiorcy;Tekst wolny;Kwota VAT";
		/// <summary>
		/// 101 columns (indices 0–100) opening with Na rachunek. Opis szczegółowy sits at index 90,
		/// which pushes the invoice block to 97–100; Saldo po operacji is at 84.
		/// </summary>
		private const string HEADER_101_Na_OpisSzczegolowy = "Na rachunek;Kategoria transakcji;Zlecona w;Rodzaj transakcji;Numer rachunku;Nadawca;Adres;Kraj;Rachunek nadawcy;Skrócony numer rachunku;Odbiorca;BIC (kod SWIFT) banku odbiorcy;Nazwa banku odbiorcy;Adres;Kraj;Rachunek odbiorcy;Skrócony numer rachunku;Tytuł;Zlecający;Numer telefonu;Operator;Identyfikator doładowania;Numer karty;Miejsce transakcji;Miasto akceptanta;Kraj akceptanta;NIP płatnika;Typ identyfikatora uzupełniającego;Identyfikator uzupełniający;Typ wpłaty;Deklaracja;Numer deklaracji;Numer decyzji;Typ identyfikatora płatnika;Identyfikator płatnika;Symbol formularza lub płatności;Okres;Identyfikator zobowiązania;Numer zlecenia nabycia;Fundusz;Subfundusz;Numer rejestru;Numer polisy;Okres;W tym gotówką;NIP/NIW;Identyfikator płatności;Numer lokaty;Krótka nazwa;Produkt;Okres;Opcja odsetkowa;Opcja zakończenia;Kapitał lokaty;Naliczone odsetki;Odsetki bonusowe;Odsetki;Odsetki obniżone;Obniżenie oprocentowania;Podatek od odsetek;Numer referencyjny;Priorytet przelewu;Koszty przelewu pokrywa;Numer identyfikacyjny przelewu;Data waluty pierwotnego przelewu;Kwota pierwotnego przelewu;Przyczyna zwrotu przelewu;Rachunek operacji;Operacja;Data operacji;Data księgowania;Data waluty;Kwota;Kurs wymiany;Odsetki od salda pożyczki;Odsetki karne;Prowizja;Kwota przelewu po pobraniu prowizji;Opłata pobrana przez Bank zwracający;Kwota transakcji;Kurs;Kwota;Prowizja;Rachunek pobrania prowizji;Saldo po operacji;Opis;Usługa reprezentatywna;Identyfikator płatności EE;Numer transakcji BLIK;Adres www sklepu;Opis szczegółowy;Numer transakcji;Data zawarcia transakcji;Data rozliczenia transakcji;Kwota waluty kupowanej przez Bank;Kwota waluty sprzedawanej przez Bank;Kurs walutowy;Numer faktury;NIP odbiorcy;Tekst wolny;Kwota VAT";
		/// <summary>
		/// HEADER_101_Na_OpisSzczegolowy without Saldo po operacji, so the invoice block moves back
		/// to 96–99 and the reader leaves the balance at zero.
		/// </summary>
		private const string HEADER_101_Na_OpisSzczegolowy_BezSalda = "Na rachunek;Kategoria transakcji;Zlecona w;Rodzaj transakcji;Numer rachunku;Nadawca;Adres;Kraj;Rachunek nadawcy;Skrócony numer rachunku;Odbiorca;BIC (kod SWIFT) banku odbiorcy;Nazwa banku odbiorcy;Adres;Kraj;Rachunek odbiorcy;Skrócony numer rachunku;Tytuł;Zlecający;Numer telefonu;Operator;Identyfikator doładowania;Numer karty;Miejsce transakcji;Miasto akceptanta;Kraj akceptanta;NIP płatnika;Typ identyfikatora uzupełniającego;Identyfikator uzupełniający;Typ wpłaty;Deklaracja;Numer deklaracji;Numer decyzji;Typ identyfikatora płatnika;Identyfikator płatnika;Symbol formularza lub płatności;Okres;Identyfikator zobowiązania;Numer zlecenia nabycia;Fundusz;Subfundusz;Numer rejestru;Numer polisy;Okres;W tym gotówką;NIP/NIW;Identyfikator płatności;Numer lokaty;Krótka nazwa;Produkt;Okres;Opcja odsetkowa;Opcja zakończenia;Kapitał lokaty;Naliczone odsetki;Odsetki bonusowe;Odsetki;Odsetki obniżone;Obniżenie oprocentowania;Podatek od odsetek;Numer referencyjny;Priorytet przelewu;Koszty przelewu pokrywa;Numer identyfikacyjny przelewu;Data waluty pierwotnego przelewu;Kwota pierwotnego przelewu;Przyczyna zwrotu przelewu;Rachunek operacji;Operacja;Data operacji;Data księgowania;Data waluty;Kwota;Kurs wymiany;Odsetki od salda pożyczki;Odsetki karne;Prowizja;Kwota przelewu po pobraniu prowizji;Opłata pobrana przez Bank zwracający;Kwota transakcji;Kurs;Kwota;Prowizja;Rachunek pobrania prowizji;Opis;Usługa reprezentatywna;Identyfikator płatności EE;Numer transakcji BLIK;Adres www sklepu;Opis szczegółowy;Numer transakcji;Data zawarcia transakcji;Data rozliczenia transakcji;Kwota waluty kupowanej przez Bank;Kwota waluty sprzedawanej przez Bank;Kurs walutowy;Numer faktury;NIP odbiorcy;Tekst wolny;Kwota VAT";
		/// <summary>
		/// Same columns as the Na variant except the first is Z rachunku. Matching is whole-string
		/// equality, so each spelling needs its own constant.
		/// </summary>
		private const string HEADER_101_Z_OpisSzczegolowy = "Z rachunku;Kategoria transakcji;Zlecona w;Rodzaj transakcji;Numer rachunku;Nadawca;Adres;Kraj;Rachunek nadawcy;Skrócony numer rachunku;Odbiorca;BIC (kod SWIFT) banku odbiorcy;Nazwa banku odbiorcy;Adres;Kraj;Rachunek odbiorcy;Skrócony numer rachunku;Tytuł;Zlecający;Numer telefonu;Operator;Identyfikator doładowania;Numer karty;Miejsce transakcji;Miasto akceptanta;Kraj akceptanta;NIP płatnika;Typ identyfikatora uzupełniającego;Identyfikator uzupełniający;Typ wpłaty;Deklaracja;Numer deklaracji;Numer decyzji;Typ identyfikatora płatnika;Identyfikator płatnika;Symbol formularza lub płatności;Okres;Identyfikator zobowiązania;Numer zlecenia nabycia;Fundusz;Subfundusz;Numer rejestru;Numer polisy;Okres;W tym gotówką;NIP/NIW;Identyfikator płatności;Numer lokaty;Krótka nazwa;Produkt;Okres;Opcja odsetkowa;Opcja zakończenia;Kapitał lokaty;Naliczone odsetki;Odsetki bonusowe;Odsetki;Odsetki obniżone;Obniżenie oprocentowania;Podatek od odsetek;Numer referencyjny;Priorytet przelewu;Koszty przelewu pokrywa;Numer identyfikacyjny przelewu;Data waluty pierwotnego przelewu;Kwota pierwotnego przelewu;Przyczyna zwrotu przelewu;Rachunek operacji;Operacja;Data operacji;Data księgowania;Data waluty;Kwota;Kurs wymiany;Odsetki od salda pożyczki;Odsetki karne;Prowizja;Kwota przelewu po pobraniu prowizji;Opłata pobrana przez Bank zwracający;Kwota transakcji;Kurs;Kwota;Prowizja;Rachunek pobrania prowizji;Saldo po operacji;Opis;Usługa reprezentatywna;Identyfikator płatności EE;Numer transakcji BLIK;Adres www sklepu;Opis szczegółowy;Numer transakcji;Data zawarcia transakcji;Data rozliczenia transakcji;Kwota waluty kupowanej przez Bank;Kwota waluty sprzedawanej przez Bank;Kurs walutowy;Numer faktury;NIP odbiorcy;Tekst wolny;Kwota VAT";
		/// <summary>
		/// Z rachunku counterpart of HEADER_101_Na_OpisSzczegolowy_BezSalda: 100 columns with no
		/// balance and the invoice block at 96–99.
		/// </summary>
		private const string HEADER_101_Z_OpisSzczegolowy_BezSalda = "Z rachunku;Kategoria transakcji;Zlecona w;Rodzaj transakcji;Numer rachunku;Nadawca;Adres;Kraj;Rachunek nadawcy;Skrócony numer rachunku;Odbiorca;BIC (kod SWIFT) banku odbiorcy;Nazwa banku odbiorcy;Adres;Kraj;Rachunek odbiorcy;Skrócony numer rachunku;Tytuł;Zlecający;Numer telefonu;Operator;Identyfikator doładowania;Numer karty;Miejsce transakcji;Miasto akceptanta;Kraj akceptanta;NIP płatnika;Typ identyfikatora uzupełniającego;Identyfikator uzupełniający;Typ wpłaty;Deklaracja;Numer deklaracji;Numer decyzji;Typ identyfikatora płatnika;Identyfikator płatnika;Symbol formularza lub płatności;Okres;Identyfikator zobowiązania;Numer zlecenia nabycia;Fundusz;Subfundusz;Numer rejestru;Numer polisy;Okres;W tym gotówką;NIP/NIW;Identyfikator płatności;Numer lokaty;Krótka nazwa;Produkt;Okres;Opcja odsetkowa;Opcja zakończenia;Kapitał lokaty;Naliczone odsetki;Odsetki bonusowe;Odsetki;Odsetki obniżone;Obniżenie oprocentowania;Podatek od odsetek;Numer referencyjny;Priorytet przelewu;Koszty przelewu pokrywa;Numer identyfikacyjny przelewu;Data waluty pierwotnego przelewu;Kwota pierwotnego przelewu;Przyczyna zwrotu przelewu;Rachunek operacji;Operacja;Data operacji;Data księgowania;Data waluty;Kwota;Kurs wymiany;Odsetki od salda pożyczki;Odsetki karne;Prowizja;Kwota przelewu po pobraniu prowizji;Opłata pobrana przez Bank zwracający;Kwota transakcji;Kurs;Kwota;Prowizja;Rachunek pobrania prowizji;Opis;Usługa reprezentatywna;Identyfikator płatności EE;Numer transakcji BLIK;Adres www sklepu;Opis szczegółowy;Numer transakcji;Data zawarcia transakcji;Data rozliczenia transakcji;Kwota waluty kupowanej przez Bank;Kwota waluty sprzedawanej przez Bank;Kurs walutowy;Numer faktury;NIP odbiorcy;Tekst wolny;Kwota VAT";
		/// <summary>
		/// 100 columns with Na rachunek but no Opis szczegółowy. Saldo po operacji stays at 84, and
		/// the invoice block is at 96–99, the same positions as in the two BezSalda 101 layouts.
		/// </summary>
		private const string HEADER_100 = "Na rachunek;Kategoria transakcji;Zlecona w;Rodzaj transakcji;Numer rachunku;Nadawca;Adres;Kraj;Rachunek nadawcy;Skrócony numer rachunku;Odbiorca;BIC (kod SWIFT) banku odbiorcy;Nazwa banku odbiorcy;Adres;Kraj;Rachunek odbiorcy;Skrócony numer rachunku;Tytuł;Zlecający;Numer telefonu;Operator;Identyfikator doładowania;Numer karty;Miejsce transakcji;Miasto akceptanta;Kraj akceptanta;NIP płatnika;Typ identyfikatora uzupełniającego;Identyfikator uzupełniający;Typ wpłaty;Deklaracja;Numer deklaracji;Numer decyzji;Typ identyfikatora płatnika;Identyfikator płatnika;Symbol formularza lub płatności;Okres;Identyfikator zobowiązania;Numer zlecenia nabycia;Fundusz;Subfundusz;Numer rejestru;Numer polisy;Okres;W tym gotówką;NIP/NIW;Identyfikator płatności;Numer lokaty;Krótka nazwa;Produkt;Okres;Opcja odsetkowa;Opcja zakończenia;Kapitał lokaty;Naliczone odsetki;Odsetki bonusowe;Odsetki;Odsetki obniżone;Obniżenie oprocentowania;Podatek od odsetek;Numer referencyjny;Priorytet przelewu;Koszty przelewu pokrywa;Numer identyfikacyjny przelewu;Data waluty pierwotnego przelewu;Kwota pierwotnego przelewu;Przyczyna zwrotu przelewu;Rachunek operacji;Operacja;Data operacji;Data księgowania;Data waluty;Kwota;Kurs wymiany;Odsetki od salda pożyczki;Odsetki karne;Prowizja;Kwota przelewu po pobraniu prowizji;Opłata pobrana przez Bank zwracający;Kwota transakcji;Kurs;Kwota;Prowizja;Rachunek pobrania prowizji;Saldo po operacji;Opis;Usługa reprezentatywna;Identyfikator płatności EE;Numer transakcji BLIK;Adres www sklepu;Numer transakcji;Data zawarcia transakcji;Data rozliczenia transakcji;Kwota waluty kupowanej przez Bank;Kwota waluty sprzedawanej przez Bank;Kurs walutowy;Numer faktury;NIP odbiorcy;Tekst wolny;Kwota VAT";
		/// <summary>
		/// Reordered layout of 98 columns (0–97): Tytuł is at 16, Rodzaj and Kategoria transakcji
		/// at 17 and 18, Kwota at 78, Saldo po operacji at 81, Opis at 82 and the invoice block at
		/// 94–97.
		/// </summary>
		private const string HEADER_COL_0_97_1_202204 = "Na rachunek;Numer rachunku;Skrócony numer rachunku;Skrócony numer rachunku;Nadawca;Adres;Kraj;Rachunek nadawcy;Zlecający;Odbiorca;BIC (kod SWIFT) banku odbiorcy;Nazwa banku odbiorcy;Adres;Kraj;Rachunek odbiorcy;Rachunek operacji;Tytuł;Rodzaj transakcji;Kategoria transakcji;Zlecona w;Numer telefonu;Operator;Identyfikator doładowania;Numer karty;Miejsce transakcji;Miasto akceptanta;Kraj akceptanta;Typ identyfikatora uzupełniającego;Identyfikator uzupełniający;NIP płatnika;Typ wpłaty;Deklaracja;Numer decyzji;Numer deklaracji;Typ identyfikatora płatnika;Identyfikator płatnika;Symbol formularza lub płatności;Okres;Identyfikator zobowiązania;Numer zlecenia nabycia;Fundusz;Subfundusz;Numer rejestru;Numer polisy;Okres;W tym gotówką;NIP/NIW;Identyfikator płatności;Numer lokaty;Krótka nazwa;Produkt;Okres;Opcja odsetkowa;Opcja zakończenia;Kapitał lokaty;Naliczone odsetki;Odsetki bonusowe;Odsetki;Odsetki obniżone;Obniżenie oprocentowania;Podatek od odsetek;Priorytet przelewu;Koszty przelewu pokrywa;Numer identyfikacyjny przelewu;Data waluty pierwotnego przelewu;Kwota pierwotnego przelewu;Przyczyna zwrotu przelewu;Operacja;Data operacji;Data księgowania;Data waluty;Odsetki od salda pożyczki;Odsetki karne;Prowizja;Kwota przelewu po pobraniu prowizji;Opłata pobrana przez Bank zwracający;Kwota transakcji;Kurs;Kwota;Prowizja;Rachunek pobrania prowizji;Saldo po operacji;Opis;Usługa reprezentatywna;Identyfikator płatności EE;Numer transakcji BLIK;Adres www sklepu;Opis szczegółowy;Numer transakcji;Data zawarcia transakcji;Data rozliczenia transakcji;Kwota waluty kupowanej przez Bank;Kwota waluty sprzedawanej przez Bank;Kurs walutowy;Numer faktury;NIP odbiorcy;Tekst wolny;Kwota VAT";
		/// <summary>
		/// Same order without Saldo po operacji, 97 columns (0–96), so every index after 80 drops
		/// by one: Opis is at 81 and the invoice block at 93–96.
		/// </summary>
		private const string HEADER_COL_0_96_1_BEZ_SALDA_202204 = "Na rachunek;Numer rachunku;Skrócony numer rachunku;Skrócony numer rachunku;Nadawca;Adres;Kraj;Rachunek nadawcy;Zlecający;Odbiorca;BIC (kod SWIFT) banku odbiorcy;Nazwa banku odbiorcy;Adres;Kraj;Rachunek odbiorcy;Rachunek operacji;Tytuł;Rodzaj transakcji;Kategoria transakcji;Zlecona w;Numer telefonu;Operator;Identyfikator doładowania;Numer karty;Miejsce transakcji;Miasto akceptanta;Kraj akceptanta;Typ identyfikatora uzupełniającego;Identyfikator uzupełniający;NIP płatnika;Typ wpłaty;Deklaracja;Numer decyzji;Numer deklaracji;Typ identyfikatora płatnika;Identyfikator płatnika;Symbol formularza lub płatności;Okres;Identyfikator zobowiązania;Numer zlecenia nabycia;Fundusz;Subfundusz;Numer rejestru;Numer polisy;Okres;W tym gotówką;NIP/NIW;Identyfikator płatności;Numer lokaty;Krótka nazwa;Produkt;Okres;Opcja odsetkowa;Opcja zakończenia;Kapitał lokaty;Naliczone odsetki;Odsetki bonusowe;Odsetki;Odsetki obniżone;Obniżenie oprocentowania;Podatek od odsetek;Priorytet przelewu;Koszty przelewu pokrywa;Numer identyfikacyjny przelewu;Data waluty pierwotnego przelewu;Kwota pierwotnego przelewu;Przyczyna zwrotu przelewu;Operacja;Data operacji;Data księgowania;Data waluty;Odsetki od salda pożyczki;Odsetki karne;Prowizja;Kwota przelewu po pobraniu prowizji;Opłata pobrana przez Bank zwracający;Kwota transakcji;Kurs;Kwota;Prowizja;Rachunek pobrania prowizji;Opis;Usługa reprezentatywna;Identyfikator płatności EE;Numer transakcji BLIK;Adres www sklepu;Opis szczegółowy;Numer transakcji;Data zawarcia transakcji;Data rozliczenia transakcji;Kwota waluty kupowanej przez Bank;Kwota waluty sprzedawanej przez Bank;Kurs walutowy;Numer faktury;NIP odbiorcy;Tekst wolny;Kwota VAT";
		/// <summary>
		/// Z rachunku counterpart of HEADER_COL_0_97_1_202204, read with the same indices.
		/// </summary>
		private const string HEADER_COL_0_97_2_202204 = "Z rachunku;Numer rachunku;Skrócony numer rachunku;Skrócony numer rachunku;Nadawca;Adres;Kraj;Rachunek nadawcy;Zlecający;Odbiorca;BIC (kod SWIFT) banku odbiorcy;Nazwa banku odbiorcy;Adres;Kraj;Rachunek odbiorcy;Rachunek operacji;Tytuł;Rodzaj transakcji;Kategoria transakcji;Zlecona w;Numer telefonu;Operator;Identyfikator doładowania;Numer karty;Miejsce transakcji;Miasto akceptanta;Kraj akceptanta;Typ identyfikatora uzupełniającego;Identyfikator uzupełniający;NIP płatnika;Typ wpłaty;Deklaracja;Numer decyzji;Numer deklaracji;Typ identyfikatora płatnika;Identyfikator płatnika;Symbol formularza lub płatności;Okres;Identyfikator zobowiązania;Numer zlecenia nabycia;Fundusz;Subfundusz;Numer rejestru;Numer polisy;Okres;W tym gotówką;NIP/NIW;Identyfikator płatności;Numer lokaty;Krótka nazwa;Produkt;Okres;Opcja odsetkowa;Opcja zakończenia;Kapitał lokaty;Naliczone odsetki;Odsetki bonusowe;Odsetki;Odsetki obniżone;Obniżenie oprocentowania;Podatek od odsetek;Priorytet przelewu;Koszty przelewu pokrywa;Numer identyfikacyjny przelewu;Data waluty pierwotnego przelewu;Kwota pierwotnego przelewu;Przyczyna zwrotu przelewu;Operacja;Data operacji;Data księgowania;Data waluty;Odsetki od salda pożyczki;Odsetki karne;Prowizja;Kwota przelewu po pobraniu prowizji;Opłata pobrana przez Bank zwracający;Kwota transakcji;Kurs;Kwota;Prowizja;Rachunek pobrania prowizji;Saldo po operacji;Opis;Usługa reprezentatywna;Identyfikator płatności EE;Numer transakcji BLIK;Adres www sklepu;Opis szczegółowy;Numer transakcji;Data zawarcia transakcji;Data rozliczenia transakcji;Kwota waluty kupowanej przez Bank;Kwota waluty sprzedawanej przez Bank;Kurs walutowy;Numer faktury;NIP odbiorcy;Tekst wolny;Kwota VAT";
		/// <summary>
		/// Z rachunku counterpart of HEADER_COL_0_96_1_BEZ_SALDA_202204, read with the same
		/// indices.
		/// </summary>
		private const string HEADER_COL_0_96_2_BEZ_SALDA_202204 = "Z rachunku;Numer rachunku;Skrócony numer rachunku;Skrócony numer rachunku;Nadawca;Adres;Kraj;Rachunek nadawcy;Zlecający;Odbiorca;BIC (kod SWIFT) banku odbiorcy;Nazwa banku odbiorcy;Adres;Kraj;Rachunek odbiorcy;Rachunek operacji;Tytuł;Rodzaj transakcji;Kategoria transakcji;Zlecona w;Numer telefonu;Operator;Identyfikator doładowania;Numer karty;Miejsce transakcji;Miasto akceptanta;Kraj akceptanta;Typ identyfikatora uzupełniającego;Identyfikator uzupełniający;NIP płatnika;Typ wpłaty;Deklaracja;Numer decyzji;Numer deklaracji;Typ identyfikatora płatnika;Identyfikator płatnika;Symbol formularza lub płatności;Okres;Identyfikator zobowiązania;Numer zlecenia nabycia;Fundusz;Subfundusz;Numer rejestru;Numer polisy;Okres;W tym gotówką;NIP/NIW;Identyfikator płatności;Numer lokaty;Krótka nazwa;Produkt;Okres;Opcja odsetkowa;Opcja zakończenia;Kapitał lokaty;Naliczone odsetki;Odsetki bonusowe;Odsetki;Odsetki obniżone;Obniżenie oprocentowania;Podatek od odsetek;Priorytet przelewu;Koszty przelewu pokrywa;Numer identyfikacyjny przelewu;Data waluty pierwotnego przelewu;Kwota pierwotnego przelewu;Przyczyna zwrotu przelewu;Operacja;Data operacji;Data księgowania;Data waluty;Odsetki od salda pożyczki;Odsetki karne;Prowizja;Kwota przelewu po pobraniu prowizji;Opłata pobrana przez Bank zwracający;Kwota transakcji;Kurs;Kwota;Prowizja;Rachunek pobrania prowizji;Opis;Usługa reprezentatywna;Identyfikator płatności EE;Numer transakcji BLIK;Adres www sklepu;Opis szczegółowy;Numer transakcji;Data zawarcia transakcji;Data rozliczenia transakcji;Kwota waluty kupowanej przez Bank;Kwota waluty sprzedawanej przez Bank;Kurs walutowy;Numer faktury;NIP odbiorcy;Tekst wolny;Kwota VAT";

		/// <summary>
		/// Holds the exact first line of the current input, set by Prepare. Dispatch and the
		/// HEADER_100 reader compare it with ordinal string equality, so one changed character
		/// sends a file down a different branch. It is null until Prepare runs.
		/// </summary>
		protected string _header;

		/// <summary>
		/// Sets the parsing settings the base class works with: fields split on ';', amounts with a
		/// comma decimal separator, and dates in the 10-character dd.MM.yyyy form that the newer
		/// readers cut their date fields to.
		/// </summary>
		public ImportCSVCreditAgricoleCA24eBank()
		{
			this.Separator = ";";
			this.DecimalSeparator = ",";
			this.DateTimeFormat = "dd.MM.yyyy";
			// On .NET Core and later, the windows-1250 code page is available only after
			// CodePagesEncodingProvider has been registered with Encoding.RegisterProvider;
			// otherwise GetEncoding throws.
			this.Encoding = Encoding.GetEncoding("windows-1250");
			// Flag consumed by the base class; nothing in this file reads it.
			this.NewestTransactionsOnTop = true;
		}

		public override string ImporterName => "Credit Agricole (CA24 eBank) - średnik";

		/// <summary>
		/// Builds a new array on each call. The order has no effect on which reader runs, since
		/// that is decided by the equality checks in GetNextTransactionImplementation. A new layout
		/// must be added both here and there.
		/// </summary>
		protected override string[] GetAcceptedHeaders()
		{
			return new[] {
				HEADER_1_OLD_BIZNES,
				HEADER_2_OLD_BIZNES,
				HEADER_101_Na_OpisSzczegolowy,
				HEADER_101_Na_OpisSzczegolowy_BezSalda,
				HEADER_101_Z_OpisSzczegolowy,
				HEADER_101_Z_OpisSzczegolowy_BezSalda,
				HEADER_100,
				HEADER_COL_0_97_1_202204,
				HEADER_COL_0_96_1_BEZ_SALDA_202204,
				HEADER_COL_0_97_2_202204,
				HEADER_COL_0_96_2_BEZ_SALDA_202204
			};
		}

		/// <summary>
		/// Overload for content already held in memory. It must leave _header set before any
		/// transaction is requested.
		/// </summary>
		public override void Prepare(string content, Encoding enc)
		{
			// base.Prepare runs first; the header is then the first line taken from _sr, so it is
			// consumed before any data row is read.
			base.Prepare(content, enc);

			_header = this._sr.ReadLine();
			// The header is validated once per input. The row readers never check it again and
			// rely only on the stored _header.
			this.ValidateHeaders(this.GetAcceptedHeaders(), _header);
		}

		/// <summary>
		/// File-based overload with the same two header steps as the in-memory one. A change to
		/// header handling has to be made in both.
		/// </summary>
		public override void Prepare(string fileName)
		{
			base.Prepare(fileName);

			_header = this._sr.ReadLine();
			this.ValidateHeaders(this.GetAcceptedHeaders(), _header);
		}

		/// <summary>
		/// Called once per row. It routes every row of a file to the same reader, because _header
		/// does not change after Prepare.
		/// </summary>
		public override ITransaction.ITransaction GetNextTransactionImplementation()
		{
			// Both old layouts share one reader, because the four extra columns of
			// HEADER_2_OLD_BIZNES are never read.
			if (_header == HEADER_1_OLD_BIZNES || _header == HEADER_2_OLD_BIZNES)
			{
				return GetNextTransactionImplementation_HEADER_OLD_BIZNES();
			}
			else if (_header == HEADER_100
				|| _header == HEADER_101_Na_OpisSzczegolowy
				|| _header == HEADER_101_Na_OpisSzczegolowy_BezSalda
				|| _header == HEADER_101_Z_OpisSzczegolowy
				|| _header == HEADER_101_Z_OpisSzczegolowy_BezSalda
				)
			{
				// All five 100/101 layouts share this reader. It handles the missing balance
				// column and the shifted invoice block itself, by checking _header again.
				return GetNextTransactionImplementation_HEADER_100();
			}
			else if (_header == HEADER_COL_0_97_1_202204
				|| _header == HEADER_COL_0_97_2_202204
				)
			{
				// The two 98-column 2022 layouts, with and without Na/Z rachunku wording in the
				// first column.
				return GetNextTransactionImplementation_HEADER_COL_0_97_20220426();
			}
			else
			{
				// Reached for the two BEZ_SALDA_202204 headers, and also for any other value of
				// _header, including null when Prepare has not run.
				return GetNextTransactionImplementation_HEADER_COL_0_96_20220426();
			}
		}
				
		/// <summary>
		/// Reader for the 98-column 2022 layouts. It returns null when GetNextLine yields null or
		/// an empty line, so a blank line ends the import even if more rows follow.
		/// </summary>
		private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_COL_0_97_20220426()
		{
			string line = this.GetNextLine();

			if (string.IsNullOrEmpty(line))
			{
				return null;
			}

			// Splits on the first character of Separator. A row with fewer fields than the highest
			// index used here (97) makes the indexing below throw.
			var lineData = this.GetLineDataFromCSV(line, Separator[0]);

			// Rodzaj transakcji (17); it is used only as the last-resort title when person,
			// account and myTitle are all empty.
			string accountNo = lineData[17];
			// Kategoria transakcji (18), passed as TransactionBase's sixth argument. The other
			// readers pass the Kategoria transakcji column there too.
			string type = lineData[18];

			// Only the first 10 characters of Data operacji (68) are parsed, which is the length
			// of dd.MM.yyyy, so any trailing text is dropped. A value shorter than 10 characters
			// makes Substring throw.
			DateTime dateOperation = DateParse(lineData[68].Substring(0, 10));
			// Data księgowania (69) is cut the same way and becomes the third constructor
			// argument.
			DateTime dateTransaction = DateParse(lineData[69].Substring(0, 10));

			decimal amount = 0.0M;
			// Kwota (78) loses its last three characters before parsing, e.g. "-123,45 PLN"
			// becomes "-123,45 " and then "-123,45" after Trim. A field shorter than three
			// characters makes Remove throw.
			string txtAmount = lineData[78].Remove(lineData[78].Length - 3).Trim();

			amount = DecimalParse(txtAmount);

			decimal saldo = 0.0M;

			{
				// Saldo po operacji (81) is stripped the same way. The extra block only scopes
				// txtSaldo; it runs for every row of this layout.
				string txtSaldo = lineData[81].Remove(lineData[81].Length - 3).Trim();
				saldo = DecimalParse(txtSaldo);
			}

			// Collects the counterparty's name, address and country. It is left empty when all of
			// those fields are empty.
			string person = "";

			// The sign of the amount decides which party is described: the recipient for a
			// negative amount, otherwise the sender. A zero amount counts as incoming.
			if (amount < 0.0M)
			{
				// Indices 9–13 are Odbiorca, BIC, Nazwa banku odbiorcy, Adres and Kraj. Skipping
				// 10 and 11 keeps only the name, address and country.
				for (int i = 9; i < 14; ++i)
				{
					if (i == 10 || i == 11) continue;

					if (!string.IsNullOrEmpty(lineData[i]))
					{
						// Each part is prefixed with a space, so person starts with a space. The
						// title Trim below removes it, but person is passed to TransactionBase
						// with that space.
						person += " " + lineData[i];
					}
				}
			}
			else
			{
				// Indices 4–6 are Nadawca, Adres and Kraj.
				for (int i = 4; i < 7; i++)
				{
					if (!string.IsNullOrEmpty(lineData[i]))
					{
						person += " " + lineData[i];
					}
				}
			}

			// Rachunek odbiorcy (14) and Rachunek nadawcy (7) are both read. The same sign rule as
			// for person keeps only the counterparty's number.
			string oppositeAcc = lineData[14].RemoveSpaces();
			string recAccount = lineData[7].RemoveSpaces();
			string account = amount < 0.0M ? oppositeAcc : recAccount;

			string blik = "";

			// Columns 30–37 (Typ wpłaty through Okres in this layout) are joined with no
			// separator. Only the combined string is trimmed, so inner spacing is kept.
			for (int i = 30; i < 38; ++i)
			{
				if (!string.IsNullOrEmpty(lineData[i]))
				{
					blik += lineData[i];
				}
			}

			blik = blik.Trim();

			string autoTitle = "";

			// The invoice suffix is built only when Numer faktury (94) is non-empty. Kwota VAT
			// (97), NIP odbiorcy (95) and Tekst wolny (96) fill it even when empty, e.g. invoice
			// "F1" with VAT "23,00 PLN" gives "/VAT/23,00/IDC/<NIP>/INV/F1/TXT/<text>".
			if (!string.IsNullOrEmpty(lineData[94]))
			{
				autoTitle = "/VAT/" + lineData[97].RemoveSpaces().Replace("PLN", "").Trim() + "/IDC/" + lineData[95] + "/INV/" + lineData[94] + "/TXT/" + lineData[96];
			}

			string myTitle = lineData[16].Trim();

			// When Tytuł (16) is blank, Opis (82) is used instead, so rows without a title still
			// carry a description.
			if (string.IsNullOrEmpty(myTitle))
			{
				myTitle = lineData[82].Trim();
			}

			if (!string.IsNullOrEmpty(blik))
			{
				// blik is already trimmed, so this appends exactly one space and the value. The
				// TrimEnd has an effect only on the trailing whitespace of the suffix.
				myTitle += (" " + blik).TrimEnd();
			}

			if (!string.IsNullOrEmpty(autoTitle))
			{
				myTitle += (" " + autoTitle).TrimEnd();
			}

			// Removes the leading space left when Tytuł and Opis were both empty and only a suffix
			// was appended.
			myTitle = myTitle.Trim();

			string title = "";

			// Builds up to three lines: person, account, myTitle. For example, person " A B",
			// account "123" and myTitle "T" give "A B\n123\nT". With an empty person the text
			// starts with a newline, which the Trim removes.
			if (!string.IsNullOrEmpty(person)) { title = person; }
			if (!string.IsNullOrEmpty(account)) { title += Environment.NewLine + account; }
			if (!string.IsNullOrEmpty(myTitle)) { title += Environment.NewLine + myTitle; }
			title = title.Trim();

			// Only when person, account and myTitle are all empty does Rodzaj transakcji become
			// the title, and then the description too.
			if (string.IsNullOrEmpty(title))
			{
				title = accountNo;

				if (string.IsNullOrEmpty(myTitle))
				{
					myTitle = title;
				}
			}

			// The first argument is an empty string. Data operacji and Data księgowania go second
			// and third, the same order the other readers use.
			return new TransactionBase("", dateOperation, dateTransaction, amount, saldo, type, title, person, myTitle, account);
		}


		/// <summary>
		/// Reader for the 97-column 2022 layouts without a balance. It follows the 98-column reader
		/// step by step; only the indices after 80 are one lower, and saldo stays zero.
		/// </summary>
		private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_COL_0_96_20220426()
		{
			string line = this.GetNextLine();

			if (string.IsNullOrEmpty(line))
			{
				return null;
			}

			// The highest index used here is 96, so shorter rows make the indexing throw.
			var lineData = this.GetLineDataFromCSV(line, Separator[0]);

			string accountNo = lineData[17];
			string type = lineData[18];

			// Data operacji (68) and Data księgowania (69) sit before the missing balance column,
			// so their indices match the 98-column layout.
			DateTime dateOperation = DateParse(lineData[68].Substring(0, 10));
			DateTime dateTransaction = DateParse(lineData[69].Substring(0, 10));

			decimal amount = 0.0M;
			string txtAmount = lineData[78].Remove(lineData[78].Length - 3).Trim();

			amount = DecimalParse(txtAmount);

			// No balance column exists in these layouts, so every transaction gets a zero balance.
			decimal saldo = 0.0M;

			string person = "";

			// Same counterparty rule as the 98-column reader: recipient fields 9, 12 and 13 for a
			// negative amount, otherwise sender fields 4–6.
			if (amount < 0.0M)
			{
				for (int i = 9; i < 14; ++i)
				{
					if (i == 10 || i == 11) continue;

					if (!string.IsNullOrEmpty(lineData[i]))
					{
						person += " " + lineData[i];
					}
				}
			}
			else
			{
				for (int i = 4; i < 7; i++)
				{
					if (!string.IsNullOrEmpty(lineData[i]))
					{
						person += " " + lineData[i];
					}
				}
			}

			string oppositeAcc = lineData[14].RemoveSpaces();
			string recAccount = lineData[7].RemoveSpaces();
			string account = amount < 0.0M ? oppositeAcc : recAccount;

			string blik = "";

			for (int i = 30; i < 38; ++i)
			{
				if (!string.IsNullOrEmpty(lineData[i]))
				{
					blik += lineData[i];
				}
			}

			blik = blik.Trim();

			string autoTitle = "";

			// Numer faktury is at 93 here; Kwota VAT (96), NIP odbiorcy (94) and Tekst wolny (95)
			// complete the suffix.
			if (!string.IsNullOrEmpty(lineData[93]))
			{
				autoTitle = "/VAT/" + lineData[96].RemoveSpaces().Replace("PLN", "").Trim() + "/IDC/" + lineData[94] + "/INV/" + lineData[93] + "/TXT/" + lineData[95];
			}

			string myTitle = lineData[16].Trim();

			if (string.IsNullOrEmpty(myTitle))
			{
				// Opis is at 81 in this layout, one lower than in the 98-column reader.
				myTitle = lineData[81].Trim();
			}

			if (!string.IsNullOrEmpty(blik))
			{
				myTitle += (" " + blik).TrimEnd();
			}

			if (!string.IsNullOrEmpty(autoTitle))
			{
				myTitle += (" " + autoTitle).TrimEnd();
			}

			myTitle = myTitle.Trim();

			string title = "";

			if (!string.IsNullOrEmpty(person)) { title = person; }
			if (!string.IsNullOrEmpty(account)) { title += Environment.NewLine + account; }
			if (!string.IsNullOrEmpty(myTitle)) { title += Environment.NewLine + myTitle; }
			title = title.Trim();

			// Rodzaj transakcji (17) is the fallback title, as in the 98-column reader.
			if (string.IsNullOrEmpty(title))
			{
				title = accountNo;

				if (string.IsNullOrEmpty(myTitle))
				{
					myTitle = title;
				}
			}

			return new TransactionBase("", dateOperation, dateTransaction, amount, saldo, type, title, person, myTitle, account);
		}

		/// <summary>
		/// Reader for the five 100/101-column layouts. The column positions are shared up to Saldo
		/// po operacji; the balance and invoice handling then branch on _header.
		/// </summary>
		private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_100()
		{
			string line = this.GetNextLine();

			if (string.IsNullOrEmpty(line))
			{
				return null;
			}

			var lineData = this.GetLineDataFromCSV(line, Separator[0]);

			// Column 1 is Kategoria transakcji. It is passed as the sixth constructor argument and
			// is also the fallback title.
			string accountNo = lineData[1];

			// Column 70 is Data księgowania; only its first 10 characters are parsed, and too
			// short a value makes Substring throw.
			DateTime dateOperation = DateParse(lineData[70].Substring(0, 10));
			DateTime dateTransaction = dateOperation;

			// Column 69 is Data operacji. When it is empty, both dates take the booking date.
			if (!string.IsNullOrEmpty(lineData[69]))
			{
				dateTransaction = DateParse(lineData[69].Substring(0, 10));
			}

			decimal amount = 0.0M;
			// Kwota is at 81; the last three characters are stripped as in the other readers.
			string txtAmount = lineData[81].Remove(lineData[81].Length - 3).Trim();

			amount = DecimalParse(txtAmount);

			decimal saldo = 0.0M;

			// Saldo po operacji (84) exists only in the layouts with a balance. For both BezSalda
			// variants the balance stays zero, and index 84 holds a different column there.
			if (_header != HEADER_101_Na_OpisSzczegolowy_BezSalda
				&& _header != HEADER_101_Z_OpisSzczegolowy_BezSalda)
			{
				string txtSaldo = lineData[84].Remove(lineData[84].Length - 3).Trim();
				saldo = DecimalParse(txtSaldo);
			}

			string person = "";

			// Indices 10–14 are Odbiorca, BIC, Nazwa banku odbiorcy, Adres and Kraj. 11 and 12 are
			// skipped, leaving the name, address and country.
			if (amount < 0.0M)
			{
				for (int i = 10; i < 15; ++i)
				{
					if (i == 11 || i == 12) continue;

					if (!string.IsNullOrEmpty(lineData[i]))
					{
						person += " " + lineData[i];
					}
				}
			}
			else
			{
				// Indices 5–7 are Nadawca, Adres and Kraj.
				for (int i = 5; i < 8; i++)
				{
					if (!string.IsNullOrEmpty(lineData[i]))
					{
						person += " " + lineData[i];
					}
				}
			}

			// Rachunek odbiorcy is at 15 and Rachunek nadawcy at 8. The sign of the amount keeps
			// one of them.
			string oppositeAcc = lineData[15].RemoveSpaces();
			string recAccount = lineData[8].RemoveSpaces();

			string account = amount < 0.0M ? oppositeAcc : recAccount;

			string blik = "";

			// In these layouts columns 30–37 run from Deklaracja to Identyfikator zobowiązania.
			// They are joined without separators, as in the other readers.
			for (int i = 30; i < 38; ++i)
			{
				if (!string.IsNullOrEmpty(lineData[i]))
				{
					blik += lineData[i];
				}
			}

			blik = blik.Trim();
			
			string autoTitle = "";

			// These three layouts have no Opis szczegółowy column, or no balance column, so Numer
			// faktury lands at 96, with NIP odbiorcy, Tekst wolny and Kwota VAT at 97–99.
			if (_header == HEADER_100
				|| _header == HEADER_101_Na_OpisSzczegolowy_BezSalda
				|| _header == HEADER_101_Z_OpisSzczegolowy_BezSalda)
			{
				if (!string.IsNullOrEmpty(lineData[96]))
				{
					autoTitle = "/VAT/" + lineData[99].RemoveSpaces().Replace("PLN", "").Trim() + "/IDC/" + lineData[97] + "/INV/" + lineData[96] + "/TXT/" + lineData[98];
				}
			}
			else if (_header == HEADER_101_Na_OpisSzczegolowy
				|| _header == HEADER_101_Z_OpisSzczegolowy)
			{
				if (!string.IsNullOrEmpty(lineData[97]))
				{
					autoTitle = "/VAT/" + lineData[100].RemoveSpaces().Replace("PLN", "").Trim() + "/IDC/" + lineData[98] + "/INV/" + lineData[97] + "/TXT/" + lineData[99];
				}
			}

			// Only Tytuł (17) is used; unlike the 2022 readers there is no fallback to Opis when
			// it is blank.
			string myTitle = lineData[17].Trim();

			if (!string.IsNullOrEmpty(blik))
			{
				myTitle += (" " + blik).TrimEnd();
			}

			if (!string.IsNullOrEmpty(autoTitle))
			{
				myTitle += (" " + autoTitle).TrimEnd();
			}

			myTitle = myTitle.Trim();

			string title = "";

			if (!string.IsNullOrEmpty(person)) { title = person; }
			if (!string.IsNullOrEmpty(account)) { title += Environment.NewLine + account; }
			if (!string.IsNullOrEmpty(myTitle)) { title += Environment.NewLine + myTitle; }
			title = title.Trim();

			if (string.IsNullOrEmpty(title))
			{
				title = accountNo;

				if (string.IsNullOrEmpty(myTitle))
				{
					myTitle = title;
				}
			}

			// The local names are swapped here: the second argument receives Data operacji (69)
			// and the third Data księgowania (70). This matches the argument order of the other
			// readers.
			return new TransactionBase("", dateTransaction, dateOperation, amount, saldo, accountNo, title, person, myTitle, account);
		}

		/// <summary>
		/// Reader for the two oldest layouts. It has no invoice suffix and no title fallback, and
		/// Tytuł serves directly as the description.
		/// </summary>
		private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_OLD_BIZNES()
		{
			string line = this.GetNextLine();

			if (string.IsNullOrEmpty(line))
			{
				return null;
			}

			// Indices up to 79 are read, so a row with fewer than 80 fields makes the indexing
			// throw.
			var lineData = this.GetLineDataFromCSV(line, Separator[0]);

			// Column 0 is Kategoria transakcji, passed as the sixth constructor argument like in
			// the other readers.
			string accountNo = lineData[0];
			// Data operacji (64) and Data księgowania (65) are parsed whole, without the
			// 10-character cut the newer readers apply.
			DateTime dateOperation = DateParse(lineData[64]);
			DateTime dateTransaction = DateParse(lineData[65]);
			decimal amount = 0.0M;
			// Kwota is at 76, and Saldo po operacji at 79 is always present in these layouts; both
			// lose their last three characters before parsing.
			string txtAmount = lineData[76].Remove(lineData[76].Length - 3).Trim();

			amount = DecimalParse(txtAmount);

			decimal saldo = 0.0M;
			string txtSaldo = lineData[79].Remove(lineData[79].Length - 3).Trim();

			saldo = DecimalParse(txtSaldo);

			string person = "";

			// Indices 8–10 are Odbiorca, Adres and Kraj for a negative amount, and 3–5 are
			// Nadawca, Adres and Kraj otherwise. The parts are joined directly, with no space
			// between them.
			if (amount < 0.0M)
			{
				for (int i = 8; i < 11; ++i)
				{
					if (!string.IsNullOrEmpty(lineData[i]))
					{
						person += lineData[i];
					}
				}
			}
			else
			{
				for (int i = 3; i < 6; i++)
				{
					if (!string.IsNullOrEmpty(lineData[i]))
					{
						person += lineData[i];
					}
				}
			}

			// Rachunek odbiorcy (11) and Rachunek nadawcy (6) follow the same sign rule as person.
			string oppositeAcc = lineData[11].RemoveSpaces();
			string recAccount = lineData[6].RemoveSpaces();
			string account = amount < 0.0M ? oppositeAcc : recAccount;

			// Tytuł (13) becomes the third title line and is also passed as the description
			// argument.
			string type = lineData[13];
			string title = "";

			if (!string.IsNullOrEmpty(person)) { title = person; }
			if (!string.IsNullOrEmpty(account)) { title += Environment.NewLine + account; }
			if (!string.IsNullOrEmpty(type)) { title += Environment.NewLine + type; }
			// There is no fallback after this Trim: a row with no person, account or Tytuł yields
			// an empty title.
			title = title.Trim();

			return new TransactionBase("", dateOperation, dateTransaction, amount, saldo, accountNo, title, person, type, account);
		}
	}
}
