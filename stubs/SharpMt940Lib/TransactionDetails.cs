// Stands in for Raptorious.SharpMt940Lib.TransactionDetails (customised library, not served): the :86: subfields split by the importer's codes.
using System.Collections.Generic;

namespace Raptorious.SharpMt940Lib
{
    /// <summary>
    /// The values of the :86: subfields, gathered per field by the codes of MT940Params. Each detail goes
    /// to the field where the importers expect it (the subfield codes they list for it show which):
    /// TransactionType - TransactionType, TransactionDate, StorageOfTransaction, AccountServicingInstitution, payeeNameInner (00);
    /// Description - Description, Text, PaymentDetails, transDetail (the title, 20-27);
    /// Name - PartnerName, AccountId, AccountOwnerName, TransactionDescriptionAccount, payeeAccountInner (the partner, 27-29, 32-33, 60-63);
    /// AccountVirtual - TransactionDescriptionName, Inf; Account - bookingTextInner; Account2 - CurrencyCode (the partner's account, 30-31, 38);
    /// RefNumber - RefNumber, TransactionRefNumber, BankStatementsNumber, payeeNameMyConstruction, Openingbalance (10, 61).
    /// </summary>
    public class TransactionDetails
    {
        public string TransactionType { get; private set; } = "";
        public string Description { get; private set; } = "";
        public string Name { get; private set; } = "";
        public string AccountVirtual { get; private set; } = "";
        public string Account { get; private set; } = "";
        public string Account2 { get; private set; } = "";
        public string RefNumber { get; private set; } = "";

        /// <summary>Length of the last piece added to each field.</summary>
        private readonly Dictionary<string, int> _lastPieceLength = new Dictionary<string, int>();

        internal void Add(MT940TrDetail detail, string value, MT940Params p)
        {
            switch (detail)
            {
                case MT940TrDetail.TransactionType:
                case MT940TrDetail.TransactionDate:
                case MT940TrDetail.StorageOfTransaction:
                case MT940TrDetail.AccountServicingInstitution:
                case MT940TrDetail.payeeNameInner:
                    TransactionType = Join(nameof(TransactionType), TransactionType, value, p.MaxLineLength); break;
                case MT940TrDetail.Description:
                case MT940TrDetail.Text:
                case MT940TrDetail.PaymentDetails:
                case MT940TrDetail.transDetail:
                    Description = Join(nameof(Description), Description, value, p.MaxLineLengthDescription); break;
                case MT940TrDetail.PartnerName:
                case MT940TrDetail.AccountId:
                case MT940TrDetail.AccountOwnerName:
                case MT940TrDetail.TransactionDescriptionAccount:
                case MT940TrDetail.payeeAccountInner:
                    Name = Join(nameof(Name), Name, value, p.MaxLineLengthName); break;
                case MT940TrDetail.TransactionDescriptionName:
                case MT940TrDetail.Inf:
                    AccountVirtual = Join(nameof(AccountVirtual), AccountVirtual, value, 0); break;
                case MT940TrDetail.bookingTextInner:
                    Account = Join(nameof(Account), Account, value, 0); break;
                case MT940TrDetail.CurrencyCode:
                    Account2 = Join(nameof(Account2), Account2, value, 0); break;
                default:
                    RefNumber = Join(nameof(RefNumber), RefNumber, value, p.MaxLineLength); break;
            }
        }

        /// <summary>
        /// Appends a piece: after a piece as long as maxLength (cut mid-word by the bank) directly,
        /// otherwise after a space.
        /// </summary>
        private string Join(string field, string text, string piece, int maxLength)
        {
            int last;
            bool cut = _lastPieceLength.TryGetValue(field, out last) && maxLength > 0 && last >= maxLength;
            _lastPieceLength[field] = piece.Length;
            if (string.IsNullOrEmpty(text)) return piece.Trim();
            return cut ? text + piece.TrimEnd() : text + " " + piece.Trim();
        }
    }
}
