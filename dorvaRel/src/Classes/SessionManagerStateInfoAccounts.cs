/*
 * Holds two nullable timestamps, null until set: the last successful account check and the last
 * completed transaction list.
 */
using System;

namespace dorvaRel.Classes
{
    public class SessionManagerStateInfoAccounts
    {
        public SessionManagerStateInfoAccounts() {}

        public DateTime? LastSucessfulAccountCheck { get; set; }
        public DateTime? LastTransactionListCompleted { get; set; }
    }
}
