/*
 * Serves transactions from an in-memory list instead of parsing text. Both Prepare overloads do
 * nothing, and the list comes from SetDataSource, which must be called before GetNextTransaction.
 * Each call then returns the item at _pos and advances it, and returns null once past the end.
 * Unlike the CSV base, GetNextTransaction applies no UseImportParams filtering and closes no
 * reader.
 */
using ITransaction;
using System.Collections.Generic;
using System.Text;

namespace dorvaRel.Imports
{
    public class ImportCSVSpreadsheetBase : ImportBase, IFileImporter, IFileImporterInternal
    {
        string IFileImporter.AccountNumber { get => AccountNumber; set => AccountNumber = value; }
        string IFileImporter.AccountCurrency { get => AccountCurrency; set => AccountCurrency = value; }

        List<TransactionBase> _list = null;
        int _pos = 0;

        public ImportCSVSpreadsheetBase() { }
        public virtual void Prepare(string content, Encoding enc) { }
        public virtual void Prepare(string fileName) { }

		public void SetDataSource(List<TransactionBase> list)
		{
			_list = list;
		}

		public virtual ITransaction.ITransaction GetNextTransaction()
		{
            return GetNextTransactionImplementation();
		}

        public virtual ITransaction.ITransaction GetNextTransactionImplementation()
        {
            if (_pos < _list.Count)
            {
                return _list[_pos++];
            }
            else
            {
                return null;
            }

        }
	}
}
