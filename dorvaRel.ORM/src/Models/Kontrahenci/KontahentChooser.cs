/*
 * Light contractor record with a check for whether it carries a person's name.
 */
namespace dorvaRel.ORM.Models.Kontrahenci
{
    public class KontahentChooser
    {
        public KontahentChooser()
        {

        }

        public int Id { get; set; }
        public string Kod { get; set; }
        public string Nip { get; set; }
        public string NipEU { get; set; }
        public string Regon { get; set; }
        public string Pesel { get; set; }
        public string Nazwa { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string Miejscowosc { get; set; }
        public bool? PodatnikVATCzynny { get; set; }

        /// <summary>
        /// Returns true when Imie or Nazwisko is non-empty. For example, Imie null with Nazwisko
        /// "K" gives true, and both null or empty gives false. Whitespace-only text counts as
        /// non-empty.
        /// </summary>
        public bool IsOsobaFizyczna()
        {
            return !string.IsNullOrEmpty(this.Imie) || !string.IsNullOrEmpty(this.Nazwisko);
        }
    }

}
