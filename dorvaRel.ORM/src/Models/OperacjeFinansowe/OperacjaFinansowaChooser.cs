/*
 * Holds a flat summary of one financial operation: its type, number, counterparty, dates, net
 * amount and VAT amount, as plain settable properties with no logic.
 */
using System;

namespace dorvaRel.ORM.Models.OperacjeFinansowe
{
  public class OperacjaFinansowaChooser
  {
    public int Id { get; set; }

    public string RodzajOperacji { get; set; }

    public string NumerWewnetrzny { get; set; }

    public int? KontrahentId { get; set; }

    public string KontrahentNazwa { get; set; }

    public DateTime DataOperacji { get; set; }

    public DateTime DataKsiegowania { get; set; }

    public decimal Kwota { get; set; }

    public decimal KwotaVAT { get; set; }
  }
}
