// Stands in for the Symfonia FK COM class BtDatabase (MxBtbase type library), which can't be had: a plain stand-in that opens
// an existing database folder and reports a database version the plug-in accepts.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace MxBtbase
{
    [ComImport]
    [Guid("3F707900-EBCF-4904-BF20-7304EFF89DE8")]
    [CoClass(typeof(BtDatabaseClass))]
    public interface BtDatabase : IBtDatabase
    {
    }

    public class BtDatabaseClass : BtDatabase
    {
        /// <summary>Wersja bazy zgłaszana przez zastępnik.</summary>
        public const string VERSION = "980";

        private string _path;
        private string _error = "";

        public void Open(string bstrPath, string bstrUser, string bstrPassword = "")
        {
            if (!Directory.Exists(bstrPath))
            {
                _error = "Nie znaleziono bazy danych: " + bstrPath;
                throw new COMException(_error);
            }
            _path = bstrPath;
        }

        public int Check(string bstrPath, out string pShortName, out string pVersion)
        {
            if (!Directory.Exists(bstrPath))
            {
                pShortName = null;
                pVersion = null;
                return 1;
            }
            pShortName = new DirectoryInfo(bstrPath).Name;
            pVersion = VERSION;
            return 0;
        }

        public short BeginTransaction() { return 0; }
        public short EndTransaction() { return 0; }
        public short AbortTransaction() { return 0; }

        public ErrorModeType ErrorMode { get; set; }

        public string ErrorDesc() { return _error; }

        public string Version { get { return _path == null ? null : VERSION; } }
    }
}
