/*
 * Reads and edits dictionaries of codes and values kept in the database, and also supplies fixed
 * lists built in code. Each dictionary is a header row found by its Kod, with entry rows joined to
 * it. GetSlownik loads one dictionary's entries sorted by Wartosc, and GetSlownikCached keeps
 * those results per code in an instance dictionary. AddSlownikEntry, UpdateSlownikEntry and
 * DeleteSlownikEntry each open their own context and, once they have saved, empty that cache so
 * the next cached read goes back to the database. The methods that return literal lists build new
 * lists in memory on every call and touch neither the database nor the cache.
 */
using dorvaRel.ORM.Models.Ustawienia;
using System;
using System.Collections.Generic;
using System.Linq;

namespace dorvaRel.ORM.Repositories
{
    /// <summary>
    /// Each instance holds its own cache, so a change made through one instance clears only that
    /// instance's cache. Another Slowniki object keeps serving what it loaded earlier until its own
    /// ClearSlownikiCache runs.
    /// </summary>
    public class Slowniki : BaseRepository
    {
        #region consts

        public const Int32 SLOWNIK_HIDDEN_ENTITY = -1;
        /// <summary>
        /// These strings are dictionary codes. When one is passed as slownikKod, it is compared
        /// with SlownikNaglowek.Kod in the database query, so changing a value here makes
        /// GetSlownik return an empty list and AddSlownikEntry do nothing unless the stored code
        /// changes too.
        /// </summary>
        public const String SLOWNIKI_PANSTWA = "PANSTWA";
        public const String SLOWNIKI_TYP_KONTRAHENTA = "TYPY_KONTRAHENTOW";
        public const String SLOWNIKI_ATRYBUTY_KONTRAHENTA = "ATRYBUTY_KONTRAHENTOW";
        public const String SLOWNIKI_ATRYBUTY_DOKUMENTU = "ATRYBUTY_DOKUMENTOW";
        public const String SLOWNIKI_TYP_ADRESU = "TYPY_ADRESOW";
        public const String SLOWNIKI_TYP_OPERACJI_GOSPODARCZEJ = "TYPY_OPERACJI_GOSPODARCZYCH";
        public const String SLOWNIKI_OPIS_DOMYSLNY_KPIR = "OPISY_DOMYSLNE_KPIR";
        public const String SLOWNIKI_OPIS_DOMYSLNY_EWP = "OPISY_DOMYSLNE_EWP";
        public const String SLOWNIKI_RODZAJE_ASORTYMENTU = "RODZAJE_ASORTYMENTU";
        public const String SLOWNIKI_GRUPY_ASORTYMENTU = "GRUPY_ASORTYMENTU";
        public const String SLOWNIKI_JEDNOSTKI_MIARY = "JEDNOSTKI_MIARY";
        public const String SLOWNIKI_STAWKI_VAT = "STAWKI_VAT";
        public const String SLOWNIKI_TYP_DOKUMENTU = "TYPY_DOKUMENTOW";
        public const String SLOWNIKI_REJESTR_VAT_PRZEDMIOT_OPODATKOWANIA = "REJESTR_VAT_PRZEDMIOT_OPODATKOWANIA";
        public const String SLOWNIKI_TYP_KONTAKTU = "TYPY_KONTAKTOW";
        public const String SLOWNIKI_FORMA_PLATNOSCI = "FORMY_PLATNOSCI";
        public const String SLOWNIK_CENNIK = "CENNIKI";
        public const String SLOWNIK_MAGAZYN = "MAGAZYNY";
        public const String SLOWNIK_URZEDY_SKARBOWE = "URZEDY_SKARBOWE";
        public const String SLOWNIK_OZNACZENIA_FAKTUR = "OZNACZENIA_FAKTUR";

        #endregion

        #region private fields

        /// <summary>
        /// Maps a dictionary code to the full list GetSlownik returned for it, including any
        /// entries whose Id is null, because filtering happens on read. Keys use the default string
        /// comparer, so codes that differ only in letter case are cached separately.
        /// </summary>
        private Dictionary<String, List<Models.Ustawienia.Slownik>> _slownikiCache = new Dictionary<String, List<Models.Ustawienia.Slownik>>();

        #endregion

        public Slowniki() { }

