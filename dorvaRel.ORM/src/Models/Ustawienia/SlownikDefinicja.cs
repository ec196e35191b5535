/*
 * Defines a Slownik by code and name, with system and extensible flags; Id starts at -1.
 */
namespace dorvaRel.ORM.Models.Ustawienia
{
    public class SlownikDefinicja
    {
        public SlownikDefinicja()
        {
            Id = -1;
        }
        public int Id { get; set; }
        public string SlownikKod { get; set; }
        public string Nazwa { get; set; }
        public bool CzySystemowy { get; set; }
        public bool CzyRozszerzalny { get; set; }
    }
}
