/*
 * Holds one ignore rule: a transaction type, space-separated description keywords, or both.
 */
using System.Xml.Serialization;

namespace INotify.Classes
{
    public class IgnoredTransactionKeywords
    {
        public string TransactionType { get; set; } = "";
        public string TransactionDescription { get; set; } = "";
    }
}
