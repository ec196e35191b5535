/*
 * A named transaction status; its Transaction collection starts empty, and each Transaction refers
 * back through its nullable transactionStatusId.
 */
using System.Collections.Generic;

namespace dorvaRel.ORM
{
    public class TransactionStatus
    {
        public TransactionStatus()
        {
            this.Transaction = new HashSet<Transaction>();
        }
    
        public int transactionStatusId { get; set; }
        public string transactionStatusName { get; set; }
    
        public virtual ICollection<Transaction> Transaction { get; set; }
    }
}
