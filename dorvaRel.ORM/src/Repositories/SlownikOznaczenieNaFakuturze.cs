namespace dorvaRel.ORM.Repositories
{
    public class SlownikOznaczenieNaFakuturze
    {
        /// <summary>
        /// Each code is printed on the invoice as is, so the two-letter values must stay unique
        /// across this class.
        /// </summary>
        public const string MetodaKasowa = "MK"; // Oznaczenie na fakturze, metoda kasowa
                                                 // Jeżeli na karcie kontrahenta jest: 'METODA KASOWA VAT'


        public const string Samofakturowanie = "SF"; // Oznaczenie na fakturze, samofakturowanie
                                                     // Jeżeli wartość atrybutu SŁOWNIKOWEGO o nazwie
                                                     //'SAMOFAKTUROWNIE' jest równa 'TAK' 



        public const string OdwrotneObciazenie = "OO"; // Oznaczenie na fakturze,  odwrotne obciążenie
                                                       // Jeżeli w polu 'Stawka VAT' jest 'NP-Odwrotne-obciążenie' ORAZ nie zaparafowano faktury VAT RR 


        public const string Zwolnienie = "ZW"; // Oznaczenie na fakturze, zwolnienie

        /// <summary>
        /// Marks the travel agency margin scheme, chosen when a line carries that margin rate.
        /// </summary>
        public const string MarzaTurystyka = "MT"; // Oznaczenie na fakturze, marża
                                                   // „Procedura marży dla biur podróży” 
                                                   // jeśli w wierszu pojawia się stawka 'ZW-Procedura-marŻy-dla-biur-podróŻy'


        public const string MarzaSztuka = "MS"; // Oznaczenie na fakturze, marża dla dzieł sztuki, kolekcji i antyków

        /// <summary>
        /// Antiques keep their own code, separate from the art and collectibles code above, even
        /// though both are margin schemes.
        /// </summary>
        public const string MarzaAntyki = "MA"; // Oznaczenie na fakturze, marża

        /// <summary>
        /// Marks the used goods margin scheme, chosen by that rate on the invoice lines.
        /// </summary>
        public const string MarzaUzywane = "MU"; // Oznaczenie na fakturze, marża
                                                 // „Procedura marży dla towarów używanych” -
                                                 // jeśli stawki VAT towarów na tej fakturze to: 'ZW-Procedura-marŻy-dla-towarów-używanych'


    }
}
