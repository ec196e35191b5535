/*
 * Holds one VAT rate with its net, VAT and gross totals; nothing here computes or checks that they
 * agree.
 */
namespace dorvaRel.ORM.Models.Dokumenty
{
    public class StawkaVATSuma
    {
        public int StawkaVatId { get; set; }
        public string StawkaVatKod { get; set; }
        public string StawkaVatNazwa { get; set; }
        public decimal StawkaVat { get; set; }
        public decimal WartoscNetto { get; set; }
        public decimal WartoscVat { get; set; }
        public decimal WartoscBrutto { get; set; }
    }
}
