/*
 * Holds one VAT register line with its rate and its net, tax and gross amounts; a new instance
 * gets Id -1, which IsNew reads as unsaved.
 */
namespace dorvaRel.ORM.Models.RejestrVAT
{
  public class RejestrVATPozycja
  {
    public int Id { get; set; }

    public string PrzedmiotOpodatkowaniaOpis { get; set; }

    public int? StawkaVatId { get; set; }

    public decimal? StawkaVat { get; set; }

    public decimal KwotaNetto { get; set; }

    public decimal PodatekVat { get; set; }

    public decimal KwotaBrutto { get; set; }

    public bool IsNew 
    {
      get{
        return this.Id == -1;
      }
    }

    public RejestrVATPozycja()
    {
      this.Id = -1;
      // Assigns an empty nullable, the same as the default, so a new line starts with no rate
      // chosen.
      this.StawkaVatId = new int?();
    }
  }
}
