/*
 * Writes a list of transactions, with optional account, statement and taxpayer details, to a file
 * as plain XML or as the output of an XSLT transform. StartExport builds the XML document on the
 * caller's thread through XMLTransactionListExporter, then starts a foreground thread running
 * DoWork. DoWork tidies the transaction nodes, serializes or transforms the document and writes
 * the file. It raises ExportCompleted from that worker thread in every case, with a null Exception
 * on success, so the event is how callers learn the outcome.
 */
using dorvaRel.ORM.Models.HistoriaOperacji;
using dorvaRel.ORM.Models.JPK;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Xsl;
using dorvaRel.ORM;
using dorvaRel.Base;
using dorvaRel.Base.Classes;
using IAccount;
using Transaction = dorvaRel.ORM.Transaction;

namespace dorvaRel
{
    public class TransactionExporter
    {
        /// <summary>
        /// Shared between StartExport and DoWork through the instance rather than passed to the
        /// thread.
        /// </summary>
        private XmlDocument _xmlDoc = new XmlDocument();
        private string _outputFile;
        private string _transformingXslt;
        private Encoding _outputEncoding;
        /// <summary>
        /// Names of transaction elements to drop; DoWork removes any child of a TransactionList
        /// element whose name is listed.
        /// </summary>
        private List<string> _excludedColumns = new List<string>();

        public TransactionExporter()
        {
        }

        #region ExportCompleted
        public delegate void ExportCompletedEH(object sender, ExportCompletedEA e);
        public event ExportCompletedEH ExportCompleted;
        public class ExportCompletedEA : EventArgs
        {
            public ExportCompletedEA(Exception ex)
            {
                this.Exception = ex;
            }
            public Exception Exception
            {
                get;
                private set;
            }
        }
        protected void OnExportCompleted(ExportCompletedEA e)
        {
            if ((this.ExportCompleted != null))
                this.ExportCompleted(this, e);
        }
        #endregion

        /// <summary>
        /// reverseOrder reverses the caller's list in place with List.Reverse, so the caller sees
        /// the changed order afterwards.
        /// </summary>
        public void StartExport(IAccount.IAccount account, string customAccountNumber, List<TransactionList> data, string statementName, DateTime startDate, DateTime endDate, decimal startBalance, decimal endBalance, Podmiot podmiotData, string outputFile, string transformingXslt, Encoding outputEncoding, bool reverseOrder,string decimalSeparator)
        {
            if ((reverseOrder))
            {
               data.Reverse();
            }

            this._outputFile = outputFile;
            this._transformingXslt = transformingXslt;
            this._outputEncoding = outputEncoding;

            XMLTransactionListExporter.PrepareTransactionsData(this._xmlDoc, data.GetType(), data);
            XMLTransactionListExporter.SetDocumentRoot(this._xmlDoc, decimalSeparator);

            //account has to be passed as parameter (if sender is AccountsMonitor the monitor has to be paused before export - in other words we need to use locking mechanism instead)
            if ((account != null))
            {
                XMLTransactionListExporter.PrepareAccountData(this._xmlDoc, account.AccountId,
                account.AccountName, account.AccountNumber, account.AccountCurrency,
                account.AccountBalance, account.AccountAvailableFunds, customAccountNumber);
            }

            XMLTransactionListExporter.PrepareStatementData(this._xmlDoc, statementName, startDate, endDate, startBalance, endBalance);
            if ((podmiotData != null))
            {
                XMLTransactionListExporter.PreparePodmiotData(this._xmlDoc,
                    podmiotData.PodmiotAdres.KodKraju,
                    podmiotData.Nazwa,
                    podmiotData.NIP,
                    podmiotData.REGON,
                    podmiotData.UrzadSkarbowyKod,
                    podmiotData.PodmiotAdres.Wojewodztwo,
                    podmiotData.PodmiotAdres.Powiat,
                    podmiotData.PodmiotAdres.Gmina,
                    podmiotData.PodmiotAdres.Miejscowosc,
                    podmiotData.PodmiotAdres.Ulica,
                    podmiotData.PodmiotAdres.NrDomu,
                    podmiotData.PodmiotAdres.NrLokalu,
                    podmiotData.PodmiotAdres.KodPocztowy,
                    podmiotData.PodmiotAdres.Poczta);
            }
            // IsBackground false keeps the process alive until the export thread finishes, so
            // closing the application does not cut a file write short.
            Thread th = new Thread(new ThreadStart(DoWork));
            th.IsBackground = false;
            th.Start();
        }

