using System;

namespace dorvaRel.ORM.Models.Dokumenty
{
    /// <summary>
    /// One line of a document. The stored net, gross and price fields are kept in step only by
    /// CalcVatOdCenyBrutto or CalcVatOdCenyNetto. WartoscVat, WartoscNabycia and StawkaVatNazwa are
    /// worked out on every read, and their setters throw the assigned value away.
    /// </summary>
    public class DokumentPozycja
    {
        public DokumentPozycja()
        {
            // -1 marks an unsaved line, and IsNew tests for exactly this value. The unit and VAT
            // rate ids also start at -1, not null.
            Id = -1;
            JednostkaMiaryId = -1;
            StawkaVatId = -1;
        }

        /// <summary>
        /// Id pozycji dokumentu
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Id dokumentu
        /// </summary>
        public int DokumentId { get; set; }
        /// <summary>
        /// Id asortymentu, może być pusty
        /// </summary>
        public int? AsortymentId { get; set; }
        /// <summary>
        /// Nazwa/Opis asortymentu
        /// </summary>
        public string Nazwa { get; set; }
        /// <summary>
        /// PKWIU
        /// </summary>
        public string PKWIU { get; set; }
        /// <summary>
        /// Id jednostki miary
        /// </summary>
        public int? JednostkaMiaryId { get; set; }
        /// <summary>
        /// Nazwa jednostki miary
        /// </summary>
        public string JednostkaMiary { get; set; }
        /// <summary>
        /// Ilość
        /// </summary>
        public decimal Ilosc { get; set; }
        /// <summary>
        /// Cena nabycia w cenie netto
        /// </summary>
        public decimal CenaNabycia { get; set; }
        /// <summary>
        /// Cena netto
        /// </summary>
        public decimal CenaNetto { get; set; }
        /// <summary>
        /// Wartość netto
        /// W TD nie zaokrąglamy.
        /// </summary>
        public decimal WartoscNetto { get; set; }
        /// <summary>
        /// Id Stawki VAT
        /// </summary>
        public int? StawkaVatId { get; set; }
        /// <summary>
        /// Wartość Stawki VAT
        /// </summary>
        public decimal? StawkaVat { get; set; }
        /// <summary>
        /// Kod Stawki VAT
        /// </summary>
        public string StawkaVatKod { get; set; }
        /// <summary>
        /// Wartość Stawki VAT w postaci tekstu
        /// </summary>
        public string StawkaVatWartosc { get; set; }

        /// <summary>
        /// Nazwa Stawki VAT
        /// </summary>
        public string StawkaVatNazwa
        {
            // Worked out on every read; the empty setter ignores assignments.
            get { return GetStawkaVatNazwa(this.StawkaVatKod, this.StawkaVatWartosc); }
            set { }
        }

        /// <summary>
        /// Wartość ze Stawki VAT
        /// </summary>
        /// <param name="stawkaVatId"></param>
        /// <param name="stawkaVatWartosc"></param>
        /// <returns></returns>
        public static decimal? GetStawkaVatValue(int? stawkaVatId, string stawkaVatWartosc)
        {
            // Returns null when the id is missing, when the text is empty, or when its first token
            // does not parse.
            decimal? val = null;

            if (stawkaVatId.HasValue && !string.IsNullOrEmpty(stawkaVatWartosc))
            {
                // Only the text before the first space, '%', '-' or bracket is parsed. "23%" gives
                // 23, "0-WDT" gives 0, and "ZW" gives no number. decimal.TryParse uses the current
                // culture's decimal separator.
                var a = (stawkaVatWartosc ?? "").Trim().Split(new char[] { ' ', '%', '-', '(', ')' })[0];
                decimal v = 0.0m;
                if (decimal.TryParse(a, out v))
                {
                    val = v;
                }
            }

            return val;
        }

        /// <summary>
        /// Zwraca nazwę stawki VAT w przypadku zw, oo, np.
        /// </summary>
        /// <param name="kod"></param>
        /// <param name="wartosc"></param>
        /// <returns></returns>
        public static string GetStawkaVatNazwa(string kod, string wartosc)
        {
            // Codes with no numeric rate show their own label. Any other code, null included,
            // falls back to the rate text.
            switch (kod)
            {
                case "ZW": return "ZW";
                case "NP": return "NP";
                case "OO": return "OO";
                case "0-WDT": return "0-WDT";
                case "0-EXP": return "0-EXP";
                case "MARZA": return "Marża";
                default: return wartosc;
            }
        }

        #region HELPER PROPERTIES

        /// <summary>
        /// Wartoci rozliczania VAT
        /// W TD zaokrąglamy.
        /// </summary>
        public decimal WartoscVat { get => Helpers.MathHelpers.TaxRound(WartoscBrutto - WartoscNetto); set { } }

