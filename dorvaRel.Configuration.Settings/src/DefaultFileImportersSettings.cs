/*
 * Holds a list of import entries, each with six strings that start empty and one flag that starts
 * false; the class is looked up by a fixed name string.
 */
using System.Collections.Generic;
using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{
    public class DefaultFileImportersSettings : SettingsBase
    {
        public static readonly string SettingsName = "DefaultFileImportersSettings";

        public DefaultFileImportersSettings() : base()
        {
        }

        /// <summary>
        /// A public field that starts as an empty, non-null list; no uniqueness, path or encoding
        /// check is made on entries here.
        /// </summary>
        public List<DefaultFileImporter> DefaultFileImporters = new List<DefaultFileImporter>();
        public class DefaultFileImporter
        {
            public string Account { get; set; } = "";

            public string ImporterType { get; set; } = "";

            public string ImporterName { get; set; } = "";

            public string ImportFolderPath { get; set; } = "";

            public string Encoding { get; set; } = "";

            public string ImportParams { get; set; } = "";

            public bool NewestTransactionsOnTop { get; set; }
        }
    }
}
