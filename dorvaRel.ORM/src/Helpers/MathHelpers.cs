/*
 * Converts between net and gross amounts for a percentage VAT rate, rounding inputs to two
 * decimals and the tax to cents.
 */
using System;

namespace dorvaRel.ORM.Helpers
{
    public static class MathHelpers
    {
        public static void CalcNettoToBrutto(decimal netto, decimal? stawkaVat, out decimal brutto)
        {
            // Math.Round defaults to round-half-to-even here, unlike TaxRound.
            netto = Math.Round(netto, 2);
            // A null rate counts as 0; e.g. 100.00 at 23 gives vat 23.00 and brutto 123.00.
            var vat = (netto * ((stawkaVat ?? 0.0m) / 100)).TaxRound();
            brutto = netto + vat;
        }

        public static void CalcBruttoToNetto(decimal brutto, decimal? stawkaVat, out decimal netto)
        {
            brutto = Math.Round(brutto, 2);
            // Extracts tax from gross: 123.00 at 23 gives 123*23/123 = 23.00, so netto is 100.00.
            var vat = ((brutto * (stawkaVat ?? 0.0m)) / (100 + (stawkaVat ?? 0.0m))).TaxRound();
            netto = brutto - vat;
        }

        public static decimal TaxRound(this decimal value)
        {
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }
    }
}
