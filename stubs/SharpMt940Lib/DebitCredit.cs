// Stands in for Raptorious.SharpMt940Lib.DebitCredit (not served).
namespace Raptorious.SharpMt940Lib
{
    /// <summary>
    /// Side of an entry or balance. CR is the customised library's other name for Credit.
    /// </summary>
    public enum DebitCredit
    {
        Credit,
        Debit,
        CR = Credit,
    }
}
