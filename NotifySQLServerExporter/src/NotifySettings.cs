/*
 * Holds the exporter's connection, filter and post-import settings, plus a two-column table that
 * maps fixed source field names to destination column names. The constructor builds the table's
 * columns and default rows. Both the constructor and the ColumnMapping setter then run
 * UpgradeColumnMappingSchema, which appends the rows a shorter table lacks.
 */
using System;
using System.Data;
using System.Linq;

namespace dorvaRel
{
    [Serializable()]
    public class NotifySettings
    {
        #region Fields

        /// <summary>
        /// Each Source is an exporter parameter name without the '@'; a blank Destination leaves
        /// that field out of the INSERT.
        /// </summary>
        private DataTable columnMapping = new DataTable("ColumnMapping");

        #endregion Fields

        #region Properties and indexers

        public string Host { get; set; }

        public string Port { get; set; }

        public string Database { get; set; }

        public string UserLogin { get; set; }

        public string UserPassword { get; set; }

        public string DatabaseTable { get; set; }

        public bool ExportIncomingPayments { get; set; }

        public bool ExportOutgoingPayments { get; set; }

        public string AssignStatusNameAfterImport { get; set; }

        public string AssignGroupNameAfterImport { get; set; }

        public DataTable ColumnMapping
        {
            get { return columnMapping; }
            // Any assigned table, such as one restored from saved settings, is topped up at once;
            // a null value throws when the upgrade reads Rows.
            set { columnMapping = value; this.UpgradeColumnMappingSchema(); }
        }

        /// <summary>
        /// Goes by row count and order, not by names, and each check sees the count after the
        /// previous append. A 6-row table gets all five rows, a 9-row table gets Tytulem and
        /// SaldoPoOperacji, and 11 or more rows get nothing.
        /// </summary>
        private void UpgradeColumnMappingSchema()
        {
            if (columnMapping.Rows.Count <= 6)
                columnMapping.Rows.Add("NrRachunku", "");

            if (columnMapping.Rows.Count <= 7)
                columnMapping.Rows.Add("NrRachunkuWAplikacji", "");

            if (columnMapping.Rows.Count <= 8)
                columnMapping.Rows.Add("NazwaNadawcyOdbiorcy", "");

            if (columnMapping.Rows.Count <= 9)
                columnMapping.Rows.Add("Tytulem", "");

            if (columnMapping.Rows.Count <= 10)
                columnMapping.Rows.Add("SaldoPoOperacji", "");

            // Marks the appended rows unchanged, as the constructor does for its defaults.
            columnMapping.AcceptChanges();
        }

        #endregion Properties and indexers

        #region Constructors

        public NotifySettings()
        {
            columnMapping.Columns.Add("Source", typeof(string));
            columnMapping.Columns.Add("Destination", typeof(string));

            columnMapping.Rows.Add("Id", "");
            columnMapping.Rows.Add("DataKsiegowania", "");
            columnMapping.Rows.Add("DataOperacji", "");
            columnMapping.Rows.Add("Kwota", "");
            columnMapping.Rows.Add("OpisOperacji", "");
            columnMapping.Rows.Add("RodzajOperacji", "");
            columnMapping.Rows.Add("NrRachunku", "");
            columnMapping.Rows.Add("NrRachunkuWAplikacji", "");

            columnMapping.AcceptChanges();

            // Takes the 8 default rows to 11 by appending NazwaNadawcyOdbiorcy, Tytulem and
            // SaldoPoOperacji.
            this.UpgradeColumnMappingSchema();
        }

        #endregion Constructors
    }

    #region Nested Types

    /// <summary>
    /// The values match the mapping table's column names and the grid columns' DataPropertyName
    /// settings.
    /// </summary>
    internal static class COLUMN_MAPPINGS
    {
        #region Constants

        public const string COLUMNNAME_SOURCE       = "Source";
        public const string COLUMNNAME_DESTINATION  = "Destination";

        #endregion Constants
    }
}

#endregion Nested Types
