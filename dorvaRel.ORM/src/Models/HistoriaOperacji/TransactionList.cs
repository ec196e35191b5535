/*
 * Defines the list-row form of a transaction and two DataTable layouts for the same data.
 * TransactionList extends Transaction with a selection flag and an account name, and it can copy
 * itself through Clone. TransactionListDataTable builds sixteen typed columns named after the
 * transaction properties in camel case. TransactionListDataTableAdvFilter starts from that layout
 * and drops the id, sort and timestamp columns. TransactionListSchema gives the id column name as
 * a constant, so code can refer to it without repeating the literal.
 */
using System;
using System.Data;
using dorvaRel.Services;
using System.Collections.Generic;

namespace dorvaRel.ORM.Models.HistoriaOperacji
{
    public class TransactionList : Transaction, ICloneable
    {
        public bool Selected { get; set; }
        public string AccountName { get; set; }

        /// <summary>
        /// Builds a new instance and copies each listed property. Strings are shared, which is
        /// harmless because they are immutable, but TimeStamp copies the array reference, so the
        /// clone and the original point to the same byte array. A property added to this class or
        /// its bases stays at its default in the clone unless it is added to this initializer.
        /// </summary>
        public object Clone()
        {
            return new TransactionList()
            {
                Selected = Selected,
                AccountName = AccountName,
                TimeStamp = TimeStamp,
                TransactionAccountId = this.TransactionAccountId,
                TransactionAmount = this.TransactionAmount,
                TransactionBalance = this.TransactionBalance,
                TransactionBookingDate = this.TransactionBookingDate,
                TransactionBookingDateOrder = this.TransactionBookingDateOrder,
                TransactionDescription = this.TransactionDescription,
                TransactionPartnerName = this.TransactionPartnerName,
                TransactionPartnerNameVirtual = this.TransactionPartnerNameVirtual,
                TransactionPartnerAccountNo = this.TransactionPartnerAccountNo,
                TransactionPartnerAccountNoVirtual = this.TransactionPartnerAccountNoVirtual,
                TransactionPaymentDetails = this.TransactionPaymentDetails,
                TransactionGroupId = this.TransactionGroupId,
                TransactionGroupName = this.TransactionGroupName,
                TransactionHash = this.TransactionHash,
                TransactionId = this.TransactionId,
                TransactionNote = this.TransactionNote,
                TransactionOperationDate = this.TransactionOperationDate,
                TransactionRefNumber = this.TransactionRefNumber,
                TransactionSortOrder = this.TransactionSortOrder,
                TransactionStatusId = this.TransactionStatusId,
                TransactionStatusName = this.TransactionStatusName,
                TransactionType = this.TransactionType
            };
        }

