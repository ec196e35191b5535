/*
 * Event data carrying one SqlCommand, set once at construction and exposed read-only through
 * SqlCmd.
 */
using System;
using System.Data.SqlClient;

namespace dorvaRel
{
    public class AccountFilterChangedEA : EventArgs
    {
        #region Fields
        readonly SqlCommand _cmd;
        #endregion Fields

        public AccountFilterChangedEA(SqlCommand cmd)
        {
            _cmd = cmd;
        }

        #region Properties
        /// <summary>
        /// Returns the same command object passed to the constructor, so handlers and sender share
        /// it.
        /// </summary>
        public SqlCommand SqlCmd
        {
            get { return _cmd; }
        }
        #endregion Properties
    }
}
