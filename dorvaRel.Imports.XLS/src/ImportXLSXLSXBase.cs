/*
 * Shared base for the xls and xlsx importers. It adds reading a cell as a date, using the
 * importer's DateTimeFormat. Text cells are parsed exactly against that format, numeric cells are
 * read as Excel dates, and any other cell type raises an error.
 */
using ITransaction;
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Xml.Serialization;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.Formula.Functions;
using NPOI.SS.UserModel;
using NPOI.XSSF.Streaming;
using NPOI.XSSF.UserModel;


namespace dorvaRel.Imports
{
    ///<summary>
    ///Klasa bazowa wykorzystująca bibliotekę NPOI do odczytu plików Excel w formacie xls lub xlsx.
    ///</summary>
    public class ImportXLSXLSXBase : ImportBase
    {
        public ImportXLSXLSXBase()
            : base()
        {
        }

        ///<summary>
        ///Pobiera zawartość komórki jako datę.
        ///</summary>
        ///<param name="cell">ICell z biblioteki NPOI (komórka w pliku XLS).</param>
        ///<returns>Wartość typu DateTime</returns>
        public DateTime GetCellDate(NPOI.SS.UserModel.ICell cell)
        {
            // Uses the importer's current DateTimeFormat, so subclasses set that format in their
            // constructors before reading rows.
            return GetCellDate(cell, DateTimeFormat);
        }

        static DateTime GetCellDate(NPOI.SS.UserModel.ICell cell, string dateTimeFormat)
        {
            string dateS;

            // Text longer than the format is cut to the format's length before parsing, which
            // drops trailing parts such as a time. For example, a 16-character value read with
            // "yyyy-MM-dd" keeps only its first 10 characters. A null string becomes empty and is
            // parsed as such.
            if (cell.CellType == CellType.String)
            {
                dateS = (cell.StringCellValue ?? "");
                if (dateS.Length > dateTimeFormat.Length)
                    dateS = dateS.Substring(0, dateTimeFormat.Length);

                return DateParse(dateS, CultureInfo.InvariantCulture, dateTimeFormat);
            }
            else if (cell.CellType == CellType.Numeric)
            {
                DateTime cdate;
                try
                {
                    // DateCellValue is tried first. If it throws NullReferenceException, the raw
                    // serial number is converted with DateTime.FromOADate instead.
                    DateTime dtemp = cell.DateCellValue;
                    cdate = cell.DateCellValue;
                }
                catch (NullReferenceException)
                {
                    cdate = DateTime.FromOADate(cell.NumericCellValue);
                }

                return cdate;
            }

            // Every other cell type, including blank and boolean, is rejected.
            throw new Exception("Niepoprawny format komórki - oczekiwany format daty.");
        }
    }
}