        /// <summary>
        /// Cena brutto
        /// </summary>
        public decimal CenaBrutto { get; set; }
        /// <summary>
        /// Wartość brutto
        /// W TD zaokrąglamy.
        /// </summary>
        public decimal WartoscBrutto { get; set; }

        /// <summary>
        /// Wartość nabycia netto = CenaNabycia * Ilość
        /// </summary>
        public decimal WartoscNabycia { get => System.Math.Round(CenaNabycia * Ilosc, 2);set { } }

        /// <summary>
        /// Wartość netto, która podlega VAT
        /// 
        /// Wyliczany VAT: ((Wartość netto - CenaNabycia) * (Stawka VAT/100))
        /// 
        /// Wyliczany VAT: ((Wartość brutto - CenaNabycia) * (Stawka VAT/(100+Stawka VAT)))
        /// 
        /// </summary>
        public decimal WartoscNettoDlaVAT (bool? LiczOdCenBrutto)
        {
            // Null is handled like false and takes the net-price path.
            if (!LiczOdCenBrutto.HasValue || !LiczOdCenBrutto.Value)
            {
                // Only the margin above the purchase value is taxable: a net of 100.00 with a
                // purchase value of 60.00 gives 40.00.
                return WartoscNetto - WartoscNabycia;
            }
            else
            {
                // VAT is taken out of the gross margin: a gross of 123.00 with purchase 0 and VAT
                // 23.00 gives 100.00.
                return WartoscBrutto - WartoscNabycia - WartoscVat;
            }
        }

        /// <summary>
        /// Wartość brutto, która podlega VAT
        /// 
        /// Wyliczany VAT: ((Wartość netto - CenaNabycia) * (Stawka VAT/100))
        /// 
        /// Wyliczany VAT: ((Wartość brutto - CenaNabycia) * (Stawka VAT/(100+Stawka VAT)))
        /// 
        /// </summary>
        public decimal WartoscBruttoDlaVAT(bool? LiczOdCenBrutto)
        {
            // Null is handled like false.
            if (!LiczOdCenBrutto.HasValue || !LiczOdCenBrutto.Value)
            {
                return WartoscNetto - WartoscNabycia + WartoscVat;
            }
            else
            {
                return WartoscBrutto - WartoscNabycia;
            }
        }

        /// <summary>
        /// Id korygowanej pozycji dokumentu
        /// </summary>
        public int? DokumentPozycjaKorygowanaId { get; set; }
        /// <summary>
        /// MagazynZrodłowyId umieszczamy na pozycji dokumentu WM, gdzie pozycja dokumentu dotyczy pobrania z jednego magazynu i postawienia w drugim.
        /// </summary>
        public int? MagazynZrodlowyId { get; set; }

        /// <summary>
        /// Czy jest nową pozycją?
        /// Konstruktor ustawia Id = -1 dla nowej pozycji
        /// </summary>
        public bool IsNew { get { return Id == -1; } }

        /// <summary>
        /// Ustawia jako nowy rekord
        /// </summary>
        public void SetNew()
        {
            this.Id = -1;
        }

        #endregion

        #region HELPER METHODS

        /// <summary>
        /// Wylicza VAT pozycji na podstawie ceny Brutto
        /// </summary>
        public void CalcVatOdCenyBrutto()
        {
            // WartoscBrutto must be set before WartoscNetto, because WartoscVat is read as their
            // difference. Example at 23% with no purchase price: 12.30 × 2 = 24.60 gross, VAT
            // 24.60 × 23/123 = 4.60, net 20.00. The unit price gives 12.30 − 2.30 = 10.00.
            decimal cenaBru = this.CenaBrutto;
            decimal ilosc = this.Ilosc;
            decimal cenaNab = this.CenaNabycia;

            decimal wartBru = Math.Round(cenaBru * ilosc, 2);

            #region Wyliczanie Wartosci Brutto

            this.WartoscBrutto = wartBru;

            #endregion

            #region Wyliczanie Wartosci Netto i Ceny Netto

            // A missing rate counts as 0, which makes the VAT term zero.
            decimal stawkaVat = this.StawkaVat ?? 0.00m;

            //VAT: ((Wartość brtto pozycji - COGS pozycji) * (Stawka VAT/(100+Stawka VAT)))
            decimal vat = Helpers.MathHelpers.TaxRound((wartBru - this.WartoscNabycia) * (stawkaVat) / (100.0m + stawkaVat));
            decimal wartNet = wartBru - vat;
            this.WartoscNetto = wartNet;

            //VAT: ((cena brutto wiersza - cena nabycia z wiersza) * (Stawka VAT/(100+Stawka VAT)))
            vat = Helpers.MathHelpers.TaxRound((cenaBru - cenaNab) * (stawkaVat) / (100.0m + stawkaVat));
            decimal cenaNetto = cenaBru - vat;
            this.CenaNetto = cenaNetto;

            #endregion
        }

