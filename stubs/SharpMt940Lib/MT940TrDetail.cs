// Stands in for Raptorious.SharpMt940Lib.MT940TrDetail (customised library, not served): the :86: details an importer maps its subfield codes to.
namespace Raptorious.SharpMt940Lib
{
    /// <summary>
    /// A detail of a transaction that subfield codes of :86: are mapped to (MT940Params.AddCodeFor).
    /// Which TransactionDetails field each one fills is listed in TransactionDetails.
    /// </summary>
    public enum MT940TrDetail
    {
        TransactionType,
        TransactionDate,
        StorageOfTransaction,
        AccountServicingInstitution,
        payeeNameInner,

        Description,
        Text,
        PaymentDetails,
        transDetail,

        PartnerName,
        AccountId,
        AccountOwnerName,
        TransactionDescriptionAccount,
        payeeAccountInner,

        TransactionDescriptionName,
        Inf,
        CurrencyCode,
        bookingTextInner,

        RefNumber,
        TransactionRefNumber,
        BankStatementsNumber,
        payeeNameMyConstruction,
        Openingbalance,
    }
}