        /// <summary>
        /// Lists dictionary headers that are not system headers, sorted by Nazwa. Because of the
        /// filter, CzySystemowy is false on every returned item. The query runs in the database and
        /// reads only the selected columns.
        /// </summary>
        public List<Models.Ustawienia.SlownikDefinicja> GetDefinicjeSlownikow()
        {
            using (dorvaRelEntities context = CreateDbContext())
            {
                // ToList runs the query here, inside the using block; returning the query
                // unmaterialized would leave it to run after the context is disposed.
                return
                (
                    from sn in context.SlownikNaglowek
                    where sn.CzySystemowy == false
                    orderby sn.Nazwa
                    select new Models.Ustawienia.SlownikDefinicja
                    {
                        Id = sn.Id,
                        Nazwa = sn.Nazwa,
                        SlownikKod = sn.Kod,
                        CzyRozszerzalny = sn.CzyRozszerzalny,
                        CzySystemowy = sn.CzySystemowy
                    }
                ).ToList();
            }
        }

        /// <summary>
        /// Copies every editable field of s onto the stored row with the same Id. If no row has
        /// that Id, nothing changes and SaveChanges has nothing to write. More than one row with
        /// the Id makes SingleOrDefault throw. The cache is cleared.
        /// </summary>
        public void UpdateSlownikEntry(Models.Ustawienia.Slownik s)
        {
            using (dorvaRelEntities context = CreateDbContext())
            {
                // The entity is loaded through this context, so it is tracked and the assignments
                // below are what SaveChanges writes. Id and the header link are not copied, so an
                // entry cannot be moved to another dictionary here.
                ORM.Slownik entity = context.Slownik.Where(w => w.Id == s.Id).SingleOrDefault();
                if (entity != null)
                {
                    // Kod and Wartosc are copied as given, including null, whereas AddSlownikEntry
                    // turns null into an empty string for these two.
                    entity.Kod = s.Kod;
                    entity.Wartosc = s.Wartosc;
                    entity.Pozycja = s.Pozycja;
                    entity.CzyEdytowalny = s.CzyEdytowalny;
                    entity.CzyEdytowalnyKod = s.CzyEdytowalnyKod;
                    entity.CzyUsuwalny = s.CzyUsuwalny;
                    entity.Powiazanie = s.Powiazanie;
                    entity.CzyEdytowalnePowiazanie = s.CzyEdytowalnePowiazanie;
                }
                context.SaveChanges();
                // Runs only after SaveChanges returns; if saving throws, the cache is left as it
                // was, which matches the unchanged database.
                ClearSlownikiCache();
            }
        }

        /// <summary>
        /// Deletes the stored row with the same Id as s. A missing row is ignored without an error.
        /// The cache is cleared.
        /// </summary>
        public void DeleteSlownikEntry(Models.Ustawienia.Slownik s)
        {
            using (dorvaRelEntities context = CreateDbContext())
            {
                // Only the Id of s is read; its other fields may differ from the stored row and
                // are ignored.
                ORM.Slownik entity = context.Slownik.Where(w => w.Id == s.Id).SingleOrDefault();
                if (entity != null)
                {
                    context.Slownik.Remove(entity);
                }
                // If SaveChanges throws, the next line is skipped and the cache keeps its current
                // contents.
                context.SaveChanges();
                ClearSlownikiCache();
            }
        }

        /// <summary>
        /// Adds s as a new entry of the dictionary whose header Kod equals slownikKod and writes
        /// the new row's Id back into s.Id. If no header has that code, nothing is saved, s.Id is
        /// left unchanged and the cache is kept. If two headers share the code, SingleOrDefault
        /// throws.
        /// </summary>
        public void AddSlownikEntry(String slownikKod, Models.Ustawienia.Slownik s)
        {
            using (dorvaRelEntities context = CreateDbContext())
            {
                ORM.SlownikNaglowek slownikNaglowek = context.SlownikNaglowek.Where(w => w.Kod == slownikKod).SingleOrDefault();
                if (slownikNaglowek != null)
                {
                    // Null Kod and Wartosc become empty strings, while Pozycja, the flags and
                    // Powiazanie are copied as given. s.Id is not read, so the row gets a new key
                    // whatever s.Id holds.
                    ORM.Slownik entity = new ORM.Slownik
                    {
                        Kod = s.Kod ?? String.Empty,
                        Wartosc = s.Wartosc ?? String.Empty,
                        Pozycja = s.Pozycja,
                        CzyEdytowalny = s.CzyEdytowalny,
                        CzyEdytowalnyKod = s.CzyEdytowalnyKod,
                        CzyUsuwalny = s.CzyUsuwalny,
                        Powiazanie = s.Powiazanie,
                        CzyEdytowalnePowiazanie = s.CzyEdytowalnePowiazanie
                    };

                    // Adding through the header's collection links the entry to that header, so no
                    // header Id has to be set by hand.
                    slownikNaglowek.Slownik.Add(entity);

                    context.SaveChanges();
                    // Read after SaveChanges, once the insert has run, so the caller's object now
                    // points at the stored row and can be passed to UpdateSlownikEntry or
                    // DeleteSlownikEntry.
                    s.Id = entity.Id;
                    ClearSlownikiCache();
                }
            }
        }

