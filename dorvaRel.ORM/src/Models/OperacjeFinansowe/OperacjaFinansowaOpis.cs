/*
 * Holds the description, title and counterparty details of a financial operation, with Id -1
 * marking an unsaved instance, as IsNew reports.
 */
namespace dorvaRel.ORM.Models.OperacjeFinansowe
{
  public class OperacjaFinansowaOpis
  {
    public int Id { get; set; }

    public int? KontrahentId { get; set; }

    public string Opis { get; set; }

    public string Tytulem { get; set; }

    public string KontrahentNazwa { get; set; }

    public string KontrahentRachunek { get; set; }

    public bool IsNew
    {
      get
      {
        return this.Id == -1;
      }
    }

    public OperacjaFinansowaOpis()
    {
      this.Id = -1;
    }
  }
}
