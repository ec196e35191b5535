/*
 * Holds the print options: the printer name, where empty means the default printer, and flags
 * choosing which account and transaction lines are printed, all on by default. It also holds the
 * keyword list used to skip transactions. Serializable marks it for .NET serialization.
 */
using System;
using System.Collections.Generic;
using INotify.Classes;

namespace dorvaRel
{
    [Serializable]
    public class NotifySettings
    {
        public string NazwaDrukarki { get; set; } = string.Empty;
        public bool NazwaKonta { get; set; } = true;
        public bool NrKonta { get; set; } = true;
        public bool Saldo { get; set; } = true;
        public bool OstatnieSaldo { get; set; } = true;
        public bool DostepneSrodki { get; set; } = true;
        public bool OstatnieDostepneSrodki { get; set; } = true;
        public bool Id { get; set; } = true;
        public bool RefNumber { get; set; } = true;
        public bool DataOperacji { get; set; } = true;
        public bool DataKsiegowania { get; set; } = true;
        public bool Kwota { get; set; } = true;
        public bool SaldoPoOperacji { get; set; } = true;
        public bool Opis { get; set; } = true;
        public List<IgnoredTransactionKeywords> IgnoredTransactions { get; set; } = new List<IgnoredTransactionKeywords>();

        /// <summary>
        /// Both flags default to off. NotifyEach prints one transaction per page, and
        /// PrzychodzaceOnly drops negative amounts.
        /// </summary>
        public bool NotifyEach { get; set; }
        public bool PrzychodzaceOnly { get; set; }
    }
}