        /// <summary>
        /// Fixed list of ten rates, highest first. Kod uses an underscore where Wartosc uses a
        /// comma, e.g. Kod "8_50" pairs with Wartosc "8,50". Id is not set on these items.
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetSlownikStawkiRyczaltu()
        {
            return new List<Models.Ustawienia.Slownik>
            {
                new Models.Ustawienia.Slownik{ Kod = "20_00", Wartosc = "20,00" },
                new Models.Ustawienia.Slownik{ Kod = "17_00", Wartosc = "17,00" },
                new Models.Ustawienia.Slownik{ Kod = "15_00", Wartosc = "15,00" },
                new Models.Ustawienia.Slownik{ Kod = "14_00", Wartosc = "14,00" },
                new Models.Ustawienia.Slownik{ Kod = "12_50", Wartosc = "12,50" },
                new Models.Ustawienia.Slownik{ Kod = "12_00", Wartosc = "12,00" },
                new Models.Ustawienia.Slownik{ Kod = "10_00", Wartosc = "10,00" },
                new Models.Ustawienia.Slownik{ Kod = "8_50", Wartosc = "8,50" },
                new Models.Ustawienia.Slownik{ Kod = "5_50", Wartosc = "5,50" },
                new Models.Ustawienia.Slownik{ Kod = "3_00", Wartosc = "3,00" }
            };
        }

        /// <summary>
        /// Two fixed roles keyed by one letter. A new list is built on each call, so callers may
        /// change it without affecting later calls.
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetSlownikKontrahentRola()
        {
            return new List<Models.Ustawienia.Slownik>
            {
                new Models.Ustawienia.Slownik{ Kod = "N", Wartosc = "Nabywca" },
                new Models.Ustawienia.Slownik{ Kod = "S", Wartosc = "Sprzedawca" }
            };
        }

        /// <summary>
        /// Four statuses with one-letter codes. The same letters recur in other lists here with
        /// different values, so a code means something only together with the list it came from.
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetSlownikStatusRozliczeniaOperacjiFinansowej()
        {
            return new List<Models.Ustawienia.Slownik>
            {
                new Models.Ustawienia.Slownik{ Kod = "R", Wartosc = "Rozliczona" },
                new Models.Ustawienia.Slownik{ Kod = "N", Wartosc = "Nierozliczona" },
                new Models.Ustawienia.Slownik{ Kod = "C", Wartosc = "Rozliczona częściowo" },
                new Models.Ustawienia.Slownik{ Kod = "X", Wartosc = "Nie podlega rozliczeniu" }
            };
        }

        /// <summary>
        /// Returns plain strings, not Slownik items: sixteen names in Polish alphabetical order.
        /// </summary>
        public List<String> GetSlownikWojewodztwa()
        {
            List<String> slownik = new List<String>();
            slownik.AddRange(new String[]
            {
                "dolnośląskie",
                "kujawsko-pomorskie",
                "lubelskie",
                "lubuskie",
                "łódzkie",
                "małopolskie",
                "mazowieckie",
                "opolskie",
                "podkarpackie",
                "podlaskie",
                "pomorskie",
                "śląskie",
                "świętokrzyskie",
                "warmińsko-mazurskie",
                "wielkopolskie",
                "zachodniopomorskie"
            });
            return slownik;
        }

        /// <summary>
        /// Also returns plain strings. The empty first element comes before three texts, so the
        /// list has four items and index 0 holds the empty one.
        /// </summary>
        public List<String> GetSlownikAdnotacjePrawne()
        {
            List<String> slownik = new List<String>();
            slownik.AddRange(new String[]
            {
                "",
                "Zwolnienie z podatku VAT na podstawie art. 43 ust. 1 pkt 3",
                "Zwolnienie z podatku VAT na podstawie art. 113 ust. 1 lub 9",
                "Zwolnienie z podatku VAT określone w art. 132 Dyrektywy 2006/112/WE"
            });
            return slownik;            
        }

