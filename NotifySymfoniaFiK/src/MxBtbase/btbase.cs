/*
 * Declares two enums in MxBtbase, each with a fixed COM GUID. ErrorModeType lists the error modes
 * a database object can take. BO holds named integer codes whose values are set explicitly and are
 * not contiguous.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable CS1591

namespace MxBtbase
{
    [Guid("3F709100-EBCF-4904-BF20-7304EFF89DE8")]
    public enum ErrorModeType
    {
        useParentSettings,
        showErrorrsMode,
        /// <summary>
        /// GetDBInstance puts every database it creates into this mode.
        /// </summary>
        silentMode
    }



    //==============================================
    [Guid("3F709101-EBCF-4904-BF20-7304EFF89DE8")]
    public enum BO
    {
        /// <summary>
        /// The numbering is explicit and has gaps, so new members need explicit values too.
        /// </summary>
        GETEQ = 5,
        GETNEXT = 6,
        GETPREV = 7,
        GETGT = 8,
        GETGE = 9,
        GETLT = 10,
        GETLE = 11,
        GETFIRST = 12,
        GETLAST = 13,
        GETKEY = 50,
        STEPFIRST = 33,
        STEPNEXT = 24
    }
}

#pragma warning restore CS1591
