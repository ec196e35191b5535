/*
 * Contact entry whose Id and TypKontaktuId both start at -1.
 */
namespace dorvaRel.ORM.Models.Kontrahenci
{
    public class Kontakt
    {
        public Kontakt()
        {
            this.Id = -1;
            this.TypKontaktuId = -1;
        }

        public int Id { get; set; }
        public int TypKontaktuId { get; set; }
        public string Wartosc { get; set; }
        public bool CzyGlowny { get; set; }

        /// <summary>
        /// Checks only Id, so a contact that already has a type but still has Id -1 counts as new.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return this.Id == -1;
            }
        }

    }
}
