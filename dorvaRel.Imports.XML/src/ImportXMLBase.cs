/*
 * Shared reading loop for XML importers. A subclass's Prepare loads the text into _xmlDoc and must
 * fill _xmlNodeList with its entry nodes. GetNextTransaction then walks that list with a cursor,
 * asks the subclass's GetNextTransactionImplementation to turn each node into a transaction, and
 * skips those UseImportParams rejects. Both Prepare overloads here re-stamp the XML declaration
 * with the importer's Encoding after loading.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace dorvaRel.Imports
{
    public class ImportXMLBase : ImportBase, IFileImporter
    {
        // same for all XML importers that uses the same base class
        protected XmlNodeList _xmlNodeList = null;
        protected XmlElement _currentNode;
        /// <summary>
        /// Index of the next node to read, advanced by GetNextNode.
        /// </summary>
        protected int _currentNodeIndex = 0;

        // for current importer
        protected XmlDocument _xmlDoc = new XmlDocument();

        public ImportXMLBase()
            : base()
        {
            Encoding = Encoding.UTF8;
        }

        /// <summary>
        /// Does no bounds check; GetNextTransaction tests the index first. The cast throws if a
        /// selected node is not an element.
        /// </summary>
        protected virtual XmlElement GetNextNode()
        {
            _currentNode = (XmlElement)_xmlNodeList[_currentNodeIndex];
            _currentNodeIndex++;
            return _currentNode;
        }

        /// <summary>
        /// Returns null when the list is exhausted or when the implementation returns null, and
        /// loops past entries the import parameters reject.
        /// </summary>
        public virtual ITransaction.ITransaction GetNextTransaction()
        {
            try
            {
                ITransaction.ITransaction t = null;

                do
                {
                    if (_currentNodeIndex >= _xmlNodeList.Count)
                        return null;

                    t = GetNextTransactionImplementation();

                    if (t == null)
                        return null;

                } while (!UseImportParams(t));

                TranslateTransaction(t);

                return t;
            }
            catch (Exception e)
            {
                // When the failure happens after GetNextNode, the index has already been advanced
                // and equals the 1-based position of the failing node, e.g. 1 for the first.
                throw new Exception(string.Format("{0} - Błąd podczas wczytywania pliku XML: {1}\r\nNumer elementu danych: {2}\r\nDane:\r\n{3}", ImporterName, e.Message, _currentNodeIndex, _currentNode.OuterXml));
            }
        }

        public virtual ITransaction.ITransaction GetNextTransactionImplementation()
        {
            throw new NotSupportedException();
        }

        protected virtual string CleanInvalidXmlChars(string xmlString)
        {
            xmlString = dorvaRel.Base.Classes.XMLExporter.CleanInvalidXmlChars(xmlString);
            return xmlString;
        }


        /// <summary>
        /// A null enc keeps the current Encoding.
        /// </summary>
        public virtual void Prepare(string content, Encoding enc)
        {
            if (enc != null)
                Encoding = enc;

            _xmlDoc.LoadXml(content);

            ForceChangeEncoding(Encoding);
        }

        public virtual void Prepare(string fileName)
        {
            string content = "";

            // Decodes the whole file with the importer's current Encoding before loading it.
            using (var reader = new StreamReader(File.OpenRead(fileName), Encoding))
            {
                content = reader.ReadToEnd();
            }

            _xmlDoc.LoadXml(content);

            ForceChangeEncoding(Encoding);
        }


        /// <summary>
        /// Acts only when the first node is an XML declaration; documents without one are left as
        /// loaded.
        /// </summary>
        private void ForceChangeEncoding(Encoding enc)
        {
            // on [var reader = new StreamReader(File.OpenRead(fileName), this.Encoding))] aboce encoding is not changed automatically 
            // so need to do it manually this way (even if the xml document has xml tag with encoding set e.g. :<?xml version="1.0" encoding="ISO-8859-2"?>)

            if (_xmlDoc.FirstChild.NodeType == XmlNodeType.XmlDeclaration)
            {
                ((XmlDeclaration)_xmlDoc.FirstChild).Encoding = enc.HeaderName;
                _xmlDoc.LoadXml(_xmlDoc.InnerXml);
            }
        }



        /// <summary>
        /// Hook for subclasses. The base version returns the same object, or null if it is not a
        /// TransactionBase.
        /// </summary>
        protected virtual TransactionBase TranslateTransaction(ITransaction.ITransaction t)
        {
            return t as TransactionBase;
        }

        public virtual string[] GetFirstRowData()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The explicit interface members forward to the account data kept in ImportBase.
        /// </summary>
        string IFileImporter.AccountNumber
        {
            get
            {
                return base.AccountNumber;
            }
            set
            {
                base.AccountNumber = value;
            }
        }
        string IFileImporter.AccountCurrency
        {
            get
            {
                return base.AccountCurrency;
            }
            set
            {
                base.AccountCurrency = value;
            }
        }
    }
}
