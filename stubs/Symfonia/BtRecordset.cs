// Stands in for the Symfonia FK COM class BtRecordset (MxBtbase type library), which can't be had: a plain in-memory table per
// data file (kept for the life of the process), with the current record, a key by field name and the navigation codes of BO.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace MxBtbase
{
    [ComImport]
    [Guid("3F707902-EBCF-4904-BF20-7304EFF89DE8")]
    [CoClass(typeof(BtRecordsetClass))]
    public interface BtRecordset : IBtRecordset
    {
    }

    public class BtRecordsetClass : BtRecordset
    {
        private const short STATUS_OK = 0;
        private const short STATUS_KEY_NOT_FOUND = 4;
        private const short STATUS_END_OF_FILE = 9;
        private const short STATUS_NOT_OPEN = 3;

        private static readonly Dictionary<string, List<Dictionary<string, object>>> _files = new Dictionary<string, List<Dictionary<string, object>>>(StringComparer.OrdinalIgnoreCase);

        private List<Dictionary<string, object>> _table;
        private Dictionary<string, object> _record = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private Dictionary<string, object> _stored;
        private string _keyName;
        private readonly Dictionary<int, object> _keyValues = new Dictionary<int, object>();

        public object this[object Index]
        {
            get { object v; return _record.TryGetValue(Convert.ToString(Index), out v) ? v : null; }
            set { _record[Convert.ToString(Index)] = value; }
        }

        public BtDatabase BtDatabase { get; set; }

        public void Open(string pstrDefinition, string pstrFileName = "", string pstrPath = "")
        {
            string file = Path.Combine(pstrPath ?? "", string.IsNullOrEmpty(pstrFileName) ? pstrDefinition : pstrFileName);
            lock (_files)
            {
                if (!_files.TryGetValue(file, out _table)) _files[file] = _table = new List<Dictionary<string, object>>();
            }
            ClearRecord();
            _stored = null;
        }

        public void Close()
        {
            _table = null;
            _stored = null;
        }

        public ErrorModeType ErrorMode { get; set; }

        public short LastError { get; private set; }

        public string ErrorDesc()
        {
            switch (LastError)
            {
                case STATUS_OK: return "";
                case STATUS_KEY_NOT_FOUND: return "Nie znaleziono rekordu.";
                case STATUS_END_OF_FILE: return "Koniec pliku.";
                default: return "Plik nie jest otwarty.";
            }
        }

        public void SetKey(string bstrKeyName)
        {
            _keyName = bstrKeyName;
            _keyValues.Clear();
        }

        public object get_KeyField(object Index)
        {
            object v;
            return _keyValues.TryGetValue(Convert.ToInt32(Index), out v) ? v : null;
        }

        public void set_KeyField(object Index, object pVal)
        {
            _keyValues[Convert.ToInt32(Index)] = pVal;
        }

        public short Insert(int nRecLen = 0)
        {
            if (_table == null) return LastError = STATUS_NOT_OPEN;
            _stored = new Dictionary<string, object>(_record, StringComparer.OrdinalIgnoreCase);
            _table.Add(_stored);
            return LastError = STATUS_OK;
        }

        public short Update(int nRecLen = 0)
        {
            if (_table == null) return LastError = STATUS_NOT_OPEN;
            int i = _table.IndexOf(_stored);
            if (i < 0) return LastError = STATUS_KEY_NOT_FOUND;
            _table[i] = _stored = new Dictionary<string, object>(_record, StringComparer.OrdinalIgnoreCase);
            return LastError = STATUS_OK;
        }

        public short Delete()
        {
            if (_table == null) return LastError = STATUS_NOT_OPEN;
            if (!_table.Remove(_stored)) return LastError = STATUS_KEY_NOT_FOUND;
            _stored = null;
            return LastError = STATUS_OK;
        }

        private object KeyOf(Dictionary<string, object> r)
        {
            object v;
            return _keyName != null && r.TryGetValue(_keyName, out v) ? v : null;
        }

        private static int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string) && !(a is DateTime) && !(b is DateTime))
                return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            return Comparer<object>.Default.Compare(a, b);
        }

        public short GetRec(BO nOpCode)
        {
            if (_table == null) return LastError = STATUS_NOT_OPEN;
            // Kolejność klucza (stabilna względem kolejności wstawiania) albo kolejność fizyczna (STEP...).
            List<Dictionary<string, object>> order = nOpCode == BO.STEPFIRST || nOpCode == BO.STEPNEXT
                ? _table.ToList()
                : _table.Select((r, i) => new { r, i }).OrderBy(x => KeyOf(x.r), Comparer<object>.Create(Compare)).ThenBy(x => x.i).Select(x => x.r).ToList();
            object key = get_KeyField(0);
            int pos = _stored == null ? -1 : order.IndexOf(_stored);
            Dictionary<string, object> found = null;
            switch (nOpCode)
            {
                case BO.GETEQ: found = order.FirstOrDefault(r => Compare(KeyOf(r), key) == 0); break;
                case BO.GETGE: found = order.FirstOrDefault(r => Compare(KeyOf(r), key) >= 0); break;
                case BO.GETGT: found = order.FirstOrDefault(r => Compare(KeyOf(r), key) > 0); break;
                case BO.GETLE: found = order.LastOrDefault(r => Compare(KeyOf(r), key) <= 0); break;
                case BO.GETLT: found = order.LastOrDefault(r => Compare(KeyOf(r), key) < 0); break;
                case BO.GETFIRST:
                case BO.STEPFIRST: found = order.FirstOrDefault(); break;
                case BO.GETLAST: found = order.LastOrDefault(); break;
                case BO.GETNEXT:
                case BO.STEPNEXT: found = pos >= 0 && pos + 1 < order.Count ? order[pos + 1] : null; break;
                case BO.GETPREV: found = pos > 0 ? order[pos - 1] : null; break;
                case BO.GETKEY: found = order.FirstOrDefault(r => Compare(KeyOf(r), key) == 0); break;
            }
            if (found == null)
            {
                return LastError = (nOpCode == BO.GETEQ || nOpCode == BO.GETKEY) ? STATUS_KEY_NOT_FOUND : STATUS_END_OF_FILE;
            }
            if (nOpCode != BO.GETKEY)
            {
                _stored = found;
                _record = new Dictionary<string, object>(found, StringComparer.OrdinalIgnoreCase);
            }
            return LastError = STATUS_OK;
        }

        public void ClearRecord()
        {
            _record = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        }
    }
}
