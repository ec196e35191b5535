/*
 * Attribute entry attached to an entity by a type name and an id. It starts as new with Id -1.
 */
namespace dorvaRel.ORM.Models.Ogolne
{
    public class AtrybutEncji
    {
        public AtrybutEncji()
        {
            this.Id = -1;
        }

        public int Id { get; set; }
        public string TypEncji { get; set; }
        public int EncjaId { get; set; }
        public int TypAtrybutuId { get; set; }
        public string Kod { get; set; }
        public string Nazwa { get; set; }
        public string Wartosc { get; set; }

        public bool IsNew
        {
            get
            {
                return this.Id == -1;
            }
        }

        /// <summary>
        /// Putting Id back to -1 makes IsNew true. The other fields stay as they are.
        /// </summary>
        public void SetNew()
        {
            this.Id = -1;
        }

    }
}