        /// <summary>
        /// Each Id equals the number in its Kod, e.g. Id 10 with "Kolumna 10". The numbers are not
        /// consecutive, since 9 and 14 are absent, so an Id cannot serve as a list index.
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetSlownikKsiegowoscPozycjeKsiegowe()
        {
            return new List<Models.Ustawienia.Slownik>
            {
                new Models.Ustawienia.Slownik{ Id = 7, Kod = "Kolumna 7", Wartosc = "Sprzedaż towarów i usług" },
                new Models.Ustawienia.Slownik{ Id = 8, Kod = "Kolumna 8", Wartosc = "Pozostałe przychody" },
                new Models.Ustawienia.Slownik{ Id = 10, Kod = "Kolumna 10", Wartosc = "Zakup towarów handlowych i materiałów" },
                new Models.Ustawienia.Slownik{ Id = 11, Kod = "Kolumna 11", Wartosc = "Koszty uboczne zakupu" },
                new Models.Ustawienia.Slownik{ Id = 12, Kod = "Kolumna 12", Wartosc = "Wynagrodzenia w gotówce i naturze" },
                new Models.Ustawienia.Slownik{ Id = 13, Kod = "Kolumna 13", Wartosc = "Pozostałe wydatki" },
                new Models.Ustawienia.Slownik{ Id = 15, Kod = "Kolumna 15", Wartosc = "Wolna" },
                new Models.Ustawienia.Slownik{ Id = 16, Kod = "Kolumna 16", Wartosc = "Koszty B+R" }
            };
        }

        /// <summary>
        /// Every item has a null Id, unlike entries read from the database, so items can be matched
        /// only by Kod. The first item's Kod is an empty string rather than null.
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetSlownikRejestrVATTypDokumentu()
        {
            return new List<Models.Ustawienia.Slownik>
            {
                new Models.Ustawienia.Slownik{ Id = null, Kod = "", Wartosc = "Faktura VAT" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "MK", Wartosc = "Faktura VAT - metoda kasowa (zakup)" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "FP", Wartosc = "Faktura VAT - do paragonu (sprzedaż)" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "VAT_RR", Wartosc = "Faktura VAT - RR (zakup)" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "WEW", Wartosc = "Dokument wewnętrzny" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "RO", Wartosc = "Dokument zbiorczy wew. sprzedaży z kas rejestrujących (sprzedaż)" }
            };
        }

        /// <summary>
        /// Twenty-nine entries whose Kod holds the two-letter VAT prefix. Greece uses EL rather
        /// than GR, and XI stands as a separate entry beside GB. Items keep this written order and
        /// are sorted neither by Kod nor by name.
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetSlownikNIPEU()
        {
            return new List<Models.Ustawienia.Slownik>
            {
                new Models.Ustawienia.Slownik{ Id = null, Kod = "AT", Wartosc = "Austria" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "BE", Wartosc = "Belgia" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "BG", Wartosc = "Bułgaria" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "CY", Wartosc = "Cypr" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "CZ", Wartosc = "Czechy" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "DK", Wartosc = "Dania" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "EE", Wartosc = "Estonia" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "FI", Wartosc = "Finlandia" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "FR", Wartosc = "Francja" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "DE", Wartosc = "Niemcy" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "EL", Wartosc = "Grecja" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "HR", Wartosc = "Chorwacja" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "HU", Wartosc = "Węgry" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "IE", Wartosc = "Irlandia" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "IT", Wartosc = "Włochy" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "LV", Wartosc = "Łotwa" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "LT", Wartosc = "Litwa" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "LU", Wartosc = "Luksemburg" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "MT", Wartosc = "Malta" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "NL", Wartosc = "Holandia" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "PL", Wartosc = "Polska" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "PT", Wartosc = "Portugalia" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "RO", Wartosc = "Rumunia" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "SK", Wartosc = "Słowacja" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "SI", Wartosc = "Słowenia" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "ES", Wartosc = "Hiszpania" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "SE", Wartosc = "Szwecja" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "XI", Wartosc = "Irlandia Północna" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "GB", Wartosc = "Wielka Brytania" }
            };
        }

