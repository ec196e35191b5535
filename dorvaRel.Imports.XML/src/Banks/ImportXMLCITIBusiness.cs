/*
 * Turns each transactions/transaction element of a business statement export into a
 * TransactionBase. Prepare cleans the text, loads it and selects the entries, and
 * GetNextTransactionImplementation then reads one entry per call through the base cursor. Dates
 * are ISO and amounts use a dot separator. Partner name and transfer title are cut out of the
 * description around the account number that the helper finds.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using ITransaction.Extensions;
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace dorvaRel.Imports.Banks
{
    // XML import przewidywany z okienka "Ruchy na rachunku" w Citibankonline
    // * para: konto firmowe z pliku Excela + ten plik XML

    public class ImportXMLCITIBusiness : ImportXMLBankBase
    {
        public ImportXMLCITIBusiness()
            : base()
        {
            // Dates are parsed as year-month-day, for example 2024-03-05.
            DateTimeFormat = "yyyy-MM-dd";     // ISO

            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName
        {
            get { return "Citi Bank Handlowy (firmowy)"; }
        }


        public override void Prepare(string fileName)
        {
            string content = System.IO.File.ReadAllText(fileName, Encoding);
            Prepare(content, Encoding);
        }

        public override void Prepare(string content, Encoding enc)
        {
            // The raw text goes through CleanInvalidXmlChars before LoadXml sees it.
            content = CleanInvalidXmlChars(content);

            base.Prepare(content, enc);
            // The path is relative to the document and case-sensitive, so the root must be exactly
            // "transactions".
            _xmlNodeList = _xmlDoc.SelectNodes(@"transactions/transaction");
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            XmlElement statement = GetNextNode();

            // A missing reference element gives an empty reference.
            string refInstAdr = statement["referenceIdNumber"]?.InnerText ?? "";
            string str = "";

            // Data izsięgnięcie/zarejestrowania
            DateTime dataOperacji, dataWalutyOperacji;

            str = statement["transactionDate"].InnerText;
            // The file carries one date, so booking and value date are the same.
            dataWalutyOperacji = dataOperacji = DateParse(str);

            // amount
            str = statement["transactionAmount"].InnerText;
            // Amounts use a dot decimal separator and are rounded to 2 places.
            decimal kwotaOperacji = Math.Round(decimal.Parse(str, US), 2);

            // Saldo po operacji
            str = statement["runningBalance"].InnerText;
            // runningBalance is required here; without it the lookup throws, and
            // GetNextTransaction wraps that error.
            decimal saldo = Math.Round(decimal.Parse(str, US), 2);


            // rodzaj operacji
            string typOperacji = statement["transactionCode"]?.InnerText ?? "";

            // Opis
            string opis = statement["transactionDescription"]?.InnerText ?? "";
            opis = opis.Trim();

            // Nazwa odbiorcy
            string partnerName = "";

            // Nr rachunku odbiorcy
            string partnerAccount = Helper.GetPartnerAccountNoVirtual(opis, true);

            // Opis przelewu
            string txtOperacji = "";
            if (!string.IsNullOrEmpty(partnerAccount))
            {
                // The description is split at the first occurrence of the account: text before it
                // is the partner name, text after it is the title.
                partnerName = opis.Substring(0, opis.IndexOf(partnerAccount)).Trim();
                txtOperacji = opis.Substring(opis.IndexOf(partnerAccount) + partnerAccount.Length).Trim();
            }

            partnerAccount = partnerAccount.RemoveSpaces().Trim();

            return new TransactionBase(refInstAdr, dataWalutyOperacji, dataOperacji, kwotaOperacji, saldo, typOperacji, opis, partnerName, txtOperacji, partnerAccount);
        }
    }
}
