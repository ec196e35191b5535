/*
 * Declares the COM interfaces for a native database handle and a recordset that reads and writes
 * its records. A recordset is tied to a database through its BtDatabase property, opened from a
 * definition, and then driven by selecting a key, setting key fields and calling GetRec, Insert,
 * Update or Delete. Both interfaces also expose an error mode and an error description.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MxBtbase
{
    /// <summary>
    /// ComImport with this Guid lets the runtime bind the interface to the native object. Calls may
    /// go through the vtable in declaration order, so members should not be reordered or removed.
    /// </summary>
    [ComImport]
    [Guid("3F707900-EBCF-4904-BF20-7304EFF89DE8")]
    public interface IBtDatabase
    {
        [DispId(1)]
        void Open([In][MarshalAs(UnmanagedType.BStr)] string bstrPath, [In][MarshalAs(UnmanagedType.BStr)] string bstrUser, [In][MarshalAs(UnmanagedType.BStr)] string bstrPassword = "");
        [DispId(4)]
        int Check([In][MarshalAs(UnmanagedType.BStr)] string bstrPath, [MarshalAs(UnmanagedType.BStr)][Out] out string pShortName, [MarshalAs(UnmanagedType.BStr)][Out] out string pVersion);
        [DispId(5)]
        short BeginTransaction();
        [DispId(6)]
        short EndTransaction();
        [DispId(7)]
        short AbortTransaction();

        [DispId(8)]
        ErrorModeType ErrorMode { [DispId(8)] get; [DispId(8)][param: In] set; }
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ErrorDesc();
        [DispId(15)]
        string Version { [DispId(15)][return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    [ComImport]
    [Guid("3F707902-EBCF-4904-BF20-7304EFF89DE8")]
    public interface IBtRecordset
    {
        [IndexerName("Value")]
        [DispId(0)]
        object this[[MarshalAs(UnmanagedType.Struct)][In] object Index] { [DispId(0)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0)][param: In][param: MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(1)]
        BtDatabase BtDatabase { [DispId(1)][return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1)][param: In][param: MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(2)]
        void Open([In][MarshalAs(UnmanagedType.BStr)] string pstrDefinition, [In][MarshalAs(UnmanagedType.BStr)] string pstrFileName = "", [In][MarshalAs(UnmanagedType.BStr)] string pstrPath = "");
        [DispId(4)]
        void Close();
        [DispId(6)]
        ErrorModeType ErrorMode { [DispId(6)] get; [DispId(6)][param: In] set; }
        [DispId(7)]
        short LastError { [DispId(7)] get; }
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ErrorDesc();
        [DispId(9)]
        void SetKey([In][MarshalAs(UnmanagedType.BStr)] string bstrKeyName);
        /// <summary>
        /// The getter and setter share DispId 10 because they form one indexed property, which C#
        /// can only declare as separate get_ and set_ methods.
        /// </summary>
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_KeyField([MarshalAs(UnmanagedType.Struct)][In] object Index);
        [DispId(10)]
        void set_KeyField([MarshalAs(UnmanagedType.Struct)][In] object Index, [MarshalAs(UnmanagedType.Struct)][In] object pVal);
        /// <summary>
        /// When nRecLen is omitted, 0 is passed to the native side.
        /// </summary>
        [DispId(11)]
        short Insert([In] int nRecLen = 0);
        [DispId(12)]
        short Update([In] int nRecLen = 0);
        [DispId(13)]
        short Delete();
        [DispId(14)]
        short GetRec([In] BO nOpCode);
        [DispId(25)]
        void ClearRecord();
    }
}
