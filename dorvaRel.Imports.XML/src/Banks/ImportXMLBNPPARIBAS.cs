/*
 * Reads daily camt.053 (ISO 20022) bank-to-customer statement XML and turns each Ntry entry into a
 * TransactionBase. Prepare rewrites the raw text into namespace-free XML so that the unprefixed
 * XPath paths below can match. It then loads the text into _xmlDoc and selects every Ntry as
 * _xmlNodeList. GetNextTransaction in ImportXMLBase calls GetNextTransactionImplementation once
 * per entry, which yields the signed amount, dates, reference, counterparty name and account, and
 * title. Entries from company accounts booked before DT_BUSINESS_PLANET_MIGRATED instead have
 * their description and type rebuilt by parsing an older free-text title layout.
 */
using dorvaRel.Base.Helpers;
using ITransaction;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace dorvaRel.Imports.Banks
{
    public class ImportXMLBNPPARIBAS : ImportXMLBankBase
    {
        /// <summary>
        /// Cutoff compared with the booking date. For company accounts (see firmaBP), entries
        /// booked before it take the legacy title-parsing branch, and entries booked on or after it
        /// take the structured branch.
        /// </summary>
        private readonly DateTime DT_BUSINESS_PLANET_MIGRATED = new DateTime(2016, 11, 14);

        public ImportXMLBNPPARIBAS()
            : base()
        {
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            Encoding = Encoding.UTF8;
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName
        {
            get { return "BNP Paribas (Biznes Pl@net)"; }
        }

        public override string TemplateDescription
        {
            get { return "Wyciąg bankowy (dzienny) (camt.053)"; }
        }

        public override void Prepare(string fileName)
        {
            // Reads the file with the importer's Encoding and hands the text to the string
            // overload, so both entry points share the same rewriting.
            string content = System.IO.File.ReadAllText(fileName, Encoding);
            Prepare(content, Encoding);
        }

        /// <summary>
        /// Must run before any GetNextTransaction call. Unlike the base overload, it neither stores
        /// enc nor re-stamps the XML declaration.
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            try
            {
                // Drops every xmlns and xmlns:prefix declaration, so elements end up in no
                // namespace and plain paths such as BkToCstmrStmt/Stmt can match.
                content = Regex.Replace(content, " xmlns(:[a-zA-Z0-9]+){0,1}=\"[^<>]+\"", string.Empty);  // Domyślna przestrzeń nazw: " xmlns(:[a-zA-Z0-9]+)?=\"[^<>]+\"
                // Strips prefixes from start tags, e.g. <ns2:Ntry> becomes <Ntry>. The next line
                // does the same for end tags, so each pair still matches.
                content = Regex.Replace(content, "<[a-zA-Z0-9]+:", "<");
                content = Regex.Replace(content, "</[a-zA-Z0-9]+:", "</");
                content = Regex.Replace(content, "<EndToEnd>[^<>]*<EndToEnd>", "<EndToEnd></EndToEnd>");
                // Every ampersand is escaped, so an entity such as "&amp;" already in the file
                // becomes "&amp;amp;" and shows up in the text doubled.
                content = content.Replace("&", "&amp;");

                // Removes each <PPRZ start tag up to the first following '>', then searches again
                // from the beginning until no such tag is left.
                for (int pprzStart = content.IndexOf("<PPRZ"); pprzStart != -1; pprzStart = content.IndexOf("<PPRZ"))
                {
                    content = content.Remove(pprzStart, content.IndexOf(">", pprzStart) - pprzStart + 1);
                }

                if (content.IndexOf("<soap:Envelope", 1) > 0)
                    content = content.Remove(content.IndexOf("<soap:Envelope", 1));

                // Cuts everything from a second Envelope start tag onward, so only the first
                // envelope in the text is parsed. Searching from index 1 keeps an envelope that
                // starts at the very beginning.
                if (content.IndexOf("<Envelope", 1) > 0)
                    content = content.Remove(content.IndexOf("<Envelope", 1));

                _xmlDoc.LoadXml(content);
                // The selection uses local-name(), so Ntry elements are found whatever namespace
                // is left on them.
                _xmlNodeList = _xmlDoc.SelectNodes(@"//*[local-name() = 'Ntry']");
            }
            catch (Exception ex)
            {
                // Wraps any failure, including malformed XML, and appends the rewritten content,
                // so the message shows exactly what the parser received.
                throw new Exception("BNP Paribas: Błąd pliku importu XML:" + ex.Message + "\r\nDane:\r\n" + content);
            }
        }

        /// <summary>
        /// Turns the next Ntry into a transaction. Missing Amt or BkTxCd/Domn/Cd elements throw
        /// here, and GetNextTransaction wraps the error. The balance is not read from the file and
        /// stays 0.
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            XmlElement statement = GetNextNode();

            XmlNode node = null;

            // jeżeli rachunek zaczyna się od 2030, to jest to rachunek firmowy
            bool firmaBP = false;
            // Uses an absolute path from the document root rather than from the entry, so every
            // entry in a file gets the same firmaBP value.
            node = _xmlDoc.DocumentElement.SelectSingleNode("//Document/BkToCstmrStmt/Stmt/Acct/Id/IBAN");

            if (node != null)
            {
                string iban = node.InnerText;
                // Characters 4 to 7 follow the country code and the two check digits. For example,
                // an IBAN written without spaces as "PL612030…" gives "2030".
                if (iban.StartsWith("PL") && iban.Substring(4, 4) == "2030")
                    firmaBP = true;
            }

            string opis = "";
            string partnerName = "";
            string partnerAccount = "";

            string refInstAdr = "";
            DateTime dataWalutyOperacji = DateTime.Today;
            DateTime dataOperacji = DateTime.Today;
            decimal kwotaOperacji = 0.0m;
            decimal saldo = 0.0m;

            string str;

            // InstrId is preferred and TxId is the fallback. With neither, the reference stays
            // empty.
            node = statement.SelectSingleNode("NtryDtls/TxDtls/Refs/InstrId");
            if (node != null)
                refInstAdr = node.InnerText;
            else
            {
                node = statement.SelectSingleNode("NtryDtls/TxDtls/Refs/TxId");
                if (node != null)
                    refInstAdr = node.InnerText;
            }




            // Add on some robustness in parsing dates, as we have faced many different formats (different banks).
            node = statement.SelectSingleNode("BookgDt/Dt");
            if (node != null)
                dataOperacji = DateParse(node.InnerText);

            // This check runs after the Dt check, so a DtTm value wins when both are present. With
            // neither, the booking date stays today's date.
            node = statement.SelectSingleNode("BookgDt/DtTm");
            if (node != null)
                dataOperacji = DateParse(node.InnerText);

            node = statement.SelectSingleNode("ValDt/Dt");
            if (node != null)
                dataWalutyOperacji = DateParse(node.InnerText);

            // The same precedence applies here: DtTm overrides Dt, and with neither the value date
            // stays today's date.
            node = statement.SelectSingleNode("ValDt/DtTm");
            if (node != null)
                dataWalutyOperacji = DateParse(node.InnerText);

            // amount
            str = statement.SelectSingleNode("Amt").InnerText.Replace("+", string.Empty);
            str = str.RemoveSpaces().Trim();
            // By this point '+' and spaces are gone, e.g. "+1 234.50" reaches the parser as
            // "1234.50".
            kwotaOperacji = decimal.Parse(str, US);

            // notDebit stays true for credits and any entry without a DBIT
            // indicator; it is false only for debits.
            bool notDebit = true;
            node = statement.SelectSingleNode("CdtDbtInd");
            if (node != null && node.InnerText == "DBIT")
            {
                // jeżeli pobieranie to zmień znak
                notDebit = false;
                // For example, Amt 250.00 with DBIT yields -250.00.
                kwotaOperacji *= -1.0m;
            }

            // balance
            saldo = 0.0m;

            // If unknown type, then use type code.
            string typOperacji = DecodeTypOperacjiKod(statement.SelectSingleNode("BkTxCd/Domn/Cd").InnerText);


            // Creditor data count as the counterparty only in some cases. Under a Pty wrapper they
            // are read only for debits; without Pty they are read in either direction. Names have
            // '|' replaced by spaces, and the name and first two address lines are added to opis
            // as separate lines.
            if (statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr") != null)
            {
                if (statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/Pty") != null)
                {
                    if (!notDebit)
                    {
                        // Nm is optional under Pty; a missing one leaves the name empty.
                        node = statement.SelectSingleNode(@"NtryDtls/TxDtls/RltdPties/Cdtr/Pty/Nm");
                        str = node != null ? node.InnerText : null;
                        if (!string.IsNullOrEmpty(str))
                        {
                            partnerName = str.Replace("|", " ").Trim();
                            opis += partnerName + Environment.NewLine;
                        }

                        node = statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/Pty/PstlAdr/AdrLine[1]");
                        if (node != null)
                        {
                            str = node.InnerText;
                            if (!string.IsNullOrEmpty(str))
                            {
                                opis += str + Environment.NewLine;
                            }
                        }

                        node = statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/Pty/PstlAdr/AdrLine[2]");
                        if (node != null)
                        {
                            str = node.InnerText;
                            if (!string.IsNullOrEmpty(str))
                            {
                                opis += str + Environment.NewLine;
                            }
                        }
                    }
                }
                else
                {
                    node = statement.SelectSingleNode(@"NtryDtls/TxDtls/RltdPties/Cdtr/Nm");
                    str = node != null ? node.InnerText : null;
                    if (!string.IsNullOrEmpty(str))
                    {
                        partnerName = str.Replace("|", " ").Trim();
                        opis += partnerName + Environment.NewLine;
                    }

                    node = statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/PstlAdr/AdrLine[1]");
                    if (node != null)
                    {
                        str = node.InnerText;
                        if (!string.IsNullOrEmpty(str))
                        {
                            opis += str + Environment.NewLine;
                        }
                    }

                    node = statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/PstlAdr/AdrLine[2]");
                    if (node != null)
                    {
                        str = node.InnerText;
                        if (!string.IsNullOrEmpty(str))
                        {
                            opis += str + Environment.NewLine;
                        }
                    }
                }


                // Nr. konta odbiorcy 
                node = statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/CdtrAcct/Id/Othr/Id");

                // Othr/Id takes precedence over IBAN. Leading slashes are trimmed, e.g. "/12345"
                // becomes "12345".
                if (node == null)
                    node = statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/CdtrAcct/Id/IBAN");

                if (node != null)
                {
                    str = node.InnerText;
                    if (!string.IsNullOrEmpty(str))
                    {
                        partnerAccount = str.TrimStart('/');
                    }
                }
            }

            // Runs after the creditor block. When both parties are present, the debtor's name and
            // account overwrite partnerName and partnerAccount, while opis keeps the lines from
            // both. Under Pty the debtor is read only for non-debits.
            if (statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr") != null)
            {
                if (statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/Pty") != null) // firma z BPlanet
                {
                    if (notDebit)
                    {
                        node = statement.SelectSingleNode(@"NtryDtls/TxDtls/RltdPties/Dbtr/Pty/Nm");
                        str = node != null ? node.InnerText : null;
                        if (!string.IsNullOrEmpty(str))
                        {
                            partnerName = str.Replace("|", " ").Trim();
                            opis += partnerName + Environment.NewLine;
                        }

                        node = statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/Pty/PstlAdr/AdrLine[1]");
                        if (node != null)
                        {
                            str = node.InnerText;
                            if (!string.IsNullOrEmpty(str))
                            {
                                opis += str + Environment.NewLine;
                            }
                        }

                        node = statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/Pty/PstlAdr/AdrLine[2]");
                        if (node != null)
                        {
                            str = node.InnerText;
                            if (!string.IsNullOrEmpty(str))
                            {
                                opis += str + Environment.NewLine;
                            }
                        }
                    }
                }
                else // nie z BPlanet
                {
                    node = statement.SelectSingleNode(@"NtryDtls/TxDtls/RltdPties/Dbtr/Nm");
                    str = node != null ? node.InnerText : null;
                    if (!string.IsNullOrEmpty(str))
                    {
                        partnerName = str.Replace("|", " ").Trim();
                        opis += partnerName + Environment.NewLine;
                    }

                    node = statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/PstlAdr/AdrLine[1]");
                    if (node != null)
                    {
                        str = node.InnerText;
                        if (!string.IsNullOrEmpty(str))
                        {
                            opis += str + Environment.NewLine;
                        }
                    }

                    node = statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/PstlAdr/AdrLine[2]");
                    if (node != null)
                    {
                        str = node.InnerText;
                        if (!string.IsNullOrEmpty(str))
                        {
                            opis += str + Environment.NewLine;
                        }
                    }
                }


                // Same precedence as for the creditor account: Othr/Id first, then IBAN.
                node = statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/DbtrAcct/Id/Othr/Id");

                if (node == null)
                    node = statement.SelectSingleNode("NtryDtls/TxDtls/RltdPties/DbtrAcct/Id/IBAN");

                // Nr. konta płatnika
                if (node != null)
                {
                    str = node.InnerText;
                    if (!string.IsNullOrEmpty(str))
                    {
                        partnerAccount = str.TrimStart('/');
                    }
                }
            }

            string txtOperacji = "";
            // Pipes in the title become spaces, as they do in the names.
            node = statement.SelectSingleNode("NtryDtls/TxDtls/RmtInf/Ustrd"); // tytuł przelewu
            if (node != null)
            {
                str = node.InnerText;
                if (!string.IsNullOrEmpty(str))
                {
                    txtOperacji = str.Replace("|", " ").Trim();
                }
            }

            // Structured branch, taken for every non-company account and for company entries
            // booked on or after the cutoff. The account and title are appended after the name and
            // address lines.
            if (!firmaBP || dataOperacji >= DT_BUSINESS_PLANET_MIGRATED)
            {
                if (!string.IsNullOrEmpty(partnerAccount))
                {
                    opis += partnerAccount + Environment.NewLine;
                }

                if (!string.IsNullOrEmpty(txtOperacji))
                {
                    opis += txtOperacji + Environment.NewLine;
                }
            }
            else  // dla starych, nieprzetłumaczonych jeszcze na nowe wydruków BNP Paribasu
            {
                // Legacy branch. It rebuilds opis from the title alone, discarding the lines
                // gathered above, and at the end replaces the decoded type with the recognised
                // prefix, which may be empty.
                string txtBoOryginalny = txtOperacji;
                string prefiksOperacji = "";

                // A run of three spaces separates the type-and-title text from the rest of the
                // title.
                int separatorPosition = txtBoOryginalny.IndexOf("   ");

                if (separatorPosition != -1)
                {
                    txtOperacji = txtBoOryginalny.Substring(0, separatorPosition);

                    // The longer prefix must be tested before the shorter one it begins with.
                    // Otherwise it would be cut as the generic prefix and its remainder would stay
                    // in the title.
                    if (txtOperacji.StartsWith("PRZELEW OBCIĄŻENIOWY NA RZECZ ZUS"))
                        prefiksOperacji = "PRZELEW OBCIĄŻENIOWY NA RZECZ ZUS";
                    else if (txtOperacji.StartsWith("PRZELEW OBCIĄŻENIOWY"))
                        prefiksOperacji = "PRZELEW OBCIĄŻENIOWY";
                    else if (txtOperacji.StartsWith("POBRANIE PROWIZJI"))
                        prefiksOperacji = "POBRANIE PROWIZJI";
                    else if (txtOperacji.StartsWith("PRZELEW UZNANIOWY"))
                        prefiksOperacji = "PRZELEW UZNANIOWY";

                    if (!string.IsNullOrEmpty(prefiksOperacji))
                        txtOperacji = txtOperacji.Remove(0, prefiksOperacji.Length);

                    // Removes parenthesised groups that start with "NADANO" followed by digits,
                    // dashes and spaces.
                    txtOperacji = Regex.Replace(txtOperacji, @"\(NADANO [\d\- ]+\)", "");   // usuwamy datę nadania dla ZUS
                    txtOperacji = txtOperacji.Trim();
                    // Builds the text after the separator, then the account, then the cleaned
                    // title, one per line. For example, "PRZELEW UZNANIOWY ABC   XYZ" gives prefix
                    // "PRZELEW UZNANIOWY", title "ABC", and opis starting with "XYZ".
                    txtBoOryginalny = txtBoOryginalny.Substring(separatorPosition).Trim() + Environment.NewLine + partnerAccount + Environment.NewLine + txtOperacji;
                }
                else
                {
                    if (txtBoOryginalny.StartsWith("PRZELEW NA RACHUNEK NUMER"))
                        prefiksOperacji = "PRZELEW NA RACHUNEK NUMER";
                    else if (txtBoOryginalny.StartsWith("PRZELEW Z RACHUNKU NUMER"))
                        prefiksOperacji = "PRZELEW Z RACHUNKU NUMER";

                    if (!string.IsNullOrEmpty(prefiksOperacji))
                        txtBoOryginalny = txtBoOryginalny.Remove(0, prefiksOperacji.Length).Trim();

                    // Needs at least 26 digits or spaces followed by a non-digit. For example,
                    // after the prefix is removed, "11 2222 3333 4444 5555 6666 7777 FIRMA X"
                    // yields the account "11222233334444555566667777" and the text "FIRMA X
                    // 11222233334444555566667777".
                    Match accountMatch = Regex.Match(txtBoOryginalny, @"^(?<accountNo>[\d ]{26,})\D+");
                    if (accountMatch.Success)
                    {
                        partnerAccount = accountMatch.Groups["accountNo"].Value;
                        // The matched text still includes inner spaces and a trailing space, so it
                        // is removed from the text before spaces are stripped from the account.
                        txtBoOryginalny = txtBoOryginalny.Remove(0, partnerAccount.Length);
                        partnerAccount = partnerAccount.RemoveSpaces().Trim();
                        txtBoOryginalny = txtBoOryginalny + " " + partnerAccount;
                    }
                }

                opis = txtBoOryginalny;
                typOperacji = prefiksOperacji;
            }

            // Drops the trailing newline left by the last appended line.
            opis = opis.Trim();

            return new TransactionBase(refInstAdr, dataWalutyOperacji, dataOperacji, kwotaOperacji, saldo, typOperacji, opis, partnerName, txtOperacji, partnerAccount);
        }

        /// <summary>
        /// Maps a transaction domain code to a label with the code in parentheses, e.g. "511" gives
        /// "UZNANIE (511)". Listed codes without a label and unknown codes both give just "(code)".
        /// </summary>
        private string DecodeTypOperacjiKod(string kod)
        {
            switch (kod)
            {
                case "011": return $"OPŁATY I PROWIZJE ({kod})";
                case "019": return $"PROWIZJA OD WYPŁATY GOTÓWKOWEJ ({kod})";
                case "051": return $"WYPŁATA W BANKOMACIE ({kod})";
                case "052": return $"PŁATNOŚĆ KARTĄ ({kod})";
                case "066": return $"OPŁATA ZA WYSŁANIE POWIADOMIENIA SMS ({kod})";
                case "089": return $"PROWIZJA OD KREDYTU ({kod})";
                case "150": return $"PROWIZJA - WYD/OBS KART ({kod})";
                case "192": return $"PROWIZJA OD WPŁATY GOTÓWKOWEJ ({kod})";
                case "209": return $"({kod})";
                case "212": return $"({kod})";
                case "225": return $"PRZELEW PLANET ({kod})";
                case "240": return $"OPŁ.ZA PROW.RACH. ({kod})";
                case "244": return $"OPŁATA ({kod})";
                case "249": return $"OPŁATA ZA PRZELEW ({kod})";
                case "261": return $"DEPOZYT OVERNIGHT ({kod})";
                case "341": return $"SPŁATA KAPITAŁU WYMAGALNEGO ({kod})";
                case "342": return $"SPŁATA ODSETEK ({kod})";
                case "394": return $"ZLECENIE STAŁE ZEWNĘTRZNE ({kod})";
                case "420": return $"({kod})";
                case "511": return $"UZNANIE ({kod})";
                case "520": return $"({kod})";
                case "595": return $"STORNO ({kod})";
                case "691": return $"ZWROT OPŁATY ({kod})";
                case "701": return $"WPŁATA WŁASNA ({kod})";
                case "715": return $"({kod})";
                case "721": return $"PRZELEW OTRZYMANY ({kod})";
                case "722": return $"({kod})";
                case "723": return $"PRZELEW OTRZYMANY ELIXIR ({kod})";
                case "921": return $"({kod})";
                case "D47": return $"OPŁATA ZA PROWADZENIE KONTA ({kod})";
                default: return $"({kod})";
            }
        }

    }
}
