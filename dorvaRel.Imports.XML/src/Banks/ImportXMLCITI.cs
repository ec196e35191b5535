/*
 * Reads XML transaction lists with a Transactions root and one Transaction child per entry. Each
 * entry holds a date, an amount, an optional running_balance and transaction_type, and a
 * description. Prepare removes characters that are invalid in XML before the base loader parses
 * the text, then selects the entries. The counterparty's account is searched for inside the
 * description, and the text around it is split into the partner name and the transfer title.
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

    // XML - brak znacznika <running_balance> - przewiduję SALDO KOŃCOWE jako wartość 0 (bo nie jest obecny).

    public class ImportXMLCITI : ImportXMLBankBase
    {
        public ImportXMLCITI()
            : base()
        {
            DateTimeFormat = "dd/MM/yyyy";     // localised format of users

            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName
        {
            get { return "Citi Bank Handlowy"; }
        }


        public override void Prepare(string fileName)
        {
            string content = System.IO.File.ReadAllText(fileName, Encoding);
            Prepare(content, Encoding);
        }

        public override void Prepare(string content, Encoding enc)
        {
            // Cleaning must come before loading, because LoadXml rejects such characters.
            content = CleanInvalidXmlChars(content);

            base.Prepare(content, enc);
            // The path is relative to the document, so it matches only Transaction children of a
            // Transactions root element.
            _xmlNodeList = _xmlDoc.SelectNodes(@"Transactions/Transaction");
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            XmlElement statement = GetNextNode();

            // This format carries no reference, so it stays empty.
            string refInstAdr = "";

            string str;

            // Data izsięgnięcie/zarejestrowania

            DateTime dataOperacji, dataWalutyOperacji;
            str = statement["date"].InnerText.RemoveSpaces().Trim();

            // The file has only one date per entry, so the value date and the booking date are the
            // same.
            dataWalutyOperacji = dataOperacji = DateParse(str);


            str = statement["amount"].InnerText.Replace(".", string.Empty).RemoveSpaces().Trim();
            // Dots are removed before parsing, so they act only as group separators, e.g.
            // "-1.234,56" reaches the parser as "-1234,56". The amount's own sign gives its
            // direction.
            decimal kwotaOperacji = decimal.Parse(str, PL);

            // Saldo po operacji
            decimal saldo = 0.0m;
            // '+' is dropped as well. When the element is missing, the balance stays 0.
            if (statement["running_balance"] != null)
            {
                str = statement["running_balance"].InnerText.Replace(".", string.Empty).Replace("+", string.Empty).RemoveSpaces().Trim();
                saldo = decimal.Parse(str, PL);
            }


            // rodzaj operacji
            string typOperacji = "";
            if (statement["transaction_type"] != null)
            {
                typOperacji = statement["transaction_type"].InnerText.Trim();
            }

            // Opis
            string opis = statement["description"]?.InnerText ?? string.Empty;
            opis = opis.Trim();

            // Nazwa odbiorcy
            string partnerName = "";

            // Nr rachunku odbiorcy
            string partnerAccount = Helper.GetPartnerAccountNoVirtual(opis, true);

            // Opis przelewu
            string txtOperacji = "";
            // The found account must appear verbatim in the description. Text before its first
            // occurrence becomes the partner name and text after it the title, e.g. "Firma 11 2222
            // Opłata" with account "11 2222" gives "Firma" and "Opłata". With no account found,
            // both stay empty.
            if (!string.IsNullOrEmpty(partnerAccount))
            {
                partnerName = opis.Substring(0, opis.IndexOf(partnerAccount)).Trim();
                txtOperacji = opis.Substring(opis.IndexOf(partnerAccount) + partnerAccount.Length).Trim();
            }

            // Spaces are removed only after splitting, because the search above needs the account
            // in the form it has in the description.
            partnerAccount = partnerAccount.RemoveSpaces().Trim();

            return new TransactionBase(refInstAdr, dataWalutyOperacji, dataOperacji, kwotaOperacji, saldo, typOperacji, opis, partnerName, txtOperacji, partnerAccount);
        }
    }
}
