/*
 * Reads a bank's XML statement and turns each OPERACJA element into a transaction object. Prepare
 * loads the document through the base class and collects every OPERACJA element. When there is at
 * least one, it also reads the opening balance of the first WYCIAG. Each
 * GetNextTransactionImplementation call takes the next collected node and gives its amount a sign
 * from the STRONA flag. It adds that amount to a running total kept across calls, so each reported
 * balance is the opening balance plus every amount returned so far, and calls must follow Prepare.
 */
namespace dorvaRel.Imports.Banks
{
    using System;
    using System.Xml;
    using dorvaRel.Base.Helpers;
    using dorvaRel.Imports;

    /// <summary>
    /// Importer XML dla Volkswagen Bank.
    /// </summary>
    public class ImportXMLVWBank2 : ImportXMLBankBase
    {
        /// <summary>
        /// Opening balance, set by Prepare only when the document contains operations; otherwise it
        /// stays zero.
        /// </summary>
        private decimal saldoOtwarciaWyciągu = 0.0M;
        /// <summary>
        /// Sum of the signed amounts of all transactions returned so far, added to on each
        /// GetNextTransactionImplementation call.
        /// </summary>
        private decimal sumaOperacji = 0.0M;

        public ImportXMLVWBank2()
        {
            DecimalSeparator = ",";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("ISO-8859-2");
        }

        public override string ImporterName => "Volkswagen Bank (2)";

        public override string TemplateDescription => "Zestawienie transakcji";

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            // local-name() matches OPERACJA elements at any depth, whatever namespace prefix they
            // carry.
            _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='OPERACJA']");
            if (_xmlNodeList.Count > 0)
            {
                // Parsed with ImportBase.US, not through DecimalParse, and taken only from the
                // first WYCIAG, so several statements in one file are balanced as one continuous
                // run.
                saldoOtwarciaWyciągu = decimal.Parse(_xmlDoc.SelectSingleNode("/WYCIAGI/WYCIAG[1]/SALDO_OTWARCIA/KWOTA").InnerText, ImportBase.US);
            }
        }

        /// <summary>
        /// Same steps as the file-name overload, for content that has already been read.
        /// </summary>
        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
            _xmlNodeList = _xmlDoc.SelectNodes("//*[local-name()='OPERACJA']");
            if (_xmlNodeList.Count > 0)
            {
                saldoOtwarciaWyciągu = decimal.Parse(_xmlDoc.SelectSingleNode("/WYCIAGI/WYCIAG[1]/SALDO_OTWARCIA/KWOTA").InnerText, ImportBase.US);
            }
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var node = GetNextNode();
            XmlNode zNode = null;
            var operationNumber = node.SelectSingleNode("*[local-name()='POZYCJA']").InnerText;
            zNode = node.SelectSingleNode("*[local-name()='DATA_WALUTY']");
            var date = DateParse(zNode.InnerText);
            zNode = node.SelectSingleNode("*[local-name()='KWOTA']");
            var amount = DecimalParse(zNode.InnerText.RemoveSpaces());
            zNode = node.SelectSingleNode("*[local-name()='STRONA']");
            // "D" marks a debit and makes the amount negative; any other STRONA value keeps it
            // positive.
            if ((zNode.InnerText == "D"))
            {
                amount *= -1;
            }

            sumaOperacji += amount;

            // Example: opening balance 1000, a credit of 200 gives 1200, then a debit of 50 (sum
            // 150) gives 1150.
            var balance = saldoOtwarciaWyciągu + sumaOperacji;
            // No field of the operation sets the transaction type, so it stays empty.
            var transactionType = string.Empty;
            var title = string.Empty;
            // TRESC1 to TRESC4 are joined with single spaces, and missing or empty ones are
            // skipped; if TRESC1 is absent but TRESC2 is present, the title starts with a space.
            zNode = node.SelectSingleNode("*[local-name()='TRESC1']");
            if (((zNode != null) && !string.IsNullOrEmpty(zNode.InnerText)))
            {
                title = zNode.InnerText ?? "";
            }

            zNode = node.SelectSingleNode("*[local-name()='TRESC2']");
            if (((zNode != null) && !string.IsNullOrEmpty(zNode.InnerText)))
            {
                title = title + " " + zNode.InnerText;
            }

            zNode = node.SelectSingleNode("*[local-name()='TRESC3']");
            if (((zNode != null) && !string.IsNullOrEmpty(zNode.InnerText)))
            {
                title = title + " " + zNode.InnerText;
            }

            zNode = node.SelectSingleNode("*[local-name()='TRESC4']");
            if (((zNode != null) && !string.IsNullOrEmpty(zNode.InnerText)))
            {
                title = title + " " + zNode.InnerText;
            }

            var payerName = string.Empty;
            // NAZWA1 and NAZWA2 are joined the same way to form the payer name.
            zNode = node.SelectSingleNode("*[local-name()='NAZWA1']");
            if (((zNode != null) && !string.IsNullOrEmpty(zNode.InnerText)))
            {
                payerName = zNode.InnerText ?? "";
            }

            zNode = node.SelectSingleNode("*[local-name()='NAZWA2']");
            if (((zNode != null) && !string.IsNullOrEmpty(zNode.InnerText)))
            {
                payerName = payerName + " " + zNode.InnerText;
            }

            var payersAccount = string.Empty;
            zNode = node.SelectSingleNode("*[local-name()='RACHUNEK']");
            if (((zNode != null) && !string.IsNullOrEmpty(zNode.InnerText)))
            {
                payersAccount = zNode.InnerText ?? "";
            }

            // Builds a multi-line block of payer name, NAZWA3, NAZWA4, account and title; when the
            // payer name is empty, the block starts with a line break.
            var payersAddress = string.Empty;
            if (!string.IsNullOrEmpty(payerName))
            {
                payersAddress = payersAddress + payerName;
            }

            zNode = node.SelectSingleNode("*[local-name()='NAZWA3']");
            if (((zNode != null) && !string.IsNullOrEmpty(zNode.InnerText)))
            {
                payersAddress = payersAddress + Environment.NewLine + zNode.InnerText;
            }

            zNode = node.SelectSingleNode("*[local-name()='NAZWA4']");
            if (((zNode != null) && !string.IsNullOrEmpty(zNode.InnerText)))
            {
                payersAddress = payersAddress + Environment.NewLine + zNode.InnerText;
            }

            if (!string.IsNullOrEmpty(payersAccount))
            {
                payersAddress = payersAddress + Environment.NewLine + payersAccount;
            }

            if (!string.IsNullOrEmpty(title))
            {
                payersAddress = payersAddress + Environment.NewLine + title;
            }

            // The value date is passed for both date arguments.
            return new ITransaction.TransactionBase(operationNumber, date, date, amount, balance, transactionType, payersAddress, payerName, title, payersAccount);
        }
    }
}
