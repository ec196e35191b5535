namespace dorvaRel.ORM
{
    using System.Collections.Generic;
    using dorvaRel.ORM.Audit;

    /// <summary>
    /// Tabela zawierająca informacje o kontrahencie (nabywca, dostawca) ewidencjonowanym w ramach księgowości podatnika.
    /// </summary>
    public class Kontrahent : IAuditedEntity
    {
        /// <summary>
        /// Navigation collections start empty, so a new contractor can have children added before
        /// it is attached or saved.
        /// </summary>
        public Kontrahent()
        {
            KontrahentAdres = new HashSet<KontrahentAdres>();
            ZapisKsiegowy = new HashSet<ZapisKsiegowy>();
            Dokument = new HashSet<Dokument>();
            KontrahentKontakt = new HashSet<KontrahentKontakt>();
            RejestrVAT = new HashSet<RejestrVAT>();
            Dokument1 = new HashSet<Dokument>();
            Dokument11 = new HashSet<Dokument>();
            Rozrachunek = new HashSet<Rozrachunek>();
            Rozliczenie = new HashSet<Rozliczenie>();
            OperacjaFinansowa = new HashSet<OperacjaFinansowa>();
        }

        // Id identyfikacyjne rekordu.
        public int Id { get; set; }

        // Kod identyfikujący podatnika.
        public string Kod { get; set; }

        // Numer NIP podatnika. Zawiera dziesięciocyfrowy numer nadany podatnikowi przez Naczelnika Urzędu Skarbowego.
        public string Nip { get; set; }

        // Numer NIP podatnika EU
        public string NipEU { get; set; }

        // Numer REGON podatnika. Za numer REGON uważa się ciąg cyfr w ilości 9 lub 14.
        public string Regon { get; set; }

        // Numer PESEL podatnika. Najczęściej używany w osobach fizycznych, będących podatnikami.
        public string Pesel { get; set; }

        // Nazwa podatnika (firmy lub osoby fizycznej).
        public string Nazwa { get; set; }

        // Pole tekstowe umożliwia podatnikowi, wprowadzenie własnych informacji o historii firmy.
        public string Komentarz { get; set; }

        // Oznaczenie czy kontrahent jest odbiorcą (klientem) firmy.
        public bool? CzyOdbiorca { get; set; }

        // Oznaczenie czy kontrahent jest dostawcą firmy.
        public bool? CzyDostawca { get; set; }

        // Skrócona firmy.
        public string NazwaSkrocona { get; set; }

        // Pole definiuje typ kontrahenta. Odwołuje się do pozycji TypKontrahentaPodatnika w tabeli Słownik.
        public int? TypKontrahentaId { get; set; }

        // Pole informuje o tym czy podatnik jest czynnym podatnikiem VAT w chwili wystawiania faktury danemu kontrahentowi
        public bool? PodatnikVATCzynny { get; set; }

        /// <summary>
        /// Nullable consent flags. Null means no answer was recorded, which is different from
        /// false.
        /// </summary>
        public bool? ZgodaPrzetwarzanieDanychOs { get; set; }
        public bool? ZgodaPrzetwarzanieDanychOsMarketing { get; set; }
        public bool? ZgodaOtrzymywanieInfoHandlowejDrogaElektroniczna { get; set; }

        public string NrEORI { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string RachunekBankowy { get; set; }
        public string RachunkiBankowe { get; set; }


        // Navigation properties
        public virtual ICollection<KontrahentAdres> KontrahentAdres { get; set; }

        public virtual ICollection<ZapisKsiegowy> ZapisKsiegowy { get; set; }

        /// <summary>
        /// The single Slownik navigation corresponds to TypKontrahentaId, as stated for that field.
        /// </summary>
        public virtual Slownik Slownik { get; set; }

        public virtual ICollection<Dokument> Dokument { get; set; }

        public virtual ICollection<KontrahentKontakt> KontrahentKontakt { get; set; }

        public virtual ICollection<RejestrVAT> RejestrVAT { get; set; }

        /// <summary>
        /// Dokument, Dokument1 and Dokument11 are three separate relationships to Dokument, one per
        /// foreign key. Their names come from the model and do not say which key each one uses.
        /// </summary>
        public virtual ICollection<Dokument> Dokument1 { get; set; }

        public virtual ICollection<Dokument> Dokument11 { get; set; }

        public virtual ICollection<Rozrachunek> Rozrachunek { get; set; }

        public virtual ICollection<Rozliczenie> Rozliczenie { get; set; }

        public virtual ICollection<OperacjaFinansowa> OperacjaFinansowa { get; set; }

    }
}
