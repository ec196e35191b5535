using System;
using System.Data;
using System.Runtime.Serialization;

namespace dorvaRel
{
    /// <summary>
    /// Zbiór danych ustawień wtyczki EasyUploader: tabela przypisań sekcji zamówień przed i po rozliczeniu wpłaty.
    /// </summary>
    [Serializable]
    public class DataSetStore : DataSet
    {
        public DataSetStore()
        {
            DataSetName = "DataSetStore";
            Tables.Add(new SekcjePaidMappingDataTable());
        }

        protected DataSetStore(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Przypisanie sekcji: IDBefore - sekcja zamówień rozliczanych, IDAfter - sekcja po rozliczeniu.
        /// </summary>
        [Serializable]
        public class SekcjePaidMappingDataTable : TypedTableBase<SekcjePaidMappingRow>
        {
            public SekcjePaidMappingDataTable()
            {
                TableName = "SekcjePaidMapping";
                Columns.Add("IDBefore", typeof(string));
                Columns.Add("IDAfter", typeof(string));
            }

            protected SekcjePaidMappingDataTable(SerializationInfo info, StreamingContext context) : base(info, context)
            {
            }

            public SekcjePaidMappingRow AddSekcjePaidMappingRow(string IDBefore, string IDAfter)
            {
                var row = (SekcjePaidMappingRow)NewRow();
                row.IDBefore = IDBefore;
                row.IDAfter = IDAfter;
                Rows.Add(row);
                return row;
            }

            protected override DataTable CreateInstance()
            {
                return new SekcjePaidMappingDataTable();
            }

            protected override Type GetRowType()
            {
                return typeof(SekcjePaidMappingRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SekcjePaidMappingRow(builder);
            }
        }

        public class SekcjePaidMappingRow : DataRow
        {
            internal SekcjePaidMappingRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string IDBefore
            {
                get { return this["IDBefore"] as string; }
                set { this["IDBefore"] = value; }
            }

            public string IDAfter
            {
                get { return this["IDAfter"] as string; }
                set { this["IDAfter"] = value; }
            }
        }
    }
}
