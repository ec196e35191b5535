/*
 * Holds one row of a financial operations listing. Beyond the operation fields, it adds the
 * register code, the counterparty name, a settlement flag and a separate total amount.
 */
using System;

namespace dorvaRel.ORM.Models.OperacjeFinansowe
{
  public class OperacjaFinansowaList
  {
    public int Id { get; set; }

    public int? RejestrFinansowyId { get; set; }
    
    public string RejestrFinansowyKod { get; set; }
    
    public string RodzajOperacji { get; set; }

    public string NumerWewnetrzny { get; set; }
     
    public DateTime DataOperacji { get; set; }
  
    public DateTime DataKsiegowania { get; set; }

    public decimal Kwota { get; set; }

    public decimal KwotaVAT { get; set; }
    
    /// <summary>
    /// A settable value of its own; nothing here derives it from Kwota and KwotaVAT, so it stays 0
    /// unless assigned.
    /// </summary>
    public decimal KwotaRazem { get; set; }
    
    public int? KontrahentId { get; set; }

    public string KontrahentNazwa { get; set; }

    public string Tytulem { get; set; }

    public bool BezDanychKontrahenta { get; set; }

    public bool CzyRozliczenie { get; set; }
            
    public string Rozliczono { get; set; }

  }
}
