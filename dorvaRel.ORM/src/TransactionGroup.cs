/*
 * A named group of transactions; the constructor starts its Transaction collection empty, and each
 * Transaction points back through its nullable transactionGroupId.
 */
using System.Collections.Generic;

namespace dorvaRel.ORM
{
    public class TransactionGroup
    {
        public TransactionGroup()
        {
            this.Transaction = new HashSet<Transaction>();
        }
    
        public int transactionGroupId { get; set; }
        public string transactionGroupName { get; set; }
    
        public virtual ICollection<Transaction> Transaction { get; set; }
    }
}
