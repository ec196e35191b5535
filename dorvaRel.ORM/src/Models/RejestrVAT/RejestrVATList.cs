/*
 * Holds one VAT register row: document dates and numbers, counterparty data, and net and tax
 * amounts split by rate and by the Naliczony and Nalezny sides. The Suma totals are summed from
 * those per-rate fields on every read, and their setters discard any assigned value, so the totals
 * always follow the fields. Net totals add every rate field. Tax totals add only the 23, 8 and 5
 * fields, because only those rates have tax fields here.
 */
using System;

namespace dorvaRel.ORM.Models.RejestrVAT
{
  using dorvaRel.ORM.Models.Adresy;
  public class RejestrVATList
  {
    public int Id { get; set; }

    public int Lp { get; set; }

    public string TypRejestru { get; set; }

    public string TypDokumentu { get; set; }

    public int? PrzedmiotOpodatkowaniaId { get; set; }

    public string PrzedmiotOpodatkowaniaKod { get; set; }

    public bool? MetodaKasowa { get; set; }

    public bool? MPP { get; set; }

    public bool? VATMarzaBrutto { get; set; }

    public bool? ImportPodatekNaliczony { get; set; }

    public bool? KorektaPodstawyOpodt { get; set; }

    public DateTime? KorektaPOTerminPlatnosci { get; set; }

    public DateTime? KorektaPODataZaplaty { get; set; }

    public string GTUAtrybuty { get; set; }

    public string ProceduraAtrybuty { get; set; }

    public DateTime? DataObowiazkuPodatkowego { get; set; }

    public DateTime DataZapisu { get; set; }

    public DateTime? DataWystawieniaDokumentu { get; set; }

    public DateTime? DataOtrzymaniaDokumentu { get; set; }

    public DateTime? DataOperacjiGospodarczej { get; set; }

    public string NumerDokumentu { get; set; }

    public string NumerKSeF { get; set; }

    public string KontrahentNazwa { get; set; }

    public string KontrahentNIP { get; set; }

    public string KontrahentNIPEU { get; set; }

    /// <summary>
    /// Read by KontrahentAdresFull on every access to build the formatted address.
    /// </summary>
    public Adres KontrahentAdres { get; set; }

    /// <summary>
    /// Formats KontrahentAdres through ToDisplayFormatted on each read; the empty setter drops
    /// assigned values, so the result always reflects the current address object.
    /// </summary>
    public string KontrahentAdresFull 
    { 
      get { 
        return this.KontrahentAdres.ToDisplayFormatted(); 
      } 
      set  {  
      } 
    }

    /// <summary>
    /// Stored independently; it is not computed from the per-rate fields below.
    /// </summary>
    public decimal SumaNetto { get; set; }

    public decimal SumaBrutto { get; set; }

    public decimal NaliczonyVat23SumaNetto { get; set; }

    public decimal NaliczonyVat23SumaPodatek { get; set; }

    public decimal NaleznyVat23SumaNetto { get; set; }

    public decimal NaleznyVat23SumaPodatek { get; set; }

    public decimal NaliczonyVat8SumaNetto { get; set; }
    
    public decimal NaliczonyVat8SumaPodatek { get; set; }
    
    public decimal NaleznyVat8SumaNetto { get; set; }
    
    public decimal NaleznyVat8SumaPodatek { get; set; }
    
    public decimal NaliczonyVat5SumaNetto { get; set; }
    
    public decimal NaliczonyVat5SumaPodatek { get; set; }
    
    public decimal NaleznyVat5SumaNetto { get; set; }
    
    public decimal NaleznyVat5SumaPodatek { get; set; }
    
    /// <summary>
    /// Rates 0, ZW, NP and OO have only net fields, with no matching tax field, so they feed the
    /// net totals but never the tax totals.
    /// </summary>
    public decimal NaliczonyVat0SumaNetto { get; set; }
        
    public decimal NaleznyVat0SumaNetto { get; set; }
        
    public decimal NaliczonyVatZWSumaNetto { get; set; }
        
    public decimal NaleznyVatZWSumaNetto { get; set; }      

    public decimal NaliczonyVatNPSumaNetto { get; set; }
        
    public decimal NaleznyVatNPSumaNetto { get; set; }      

    public decimal NaliczonyVatOOSumaNetto { get; set; }
        
    public decimal NaleznyVatOOSumaNetto { get; set; }

    /// <summary>
    /// Example: 23 net 100, 8 net 50 and ZW net 20, with the other fields 0, give 170.
    /// </summary>
    public decimal SumaNaliczonyNetto 
    { 
      get
      {
        return this.NaliczonyVat23SumaNetto + this.NaliczonyVat8SumaNetto + this.NaliczonyVat5SumaNetto + this.NaliczonyVat0SumaNetto + this.NaliczonyVatZWSumaNetto + this.NaliczonyVatNPSumaNetto + this.NaliczonyVatOOSumaNetto;
      }
      set
      {
      }
    }

    /// <summary>
    /// Example: 23 tax 23 and 8 tax 4 give 27; net-only rates add nothing here.
    /// </summary>
    public decimal SumaNaliczonyPodatek 
    { 
      get
      {
        return this.NaliczonyVat23SumaPodatek + this.NaliczonyVat8SumaPodatek + this.NaliczonyVat5SumaPodatek;
      }
      set
      {
      }
    }

    /// <summary>
    /// Sums the same seven rate fields as SumaNaliczonyNetto, but on the Nalezny side.
    /// </summary>
    public decimal SumaNaleznyNetto 
    { 
      get
      {
        return this.NaleznyVat23SumaNetto + this.NaleznyVat8SumaNetto + this.NaleznyVat5SumaNetto + this.NaleznyVat0SumaNetto + this.NaleznyVatZWSumaNetto + this.NaleznyVatNPSumaNetto + this.NaleznyVatOOSumaNetto;
      }
      set
      {
      }
    }

    public decimal SumaNaleznyPodatek 
    { 
      get
      {
        return this.NaleznyVat23SumaPodatek + this.NaleznyVat8SumaPodatek + this.NaleznyVat5SumaPodatek;
      }
      set
      {
      }
    }

    /// <summary>
    /// Returns the same sum as SumaNaliczonyPodatek, but has no setter.
    /// </summary>
    public decimal NaliczonyPodatekVat
    {
      get
      {
        return this.NaliczonyVat23SumaPodatek + this.NaliczonyVat8SumaPodatek + this.NaliczonyVat5SumaPodatek;
      }
    }

    /// <summary>
    /// Same sum as SumaNaleznyPodatek, without a setter.
    /// </summary>
    public decimal NaleznyPodatekVat
    {
      get{
        return this.NaleznyVat23SumaPodatek + this.NaleznyVat8SumaPodatek + this.NaleznyVat5SumaPodatek;
      }
    }
  }
}
