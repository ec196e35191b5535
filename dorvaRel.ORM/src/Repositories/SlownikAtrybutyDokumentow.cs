/*
 * Holds document attribute names as string constants, compiled into callers, so changing a value
 * requires rebuilding them.
 */
namespace dorvaRel.ORM.Repositories
{
    public class SlownikAtrybutyDokumentow
    {
        /// <summary>
        /// Values contain Polish letters such as Ś and Ż, which any text matching them must keep.
        /// </summary>
        public const string WDT_NST_RodzajSrodkaTransportu = "WDT_NŚT_RODZAJ_ŚRODKA_TRANSPORTU";
        public const string WDT_NST_PrzebiegLiczbaGodzinRoboczych = "WDT_NŚT_PRZEBIEG_LICZBA_GODZIN_ROBOCZYCH";
        public const string WDT_NST_DataDopuszczeniaDoUzytku = "WDT_NŚT_DATA_DOPUSZCZENIA_DO_UŻYTKU";

        public const string WDT_NST_ObowiazekWystawieniaDokumentuVAT22 = "WDT_NŚT_OBOWIAZEK_WYSTAWIENIA_DOK_VAT22";
        public const string WDT_NST_NumerWierszaFaktury = "WDT_NŚT_NR_WIERSZA_FAKTURY";
        public const string WSTO_ProceduraVATOSS = "WSTO_PROCEDURA_VAT_OSS"; // Dla facktur WSTO 

    }
}