        private void DoWork()
        {
            Exception error = null;
            try
            {
                // Only direct children of each TransactionList are visited, so a column can be
                // removed or reformatted per transaction.
                foreach (XmlNode n in this._xmlDoc.SelectNodes("/DocumentElement/TransactionList/*"))
                {
                    if ((this._excludedColumns.Contains(n.Name)))
                    {
                        n.ParentNode.RemoveChild(n);
                    }
                    else 
                    {
                        // Booking and operation dates are matched by name case-insensitively and
                        // rewritten as yyyy-MM-dd with the invariant culture. Convert.ToDateTime
                        // parses the stored text with the current culture, and text it cannot
                        // parse throws, which fails the whole export.
                        if ((n.Name.ToLower() == Transaction.Columns.TransactionBookingDate.ToLower() || n.Name.ToLower() == Transaction.Columns.TransactionOperationDate.ToLower()))
                        {
                            n.InnerText = Convert.ToDateTime(n.InnerText).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                }

                // Without a transform, the output is an indented fragment using tab indents and no
                // XML declaration. Auto conformance accepts fragments as well as whole documents.
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.OmitXmlDeclaration = true;
                xmlWriterSettings.Indent = true;
                xmlWriterSettings.IndentChars = "\t";
                xmlWriterSettings.ConformanceLevel = System.Xml.ConformanceLevel.Auto;
                xmlWriterSettings.CloseOutput = false;
                xmlWriterSettings.Encoding = this._outputEncoding;

                bool useTransformation = (!(string.IsNullOrEmpty(this._transformingXslt)));
                if ((useTransformation))
                {
                    // An XSLT file whose name starts with XML in any letter case, such as
                    // xml_statement.xslt, switches to document conformance and keeps the XML
                    // declaration. Other stylesheets keep the fragment settings.
                    if (new FileInfo(this._transformingXslt).Name.ToUpper().StartsWith("XML"))
                    {
                        xmlWriterSettings.ConformanceLevel = System.Xml.ConformanceLevel.Document;
                        xmlWriterSettings.OmitXmlDeclaration = false;

                    }
                }
                  
                // The result is gathered in memory first, so the licence check below can inspect
                // it before anything is written. The writer is given the output encoding, which
                // XmlWriter takes from its TextWriter for any declaration it writes.
                StringWriterWithEncoding xmlOutputString = new StringWriterWithEncoding(this._outputEncoding);
                string resultString;
                using (XmlWriter xmlWriter = System.Xml.XmlWriter.Create(xmlOutputString, xmlWriterSettings))
                {
                    if ((!useTransformation))
                    {
                        // The document is re-read from its OuterXml with whitespace ignored, so
                        // the writer's indentation replaces any whitespace left in the tree.
                        XmlReaderSettings readerSettings = new XmlReaderSettings { IgnoreWhitespace = true };
                     XmlReader xmlReader = System.Xml.XmlReader.Create(new StringReader(this._xmlDoc.OuterXml), readerSettings);
                        xmlWriter.WriteNode(xmlReader, true);
                    }
                    else
                    { 
                        // Create and load a new XSLT transform.
                        XslCompiledTransform XslTransform = new XslCompiledTransform();

                        // Default settings keep the document() function and scripts in templates
                        // turned off; the resolver is only used for xsl:include and xsl:import.
                        XslTransform.Load(this._transformingXslt, XsltSettings.Default, new XmlUrlResolver());
                        // Transform the XML data using the loaded XSLT transform.
                        XslTransform.Transform(this._xmlDoc, xmlWriter);
                    }
                }
                resultString = xmlOutputString.ToString();

             // For an unregistered version, a transformed result is refused when it contains both
             // MT940 field tags :86: and :60F:, or both a closing JPK element and WyciagWiersz
             // rows. The throw comes before the file is written, so no file is produced and the
             // message reaches ExportCompleted.
             if (!string.IsNullOrEmpty(this._transformingXslt) && !dorvaRel.Configuration.ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion)
             {
                 if (resultString.Contains(":86:") && resultString.Contains(":60F:"))
                     throw new Exception("Błąd eksportu operacji do pliku MT940. Brak stosownej licencji.");
                 if (resultString.Contains("</JPK>") && resultString.Contains("<WyciagWiersz>"))
                     throw new Exception("Błąd eksportu operacji do pliku JPK WB. Brak stosownej licencji.");
             }
             

                // WriteAllText replaces any existing file at the output path, writing with the
                // chosen encoding.
                File.WriteAllText(this._outputFile, resultString, this._outputEncoding);
            }
            catch (Exception ex)
            {
                // Any failure, including the licence checks above, is wrapped in a new exception
                // whose message holds the original message and stack trace. The original exception
                // is not kept as InnerException.
                error = new Exception("Wystąpił błąd podczas procesu eksportu operacji: " + ex.Message + "\r\n\r\nŹródło:\r\n" + ex.StackTrace);
            }
            finally
            {
                // This runs on the worker thread, so subscribers that touch UI controls have to
                // marshal back to the UI thread themselves.
                OnExportCompleted(new ExportCompletedEA(error));
            }
        }
    }
}
