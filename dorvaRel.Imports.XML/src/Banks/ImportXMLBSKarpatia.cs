using System.Text;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
  //header: XMLFile\Header\
  //dates: DO, DOP, DK, format: yyyy.MM.dd,
  //dok: ND tutaj jest puste; numery dokumentów (numery referencyjne) są przechowywane w elemencie ID
  //source: xml-PLN

  public class ImportXMLBSKarpatia : ImportXMLBSeCorpoNetBase
  {
    public ImportXMLBSKarpatia() : base()
    {
      // Same layout as the eCorpoNet base; only the file encoding differs.
      Encoding = System.Text.Encoding.GetEncoding("windows-1250");
    }
    public override string ImporterName { get { return "Karpatia Bank Spółdzielczy (eCorpoNet)"; } }
  }//public class ImportXMLBSKarpatia : ImportXMLBSeCorpoNetBase
}//namespace dorvaRel.Imports.Banks
