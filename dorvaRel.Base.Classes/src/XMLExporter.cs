/*
 * Builds an XML document in stages and writes it out. ExportToXml serializes an object into the
 * private _xmlDoc under a root named by DocumentElement. InsertXmlAfter and InsertXmlBefore splice
 * extra fragments next to the root's children. SaveToString or SaveToFile then reformat or
 * XSLT-transform the document, optionally validate it against ValidationSchemaSet, optionally
 * prepend an XML declaration, and emit the text. _xmlDoc and ValidationMessages are shared by all
 * instance methods, so a load must come before any insert or save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;
using System.Text;
using System.Xml.Xsl;
using System.Text.RegularExpressions;

namespace dorvaRel.Base.Classes
{
    public class XMLExporter
    {
        /// <summary>
        /// Tłumaczenie definicji formatu
        /// </summary>
        public string TransformingXslt { get; set; }

        /// <summary>
        /// Definicje formatu walidacji XSD
        /// </summary>
        public XmlSchemaSet ValidationSchemaSet { get; set; }

        /// <summary>
        /// Wyjsciowy (do)
        /// </summary>
        XmlDocument _xmlDoc = new XmlDocument();

        /// <summary>
        /// Element główny pliku XML
        /// </summary>
        public string DocumentElement { get; set; } = "DocumentElement";

        /// <summary>
        /// Kodowanie pliku XML
        /// </summary>
        public Encoding OutputEncoding { get; set; } = Encoding.UTF8;

        /// <summary>
        /// Atrybut omijajacy tworzenie pliku XML deklaracji kodowania itp
        /// </summary>
        public bool OmitXmlDeclaration { get; set; } = true;

        /// <summary>
        /// Komunikaty walidatora XSD
        /// </summary>
        public List<ValidationEventArgs> ValidationMessages = new List<ValidationEventArgs>();

        /// <summary>
        /// Format daty JPK
        /// </summary>
        public static readonly DateTime JPK_MIN_DATE = new DateTime(1900, 1, 1);
        public static readonly DateTime JPK_MAX_DATE = new DateTime(2030, 12, 31);

        /// <summary>
        /// Pobranie sparsowanego stringa XML
        /// </summary>
        /// <returns></returns>
        public string GetOuterXML()
        {
            return _xmlDoc.OuterXml;
        }

        /// <summary>
        /// Usuniecie nielegalnych znaków ze stringa wejsciowego
        /// </summary>
        /// <param name="xmlString"></param>
        /// <returns></returns>
        public static string CleanInvalidXmlChars(string xmlString)
        {
            xmlString = Regex.Replace(xmlString, @"[\uFFFE\uFFFF]|[\uD800-\uDBFF](?![\uDC00-\uDFFF])|(?<![\uD800-\uDBFF])[\uDC00-\uDFFF]", "?", RegexOptions.Compiled);

            // dodatkowe niedozwolone encje
            xmlString = xmlString.Replace("&#xB;", "?");
            xmlString = xmlString.Replace("&#xC;", "?");
            xmlString = xmlString.Replace("&#x0E;", "?");
            xmlString = xmlString.Replace("&#xE;", "?");
            xmlString = xmlString.Replace("&#x0F;", "?");
            xmlString = xmlString.Replace("&#xF;", "?");
            xmlString = xmlString.Replace("&#x1A;", "?");
            xmlString = xmlString.Replace("&#x1B;", "?");
            xmlString = xmlString.Replace("&#x1C;", "?");
            xmlString = xmlString.Replace("&#x1D;", "?");
            xmlString = xmlString.Replace("&#x1E;", "?");
            xmlString = xmlString.Replace("&#x1F;", "?");

            // The listed character references are replaced as plain text, so "x&#x1F;y" becomes
            // "x?y". A character still invalid in XML as a literal, such as a raw U+0001, makes
            // VerifyXmlChars throw XmlException; otherwise the string is returned.
            XmlConvert.VerifyXmlChars(xmlString);
            return xmlString;
        }

        /// <summary>
        /// Serializacja obiektu do stringa XML
        /// </summary>
        /// <param name="exportDataType"></param>
        /// <param name="exportData"></param>
        /// <param name="documentElement"></param>
        /// <param name="omitXmlDeclaration"></param>
        /// <returns></returns>
        public static string SerializeToXmlString(System.Type exportDataType, object exportData, string documentElement, bool omitXmlDeclaration = false)
        {
            using (var writerFile = new System.IO.StringWriter())
            {
                // The XmlRootAttribute replaces the root name the type would otherwise get, so any
                // object serializes under documentElement.
                var serializer = new XmlSerializer(exportDataType, new XmlRootAttribute(documentElement));

                XmlWriterSettings settings = new XmlWriterSettings();
                // With character checking off, the serializer writes characters XML forbids
                // instead of throwing; CleanInvalidXmlChars then replaces or rejects them.
                settings.CheckCharacters = false;
                settings.OmitXmlDeclaration = omitXmlDeclaration;

                using (var writer = XmlWriter.Create(writerFile, settings))
                {
                    serializer.Serialize(writer, exportData);
                    writer.Flush();
                }
                writerFile.Flush();

                // With omitXmlDeclaration false, the text starts with a declaration naming UTF-16,
                // the StringWriter's encoding, which LoadXml still accepts.
                return XMLExporter.CleanInvalidXmlChars(writerFile.ToString());
            }
        }

        /// <summary>
        /// Serializacja obiektu do XML
        /// </summary>
        /// <param name="exportDataType"></param>
        /// <param name="exportData"></param>
        public void ExportToXml(Type exportDataType, object exportData)
        {
            // LoadXml replaces all of _xmlDoc, so fragments inserted before this call are
            // discarded.
            string xmlString = SerializeToXmlString(exportDataType, exportData, DocumentElement);

            _xmlDoc.LoadXml(xmlString);
        }

        /// <summary>
        /// Wstawienie stringa XML do drzewa XmlDocument
        /// </summary>
        /// <param name="xmlFragment"></param>
        /// <param name="xPath"></param>
        public void InsertXmlAfter(string xmlFragment, string xPath = "/*/*[last()]")
        {
            XmlDocumentFragment xmlFrag = _xmlDoc.CreateDocumentFragment();
            // The fragment may hold several sibling elements; malformed text throws XmlException
            // here, before the document is changed.
            xmlFrag.InnerXml = xmlFragment;

            XmlNode insertAfterNode = _xmlDoc.SelectSingleNode(xPath);

            // The node found must be a direct child of the root, or InsertAfter throws. If the
            // XPath matches nothing, the fragment goes to the start of the root; with the default
            // path it follows the last child.
            _xmlDoc.DocumentElement.InsertAfter(xmlFrag, insertAfterNode);
        }

        public void InsertXmlBefore(string xmlFragment, string xPath = "/*/*[1]")
        {
            XmlDocumentFragment xmlFrag = _xmlDoc.CreateDocumentFragment();
            xmlFrag.InnerXml = xmlFragment;

            XmlNode insertAfterNode = _xmlDoc.SelectSingleNode(xPath);

            // If the XPath matches nothing, InsertBefore gets null and appends the fragment at the
            // end of the root; by default it lands before the first child.
            _xmlDoc.DocumentElement.InsertBefore(xmlFrag, insertAfterNode);
        }

        /// <summary>
        /// Transformacja za pomoca XSLT
        /// </summary>
        /// <param name="transformingXslt"></param>
        public void TransformXML(string transformingXslt, bool withXSLTTransformation, Encoding outputEncoding)
        {
            // Replaces _xmlDoc with the transformed text, so the result must be a single
            // well-formed document.
            _xmlDoc.LoadXml(TransformXML(_xmlDoc, transformingXslt, withXSLTTransformation, outputEncoding));
        }

        /// <summary>
        /// Transformacja za pomoca XSLT
        /// </summary>
        /// <param name="transformingXslt"></param>
        public static string TransformXML(XmlDocument xmlDoc, string transformingXslt, bool withXSLTTransformation, Encoding outputEncoding)
        {
            XslCompiledTransform xslTransformator = new XslCompiledTransform();

            XmlWriterSettings writerSettings = null;
            if (withXSLTTransformation)
            {
                // The file is only checked when transforming; without XSLT the path is ignored.
                if (!File.Exists(transformingXslt))
                {
                    throw new System.Exception("Plik transformaty XSLT nie został odnaleziony:\r\n" + transformingXslt);
                }

                // XsltSettings.Default leaves the document() function and embedded scripts off,
                // and the XmlUrlResolver resolves includes and imports the stylesheet names.
                xslTransformator.Load(transformingXslt, XsltSettings.Default, new XmlUrlResolver());
                writerSettings = xslTransformator.OutputSettings;
            }
            // Whichever branch runs, output uses these settings: tab indentation, no declaration,
            // and Auto conformance, so the writer accepts fragment output as well as a full
            // document.
            writerSettings = new XmlWriterSettings();
            writerSettings.Indent = true;
            writerSettings.IndentChars = "\t";
            writerSettings.ConformanceLevel = ConformanceLevel.Auto;
            writerSettings.CloseOutput = false;
            writerSettings.OmitXmlDeclaration = true;
            writerSettings.Encoding = outputEncoding;

            StringBuilder tmpBuild = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(tmpBuild, writerSettings))
            {
                if (withXSLTTransformation)
                {
                    xslTransformator.Transform(xmlDoc, writer);
                }
                else
                {
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    readerSettings.IgnoreWhitespace = true;

                    using (XmlReader reader = XmlReader.Create(new StringReader(xmlDoc.OuterXml), readerSettings))
                    {
                        // Without XSLT the document is copied node by node through a reader that
                        // drops whitespace, so the output is the same tree re-indented with tabs;
                        // defattr true also writes attributes that come only from defaults.
                        writer.WriteNode(reader, defattr: true);
                    }
                }
            }

            return tmpBuild.ToString();
        }

        /// <summary>
        /// Zwrot listy komunikatów walidatora XSD
        /// </summary>
        /// <returns></returns>
        public string GetValidationMessages()
        {
            // Only Error entries are joined, one per line; warnings stay in ValidationMessages but
            // are left out, and with no errors the result is an empty string.
            return string.Join(System.Environment.NewLine, ValidationMessages.Where(w => w.Severity == XmlSeverityType.Error).Select(s => s.Message).ToArray());
        }

        /// <summary>
        /// Sprawdzenie poprawności wygenerowanego XML-a
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        private bool Validate(string xml)
        {
            // Validates a separate copy parsed from xml and leaves _xmlDoc alone; results still go
            // to the shared list cleared here.
            ValidationMessages.Clear();

            XmlDocument sourceDoc = new XmlDocument();
            sourceDoc.LoadXml(xml);

            sourceDoc.Schemas.Add(ValidationSchemaSet);
            // With a handler given, both warnings and errors reach ValidationCallBack instead of
            // being thrown; only errors decide the result.
            sourceDoc.Validate(ValidationCallBack);

            return ValidationMessages.Where(w => w.Severity == XmlSeverityType.Error).Count() == 0;
        }

        /// <summary>
        /// Sprawdzenie poprawności wygenerowanego XML-a
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            ValidationMessages.Clear();

            // The schema set is added on each call, and validation covers _xmlDoc as it is now,
            // after any transformation SaveToString made.
            _xmlDoc.Schemas.Add(ValidationSchemaSet);
            _xmlDoc.Validate(ValidationCallBack);

            return ValidationMessages.Where(w => w.Severity == XmlSeverityType.Error).Count() == 0;
        }

        /// <summary>
        /// Zapisanie do stringa
        /// </summary>
        /// <param name="withXSLTTransformation"></param>
        /// <param name="withSchemaValidation"></param>
        /// <param name="outputXML"></param>
        /// <returns></returns>
        public bool SaveToString(out string outputXML, bool withXSLTTransformation, bool withSchemaValidation = false)
        {
            outputXML = null;
            try
            {
                // The transform runs first, so validation checks the transformed document, and the
                // declaration is added only afterwards, so it plays no part in either step. On
                // failed validation the method returns false and outputXML stays null.
                this.TransformXML(TransformingXslt, withXSLTTransformation, OutputEncoding);
                if (withSchemaValidation && !Validate())
                {
                    return false;
                }

                if (!OmitXmlDeclaration)
                {
                    // WebName gives the lower-case name, for example "utf-8" for Encoding.UTF8.
                    XmlDeclaration xmldecl = _xmlDoc.CreateXmlDeclaration("1.0", OutputEncoding.WebName, null);

                    XmlElement root = _xmlDoc.DocumentElement;
                    _xmlDoc.InsertBefore(xmldecl, root);
                }

                outputXML = _xmlDoc.OuterXml;
            }
            catch (Exception)
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Zapisanie do pliku
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool SaveToFile(string fileName, bool withXSLTTransformation, bool withSchemaValidation = false)
        {
            try
            {
                string outputXML = "";
                if (!this.SaveToString(out outputXML, withXSLTTransformation, withSchemaValidation))
                {
                    return false;
                }

                // OutputEncoding sets the file bytes, and with the default Encoding.UTF8
                // File.WriteAllText also writes a byte-order mark; nothing is written when
                // validation fails.
                File.WriteAllText(fileName, outputXML, OutputEncoding);
            }
            catch (Exception)
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Callback z walidatora XSD
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValidationCallBack(object sender, ValidationEventArgs e)
        {
            // Every message is kept, warning or error; GetValidationMessages and Validate filter
            // the list down to errors.
            ValidationMessages.Add(e);
        }
    }
}
