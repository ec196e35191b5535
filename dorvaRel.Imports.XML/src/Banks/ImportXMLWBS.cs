using ITransaction;

namespace dorvaRel.Imports.Banks
{
  //header: XMLFile\Header\
  //dates: DO, DOP, DK, format: yyyy.MM.dd,
  //dok: ND tutaj jest puste; numery dokumentów (numery referencyjne) są przechowywane w elemencie ID
  //source: xml-PLN

  public class ImportXMLWBS : ImportXMLBSeCorpoNetBase
  {
    /// <summary>
    /// Uses the eCorpoNet base unchanged, including its UTF-8 encoding.
    /// </summary>
    public ImportXMLWBS() : base()
    {
    }
    public override string ImporterName { get { return "Wschodni Bank Spółdzielczy (eCorpoNet)"; } }
  }//public class ImportXMLWBS : ImportXMLBSeCorpoNetBase
}//namespace dorvaRel.Imports.Banks
