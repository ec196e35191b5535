/*
 * TransactionGroup holds an id and a name; the Selectable subclass adds only a Selected flag.
 */
namespace dorvaRel.ORM.Models.Slowniki
{
    public class TransactionGroupSelectable : TransactionGroup
    {
        public bool Selected { get; set; }
    }
    public class TransactionGroup
    {
        public int TransactionGroupId { get; set; }
        public string TransactionGroupName { get; set; }
    }
}
