/*
 * TransactionType holds only a name; the Selectable subclass adds a Selected flag.
 */
namespace dorvaRel.ORM.Models.Slowniki
{
    public class TransactionTypeSelectable : TransactionType
    {
        public bool Selected { get; set; }
    }

    public class TransactionType
    {
        public string TransactionTypeName { get; set; }
    }
}
