/*
 * Imports the pipe-separated variant of the account history. The Prepare overloads only call the
 * base class, so no header is checked here. Each row gives a date from a[1], an amount from a[3]
 * and a semicolon-separated description in a[5]. The first piece of that description becomes the
 * code, and the other pieces are scanned for prefixed contact, account, title and id. When none of
 * them is found, the title falls back to the description text.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports.Banks
{
    public class ImportCSVmBankCompanyNetPipe : ImportCSVBankBase
    {
        public ImportCSVmBankCompanyNetPipe()
        {
            this.Separator                      = "|";
            this.DateTimeFormat                 = "dd/MM/yyyy";
            this.Encoding                         = System.Text.Encoding.GetEncoding("windows-1250");
        }


        public override string ImporterName
        {
            get { return "mBank (CompanyNet) - kreska"; }
        }


        public override void Prepare(string content, System.Text.Encoding enc)
        {
            base.Prepare(content, enc);
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
        }





        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            string l = this.GetNextLine(false);
            if (string.IsNullOrEmpty(l))
            {
                return null;
            }

            string[] a = this.GetLineDataFromCSV(l, this.Separator[0], "\"");

            string tnr = "";
            // The date field is parsed whole here, with no 10-character cut.
            string data = a[1];
            string amount = a[3].RemoveSpaces();
            string contact = "";
            string account = "";
            string title = "";
            string kod = "";
            string[] titleSplitted = a[5].Split(new string[] { ";" }, StringSplitOptions.None);
            string description = "";
            // The code is the first piece minus its first three characters. A piece shorter than
            // three characters leaves description empty, and one of exactly three gives "".
            if (!string.IsNullOrEmpty(titleSplitted[0]) && titleSplitted[0].Length >= 3)
            {
                description = titleSplitted[0].Remove(0, 3).Trim();
            }

            // Uses the same prefix rules as the semicolon importer. Only pieces after the first
            // are scanned.
            for (int i = 1; i <= titleSplitted.Length - 1; i++)
            {
                string item = titleSplitted[i].Trim();
                if (!string.IsNullOrEmpty(item))
                {
                    if (item.StartsWith("z rach.: "))
                    {
                        account = item.Remove(0, "z rach.: ".Length).Trim();
                    }
                    else if (item.StartsWith("na rach.: "))
                    {
                        account = item.Remove(0, "na rach.: ".Length).Trim();
                    }
                    else if (item.StartsWith("od: "))
                    {
                        contact = item.Remove(0, "od: ".Length).Trim();
                    }
                    else if (item.StartsWith("dla: "))
                    {
                        contact = item.Remove(0, "dla: ".Length).Trim();
                    }
                    else if (item.StartsWith("tyt.: "))
                    {
                        title = item.Remove(0, "tyt.: ".Length).Trim();
                    }
                    else if (item.StartsWith("TNR: "))
                    {
                        tnr = item.Remove(0, "TNR: ".Length).Trim();
                    }
                }
            }

            string tytul = "";
            if (!string.IsNullOrEmpty(contact))
            {
                tytul += contact;
            }

            if (!string.IsNullOrEmpty(account))
            {
                tytul += Environment.NewLine + account;
            }

            if (!string.IsNullOrEmpty(title))
            {
                tytul += Environment.NewLine + title;
            }
            tytul = tytul.Trim();


            // Fallback for rows with no recognised prefixes. title becomes the description, and
            // tytul is the description followed by the remaining pieces rejoined with ';'. For
            // example, "XYZ Fee;a;b" gives "Fee a;b".
            if (string.IsNullOrEmpty(tytul))
            {
                title = description;

                tytul = description + " ";
                if (titleSplitted.Length > 1)
                {
                    tytul += string.Join(";", titleSplitted, 1, titleSplitted.Length - 1);
                }
                tytul = tytul.Trim();
            }



            // The description is passed in the sixth argument, where the other parsers pass their
            // transaction code.
            return new TransactionBase(
                    tnr,
                    this.DateParse(data),
                    this.DateParse(data),
                    this.DecimalParse(amount),
                    -0.1M,
                    description,
                    tytul,
                    contact,
                    title,
                    account
                    );
        }
    }
}
