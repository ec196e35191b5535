/*
 * Groups fixed string codes into classes, one class per dictionary, each exposing only public
 * const string fields. Because the members are const, the compiler copies their values into every
 * piece of code that uses them, so a changed value reaches another assembly only after that
 * assembly is rebuilt. Codes are unique only within a class: "N", "S" and "Z" each appear in more
 * than one class, so a bare code does not say which dictionary it belongs to.
 */
namespace dorvaRel.ORM.Repositories
{
    /// <summary>
    /// The classes have no members beyond constants and the implicit public constructor, so an
    /// instance carries nothing and values are read through the class name.
    /// </summary>
    public class SlownikTypKontrahenta
    {
        public const string PODMIOT_GOSPODARCZY = "PG";
        public const string OSOBA_FIZYCZNA = "OF";
    }

    public class SlownikRolaKontrahenta
    {
        public const string NABYWCA = "N";
        public const string SPRZEDAWCA = "S";
    }

    public class SlownikTypAdresu
    {
        public const string GLOWNY = "G";
        public const string KORESONDENCYJNY = "K";
    }

    public class SlownikTypKontaktu
    {
        public const string TELEFON = "TEL";
        public const string FAX = "FAX";
        public const string EMAIL = "EMAIL";
        public const string WWW = "WWW";
        /// <summary>
        /// This value contains dots, including a trailing one, so matching it needs the exact
        /// string. At 11 characters it is the longest code in this file.
        /// </summary>
        public const string OSOBA_KONTAKTOWA = "OS.KONTAKT.";
    }

    public class SlownikFormaPlatnosc
    {
        public const string GOTOWKA = "GOTOWKA";
        public const string PRZELEW = "PRZELEW";
        public const string KARTA = "KARTA";
        public const string KOMPENSATA = "KOMPENSATA";
        public const string BON = "BON";
        public const string CZEK = "CZEK";
        public const string KREDYT = "KREDYT";
        public const string P_MOBILNA = "P_MOBILNA";
    }

    public class SlownikTypDokumentu
    {
        public const string FAKTURA_SPRZEDAZ = "FS";
        public const string FAKTURA_SPRZEDAZ_KORYGUJACA = "FSK";
        public const string FAKTURA_VAT_SPRZEDAZ = "FVS";
        public const string FAKTURA_VAT_SPRZEDAZ_KORYGUJACA = "FVSK";
        public const string FAKTURA_ZAKUP = "FZ";
        public const string FAKTURA_ZAKUP_KORYGUJACA = "FZK";
        public const string FAKTURA_VAT_ZAKUP = "FVZ";
        public const string FAKTURA_VAT_ZAKUP_KORYGUJACA = "FVZK";
        public const string PARAGON_VAT_SPRZEDAZ = "PVS";
        public const string PROFORMA = "PRO";
        public const string PROFORMA_VAT = "PROV";
        public const string NOTA_WEWNETRZNA = "NW";
    }

    public class SlownikJednostkaMiary
    {
        public const string SZT = "szt";
        public const string KG = "kg";
        public const string LITR = "l";
        public const string METR = "m";
        public const string M2 = "m2";
        public const string M3 = "m3";
        /// <summary>
        /// This is the only value here with a non-ASCII character, so storing or comparing it needs
        /// an encoding that keeps that character intact.
        /// </summary>
        public const string USLUGA = "usł";
    }
    
    public class SlownikStawkaVat
    {
        /// <summary>
        /// Rates are strings, not numbers: "23" must be parsed before any arithmetic, and values
        /// such as "0-WDT" or "ZW" do not parse as numbers at all, so code that computes tax has to
        /// handle the non-numeric codes separately.
        /// </summary>
        public const string VAT_23 = "23";
        public const string VAT_22 = "22";
        public const string VAT_8 = "8";
        public const string VAT_7 = "7";
        public const string VAT_5 = "5";
        public const string VAT_4 = "4";
        public const string VAT_3 = "3";
        public const string VAT_0 = "0";
        public const string VAT_0_WDT = "0-WDT";
        public const string VAT_0_EXP = "0-EXP";
        public const string ZWOLNIONY = "ZW";
        public const string ODWROTNE_OBCIAZENIE = "OO";
        public const string NIE_PODLEGA = "NP";
        public const string NIE_PODLEGA_UE = "NP-UE";
        public const string MARZA = "MARZA";
    }

    public class SlownikTypRejestruVAT
    {
        public const string Sprzedaz = "S";
        public const string Zakup = "Z";
    }

    public class SlownikRodzajRozrachunku
    {
        public const string Naleznosc = "N";
        public const string Zobowiazanie = "Z";
    }

    public class SlownikRodzajRozliczenia
    {
        public const string SplataNaleznosci = "SN";
        public const string SplataZobowiazania = "SZ";
    }

    public class SlownikTypRejestruFinansowego
    {
        public const string KASA = "KASA";
        public const string BANK = "BANK";
    }

    public class SlownikRejestrVATTypDokumentu
    {
        public const string FAKTURA_VAT = "";
        public const string FAKTURA_VAT_METODA_KASOWA = "MK";
        public const string FAKTURA_VAT_DO_PARAGONU = "FP";
        public const string FAKTURA_VAT_RR = "VAT_RR";
        public const string DOKUMENT_WEW = "WEW";
        public const string SPRZEDAZ_PARAGONOWA = "RO";
    }

    public class SlownikRodzajOperacjiFinansowej
    {
        public const string KP = "KP";
        public const string KW = "KW";
        public const string BP = "BP";
        public const string BW = "BW";
    }

    public class SlownikStatusRozliczeniaOperacjiFinansowej
    {
        public const string ROZLICZONO = "R";
        public const string ROZLICZONO_CZESCIOWO = "C";
        public const string NIEROZLICZONO = "N";
        public const string NIE_PODLEGA = "X";
    }

    public class SlownikIdentyfikatorPodatkowy
    {
        public const string NIP = "N";
        public const string REGON = "R";
        public const string PESEL = "P";
        public const string Inny = "I";
    }

    public class SlownikRejestrVATPrzedmiotOpodatkowania
    {
        /// <summary>
        /// DTIU is a prefix of DTIU-Z, as NP is of NP-UE and FS is of FSK in other classes. A
        /// prefix test such as StartsWith would match both, so only whole-value equality tells them
        /// apart.
        /// </summary>
        public const string DostawaTowarowOrazSwiadczenieUslug = "DTIU";
        public const string DostawaTowarowOrazSwiadczenieUslugZagraniczna = "DTIU-Z";
        public const string NabycieTowarowiUslugPozostale = "NTIU";
    }
}
