/*
 * Loads a JPK VAT declaration from XML, binds its namespace from the header's system code and
 * schema version, and lets an HTML view edit it; the two forms each host one editor user control
 * and expose it through a property. JPKXMLFile.Create must succeed first, because it sets the
 * namespace manager that every "jpk:"-prefixed XPath relies on and picks the XSLT used by
 * GetHTMLContent. Messages from the page pass through ProcessJavaScriptMessage, which writes into
 * the document and reports an action when the Pouczenia checkbox changes. Before Save,
 * MakeJPKXMLSchemaCompilant prunes optional fields, and ValidateJPK and CanBeSaved both depend on
 * the Pouczenia value.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using CefSharp;
using CefSharp.WinForms;

using dorvaRel;
using dorvaRel.UI;
using dorvaRel.Configuration;
using dorvaRel.Base.Classes;

using DevExpress.XtraEditors;

namespace dorvaRel.UI.ERP.JPK
{
    public partial class XtraFormEdytorJPKCEF : MyXtraForm
    {
        public XtraFormEdytorJPKCEF()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exposes the hosted editor control so callers can reach it without touching the designer
        /// field.
        /// </summary>
        public XtraUserControlEdytorJPKCEF XtraUserControlEdytorJPKCEF
        {
            get { return this.xtraUserControlEdytorJPKCEF; }
        }
    }

    public partial class XtraFormEdytorJPKWebView2 : MyXtraForm
    {
        public XtraFormEdytorJPKWebView2()
        {
            InitializeComponent();
        }

        public XtraUserControlEdytorJPKWebView2 XtraUserControlEdytorJPKWebView2
        {
            get { return this.xtraUserControlEdytorJPKWebView2; }
        }
    }


    /// <summary>
    /// Values handed back through the out parameter of ProcessJavaScriptMessage so the caller
    /// learns that the Pouczenia checkbox was set or cleared.
    /// </summary>
    public class JPK_ACTIONS
    {
        public const string SET_POUCZENIA = "SET_POUCZENIA";
        public const string UNSET_POUCZENIA = "UNSET_POUCZENIA";
    }
    /// <summary>
    /// One message from the HTML page: Event picks the handling, XPath names the target node, Data
    /// holds the new text or "true"/"false" for a checkbox, and a Sender of "Pouczenia" marks that
    /// checkbox.
    /// </summary>
    public class JPKJavascriptMessage
    {
        public string Event { get; set; }
        public string Sender { get; set; }
        public string XPath { get; set; }
        public string Data { get; set; }
    }

    public class JPKXMLFile
    {
        private XmlDocument _xmlDoc;
        /// <summary>
        /// Binds the "jpk" prefix; it stays null until Create reaches a supported system code, so
        /// every prefixed lookup needs a successful Create first.
        /// </summary>
        private XmlNamespaceManager _ns;
        private string _xsltFile;
        private string _kodSystemowyJPK;

        /// <summary>
        /// Returns true only for the six listed system codes with a known schema version; it shows
        /// a message and returns false when the header node is missing or the code is unsupported,
        /// and throws for an unknown schema version. _xmlDoc is replaced even when false is
        /// returned.
        /// </summary>
        public bool Create(string fileName)
        {

            this._xmlDoc = new XmlDocument();
            // With no resolver, external resources referenced by the file are not fetched while
            // loading.
            this._xmlDoc.XmlResolver = null;
            this._xmlDoc.Load(fileName);

            // Matches by local-name() because _ns is not set yet, so the lookup works whatever
            // namespace the file declares.
            XmlNode nKodFormularza = this.GetXMLNode("/*[local-name()='JPK']/*[local-name()='Naglowek']/*[local-name()='KodFormularza']", false);           
            if (nKodFormularza != null)
            {
                this._kodSystemowyJPK = nKodFormularza.Attributes["kodSystemowy"].InnerText;

                if (
                    (this._kodSystemowyJPK == "JPK_V7M (1)") ||
                    (this._kodSystemowyJPK == "JPK_V7M (2)") ||
                    (this._kodSystemowyJPK == "JPK_V7M (3)") ||
                    (this._kodSystemowyJPK == "JPK_V7K (1)") ||
                    (this._kodSystemowyJPK == "JPK_V7K (2)") ||
                    (this._kodSystemowyJPK == "JPK_V7K (3)")
                    )
                {
                    // Each supported code accepts only certain schema versions, and each pair
                    // binds "jpk" to its own namespace URI; any other version throws and leaves
                    // _xsltFile unset.
                    this._ns = new XmlNamespaceManager(this._xmlDoc.NameTable);
                    String schemaVersion = nKodFormularza.Attributes["wersjaSchemy"].InnerText;

                    if (this._kodSystemowyJPK == "JPK_V7M (1)")
                    {
                        if (schemaVersion == "1-0")
                        {
                            this._ns.AddNamespace("jpk", "http://crd.gov.pl/wzor/2020/02/25/9142/");
                        }
                        else if (schemaVersion == "1-2E")
                        {
                            this._ns.AddNamespace("jpk", "http://crd.gov.pl/wzor/2020/05/08/9393/");
                        }
                        else
                        {
                            throw new Exception("Nieznana wersja schematu pliku JPK: '" + schemaVersion + "'");
                        }
                    }
                    else if (this._kodSystemowyJPK == "JPK_V7K (1)")
                    {
                        if (schemaVersion == "1-0")
                        {
                            this._ns.AddNamespace("jpk", "http://crd.gov.pl/wzor/2020/02/25/9143/");
                        }
                        else if (schemaVersion == "1-2E")
                        {
                            this._ns.AddNamespace("jpk", "http://crd.gov.pl/wzor/2020/05/08/9394/");
                        }
                        else
                        {
                            throw new Exception("Nieznana wersja schematu pliku JPK: '" + schemaVersion + "'");
                        }
                    }
                    else if (this._kodSystemowyJPK == "JPK_V7M (2)")
                    {
                        if (schemaVersion == "1-0E")
                        {
                            this._ns.AddNamespace("jpk", "http://crd.gov.pl/wzor/2021/12/27/11148/");
                        }
                        else
                        {
                            throw new Exception("Nieznana wersja schematu pliku JPK: '" + schemaVersion + "'");
                        }
                    }
                    else if (this._kodSystemowyJPK == "JPK_V7K (2)")
                    {
                        if (schemaVersion == "1-0E")
                        {
                            this._ns.AddNamespace("jpk", "http://crd.gov.pl/wzor/2021/12/27/11149/");
                        }
                        else
                        {
                            throw new Exception("Nieznana wersja schematu pliku JPK: '" + schemaVersion + "'");
                        }
                    }
                    else if (this._kodSystemowyJPK == "JPK_V7M (3)")
                    {
                        if (schemaVersion == "1-0E")
                        {
                            this._ns.AddNamespace("jpk", "http://crd.gov.pl/wzor/2025/12/19/14090/");
                        }
                        else
                        {
                            throw new Exception("Nieznana wersja schematu pliku JPK: '" + schemaVersion + "'");
                        }
                    }
                    else if (this._kodSystemowyJPK == "JPK_V7K (3)")
                    {
                        if (schemaVersion == "1-0E")
                        {
                            this._ns.AddNamespace("jpk", "http://crd.gov.pl/wzor/2025/12/19/14089/");
                        }
                        else
                        {
                            throw new Exception("Nieznana wersja schematu pliku JPK: '" + schemaVersion + "'");
                        }
                    }
                    else throw new Exception("Nieznany schemat pliku JPK: '" + this._kodSystemowyJPK + "'");

                    // Example: kodSystemowy "JPK_V7K (2)" with wersjaSchemy "1-0E" binds its
                    // namespace and selects "<xslt path>\VAT\JPK_V7K (2).html.xslt".
                    this._xsltFile = Path.Combine(AppConfiguration.Instance.GetAppXsltPath, "VAT", this._kodSystemowyJPK + ".html.xslt");

                    return true;
                }
                else ErrorSink.Instance.ShowInformation("Nieobsługiwany schemat pliku JPK - '" + this._kodSystemowyJPK + "'.");
            }
            else ErrorSink.Instance.ShowInformation("Nieznany format pliku - brak informacji o schemacie pliku JPK.");

            return false;
        }

        public XmlDocument XMLDoc
        {
            get
            {
                return this._xmlDoc;
            }
        }

        /// <summary>
        /// Only INPUT_CHANGE and CHECKBOX_CLICK are handled; any other event throws. action stays
        /// empty unless the Pouczenia checkbox was clicked.
        /// </summary>
        public void ProcessJavaScriptMessage(JPKJavascriptMessage msg,out string action)
        {
            action = "";
            string xpath = msg.XPath;
            if (msg.Event == "INPUT_CHANGE")
            {
                this.SetXMLValue(xpath, msg.Data);
            }
            else if (msg.Event == "CHECKBOX_CLICK")
            {
                // bool.Parse throws a FormatException unless Data reads "true" or "false",
                // ignoring case.
                bool checkboxState = bool.Parse(msg.Data);
                if (msg.Sender == "Pouczenia")
                {
                    // The Pouczenia checkbox always writes to this fixed path and ignores
                    // msg.XPath; true becomes "1" and false "0".
                    this.SetXMLValue("/jpk:JPK/jpk:Deklaracja/jpk:Pouczenia", checkboxState ? "1" : "0");
                    if (checkboxState)
                    {
                        action = JPK_ACTIONS.SET_POUCZENIA;
                    }
                    else action = JPK_ACTIONS.UNSET_POUCZENIA;
                }
                else this.SetXMLValue(xpath, checkboxState ? "1" : "0");
            }
            else throw new Exception("Niewłaściwe polecenie modyfikacji pliku XML: " + msg.Event);
        }


        /// <summary>
        /// Resolves the XPath against _ns and by default throws when nothing matches; pass false to
        /// get null instead.
        /// </summary>
        private XmlNode GetXMLNode(string xpath, bool raiseNullException = true)
        {
            XmlNode node = this._xmlDoc.SelectSingleNode(xpath, this._ns);
            if ((node == null) & raiseNullException)
            {
                throw new Exception("Nie odnaleziono pola '" + xpath + "' w pliku XML.");
            }
            return node;
        }

        /// <summary>
        /// Overwrites the node's text; a missing node throws through GetXMLNode.
        /// </summary>
        private void SetXMLValue(string xpath, string value)
        {
            XmlNode node = this.GetXMLNode(xpath);
            node.InnerText = value;
        }

        /// <summary>
        /// True only when the text is exactly "1"; a missing Pouczenia node throws.
        /// </summary>
        public bool HasPouczeniaSet()
        {
            XmlNode node = this.GetXMLNode("/jpk:JPK/jpk:Deklaracja/jpk:Pouczenia");
            return (node.InnerText == "1");
        }

        /// <summary>
        /// Every code Create accepts starts with one of these prefixes, so after a successful
        /// Create this returns false exactly when Pouczenia is "1".
        /// </summary>
        public bool CanBeSaved()
        {
            if ((this._kodSystemowyJPK.StartsWith("JPK_V7M")) || (this._kodSystemowyJPK.StartsWith("JPK_V7K")))
            {
                if (this.HasPouczeniaSet()) return false;
            }
            return true;
        }

        /// <summary>
        /// Throws when the field is absent, so only names the file must contain belong here.
        /// </summary>
        private void DeleteField(string pID)
        {
            XmlNode node = null;
            node = this.GetXMLNode("/jpk:JPK/jpk:Deklaracja/jpk:PozycjeSzczegolowe/jpk:" + pID);
            if (node != null) node.ParentNode.RemoveChild(node);
        }

        /// <summary>
        /// Tolerates an absent field and removes it only if present.
        /// </summary>
        private void DeleteFieldIfExists(string pID)
        {
            XmlNode node = null;
            node = this.GetXMLNode("/jpk:JPK/jpk:Deklaracja/jpk:PozycjeSzczegolowe/jpk:" + pID, false);
            if (node != null) node.ParentNode.RemoveChild(node);
        }

        /// <summary>
        /// Keeps the field only when its text is exactly "1"; an empty value or "0" is removed, and
        /// an absent field throws.
        /// </summary>
        private void DeleteEmptyWybor1Field(string pID)
        {
            XmlNode node = null;
            node = this.GetXMLNode("/jpk:JPK/jpk:Deklaracja/jpk:PozycjeSzczegolowe/jpk:" + pID);
            if (node != null)
            {
                if (node.InnerText != "1") node.ParentNode.RemoveChild(node);
            }
        }

        private void DeleteEmptyWybor1FieldIfExists(string pID)
        {
            XmlNode node = null;
            node = this.GetXMLNode("/jpk:JPK/jpk:Deklaracja/jpk:PozycjeSzczegolowe/jpk:" + pID, false);
            if (node != null)
            {
                if (node.InnerText != "1") node.ParentNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// Edits the loaded document in place, so the removals persist into GetHTMLContent and
        /// Save. The required fields listed here throw if absent.
        /// </summary>
        public void MakeJPKXMLSchemaCompilant()
        {
            // delete P_ORZDU - jest to pole opcjonalne, ale ulatwia pracę w deklaracji VAT, nie jest jednak używane w pliku JPK
            XmlNode nCelZlozenia = this.GetXMLNode("/jpk:JPK/jpk:Naglowek/jpk:CelZlozenia");
            // P_ORDZU is removed only when CelZlozenia is "1"; then it must exist.
            if (nCelZlozenia.InnerText == "1")
            {
                this.DeleteField("P_ORDZU");
            }

            // delete fields
            XmlNode nP_54 = this.GetXMLNode("/jpk:JPK/jpk:Deklaracja/jpk:PozycjeSzczegolowe/jpk:P_54");
            // An empty or "0" P_54 removes the whole group; P_540, P_560 and P_57 may be absent,
            // the rest must exist.
            if ((nP_54.InnerText == "") || (nP_54.InnerText == "0"))
            {
                this.DeleteField("P_54");
                this.DeleteFieldIfExists("P_540");
                this.DeleteField("P_55");
                this.DeleteField("P_56");
                this.DeleteFieldIfExists("P_560");
                this.DeleteFieldIfExists("P_57");
                this.DeleteField("P_58");
                this.DeleteField("P_59");
                this.DeleteField("P_60");
                this.DeleteField("P_61");
            }
            else
            {
                // delete fields which are empty or == 0 - some examiners do not accept such fields empty even if it's element is optional
                this.DeleteEmptyWybor1FieldIfExists("P_540");
                this.DeleteEmptyWybor1Field("P_55");
                this.DeleteEmptyWybor1Field("P_56");
                this.DeleteEmptyWybor1FieldIfExists("P_560");
                this.DeleteEmptyWybor1FieldIfExists("P_57");
                this.DeleteEmptyWybor1Field("P_58");
                // fields dependend by wybor1 P_59
                XmlNode nP_59 = this.GetXMLNode("/jpk:JPK/jpk:Deklaracja/jpk:PozycjeSzczegolowe/jpk:P_59");
                // When P_59 is not "1", P_60 and P_61 are removed with it; both must exist.
                if (nP_59.InnerText != "1")
                {
                    nP_59.ParentNode.RemoveChild(nP_59);
                    XmlNode nP_60 = this.GetXMLNode("/jpk:JPK/jpk:Deklaracja/jpk:PozycjeSzczegolowe/jpk:P_60");
                    nP_60.ParentNode.RemoveChild(nP_60);
                    XmlNode nP_61 = this.GetXMLNode("/jpk:JPK/jpk:Deklaracja/jpk:PozycjeSzczegolowe/jpk:P_61");
                    nP_61.ParentNode.RemoveChild(nP_61);
                }
            }
            // Runs whatever P_54 holds; each of these fields must exist and is kept only when it
            // is "1".
            this.DeleteEmptyWybor1Field("P_63");
            this.DeleteEmptyWybor1Field("P_64");
            this.DeleteEmptyWybor1Field("P_65");
            this.DeleteEmptyWybor1Field("P_66");
            this.DeleteEmptyWybor1Field("P_660");
            this.DeleteEmptyWybor1Field("P_67");
        }

        /// <summary>
        /// Shows a message and returns false unless Pouczenia is "1".
        /// </summary>
        public bool ValidateJPK()
        {
            if (this.HasPouczeniaSet())
            {
                return true;
            }
            ErrorSink.Instance.ShowInformation("Aby zapisać zmiany w pliku JPK musisz zaakceptować pouczenia.");
            return false;
        }

        /// <summary>
        /// Renders the current document with the XSLT chosen in Create, as UTF-8.
        /// </summary>
        public string GetHTMLContent()
        {
            return XMLExporter.TransformXML(this._xmlDoc, this._xsltFile, true, Encoding.UTF8);
        }

        /// <summary>
        /// Writes the in-memory document, with every edit and pruning applied so far.
        /// </summary>
        public void Save(string fileName)
        {
            this._xmlDoc.Save(fileName);
        }

    }
}
