/*
 * Reads XML transaction listings encoded in ISO-8859-2. Each OPERACJA element is one entry, and
 * its parent element carries the statement date and the opening balance. Prepare loads the file
 * through the base class and selects all OPERACJA elements regardless of namespace; each
 * GetNextTransactionImplementation call then reads one of them. The entries hold no balances, so
 * balances are rebuilt as a running sum kept in fields across calls, which means they depend on
 * entries being read in document order.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;
using System.Xml;

namespace dorvaRel.Imports.Banks
{
    public class ImportXMLBOSiBOSS : ImportXMLBankBase
    {
        /// <summary>
        /// Set from the parent's data attribute on every call and passed as the operation date.
        /// </summary>
        private DateTime dataWyciagu;
        private decimal saldoOtwarciaWyciągu = 0.0m;
        /// <summary>
        /// Sum of the signed amounts of every entry this instance has read, including entries
        /// GetNextTransaction later drops through UseImportParams. For example, an opening balance
        /// of 1000.00 followed by 200.00 and D 50.00 gives balances of 1200.00 and 1150.00.
        /// </summary>
        private decimal sumaOperacji = 0.0m;

        public ImportXMLBOSiBOSS()
            : base()
        {
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.GetEncoding("ISO-8859-2");
        }

        public override string ImporterName
        {
            get { return "BOŚ - iBOSS"; }
        }

        public override string TemplateDescription
        {
            get { return "Zestawienie transakcji"; }
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            _xmlNodeList = _xmlDoc.SelectNodes(@"//*[local-name()='OPERACJA']");
        }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            _xmlNodeList = _xmlDoc.SelectNodes(@"//*[local-name()='OPERACJA']");
        }


        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            XmlElement statement = GetNextNode();

            // The parent must have a data attribute and a SALDO_OTWARCIA/KWOTA child. Otherwise
            // this throws and GetNextTransaction wraps the error.
            dataWyciagu = DateParse(statement.ParentNode.Attributes["data"].InnerText);
            saldoOtwarciaWyciągu = decimal.Parse(statement.ParentNode.SelectSingleNode("./*[local-name()='SALDO_OTWARCIA']/*[local-name()='KWOTA']").InnerText, US);

            // POZYCJA and DATA_WALUTY are required in the same way; a missing one throws.
            string refInstAdr = statement.SelectSingleNode("*[local-name()='POZYCJA']").InnerText;

            XmlNode node = null;

            node = statement.SelectSingleNode("*[local-name()='DATA_WALUTY']");
            DateTime dataWalutyOperacji = DateParse(node.InnerText);

            node = statement.SelectSingleNode("*[local-name()='KWOTA']");
            decimal kwotaOperacji = DecimalParse(node.InnerText.RemoveSpaces());

            node = statement.SelectSingleNode("*[local-name()='STRONA']");
            // STRONA must exist. "D" makes the amount negative; any other value leaves it
            // unchanged.
            if (node.InnerText == "D")
            {
                // if it is debit the change sign to negative
                kwotaOperacji *= -1;
            }

            // count sum of operations (changes)
            sumaOperacji += kwotaOperacji;

            // calculate balance
            decimal saldo = saldoOtwarciaWyciągu + sumaOperacji;

            string typOperacji = "";
            node = statement.SelectSingleNode("*[local-name()='OPIS']");
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                typOperacji = typOperacji + node.InnerText;
            }

            // TRESC1 to TRESC4 are joined with single spaces. If TRESC1 is empty but later parts
            // exist, the text starts with a space.
            string txtOperacji = "";
            node = statement.SelectSingleNode("*[local-name()='TRESC1']");
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                txtOperacji = txtOperacji + node.InnerText;
            }
            node = statement.SelectSingleNode("*[local-name()='TRESC2']");
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                txtOperacji = txtOperacji + " " + node.InnerText;
            }
            node = statement.SelectSingleNode("*[local-name()='TRESC3']");
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                txtOperacji = txtOperacji + " " + node.InnerText;
            }
            node = statement.SelectSingleNode("*[local-name()='TRESC4']");
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                txtOperacji = txtOperacji + " " + node.InnerText;
            }


            // NAZWA1 and NAZWA2 form the partner name, while NAZWA3 and NAZWA4 go only into the
            // description.
            string partnerName = "";
            node = statement.SelectSingleNode("*[local-name()='NAZWA1']");
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                partnerName = "" + node.InnerText;
            }
            node = statement.SelectSingleNode("*[local-name()='NAZWA2']");
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                partnerName = partnerName + " " + node.InnerText;
            }

            string partnerAccount = "";
            node = statement.SelectSingleNode("*[local-name()='RACHUNEK']");
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                partnerAccount = "" + node.InnerText;
            }


            // Description lines are the name, NAZWA3, NAZWA4, account and text, separated by
            // newlines and not trimmed. An empty name therefore leaves a leading newline.
            string opis = "";
            if (!string.IsNullOrEmpty(partnerName))
            {
                opis = opis + partnerName;
            }
            node = statement.SelectSingleNode("*[local-name()='NAZWA3']");
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                opis = opis + System.Environment.NewLine + node.InnerText;
            }
            node = statement.SelectSingleNode("*[local-name()='NAZWA4']");
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                opis = opis + System.Environment.NewLine + node.InnerText;
            }

            if (!string.IsNullOrEmpty(partnerAccount))
            {
                opis = opis + System.Environment.NewLine + partnerAccount;
            }

            if (!string.IsNullOrEmpty(txtOperacji))
            {
                opis = opis + System.Environment.NewLine + txtOperacji;
            }

            // dataWyciagu is passed where the other importers pass the booking date.
            return new TransactionBase(refInstAdr, dataWalutyOperacji, dataWyciagu, kwotaOperacji, saldo, typOperacji, opis, partnerName, txtOperacji, partnerAccount);
        }


    }
}
