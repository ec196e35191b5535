/*
 * TransactionStatus holds an id and a name; the Selectable subclass adds only a Selected flag.
 */
namespace dorvaRel.ORM.Models.Slowniki
{
    public class TransactionStatusSelectable : TransactionStatus
    {
        public bool Selected { get; set; }
    }
    public class TransactionStatus
    {
        public int TransactionStatusId { get; set; }
        public string TransactionStatusName { get; set; }
    }
}