        /// <summary>
        /// Three kinds keyed by short letter codes. Id is null on each, so the code is the only
        /// key.
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetSlownikWykazSrodkowTrwalychTyp()
        {
            return new List<Models.Ustawienia.Slownik>
            {
                new Models.Ustawienia.Slownik{ Id = null, Kod = "ST", Wartosc = "Środek trwały" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "WNP", Wartosc = "Wartość niematerialna lub prawna" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "WYP", Wartosc = "Wyposażenie" }
            };
        }

        /// <summary>
        /// Three states keyed by one letter. The "L" here and the "L" in the depreciation-method
        /// list are separate values.
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetSlownikWykazSrodkowTrwalychStan()
        {
            return new List<Models.Ustawienia.Slownik>
            {
                new Models.Ustawienia.Slownik{ Id = null, Kod = "U", Wartosc = "W użyciu" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "L", Wartosc = "Zlikwidowany" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "Z", Wartosc = "Zbyty" }
            };
        }

        public List<Models.Ustawienia.Slownik> GetSlownikWykazSrodkowTrwalychPrzyczynaLikwidacji()
        {
            return new List<Models.Ustawienia.Slownik>
            {
                new Models.Ustawienia.Slownik{ Id = null, Kod = "S", Wartosc = "Sprzedaż" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "X", Wartosc = "Stwierdzenie niedoboru" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "K", Wartosc = "Kradzież" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "D", Wartosc = "Darowizna" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "N", Wartosc = "Wkład niepieniężny" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "I", Wartosc = "Inna" }
            };
        }

        /// <summary>
        /// Six document kinds. Like the other fixed lists, it is rebuilt on every call, so each
        /// caller gets its own objects.
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetSlownikWykazSrodkowTrwalychDokumentNabyciaRodzaj()
        {
            return new List<Models.Ustawienia.Slownik>
            {
                new Models.Ustawienia.Slownik{ Id = null, Kod = "S", Wartosc = "Umowa sprzedaży" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "D", Wartosc = "Darowizna" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "N", Wartosc = "Wkład niepieniężny" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "W", Wartosc = "Wytworzenie" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "F", Wartosc = "Faktura VAT" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "I", Wartosc = "Inny" }
            };
        }

        /// <summary>
        /// Five methods keyed by one letter, in this written order rather than alphabetically.
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetSlownikWykazSrodkowTrwalychMetodaAmortyzacji()
        {
            return new List<Models.Ustawienia.Slownik>
            {
                new Models.Ustawienia.Slownik{ Id = null, Kod = "D", Wartosc = "Degresywna" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "L", Wartosc = "Liniowa" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "J", Wartosc = "Jednorazowa" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "I", Wartosc = "Inny" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "X", Wartosc = "Brak amortyzacji" }
            };
        }

        /// <summary>
        /// Four two-letter codes, each starting with M.
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetSlownikProceduryMarzy()
        {
            return new List<Models.Ustawienia.Slownik>
            {
                new Models.Ustawienia.Slownik{ Id = null, Kod = "MT", Wartosc = "Procedura marży dla biur podróży" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "MA", Wartosc = "Procedura marży - przedmioty kolekcjonerskie i antyki" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "MS", Wartosc = "Procedura marży - dzieła sztuki" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "MU", Wartosc = "Procedura marży - towary używane" }
            };
        }

        /// <summary>
        /// Codes mix digits and letters as strings, so "0" and "1" must be compared as text
        /// alongside "P" and "B".
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetSlownikStatusKSeF()
        {
            return new List<Models.Ustawienia.Slownik>
            {
                new Models.Ustawienia.Slownik{ Id = null, Kod = "0", Wartosc = "Nieprzekazana" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "P", Wartosc = "Przekazana" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "B", Wartosc = "Błędna" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "1", Wartosc = "Wystawiona" }
            };
        }

        /// <summary>
        /// Three environments keyed by one letter. "P" and "D" also appear in other lists here with
        /// different values.
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetSlownikSrodowiskoKSeF()
        {
            return new List<Models.Ustawienia.Slownik>
            {
                new Models.Ustawienia.Slownik{ Id = null, Kod = "T", Wartosc = "Testowe" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "D", Wartosc = "Demonstracyjne" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "P", Wartosc = "Produkcyjne" }
            };
        }
        
