namespace dorvaRel.UI.ERP.KsiegaPodatkowa
{
    /// <summary>
    /// The KPiR column a document is booked in (DokumentDetails.KsiegujNaPozycji); the values are
    /// the column numbers of Slowniki.GetSlownikKsiegowoscPozycjeKsiegowe.
    /// </summary>
    public enum KpirKsiegowanieGrupa
    {
        PrzychodSprzedazTowarowIUslug = 7,
        PrzychodPozostale = 8,
        ZakupTowaruHandlowego = 10,
        KosztyUboczneZakupu = 11,
        WydatkiWynagrodzenia = 12,
        WydatkiPozostale = 13,
        Inne = 15,
        KosztyDzialalnosciBR = 16
    }
}
