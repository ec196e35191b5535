// Stands in for DevExpress (a plain working replacement built on WinForms): namespaces the tree names in using lines but takes no type from.
namespace DevExpress.Spreadsheet.Export { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.MVVM { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.TextEditController { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Drawing { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Menu { internal static class NamespaceMarker { } }
namespace DevExpress.XtraLayout.Customization { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Import.OpenXml.Internal { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Internal { internal static class NamespaceMarker { } }
namespace DevExpress.XtraSpreadsheet.Commands { internal static class NamespaceMarker { } }
namespace DevExpress.XtraSpreadsheet.Export { internal static class NamespaceMarker { } }
namespace DevExpress.XtraSpreadsheet.Import { internal static class NamespaceMarker { } }
namespace DevExpress.XtraSpreadsheet.Model { internal static class NamespaceMarker { } }