        /// <summary>
        /// Codes "0", "1" and "2" are strings, so a caller holding a number must convert it before
        /// matching.
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetSlownikJPKCelZlozenia()
        {
            return new List<Models.Ustawienia.Slownik>
            {
                new Models.Ustawienia.Slownik{ Id = null, Kod = "0", Wartosc = "Na żądanie" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "1", Wartosc = "Złożenie po raz pierwszy" },
                new Models.Ustawienia.Slownik{ Id = null, Kod = "2", Wartosc = "Złożenie korekty" }
            };
        }

        /// <summary>
        /// Reuses Slownik for account rows: Id takes accountId and Wartosc takes accountName, while
        /// Kod and the flags stay at their defaults. The rows are sorted by accountName in the
        /// database and materialized before the context closes.
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetAccountsList()
        {
            using (dorvaRelEntities context = CreateDbContext())
            {
                return
                (
                    from o in context.Account.OrderBy(o => o.accountName)
                    select new Models.Ustawienia.Slownik
                    {
                        Id = o.accountId,
                        Wartosc = o.accountName
                    }
                ).ToList();
            }
        }

        /// <summary>
        /// Drops every cached dictionary at once, not just the one that changed, so the next
        /// GetSlownikCached call for any code reloads from the database.
        /// </summary>
        public void ClearSlownikiCache()
        {
            _slownikiCache.Clear();
        }

        public List<Models.Ustawienia.Slownik> GetSlownikCached(String slownikKod)
        {
            // The first request for a code loads it from the database and keeps it until
            // ClearSlownikiCache is called, which adds, updates and deletes made through this
            // class do. The dictionary
            // has no locking, so the cache is meant for use from one thread. A null code throws
            // from ContainsKey. A code with no entries is cached as an empty list and not looked
            // up again.
            if (!_slownikiCache.ContainsKey(slownikKod))
            {
                // GetSlownik opens a separate context; if it throws, nothing is added and the next
                // call tries again.
                _slownikiCache.Add(slownikKod, GetSlownik(slownikKod));
            }
            // Filtering runs on every call and returns a new list, so adding or removing items in
            // the result leaves the cache intact. The items themselves are the cached objects, so
            // changing their fields changes what later calls return.
            return _slownikiCache[slownikKod].Where(w => w.Id.HasValue).ToList();
        }

        /// <summary>
        /// Returns every entry of the dictionary whose header Kod equals slownikKod, sorted by
        /// Wartosc rather than Pozycja. An unknown code gives an empty list, not null.
        /// </summary>
        public List<Models.Ustawienia.Slownik> GetSlownik(String slownikKod)
        {
            using (dorvaRelEntities context = CreateDbContext())
            {
                // This is an inner join filtered by code, so a header with no entries yields
                // nothing, and two headers sharing one code would have their entries merged into
                // one list.
                return (
                            from sn in context.SlownikNaglowek
                            join s in context.Slownik on sn.Id equals s.SlownikNaglowekId
                            where sn.Kod == slownikKod
                            orderby s.Wartosc
                            select new Models.Ustawienia.Slownik
                            {
                                Id = s.Id,          // ustawienie wartości przez selle jako podaciągnięcie wartości z bazy danych
                                Kod = s.Kod,        // ustawienie wartości przez selle jako podaciągnięcie wartości z bazy danych
                                Wartosc = s.Wartosc,// ustawienie wartości przez selle jako podaciągnięcie wartości z bazy danych
                                Pozycja = s.Pozycja,// ustawienie wartości przez selle jako podaciągnięcie wartości z bazy danych
                                CzyEdytowalny = s.CzyEdytowalny,                        // ustawienie wartości przez selle jako podaciągnięcie wartości z bazy danych
                                CzyEdytowalnyKod = s.CzyEdytowalnyKod,                  // ustawienie wartości przez selle jako podaciągnięcie wartości z bazy danych
                                CzyUsuwalny = s.CzyUsuwalny,                            // ustawienie wartości przez selle jako podaciągnięcie wartości z bazy danych
                                Powiazanie = s.Powiazanie,                              // ustawienie wartości przez selle jako podaciągnięcie wartości z bazy danych
                                CzyEdytowalnePowiazanie = s.CzyEdytowalnePowiazanie     // ustawienie wartości przez selle jako podaciągnięcie wartości z bazy danych
                            }
                       ).ToList();
            }
        }
    }
}
