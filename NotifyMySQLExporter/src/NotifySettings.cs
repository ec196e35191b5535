/*
 * Serializable holder for the exporter's connection details, sign filters and post-import status
 * and group names. It also holds a two-column Source/Destination table that maps each exported
 * field to a target column. The constructor seeds that table, and UpgradeColumnMappingSchema tops
 * it up both there and whenever a table is assigned.
 */
using System;
using System.Data;

namespace dorvaRel
{
	[Serializable]
	public class NotifySettings
	{
		private DataTable columnMapping = new DataTable("ColumnMapping");
		public NotifySettings()
		{
			columnMapping.Columns.Add(COLUMN_MAPPINGS.COLUMNNAME_SOURCE, typeof(string));
			columnMapping.Columns.Add(COLUMN_MAPPINGS.COLUMNNAME_DESTINATION, typeof(string));
			columnMapping.Rows.Add(new object[] { "Id", "" });
			columnMapping.Rows.Add(new object[] { "DataKsiegowania", "" });
			columnMapping.Rows.Add(new object[] { "DataOperacji", "" });
			columnMapping.Rows.Add(new object[] { "Kwota", "" });
			columnMapping.Rows.Add(new object[] { "OpisOperacji", "" });
			columnMapping.Rows.Add(new object[] { "RodzajOperacji", "" });
			columnMapping.Rows.Add(new object[] { "NrRachunku", "" });
			columnMapping.Rows.Add(new object[] { "NrRachunkuWAplikacji", "" });
			columnMapping.AcceptChanges();
			UpgradeColumnMappingSchema();
		}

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
			get
			{
				return columnMapping;
			}
			set
			{
				columnMapping = value;
				UpgradeColumnMappingSchema();
			}
		}

		/// <summary>
		/// Rows are added by count, not by name, so a table assigned from an older layout gains the
		/// missing fields at its end. For example, a table with 6 rows gains all five, one with 8
		/// rows gains the last three, and the constructor's 8 seeded rows also end at 11.
		/// AcceptChanges then marks the added rows as unchanged.
		/// </summary>
		private void UpgradeColumnMappingSchema()
		{
			if (columnMapping.Rows.Count <= 6)
			{
				columnMapping.Rows.Add(new object[] { "NrRachunku", "" });
			}

			if (columnMapping.Rows.Count <= 7)
			{
				columnMapping.Rows.Add(new object[] { "NrRachunkuWAplikacji", "" });
			}

			if (columnMapping.Rows.Count <= 8)
			{
				columnMapping.Rows.Add(new object[] { "NazwaNadawcyOdbiorcy", "" });
			}

			if (columnMapping.Rows.Count <= 9)
			{
				columnMapping.Rows.Add(new object[] { "Tytulem", "" });
			}

			if (columnMapping.Rows.Count <= 10)
			{
				columnMapping.Rows.Add(new object[] { "SaldoPoOperacji", "" });
			}

			columnMapping.AcceptChanges();
		}
	}

	/// <summary>
	/// Column names shared by the mapping table, the grid's DataPropertyName bindings and the
	/// exporter's row lookups.
	/// </summary>
	internal static class COLUMN_MAPPINGS
	{
		public const string COLUMNNAME_SOURCE = "Source";
		public const string COLUMNNAME_DESTINATION = "Destination";
	}
}