        /// <summary>
        /// Nested inside TransactionList, so outside code names it
        /// TransactionList.TransactionListDataTable.
        /// </summary>
        public class TransactionListDataTable : DataTable
        {
            /// <summary>
            /// Columns are added in a fixed order, which sets their ordinal positions, and a column
            /// without a caption shows its column name instead. The columns that accept DBNull are
            /// transactionId, transactionGroupId, transactionGroupName, transactionStatusName,
            /// timeStamp and transactionStatusId.
            /// </summary>
            public TransactionListDataTable()
            {
                DataColumn _columnTransactionId = new DataColumn("transactionId", typeof(Int32), null, MappingType.Element);
                Columns.Add(_columnTransactionId);

                DataColumn _columnAdministratorId = new DataColumn("transactionAccountId", typeof(Int32), null, MappingType.Element);
                _columnAdministratorId.AllowDBNull = false;
                Columns.Add(_columnAdministratorId);

                DataColumn _columnTransactionRefNumber = new DataColumn("transactionRefNumber", typeof(System.String), null, MappingType.Element);
                _columnTransactionRefNumber.AllowDBNull = false;
                _columnTransactionRefNumber.Caption = "Numer ref";
                // A string longer than MaxLength is rejected with ArgumentException when stored in
                // a row. Descriptions and notes allow 2500 characters and the other strings allow
                // 250.
                _columnTransactionRefNumber.MaxLength = 250;
                Columns.Add(_columnTransactionRefNumber);

                DataColumn _columnTransactionOperationDate = new DataColumn("transactionOperationDate", typeof(System.DateTime), null, MappingType.Element);
                _columnTransactionOperationDate.AllowDBNull = false;
                _columnTransactionOperationDate.Caption = "Data operacji";
                Columns.Add(_columnTransactionOperationDate);

                DataColumn _columnTransactionBookingDate = new DataColumn("transactionBookingDate", typeof(System.DateTime), null, MappingType.Element);
                _columnTransactionBookingDate.AllowDBNull = false;
                _columnTransactionBookingDate.Caption = "Data księgowania";
                Columns.Add(_columnTransactionBookingDate);

                // Amount and balance are decimal columns, matching the decimal properties on the
                // transaction.
                DataColumn _columnTransactionAmount = new DataColumn("transactionAmount", typeof(System.Decimal), null, MappingType.Element);
                _columnTransactionAmount.AllowDBNull = false;
                _columnTransactionAmount.Caption = "Kwota";
                Columns.Add(_columnTransactionAmount);

                DataColumn _columnTransactionBalance = new DataColumn("transactionBalance", typeof(System.Decimal), null, MappingType.Element);
                _columnTransactionBalance.AllowDBNull = false;
                _columnTransactionBalance.Caption = "Saldo po operacji";
                Columns.Add(_columnTransactionBalance);

                DataColumn _columnTransactionGroupId = new DataColumn("transactionGroupId", typeof(Int32), null, MappingType.Element);
                Columns.Add(_columnTransactionGroupId);

                DataColumn _columnTransactionType = new DataColumn("transactionType", typeof(System.String), null, MappingType.Element);
                _columnTransactionType.AllowDBNull = false;
                _columnTransactionType.Caption = "Rodzaj operacji";
                _columnTransactionType.MaxLength = 250;
                Columns.Add(_columnTransactionType);

                DataColumn _columnTransactionDescription = new DataColumn("transactionDescription", typeof(System.String), null, MappingType.Element);
                _columnTransactionDescription.AllowDBNull = false;
                _columnTransactionDescription.Caption = "Opis operacji";
                _columnTransactionDescription.MaxLength = 2500;
                Columns.Add(_columnTransactionDescription);

                DataColumn _columnTransactionNote = new DataColumn("transactionNote", typeof(System.String), null, MappingType.Element);
                // Description and note are non-nullable, so a transaction without a note needs an
                // empty string here rather than DBNull.
                _columnTransactionNote.AllowDBNull = false;
                _columnTransactionNote.Caption = "Notatka";
                _columnTransactionNote.MaxLength = 2500;
                Columns.Add(_columnTransactionNote);

                DataColumn _columnTransactionGroupName = new DataColumn("transactionGroupName", typeof(System.String), null, MappingType.Element);
                _columnTransactionGroupName.Caption = "Grupa operacji";
                _columnTransactionGroupName.MaxLength = 250;
                Columns.Add(_columnTransactionGroupName);

                DataColumn _columnTransactionSortOrder = new DataColumn("transactionSortOrder", typeof(Int32), null, MappingType.Element);
                _columnTransactionSortOrder.AllowDBNull = false;
                Columns.Add(_columnTransactionSortOrder);

                DataColumn _columnTransactionStatusName = new DataColumn("transactionStatusName", typeof(System.String), null, MappingType.Element);
                _columnTransactionStatusName.Caption = "Status operacji";
                _columnTransactionStatusName.MaxLength = 250;
                Columns.Add(_columnTransactionStatusName);

                // The row version is kept as a byte-array column, which has a caption but accepts
                // DBNull.
                DataColumn _columnTimeStamp = new DataColumn("timeStamp", typeof(System.Byte[]), null, MappingType.Element);
                _columnTimeStamp.Caption = "Wersja danych";
                Columns.Add(_columnTimeStamp);

                DataColumn _columnTransactionStatusId = new DataColumn("transactionStatusId", typeof(Int32), null, MappingType.Element);
                Columns.Add(_columnTransactionStatusId);

            }
        }

        public class TransactionListDataTableAdvFilter : TransactionListDataTable
        {
            public TransactionListDataTableAdvFilter()
                : base()
            {
                // Removes six columns by name, leaving the ten captioned columns from
                // transactionRefNumber through transactionStatusName. Columns.Remove throws
                // ArgumentException if a name is missing, so renaming any of these columns in the
                // base constructor breaks this one.
                Columns.Remove("transactionId");
                Columns.Remove("transactionAccountId");
                Columns.Remove("transactionGroupId");
                Columns.Remove("transactionStatusId");
                Columns.Remove("transactionSortOrder");
                Columns.Remove("timeStamp");
            }
        }

        public class TransactionListSchema
        {
            /// <summary>
            /// Must equal the name given to the first column in TransactionListDataTable, because
            /// the two are not linked in code.
            /// </summary>
            public const string TransactionId = "transactionId";
        }
    }
}
