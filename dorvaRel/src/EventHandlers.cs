/*
 * Declares three event delegate signatures, each taking the raising object and its typed event
 * arguments.
 */
namespace dorvaRel
{
    public delegate void AccountFilterChangedEH(object sender, AccountFilterChangedEA e);
    public delegate void AccountUpdatedEH(object sender, AccountUpdatedEventArgs e);
    public delegate void TransactionAddedEH(object sender, TransactionAddedEA e);
}
