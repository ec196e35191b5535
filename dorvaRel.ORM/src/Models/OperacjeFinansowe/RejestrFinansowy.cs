/*
 * Models a financial register in two shapes: a chooser row, and a details record with a VAT flag
 * and import links. Only the details record starts new, with Id -1. The chooser row has no
 * constructor, so its Id starts at 0.
 */
namespace dorvaRel.ORM.Models.OperacjeFinansowe
{



    public class RejestrFinansowyChooser
    {
        public int Id { get; set; }
        public string TypRejestru { get; set; }
        public string Kod { get; set; }
        public string Nazwa { get; set; }
        public string Numer { get; set; }
        public decimal Saldo { get; set; }
        public int? ImportAccountId { get; set; }
    }

    public class RejestrFinansowyDetails
    {
        public RejestrFinansowyDetails()
        {
            this.Id = -1;
        }

        public int Id { get; set; }
        public string TypRejestru { get; set; }
        public string Kod { get; set; }
        public string Nazwa { get; set; }
        public string Numer { get; set; }
        public decimal Saldo { get; set; }
        public bool RejestrVAT { get; set; }
        public int? ImportAccountId { get; set; }
        /// <summary>
        /// Both import fields are nullable, so a register can exist without a linked import account
        /// or last transaction.
        /// </summary>
        public int? ImportLastTransactionId { get; set; }

        public bool IsNew
        {
            get
            {
                return this.Id == -1;
            }
        }
    }



}
