/*
 * Holds a list of export entries, each made of four strings that start empty; the class is looked
 * up by a fixed name string, not a GUID.
 */
using System.Collections.Generic;
using dorvaRel.Base;

namespace dorvaRel.Configuration.Settings
{
    public class DefaultFileExportersSettings : SettingsBase
    {
        public static readonly string SettingsName = "DefaultFileExportersSettings";

        public DefaultFileExportersSettings() : base()
        {
        }

        /// <summary>
        /// A public field, not a property, that starts as an empty non-null list; nothing here
        /// keeps Account values unique.
        /// </summary>
        public List<DefaultFileExporter> DefaultFileExporters = new List<DefaultFileExporter>();
        public class DefaultFileExporter
        {
            public string Account { get; set; } = "";

            public string ExportName { get; set; } = "";

            public string ExportFolderPath { get; set; } = "";

            public string Encoding { get; set; } = "";
        }
    }
}
