/*
 * Turns each "operation" element of an account-history XML export into a transaction, and handles
 * two layouts told apart by an "id" attribute on the operation. Prepare loads the document through
 * the base class and selects the operation nodes. GetNextTransactionImplementation takes them one
 * at a time from GetNextNode, parses dates and amounts, finds the partner account and builds a
 * multi-line description. ReformatTransactionDescription splits the raw description into labelled
 * lines and returns the leftover text, with partner name and payment details passed back through
 * out parameters. The TranslateTransaction override re-reads that description with regular
 * expressions to fill partner fields on the base result.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using ITransaction;

using System.Text.RegularExpressions;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.Banks
{
    public class ImportXMLPKOBP : ImportXMLBankBase
    {
        public ImportXMLPKOBP()
        {
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = System.Text.Encoding.GetEncoding("ISO-8859-2");
            // Besides the dot decimal separator, ISO dates and ISO-8859-2 text, the export is
            // flagged to the base as listing the newest operations first.
            NewestTransactionsOnTop = true;
        }

        public override string ImporterName
        {
            get { return "PKO BP / Inteligo"; }
        }


        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            // This must run after base.Prepare, which loads _xmlDoc. The path is relative to the
            // document node, so only a root named account-history yields any operations.
            _xmlNodeList = _xmlDoc.SelectNodes("account-history/operations/operation");
        }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            // The content overload needs the same selection, because base.Prepare does not set
            // _xmlNodeList here.
            _xmlNodeList = _xmlDoc.SelectNodes("account-history/operations/operation");
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            XmlElement tn = GetNextNode();

            string tr_id = "";
            DateTime dt;
            DateTime dt2;
            decimal amount = 0.0m;
            decimal balance = 0.0m;

            bool is_inteligo = false;

            // An "id" attribute both supplies the transaction id and switches on the is_inteligo
            // handling. Without it the id stays empty.
            if (tn.HasAttribute("id"))
            {
                tr_id = tn.Attributes["id"].Value ?? "";
                is_inteligo = true;
            }

            // order-date and exec-date are required: a missing element makes the indexer return
            // null, and InnerText then throws.
            dt = DateParse(tn["order-date"].InnerText);
            dt2 = DateParse(tn["exec-date"].InnerText);

            // The plus sign and all spaces are stripped before parsing, so "+1 234.56" becomes
            // "1234.56" and parses to 1234.56, while a leading minus is kept and gives a negative
            // amount.
            amount = decimal.Parse(tn["amount"].InnerText.Replace("+", string.Empty).RemoveSpaces().Trim(), US);

            // ending-balance is optional, and the balance stays 0 when it is absent.
            if (tn["ending-balance"] != null)
            {
                balance = decimal.Parse(tn["ending-balance"].InnerText.Replace("+", string.Empty).RemoveSpaces().Trim(), US);
            }

            string kind = tn["type"].InnerText.Trim();
            string s = "";
            // A description containing amount-tax marks a tax operation. Its description text is
            // then not used, so s stays empty until the tax branch below rebuilds it.
            bool is_tax = (tn["description"]["amount-tax"] != null);

            string invoice = "";
            // invoice, identyfier and additional-description are joined with single spaces. When
            // only the later ones exist the result starts with a space, e.g. " X".
            if (tn["description"]["invoice"] != null)
            {
                invoice += tn["description"]["invoice"].InnerText;
            }
            if (tn["description"]["identyfier"] != null)
            {
                invoice += " " + tn["description"]["identyfier"].InnerText;
            }
            if (tn["description"]["additional-description"] != null)
            {
                invoice += " " + tn["description"]["additional-description"].InnerText;
            }

            if (!is_tax)
                s = tn["description"]?.InnerText ?? string.Empty;

            s = s.Trim();

            string opis = "";
            string opis2 = "";
            string nip_sp = "";

            // The account must be exactly 32 characters of digits and spaces after the label. For
            // example, 26 digits written in seven groups use 6 spaces and fill those 32.
            // RemoveSpaces then leaves only the digits.
            Match m = Regex.Match(s, @"Rachunek (odbiorcy|nadawcy)\s*:\s*(?<partnerAccountNo>[ 0-9]{32})");
            if (!m.Success)
                m = Regex.Match(s, @"Nr rach. przeciwst.: (?<partnerAccountNo>[ 0-9]{32})");

            if (m.Success)
                nip_sp = m.Groups["partnerAccountNo"].Value.RemoveSpaces();

            // format Inteligo
            if (is_inteligo)
            {
                // Owner lines are collected only when the description starts with the account
                // label and carries no address label, so that a name already in the text is not
                // added twice.
                string st = "";

                // fields for Inteligo
                if (s.StartsWith("Nr rach.") || s.StartsWith("Nr rach. przeciwst.:"))
                {
                    // beginning for Inteligo
                    if (!s.Contains("Dane adr. rach. przeciwst."))
                    {
                        foreach (XmlNode rn in tn.SelectNodes("other-side/owner/line"))
                        {
                            // Each owner line is trimmed and followed by one space, so the joined
                            // names end with a trailing space.
                            st += rn.InnerText.Trim() + " ";
                        }
                    }
                }

                // This sets opis and opis2 from the labelled lines and returns the remaining text.
                s = ReformatTransactionDescription(s, is_inteligo, out opis, out opis2);

                // The owner names go on their own first line. When st is empty, s starts with a
                // newline, which the final Trim removes.
                s = st + Environment.NewLine + s;

                // When the other side has an account element, the first owner line replaces the
                // partner name that ReformatTransactionDescription found.
                XmlNode n2 = tn.SelectSingleNode("other-side/account");
                if (n2 != null)
                {
                    // Account based Owner
                    // #1 partner 
                    XmlNode n3 = tn.SelectSingleNode("(other-side/owner/line)[1]");
                    if (n3 != null) opis = n3.InnerText.Trim();

                    // For tax operations s was empty before reformatting, so the text becomes the
                    // partner name followed by the invoice line, and the invoice text also becomes
                    // the payment details.
                    if (is_tax)
                    {
                        s = (opis + Environment.NewLine + s).Trim();
                        s = s + Environment.NewLine + invoice;
                        opis2 = invoice;
                    }

                    // An account found by the regular expressions takes precedence, and
                    // other-side/account is only the fallback.
                    if (string.IsNullOrEmpty(nip_sp))
                        nip_sp = n2.InnerText.Trim();

                    // The account number always ends the description in this branch.
                    s = s.Trim() + Environment.NewLine + nip_sp;
                }
            }
            else
            {
                // The layout without "id" goes only through the generic line reformatting, and
                // is_inteligo is false there.
                s = ReformatTransactionDescription(s, is_inteligo, out opis, out opis2);
            }

            s = s.Trim();

            opis2 = opis2.Trim();

            // The arguments are, in order: id, order date, execution date, amount, balance, type
            // text, description, partner name, payment details and partner account.
            return new TransactionBase(tr_id, dt, dt2, amount, balance, kind, s, opis, opis2, nip_sp);
        }

        protected override TransactionBase TranslateTransaction(ITransaction.ITransaction t)
        {
            // A null base result is returned as is. Otherwise each of the three patterns below is
            // applied on its own, and a failed match leaves the base value unchanged.
            TransactionBase base_t = base.TranslateTransaction(t);
            if (base_t != null)
            {
                string src = t.TransactionDescription;

                Match m = null;

                // The name is matched lazily up to the first following address, "Tytuł " or "Numer
                // faktury VAT " label. Singleline lets it span the line breaks that the
                // description builder inserted.
                m = Regex.Match(src, @"Nazwa (nadawcy|odbiorcy)\s*:\s*(?<PartnerName>.+?)\s+(Adres (nadawcy|odbiorcy) |Tytuł |Numer faktury VAT )", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (m.Success)
                    base_t.TransactionPartnerName = m.Groups["PartnerName"].Value.RemoveWhitechars().Trim();

                // The greedy group runs up to the last "Nazwa" label in the text, so it can take
                // in several lines before it.
                m = Regex.Match(src, @"Rachunek (nadawcy|odbiorcy)\s*:\s*(?<PartnerAccountNo>.+)\s+Nazwa (nadawcy|odbiorcy)\s*:\s*", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (m.Success)
                    base_t.TransactionPartnerAccountNo = m.Groups["PartnerAccountNo"].Value.RemoveWhitechars().Trim();

                // Details run lazily up to "Kraj " or the end of the text. Line breaks inside them
                // are turned into spaces so the value fits on one line.
                m = Regex.Match(src, @"(Tytuł|Numer faktury VAT lub okres płatności zbiorczej)\s*:\s*(?<PaymentDetails>.+?)(Kraj |$)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (m.Success)
                    base_t.TransactionPaymentDetails = m.Groups["PaymentDetails"].Value
                        .Replace("\r", " ")
                        .Replace("\n", " ")
                        .Trim();

                return base_t;
            }
            return base_t;
        }
        
        /// <summary>
        /// Classifies each line of a description by the first label it contains. Account lines set
        /// partner_no, name and title labels feed the out parameters, VAT and identifier lines go
        /// to a separate block, and everything else is kept in the returned text.
        /// </summary>
        private string ReformatTransactionDescription(string transactionDescription, bool forInteligo, out string partnerName, out string paymentDetails)
        {
            partnerName = "";
            string vatAndIdentifierLines = "";
            paymentDetails = "";
            string partner_id = "";
            string partner_no = "";
            string partner_data = "";

            string others = "";

            if (forInteligo)
            {
                // Inserting a newline before each label splits run-together text into one label
                // per line. Because "Nr rach." is also replaced afterwards, "Nr rach. przeciwst.:"
                // ends up with two newlines; the empty entry between them is dropped by the split
                // below.
                transactionDescription = transactionDescription.Replace("Nr rach. przeciwst.:", "\nNr rach. przeciwst.:");
                transactionDescription = transactionDescription.Replace("Nr rach.", "\nNr rach.");
                transactionDescription = transactionDescription.Replace("Nr banku:", "\nNr banku:");
                transactionDescription = transactionDescription.Replace("Dane adr. rach. przeciwst.:", "\nDane adr. rach. przeciwst.:");
                transactionDescription = transactionDescription.Replace("Tytuł:", "\nTytuł:");
                transactionDescription = transactionDescription.Replace("Data przygotowania:", "\nData przygotowania:");
                transactionDescription = transactionDescription.Replace("Data waluty:", "\nData waluty:");

                // These three labels also gain a colon, so they read like the other labels.
                transactionDescription = transactionDescription.Replace("Kwota należnych odsetek", "\nKwota należnych odsetek:");
                transactionDescription = transactionDescription.Replace("Kwota odprowadzonego podatku", "\nKwota odprowadzonego podatku:");
                transactionDescription = transactionDescription.Replace("Kwota odsetek po podatku", "\nKwota odsetek po podatku:");
                transactionDescription = transactionDescription.Replace("Deklaracja:", "\nDeklaracja:");

                // Runs of two or more spaces collapse to one. Tabs and other whitespace are not
                // affected.
                transactionDescription = Regex.Replace(transactionDescription, @"[ ]{2,}", " ");
            }

            // The split is on "\n" only, so a "\r" from Windows line endings stays at the end of
            // each line.
            String[] sp = transactionDescription.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            int p = -1;
            int l = 0;

            for (int i = 0; i < sp.Length; i++)
            {
                string rs = sp[i];

                // In the is_inteligo layout every line starting with "Nr rach." is dropped, and
                // that includes the "Nr rach. przeciwst.:" lines, so partner_no is not set from
                // them.
                if (forInteligo && rs.StartsWith("Nr rach."))
                    continue;

                // p and l hold the position and length of the matched label, so Substring(p + l)
                // yields the text after it. Account lines are consumed here, and the last one
                // wins.
                p = rs.IndexOf("Nr rach. przeciwst.: "); l = "Nr rach. przeciwst.: ".Length;
                if (p != -1)
                {
                    partner_no = rs.Substring(p + l).RemoveSpaces();
                    continue;
                }

                p = rs.IndexOf("Rachunek nadawcy: "); l = "Rachunek nadawcy: ".Length;
                if (p != -1)
                {
                    partner_no = rs.Substring(p + l).RemoveSpaces();
                    continue;
                }

                p = rs.IndexOf("Rachunek odbiorcy: "); l = "Rachunek odbiorcy: ".Length;
                if (p != -1)
                {
                    partner_no = rs.Substring(p + l).RemoveSpaces();
                    continue;
                }

                p = rs.IndexOf("Dane adr. rach. przeciwst.: "); l = "Dane adr. rach. przeciwst.: ".Length;
                // An address-label line keeps p set, so the name and title checks are skipped and
                // the text after the label falls through to the generic step at the end.
                if (p == -1)
                {
                    p = rs.IndexOf("Nazwa odbiorcy: "); l = "Nazwa odbiorcy: ".Length;
                    if (p != -1)
                    {
                        // The partner name is recorded, and the text after the label is still
                        // added to the leftover text further down.
                        partnerName = rs.Substring(p + l);
                    }
                }
                if (p == -1)
                {
                    p = rs.IndexOf("Nazwa nadawcy: "); l = "Nazwa nadawcy: ".Length;
                    if (p != -1)
                    {
                        partnerName = rs.Substring(p + l);
                    }
                }
                if (p == -1)
                {
                    p = rs.IndexOf("Adres odbiorcy: "); l = "Adres odbiorcy: ".Length;
                }

                if (p == -1)
                {
                    p = rs.IndexOf("Adres nadawcy: "); l = "Adres nadawcy: ".Length;
                }

                if (p == -1)
                {
                    p = rs.IndexOf("Tytuł: "); l = "Tytuł: ".Length;
                    if (p != -1)
                    {
                        // Each title line adds to paymentDetails with a leading space, which is
                        // trimmed after the loop.
                        paymentDetails = paymentDetails + " " + rs.Substring(p + l);
                    }
                }

                if (p == -1)
                {
                    // The search runs on the upper-cased line, so the label matches in any letter
                    // case.
                    p = rs.ToUpper().IndexOf("NUMER FAKTURY VAT LUB OKRES PŁATNOŚCI ZBIORCZEJ: "); l = "NUMER FAKTURY VAT LUB OKRES PŁATNOŚCI ZBIORCZEJ: ".Length;
                    if (p != -1)
                    {
                        // Identifier and VAT lines are kept whole in their own block, which is
                        // appended after the account at the end instead of sitting among the other
                        // lines.
                        vatAndIdentifierLines = vatAndIdentifierLines + Environment.NewLine + rs;
                        partner_data = rs.Substring(p + l);

                        paymentDetails = paymentDetails + " " + partner_data;
                        continue;
                    }
                }

                if (p == -1)
                {
                    // A VAT amount line goes only into the VAT and identifier block and adds
                    // nothing to the payment details.
                    p = rs.ToUpper().IndexOf("KWOTA VAT: "); l = "KWOTA VAT: ".Length;
                    if (p != -1)
                    {
                        vatAndIdentifierLines = vatAndIdentifierLines + Environment.NewLine + rs;
                        string vat_s = rs.Substring(p + l).Replace("PLN", "").Trim();

                        continue;
                    }
                }

                if (p == -1)
                {
                    p = rs.ToUpper().IndexOf("IDENTYFIKATOR ODBIORCY: "); l = "IDENTYFIKATOR ODBIORCY: ".Length;
                    if (p != -1)
                    {
                        vatAndIdentifierLines = vatAndIdentifierLines + Environment.NewLine + rs;
                        partner_id = rs.Substring(p + l);

                        paymentDetails = paymentDetails + " " + partner_id;
                        continue;
                    }
                }

                if (p == -1)
                {
                    p = rs.ToUpper().IndexOf("IDENTYFIKATOR NADAWCY: "); l = "IDENTYFIKATOR NADAWCY: ".Length;
                    if (p != -1)
                    {
                        vatAndIdentifierLines = vatAndIdentifierLines + Environment.NewLine + rs;
                        partner_id = rs.Substring(p + l);

                        paymentDetails = paymentDetails + " " + partner_id;
                        continue;
                    }
                }

                // Lines with a name, address or title label keep only the text after the label.
                // Lines without any label are kept whole.
                if (p != -1)
                {
                    rs = rs.Substring(p + l);
                }

                others = others + rs + Environment.NewLine;
            }

            vatAndIdentifierLines = vatAndIdentifierLines.Trim();
            paymentDetails = paymentDetails.Trim();

            // partner_no is appended right after the last kept line's newline, so it forms its own
            // final line, followed by the VAT and identifier block when that block has content.
            others += partner_no;
            if (!string.IsNullOrEmpty(vatAndIdentifierLines))
            {
                others += Environment.NewLine + vatAndIdentifierLines;
            }

            return others;
        }
    }
}
