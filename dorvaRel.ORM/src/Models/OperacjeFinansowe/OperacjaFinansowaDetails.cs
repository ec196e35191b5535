/*
 * Models the editable data of one financial operation. A base class carries the register, the
 * number parts, the dates, the amounts and the counterparty reference, and two subclasses extend
 * it. Construction sets Id to -1, which IsNew reads as not yet stored. Both subclass constructors
 * chain to the base, so they keep that marker.
 */
using System;

namespace dorvaRel.ORM.Models.OperacjeFinansowe
{
    public class OperacjaFinansowaDetails
    {
        public int Id { get; set; }   
        
        public int? RejestrFinansowyId { get; set; }

        public string RodzajOperacji { get; set; }

        public string NumerWewnetrznyPrefix { get; set; }

        public string NumerWewnetrznyNumer { get; set; }

        public string NumerWewnetrznySuffix { get; set; }
             
        /// <summary>
        /// Stored next to the prefix, number and suffix parts; nothing here joins those parts, so
        /// each is set on its own.
        /// </summary>
        public string NumerWewnetrzny { get; set; }       

        public DateTime DataOperacji { get; set; }
      
        public DateTime DataKsiegowania { get; set; }

        public decimal Kwota { get; set; }

        public decimal KwotaVAT { get; set; }
        
        public int? KontrahentId { get; set; }

        public string Opis { get; set; }

        public string Tytulem { get; set; }

        public bool BezDanychKontrahenta { get; set; }

        public string Rozliczono { get; set; }

        public bool IsNew 
        { 
          get 
          {
             // Only the exact value -1 counts as new; any other Id, including 0, counts as
             // existing.
             return this.Id == -1;
          } 
        }

        public OperacjaFinansowaDetails()
        {
          this.Id = -1;
        }
    }

    public class OperacjaFinansowaKasowaDetails : OperacjaFinansowaDetails
    {
    
      public OperacjaFinansowaKasowaDetails() : base()
      {

      }
     
    }

    public class OperacjaFinansowaBankowaDetails : OperacjaFinansowaDetails
    {
        /// <summary>
        /// Bank operations hold the counterparty name and account directly, next to the inherited
        /// KontrahentId.
        /// </summary>
        public string KontrahentNazwa { get; set; }

        public string KontrahentRachunek { get; set; }
        
        public int? TransactionId { get; set; }

        public OperacjaFinansowaBankowaDetails() : base()
        {
       
        }
    }
}
