/*
 * Reads data/transactions/transaction elements from the private history export, taking every value
 * from attributes. The date has only a day and month, so the year is inferred from the current
 * month before parsing. The amount comes from credit, or from a negated debit when credit is
 * empty, with dots removed as thousands separators and Polish number formatting. The description
 * is split around the account number found in it, as in the other Citi importers. The explicit
 * IFileImporter properties forward to the base account number and currency.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using ITransaction.Extensions;
using System;
using System.Text;
using System.Xml;

namespace dorvaRel.Imports.Banks
{
    // XML import przewidywany z okienka "Historia transakcji" w Citibankonline

    public class ImportXMLCITIPrivate : ImportXMLBankBase, IFileImporterInternal, IFileImporter
    {
        public ImportXMLCITIPrivate()
            : base()
        {
            // The attribute itself lacks a year; "/yyyy" is appended before parsing to match this
            // format.
            DateTimeFormat = "dd/MM/yyyy";     // localised format of users

            Encoding = Encoding.UTF8;
        }

        public override string ImporterName
        {
            get { return "Citi Bank Handlowy"; }
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            // The base reads the file with the importer's UTF-8 encoding.
            _xmlNodeList = _xmlDoc.SelectNodes(@"data/transactions/transaction");
        }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            _xmlNodeList = _xmlDoc.SelectNodes(@"data/transactions/transaction");
        }


        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            XmlElement statement = GetNextNode();

            DateTime now = DateTime.Now;

            string refInstAdr = string.Empty;

            string str;

            // Data izsięgnięcie/zarejestrowania
            DateTime dataWalutyOperacji, dataOperacji;
            // The date attribute holds only day/month. The year is inferred by treating a month
            // later than the current month as last year, e.g. "15/12" read in March gives December
            // of last year.
            str = statement.Attributes["date"].InnerText.RemoveSpaces().Trim();
            // Substring(3, 2) takes the month from "dd/MM", so the attribute needs at least five
            // characters. A month equal to the current one counts as this year.
            if (int.Parse(str.Substring(3, 2)) > DateTime.Now.Month)
            {
                str = str + "/" + now.AddYears(-1).Year;
            }
            else
            {
                str = str + "/" + now.Year;
            }
            dataWalutyOperacji = dataOperacji = DateParse(str);

            // Kwota uznania / obciążenia
            str = statement.Attributes["credit"].InnerText.Replace(".", string.Empty).RemoveSpaces().Trim();
            // An empty credit means a debit, which gets a minus sign, e.g. debit "1.234,56" gives
            // -1234.56.
            if (string.IsNullOrEmpty(str))
            {
                // For example, credit "" with debit "1.234,56" gives "-123456" with the dot
                // removed, which parses as -1234.56.
                str = "-" + statement.Attributes["debit"].InnerText.Replace(".", string.Empty).RemoveSpaces().Trim();
            }
            decimal kwotaOperacji = decimal.Parse(str, PL);

            // Saldo po operacji
            str = statement.Attributes["balance"].InnerText.Replace(".", string.Empty).Replace("+", string.Empty).RemoveSpaces().Trim();
            // Balance is required; a leading plus and the thousands dots are stripped, so
            // "+12.345,00" gives 12345.00.
            decimal saldo = decimal.Parse(str, PL);


            // Rodzaj transakcji
            string typOperacji = statement.Attributes["type"].InnerText.Trim();

            // Opis
            string opis = statement.Attributes["description"]?.InnerText ?? string.Empty;
            opis = opis.Trim();

            // Nazwa odbiorcy
            string partnerName = string.Empty;

            // Nr rachunku odbiorcy
            string partnerAccount = Helper.GetPartnerAccountNoVirtual(opis, true);

            // Opis przelewu
            string txtOperacji = string.Empty;
            if (!string.IsNullOrEmpty(partnerAccount))
            {
                // The name is the text before the first occurrence of the account, and the title
                // is the text after it.
                partnerName = opis.Substring(0, opis.IndexOf(partnerAccount)).Trim();
                txtOperacji = opis.Substring(opis.IndexOf(partnerAccount) + partnerAccount.Length).Trim();
            }

            // Spaces are removed only after the split, because IndexOf needs the account as
            // written.
            partnerAccount = partnerAccount.RemoveSpaces().Trim();

            return new TransactionBase(refInstAdr, dataWalutyOperacji, dataOperacji, kwotaOperacji, saldo, typOperacji, opis, partnerName, txtOperacji, partnerAccount);

        }

        /// <summary>
        /// These explicit interface members read and write the base AccountNumber and
        /// AccountCurrency.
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
