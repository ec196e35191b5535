/*
 * Extension methods on NPOI rows that read one cell, by zero-based index, as text, a decimal or a
 * DateTime. Each fetches the cell with RETURN_NULL_AND_BLANK and branches on the cell type.
 * Formula cells are treated according to their cached result type. Each method has a fixed
 * fallback for a null row or a missing cell: null for text, 0 for decimals and today's date for
 * dates. Importers call these for every column of a data row.
 */
using System;
using System.Globalization;
using System.Linq;
using NPOI.SS.UserModel;


namespace dorvaRel.Imports
{
    public static class ImportXLSXLSXBaseExt
    {
        ///<summary>
        ///Pobiera zawartość komórki jako napis
        ///</summary>
        ///<param name="row">IRow z biblioteki NPOI (wiersz w pliku XLS).</param>
        ///<param name="cellnum">Numer komórki w wierszu (numerowanie od zera).</param>
        ///<returns>Wartość typu String</returns>
        public static string GetCellAsString(this NPOI.SS.UserModel.IRow row, int cellnum, bool doubleToInteger = false)
        {
            // A null row and a missing cell both give null, which is why callers write "?? \"\""
            // before trimming.
            if (row == null) return null;
            // RETURN_NULL_AND_BLANK returns null for cells that were never created and a
            // Blank-typed cell for empty ones, so both cases are handled separately.
            NPOI.SS.UserModel.ICell cell = row.GetCell(cellnum, MissingCellPolicy.RETURN_NULL_AND_BLANK);
            if (cell == null) return null;
            string val = "";
            if (cell.CellType == CellType.Blank)
                val = string.Empty;
            else if (cell.CellType == CellType.Numeric || (cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.Numeric))
            {
                // Whole numbers are written without decimals only when doubleToInteger is set (the
                // non-short-circuit & evaluates both sides). With the flag, 1E16 becomes
                // "10000000000000000" in invariant culture. Without the flag, the plain double
                // ToString uses the current culture and may give exponent notation or a comma as
                // the separator.
                val = cell.NumericCellValue % 1 == 0 & doubleToInteger ?
                    cell.NumericCellValue.ToString("F0", CultureInfo.InvariantCulture) :
                    cell.NumericCellValue.ToString();
            }
            else if (cell.CellType == CellType.String || (cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.String))
                val = cell.StringCellValue ?? "";
            else
                val = cell.ToString();

            // The result is always trimmed, so surrounding spaces in the sheet never reach
            // callers.
            return (val).Trim();
        }

        ///<summary>
        ///Pobiera zawartość komórki jako decimal.
        ///</summary>
        ///<param name="row">IRow z biblioteki NPOI (wiersz w pliku XLS).</param>
        ///<param name="cellnum">Numer komórki w wierszu (numerowanie od zera).</param>
        ///<returns>Wartość typu Decimal</returns>
        public static decimal GetCellAsDecimal(this NPOI.SS.UserModel.IRow row, int cellnum, string decimalSeparator = "")
        {
            // A null row, a missing cell and a blank cell all read as 0, so an absent amount
            // cannot be told apart from a zero amount.
            if (row == null) return 0.0M;

            NPOI.SS.UserModel.ICell cell = row.GetCell(cellnum, MissingCellPolicy.RETURN_NULL_AND_BLANK);
            if (cell == null) return 0.0M;

            decimal val = 0.0M;
            // Numeric cells and formulas with a numeric cached result are converted straight from
            // the double value.
            if (cell.CellType == CellType.Blank)
                val = 0.0M;
            else if (cell.CellType == CellType.Numeric || (cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.Numeric))
                val = Convert.ToDecimal(cell.NumericCellValue);
            else if (cell.CellType == CellType.String || (cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.String))
            {
                string ret = cell.StringCellValue ?? "";
                if (!String.IsNullOrEmpty(ret))
                {
                    // Applies only when the caller passes no explicit separator.
                    if (String.IsNullOrEmpty(decimalSeparator))
                    {
                        if (ret.Length > 3)
                            if (ret[ret.Length - 1 - 2] == ',')
                                decimal.TryParse(ret, NumberStyles.Any, CultureInfo.GetCultureInfo("pl-PL"), out val);
                            else if (ret[ret.Length - 1 - 2] == '.')
                                decimal.TryParse(ret, NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out val);
                            else
                                decimal.TryParse(ret, out val);
                        else
                            decimal.TryParse(ret, out val);
                    }
                    // For text cells, the value returned is the one from ImportBase.DecimalParse
                    // with the caller's separator.
                    val = ImportBase.DecimalParse(ret, decimalSeparator);
                }
            }
            else if (cell.CellType == CellType.Formula)
            {
                // Formulas with another cached result type are tried as numbers. Any exception is
                // swallowed and leaves 0.
                try
                {
                    val = Convert.ToDecimal(cell.NumericCellValue);
                }
                catch (Exception) { }
            }
            else
                val = ImportBase.DecimalParse(cell.ToString(), decimalSeparator);

            return val;
        }

        ///<summary>
        ///Pobiera zawartość komórki jako czas.
        ///</summary>
        ///<param name="row">IRow z biblioteki NPOI (wiersz w pliku XLS).</param>
        ///<param name="cellnum">Numer komórki w wierszu (numerowanie od zera).</param>
        ///<returns>Wartość typu DateTime</returns>
        public static DateTime GetCellAsDateTime(this NPOI.SS.UserModel.IRow row, int cellnum)
        {
            // A null row, a missing cell and a blank cell all fall back to today's date with no
            // time part.
            if (row == null) return DateTime.Today.Date;

            NPOI.SS.UserModel.ICell cell = row.GetCell(cellnum, MissingCellPolicy.RETURN_NULL_AND_BLANK);
            if (cell == null) return DateTime.Today.Date;

            DateTime ret = DateTime.Today.Date;
            if (cell.CellType == CellType.Blank)
                ret = DateTime.Today.Date;
            else if (cell.CellType == CellType.Numeric || (cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.Numeric))
                ret = DateTime.FromOADate(cell.NumericCellValue);
            else if (cell.CellType == CellType.String || (cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.String))
            {
                // If the text contains a dot, the dot is treated as the separator and replaced
                // with '-'. The text is cut to 10 characters, tried as yyyy-MM-dd and then as
                // dd-MM-yyyy. If both fail, today's date is used. For example, a dotted
                // day-month-year value with a time after it loses the time, gets dashes, and
                // matches the second pattern.
                string retS = (cell.StringCellValue ?? "").Trim();
                string defSeparator = "-";
                if (retS.Contains("."))
                    defSeparator = ".";

                if (!DateTime.TryParseExact(retS.Length > "yyyy-MM-dd".Length ? retS.Remove("yyyy-MM-dd".Length).Replace(defSeparator, "-") : retS.Replace(defSeparator, "-"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out ret))
                    if (!DateTime.TryParseExact(retS.Length > "dd-MM-yyyy".Length ? retS.Remove("dd-MM-yyyy".Length).Replace(defSeparator, "-") : retS.Replace(defSeparator, "-"), "dd-MM-yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out ret))
                        ret = DateTime.Today.Date;
            }
            else if (cell.CellType == CellType.Formula)
            {
                try
                {
                    // Other formula results and other cell types are parsed with the current
                    // culture. When DateTime.TryParse fails, it leaves DateTime.MinValue, not
                    // today's date.
                    DateTime.TryParse(cell.ToString(), out ret);
                }
                catch (Exception) { }
            }
            else
                DateTime.TryParse(cell.ToString(), out ret);

            return ret;
        }
    }
}
