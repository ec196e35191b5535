using System.Text;

namespace dorvaRel.SessionManager.Actions
{
    /// <summary>
    /// Argumenty importu zleceń z pliku.
    /// </summary>
    public class ImportOrdersDelegateParams : DelegateParamsBase
    {
        public string ImportData { get; set; }
        public string ImportFormat { get; set; }
        public Encoding ImportDataEncoding { get; set; }
        public string ImportFileName { get; set; }
        public string ImportName { get; set; }
    }
}
