/*
 * Collects the fields shown on a document report and derives display text from them. Construction
 * loads six dictionary lists from the repository, and later lookups read from them:
 * ProceduraMarzyOpis here, and the payment form and invoice-marking lookups in the derived
 * builders. GetTytulDokumentu builds a title from the type code and ProceduraMarzy. The two
 * GetAdnotacjeKolumna methods turn flags into line-broken annotation text, and AtrybutyNaWydruku
 * filters attributes by printable prefixes. The two protected static helpers build KSeF links from
 * a DokumentDetails through KSeFService, and return an empty string when required data is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace dorvaRel.ORM.Models.Reports
{
    using dorvaRel.ORM.Models.Adresy;
    using dorvaRel.ORM.Models.Dokumenty;
    using dorvaRel.ORM.Models.Ogolne;
    using dorvaRel.ORM.Models.Ustawienia;
    public class ReportFakturaBase
    {
        /// <summary>
        /// These dictionary lists are filled in the constructor and read by lookup members here and
        /// in derived classes. They are protected so that derived CreateFromDocumentDetails methods
        /// can turn ids into Wartosc text.
        /// </summary>
        protected List<Slownik> _slownikStawkaVat;
        protected List<Slownik> _slownikFormaPlatnosci;
        protected List<Slownik> _slownikTypDokumentu;
        protected List<Slownik> _slownikOznaczenieFaktury;
        protected List<Slownik> _slownikProceduraMarzy;
        protected List<Slownik> _slownikAtrybutyDokumentu;

        /// <summary>
        /// Defaults to an empty string, so a report with no matching attribute prints nothing
        /// rather than null.
        /// </summary>
        public string PSPLink { get; set; } = "";

        public ReportFakturaBase() 
        {
            // Runs on every construction, so each instance reads the repository, including the new
            // objects created inside CreateFromDocumentDetails. ProceduraMarzyOpis fails if these
            // lists are not filled.
            FillSlowniki();
        }

        private void FillSlowniki()
        {
            _slownikStawkaVat = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("STAWKI_VAT");
            _slownikFormaPlatnosci = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("FORMY_PLATNOSCI");
            _slownikTypDokumentu = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("TYPY_DOKUMENTOW");
            _slownikOznaczenieFaktury = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("OZNACZENIA_FAKTUR");
            // This list comes from its own repository call rather than from GetSlownikCached with
            // a code.
            _slownikProceduraMarzy = dorvaRelRepository.Instance.Slowniki.GetSlownikProceduryMarzy();
            _slownikAtrybutyDokumentu = dorvaRelRepository.Instance.Slowniki.GetSlownikCached("ATRYBUTY_DOKUMENTOW");
        }

        public string TypDokumentuKod { get; set; }

        /// <summary>
        /// Picks a base title by TypDokumentuKod and inserts " - marża" when ProceduraMarzy is
        /// non-empty. It appends " - korekta" for FSK, FVSK, FVZK and FZK. For example, FVSK with
        /// ProceduraMarzy set gives "Faktura VAT - marża - korekta". PRO and PROV give the same
        /// text.
        /// </summary>
        public string GetTytulDokumentu()
        {
            switch (TypDokumentuKod)
            {
                case "FS":
                    return $"Faktura{(!string.IsNullOrEmpty(ProceduraMarzy) ? " - marża" : "")}";
                case "FSK":
                    return $"Faktura{(!string.IsNullOrEmpty(ProceduraMarzy) ? " - marża" : "")} - korekta";
                case "FVS":
                    return $"Faktura VAT{(!string.IsNullOrEmpty(ProceduraMarzy) ? " - marża" : "")}";
                case "FVSK":
                    return $"Faktura VAT{(!string.IsNullOrEmpty(ProceduraMarzy) ? " - marża" : "")} - korekta";
                case "FVZ":
                    return $"Faktura VAT (zakupowa){(!string.IsNullOrEmpty(ProceduraMarzy) ? " - marża" : "")}";
                case "FVZK":
                    return $"Faktura VAT (zakupowa){(!string.IsNullOrEmpty(ProceduraMarzy) ? " - marża" : "")} - korekta";
                case "FZ":
                    return $"Faktura (zakupowa){(!string.IsNullOrEmpty(ProceduraMarzy) ? " - marża" : "")}";
                case "FZK":
                    return $"Faktura (zakupowa){(!string.IsNullOrEmpty(ProceduraMarzy) ? " - marża" : "")} - korekta";
                case "NW":
                    return $"Nota wewnętrzna{(!string.IsNullOrEmpty(ProceduraMarzy) ? " - marża" : "")}";
                case "PVS":
                    return $"Paragon VAT (niefiskalny){(!string.IsNullOrEmpty(ProceduraMarzy) ? " - marża" : "")}";
                case "PRO":
                    return $"PROFORMA{(!string.IsNullOrEmpty(ProceduraMarzy) ? " - marża" : "")}";
                case "PROV":
                    return $"PROFORMA{(!string.IsNullOrEmpty(ProceduraMarzy) ? " - marża" : "")}";
            }
            // A null or unlisted code matches no case and falls through here, giving an empty
            // title.
            return "";
        }
        /// <summary>
        /// Assigned by callers, for example from dok.TytulDokumentu in the builders below; nothing
        /// in this class sets it from GetTytulDokumentu.
        /// </summary>
        public string TytulDokumentu { get; set; }
        public string NumerWewnetrzny { get; set; }
        public string NumerZewnetrzny { get; set; }
        public DateTime? DataOperacjiGospodarczej { get; set; }
        public DateTime? DataWystawieniaDokumentu { get; set; }
        public string MiejsceWystawieniaDokumentu { get; set; }
        public string KontrahentNazwa { get; set; }
        public string KontrahentImie { get; set; }
        public string KontrahentNazwisko { get; set; }
        public string KontrahentNip { get; set; }
        public string KontrahentNipTyp { get; set; }
        public Adres KontrahentAdres { get; set; }
        public int? KontrahentId { get; set; }
        public string KontrahentRola { get; set; }
        public string MojaFirmaNazwa { get; set; }
        public string MojaFirmaNip { get; set; }
        public string MojaFirmaAdres { get; set; }
        public string MojaFirmaRachunekBankowy { get; set; }
        public string Odebral { get; set; }
        public string Wystawil { get; set; }
        public bool MetodaKasowa { get; set; }
        public bool MPP { get; set; }
        public bool OdwrotneObciazenie { get; set; }
        public bool Samofakturowanie { get; set; }
        public string ProceduraMarzy { get; set; }
        public string ProceduraMarzyOpis
        {
            get
            {
                // Returns the Wartosc of the _slownikProceduraMarzy entry whose Kod equals
                // ProceduraMarzy, or "" when none matches. SingleOrDefault throws if two entries
                // share that Kod.
                return (_slownikProceduraMarzy.Where(w => w.Kod == ProceduraMarzy).Select(s => s.Wartosc)).SingleOrDefault() ?? "";
            }
        }
        public string OznaczenieFaktury { get; set; }
        public bool ZwolnienieVAT { get; set; }
        public string AdnotacjePrawne { get; set; }
        public string Uwagi { get; set; }
        public decimal WartoscNetto { get; set; }
        public decimal WartoscBrutto { get; set; }
        public bool? LiczOdCenBrutto { get; set; }
        public string WalutaSymbol { get; set; }
        public decimal ZaplaconoKwota { get; set; }
        public string FormaPlatnosci { get; set; }
        public DateTime? TerminPlatnosci { get; set; }
        public List<DokumentPozycja> Pozycje { get; set; }
        public bool Duplikat { get; set; }
        public List<AtrybutEncji> Atrybuty { get; set; }
        public List<AtrybutEncji> AtrybutyNaWydruku 
        {
            get
            {
                // Keeps attributes whose Kod starts with FA_, KSEF_, WDT_ or WSTO_ in any letter
                // case, because Kod is upper-cased before the test. For example, "ksef_x" is kept
                // and "XFA_1" is not. Atrybuty and every Kod must be non-null.
                return
                    Atrybuty.Where(w => w.Kod.ToUpper().StartsWith("FA_")
                                     || w.Kod.ToUpper().StartsWith("KSEF_")
                                     || w.Kod.ToUpper().StartsWith("WDT_")
                                     || w.Kod.ToUpper().StartsWith("WSTO_")
                                     ).ToList();
            }
        }
        public string GetAdnotacjeKolumna1()
        { 
            // Joins the ProceduraMarzy description and the exemption note. Trim drops a leading
            // line break and the trailing space. With no description and ZwolnienieVAT true the
            // result is "Zwolnienie"; with both present it is the description, a line break, then
            // "Zwolnienie".
            return ((!string.IsNullOrEmpty(ProceduraMarzyOpis) ? (ProceduraMarzyOpis) : "")
                        + (ZwolnienieVAT ? "\r\nZwolnienie " : "")).Trim();
        }

        public string GetAdnotacjeKolumna2()
        {
            // Each true flag adds a label prefixed by a line break, in fixed order, and the final
            // Trim removes the first break and the last trailing space. With MetodaKasowa and MPP
            // true the result is two lines, "Metoda kasowa" and "Mechanizm podzielonej płatności".
            // With every flag false it is "".
            return ((MetodaKasowa ? "\r\nMetoda kasowa" : "")
                        + (MPP ? "\r\nMechanizm podzielonej płatności " : "")
                        + (OdwrotneObciazenie ? "\r\nOdwrotne obciążenie " : "")
                        + (Samofakturowanie ? "\r\nSamofakturowanie " : "")).Trim();
        }

        public string NumerKSeF { get; set; }
        public string LinkWeryfikacyjnyKOD1KSeF { get; set; }
        public string LinkWeryfikacyjnyKOD2KSeF { get; set; }
        /// <summary>
        /// Builds the verification link only when the document has HashObrazuXMLKSeF, DaneFirmy.NIP
        /// is non-empty and DataWystawieniaDokumentu has a value; otherwise it returns "".
        /// dd.DaneFirmy must be non-null.
        /// </summary>
        protected static string GetLinkWeryfikacyjnyKSeF(DokumentDetails dd)
        {
            string linkWeryfikacyjnyKomunikat = "";
            if (!string.IsNullOrEmpty(dd.HashObrazuXMLKSeF) && !string.IsNullOrEmpty(dd.DaneFirmy.NIP))
            {
                if (dd.DataWystawieniaDokumentu != null)
                {
                    // The document's own SrodowiskoKSeF takes precedence; KSeFService.Instance.ENV
                    // is the fallback.
                    string e = dd.SrodowiskoKSeF ?? Services.KSeF.KSeFService.Instance.ENV;
                    // A blank or whitespace-only SrodowiskoKSeF is treated the same as a missing
                    // one.
                    if (string.IsNullOrEmpty(e.Trim())) { e = Services.KSeF.KSeFService.Instance.ENV; }

                    linkWeryfikacyjnyKomunikat = Services.KSeF.KSeFService.StworzLinkWeryfikacyjny(e, dd.DaneFirmy.NIP, dd.DataWystawieniaDokumentu.Value, dd.HashObrazuXMLKSeF);
                }
            }
            return linkWeryfikacyjnyKomunikat;
        }

        protected static string GetLinkCertyfikatuKSeF(DokumentDetails dd)
        {
            string linkCertyfikatuKomunikat = "";

            // The certificate link is built only while NumerKSeF is still empty, and only when a
            // hash and a company NIP exist. Unlike the verification link, it needs no issue date.
            // Once NumerKSeF is set, this returns "".
            if (!string.IsNullOrEmpty(dd.HashObrazuXMLKSeF)
                && string.IsNullOrEmpty(dd.NumerKSeF)
                && !string.IsNullOrEmpty(dd.DaneFirmy.NIP))
            {
                string e = dd.SrodowiskoKSeF ?? Services.KSeF.KSeFService.Instance.ENV;
                if (string.IsNullOrEmpty(e.Trim())) { e = Services.KSeF.KSeFService.Instance.ENV; }

                linkCertyfikatuKomunikat = Services.KSeF.KSeFService.StworzLinkCertyfikatu(e, dd.DaneFirmy.NIP, dd.HashObrazuXMLKSeF);
            }
            return linkCertyfikatuKomunikat;
        }
    }
}