        /// <summary>
        /// Wylicza VAT pozycji na podstawie ceny Netto
        /// </summary>
        public void CalcVatOdCenyNetto()
        {
            decimal cenaNet = this.CenaNetto;
            decimal ilosc = this.Ilosc;
            decimal cenaNab = this.CenaNabycia;
            // Example at 23%: 10.00 × 3 = 30.00 net, VAT 6.90, gross 36.90. The unit price gives
            // 10.00 + 2.30 = 12.30.
            decimal wartNet = Math.Round(cenaNet * ilosc, 2);

            #region WyliczanieWartosciNetto

            this.WartoscNetto = wartNet;

            #endregion

            #region WyliczanieVAT_WartosciBrutto

            decimal stawkaVat = this.StawkaVat ?? 0.00m;

            //VAT: ((Wartość netto pozycji - COGS pozycji) * (Stawka VAT/100))
            decimal vat = Helpers.MathHelpers.TaxRound((wartNet - this.WartoscNabycia) * (stawkaVat / 100.0m));
            decimal wartBru = wartNet + vat;
            this.WartoscBrutto = wartBru;

            //VAT: ((Cena netto wiersza - cena nabycia z wiersza) * (Stawka VAT/100))
            vat = Helpers.MathHelpers.TaxRound((cenaNet - cenaNab) * (stawkaVat / 100.0m));
            decimal cenaBrutto = cenaNet + vat;
            this.CenaBrutto = cenaBrutto;

            #endregion
        }

        /// <summary>
        /// Korygowanie dokumentu (zwraca pozycję wirtualną pomniejszoną/skorygowaną względem tej pozycji)
        /// </summary>
        public DokumentPozycja KorygujWirtualnie()
        {
            // Returns a new, unsaved line with every amount zeroed and the correction link set to
            // -1. The name, unit, VAT rate and DokumentId are kept. WartoscVat follows from the
            // zeroed totals, not from the assignment.
            var dps = DokumentPozycja.Clone(this);

            dps.SetNew();
            dps.DokumentPozycjaKorygowanaId = -1;

            dps.CenaBrutto = 0m;
            dps.CenaNabycia = 0m;
            dps.CenaNetto = 0m;
            dps.Ilosc = 0m;
            dps.WartoscBrutto = 0m;
            dps.WartoscNetto = 0m;
            dps.WartoscVat = 0m;

            return dps;
        }

        /// <summary>
        /// Korygowanie dokumentu (do wykorzystania w faktur korygujących)
        /// </summary>
        public DokumentPozycja Koryguj()
        {
            // The copy is marked new and points at this line's Id. If this line is itself unsaved,
            // the link is -1.
            return DokumentPozycja.Koryguj(this);
        }

        /// <summary>
        /// Korygowanie dokumentu (do wykorzystania w faktur korygujących)
        /// </summary>
        private static DokumentPozycja Koryguj(DokumentPozycja dp)
        {
            var dps = Clone(dp);

            dps.SetNew();
            dps.DokumentPozycjaKorygowanaId = dp.Id;

            return dps;
        }

        /// <summary>
        /// Id and the correction link are copied as they are, so callers must reset them with
        /// SetNew. WartoscNabycia and StawkaVatNazwa are not copied; they follow from the copied
        /// prices and rate.
        /// </summary>
        private static DokumentPozycja Clone(DokumentPozycja dp)
        {
            return new DokumentPozycja
            {
                AsortymentId = dp.AsortymentId,
                CenaNabycia = dp.CenaNabycia,
                CenaBrutto = dp.CenaBrutto,
                CenaNetto = dp.CenaNetto,
                DokumentId = dp.DokumentId,
                DokumentPozycjaKorygowanaId = dp.DokumentPozycjaKorygowanaId,
                Id = dp.Id,
                Ilosc = dp.Ilosc,
                JednostkaMiary = dp.JednostkaMiary,
                JednostkaMiaryId = dp.JednostkaMiaryId,
                MagazynZrodlowyId = dp.MagazynZrodlowyId,
                Nazwa = dp.Nazwa,
                PKWIU = dp.PKWIU,
                StawkaVat = dp.StawkaVat,
                StawkaVatId = dp.StawkaVatId,
                StawkaVatKod = dp.StawkaVatKod,
                StawkaVatWartosc = dp.StawkaVatWartosc,
                WartoscBrutto = dp.WartoscBrutto,
                WartoscNetto = dp.WartoscNetto,
                WartoscVat = dp.WartoscVat
            };
        }
        #endregion
    }
}
