/*
 * Turns camt.052 account reports and camt.053 statements into transaction objects, one for each
 * Ntry element. Prepare decodes the text, strips the known default namespaces, loads it into the
 * inherited XML document and fills the inherited node list. It tries the report path first and
 * then the statement path. GetNextTransactionImplementation then takes the next entry from that
 * shared list and reads the reference, dates, signed amount, operation type, parties, account and
 * title into one multi-line description. Operation type labels come from the static
 * DecodeTypOperacjiKod table. In this class the node list is set only in Prepare, so Prepare has
 * to run before any transaction is read.
 */
using System;
using System.Linq;
using System.Text;
using ITransaction;

namespace dorvaRel.Imports.Banks
{
    /// <summary>
    /// Importer for camt.052 account reports and camt.053 statements. Each Ntry element becomes one
    /// transaction with a signed amount and a description built from the counterparty, account and
    /// title.
    /// </summary>
    public class ImportXMLINGBUSINESS:ImportXMLBankBase
    {
        /// <summary>
        /// These settings are read later by the inherited parsing helpers and by Prepare(fileName).
        /// They have to be in place before Prepare is called, which the constructor guarantees.
        /// </summary>
        public ImportXMLINGBUSINESS()
        {
            // Amounts in camt use a dot as decimal separator and ISO dates, so DateParse expects
            // "yyyy-MM-dd".
            DecimalSeparator = ".";
            // Only the first 10 characters of each date element reach DateParse, so this format
            // must describe exactly a 10-character date such as "2023-05-04".
            DateTimeFormat = "yyyy-MM-dd";
            // Prepare(fileName) decodes the file's bytes with this same Encoding object and passes
            // it on to the content overload.
            Encoding = System.Text.Encoding.GetEncoding("windows-1250");
            // Newest entries come first in the file, so the base class reads the list in reverse
            // to get chronological order.
            NewestTransactionsOnTop = true;
        }
        public override string ImporterName
        {
            get { return "ING Business";}
        }

        /// <summary>
        /// The label names both formats that Prepare can find entries for. A file of either kind
        /// goes through the same importer without any choice by the user.
        /// </summary>
        public override string TemplateDescription
        {
            get{ return "Historia operacji (camt.052) / Wyciąg (camt.053) (xml)"; }
        }

        /// <summary>
        /// Reads with windows-1250 rather than the file's declared encoding. The text then goes
        /// through the same namespace stripping as content passed in directly.
        /// </summary>
        public override void Prepare(string fileName)
        {
            // The whole file is read into one string. Each namespace Replace below then makes a
            // further full copy while the text is being prepared.
            string content = System.IO.File.ReadAllText(fileName, this.Encoding);
            // Files and in-memory content share a single path, so namespace stripping and node
            // selection happen in one place only.
            this.Prepare(content, this.Encoding);
        }
        /// <summary>
        /// The input is wrapped so that any parse failure carries the whole raw content in its
        /// message. That message can be very large for big files.
        /// </summary>
        public override void Prepare(string content, System.Text.Encoding enc)
        {
            // Whatever fails inside this block, the caller receives a plain Exception whose
            // message embeds the inner message. Catch blocks higher up therefore cannot tell an
            // XmlException from any other failure by its type.
            try
            {
                // The default namespace is removed as text, so that the unprefixed XPath below
                // matches. Only these four exact camt versions are stripped. A file with any other
                // namespace loads fine but yields no entries.
                if (content.Contains("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.053.001.02\""))
                {
                    // Replace removes every occurrence of the declaration, not just the one on the
                    // root. An inner element that redeclares the same namespace loses it too,
                    // which keeps the whole tree in the empty namespace.
                    content = content.Replace("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.053.001.02\"", "");
                }
                // Each check runs on its own, and the four search strings cannot overlap because
                // each ends with its closing quote. Their order therefore makes no difference to
                // the result.
                if (content.Contains("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.053.001.08\""))
                {
                    content = content.Replace("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.053.001.08\"", "");
                }
                // The report versions are handled the same way as the statement versions above.
                // After stripping, Document is an unprefixed element that the absolute XPath can
                // match.
                if (content.Contains("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.052.001.02\""))
                {
                    content = content.Replace("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.052.001.02\"", "");
                }
                // A prefixed form of the namespace, such as xmlns:ns="...", is not matched by
                // these strings and stays in the text.
                if (content.Contains("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.052.001.04\""))
                {
                    content = content.Replace("xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.052.001.04\"", "");
                }

                // LoadXml ignores the enc argument. The string has already been decoded.
                this._xmlDoc.LoadXml(content);

                // camt.052 is tried first. Only when it yields nothing is the camt.053 path used,
                // so a file matching neither gives an empty list rather than an error.
                this._xmlNodeList = this._xmlDoc.SelectNodes("/Document/BkToCstmrAcctRpt/Rpt/Ntry");//for 052
                // An empty report list can mean a camt.053 file or a camt.052 report without
                // entries. In both cases the statement path is tried next and simply finds nothing
                // for the second kind.
                if (this._xmlNodeList.Count == 0)
                {
                    // If this also finds nothing, the node list is empty and the reader yields no
                    // transactions, without an error.
                    this._xmlNodeList = this._xmlDoc.SelectNodes("/Document/BkToCstmrStmt/Stmt/Ntry");//for 053
                }
            }
            catch (Exception ex)
            {
                // The message joins a fixed prefix, the inner message, a CRLF, a label and the
                // full raw text. Its size grows with the input.
                throw new Exception("Błąd pliku importu XML:" + ex.Message + "\r\nDane:\r\n" + content);
            }
        }

        /// <summary>
        /// Produces one transaction from the next entry node. Every XPath here is relative to that
        /// Ntry element. Amt and CdtDbtInd must exist, while the other parts fall back to empty
        /// text or today's date. Parties, addresses, accounts and the title are appended to the
        /// description in a fixed order: creditor first, then debtor, then title.
        /// </summary>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            //Node import:
            System.Xml.XmlElement node = this.GetNextNode();
            // This one variable is reassigned before each optional lookup. A null from an earlier
            // lookup therefore never leaks into a later test.
            System.Xml.XmlNode tempNode = null;

            // It stays empty when the entry has no Refs block under NtryDtls/TxDtls.
            string transactionID = "";
            // Dates default to today when neither Dt nor DtTm is present, so a missing date never
            // throws.
            System.DateTime dataOperacji = System.DateTime.Today;//opr
            System.DateTime dataKsiegowania = System.DateTime.Today;//ksg

            // Both values are definitely assigned below before the constructor call, so they need
            // no initial value here.
            decimal kwota, saldo;
            // InstrId takes priority over TxId. If neither is present the ID stays empty.
            tempNode = node.SelectSingleNode("NtryDtls/TxDtls/Refs/InstrId");
            // Presence decides, not content. An empty InstrId element still wins over a filled
            // TxId, and the ID is then empty.
            if (tempNode != null)
            {
                transactionID = tempNode.InnerText;
            }
            else
            {
                tempNode = node.SelectSingleNode("NtryDtls/TxDtls/Refs/TxId");
                if (tempNode != null)
                {
                    transactionID = tempNode.InnerText;
                }
            }

            // The booking date comes from BookgDt and the value date from ValDt. Each group is
            // read as Dt first and then DtTm.
            tempNode = node.SelectSingleNode("BookgDt/Dt");//ksg
            if (tempNode != null)
            {
                // Substring(0, 10) keeps only the date part of an ISO value, e.g.
                // "2023-05-04T10:00:00" gives "2023-05-04". A value shorter than 10 characters
                // throws here.
                dataKsiegowania = this.DateParse(tempNode.InnerText.Substring(0, 10));
            }
            // DtTm is checked after Dt, so when both are present DtTm wins.
            tempNode = node.SelectSingleNode("BookgDt/DtTm");
            if (tempNode != null)
            {
                // For a DtTm such as "2023-05-04T23:30:00+02:00" the date is taken as written. The
                // offset and time are dropped and no time zone conversion happens.
                dataKsiegowania = this.DateParse(tempNode.InnerText.Substring(0, 10));
            }

            // ValDt feeds the operation date and follows the same Dt-then-DtTm precedence as the
            // booking date. Without ValDt the operation date stays today even when a booking date
            // exists.
            tempNode = node.SelectSingleNode("ValDt/Dt");//opr
            if (tempNode != null)
            {
                dataOperacji = this.DateParse(tempNode.InnerText.Substring(0, 10));
            }
            tempNode = node.SelectSingleNode("ValDt/DtTm");
            if (tempNode != null)
            {
                // Like the booking date, a DtTm value shorter than 10 characters throws
                // ArgumentOutOfRangeException from Substring.
                dataOperacji = this.DateParse(tempNode.InnerText.Substring(0, 10));
            }

            // Amt and CdtDbtInd are required. A missing node throws NullReferenceException. A
            // leading "+" and any spaces are stripped before parsing with the US culture.
            string nodeText = dorvaRel.Base.Helpers.FormatExt.RemoveSpaces(node.SelectSingleNode("Amt").InnerText.Replace("+", string.Empty)).Trim();
            // Parsing with the US provider accepts a dot for decimals and commas as thousands
            // separators. For example, "1,234.50" gives 1234.50. A leading minus would also be
            // accepted and then flipped by the DBIT check below.
            kwota = decimal.Parse(nodeText, US);
            // camt amounts are always unsigned, and the sign comes only from the indicator. For
            // example Amt 12.50 with DBIT gives -12.50, and any value other than "DBIT" stays
            // positive.
            if (node.SelectSingleNode("CdtDbtInd").InnerText == "DBIT")
            {
                // Multiplying by -1 keeps the decimal scale, so 12.50 becomes -12.50 and not
                // -12.5.
                kwota *= -1;
            }

            // camt entries carry no running balance, so the balance is 0 with scale 1, i.e. 0.0.
            saldo = new decimal(0, 0, 0, false, 1);

            // It stays empty when the entry has no Domn block, for instance when only a
            // proprietary bank code is present.
            string rawTypOperacji = "";
            // Lookup order: the family code first, then the domain code, then the raw domain code
            // as given. When Domn exists, Domn/Cd and Domn/Fmly/Cd must both be present or the
            // lookup throws.
            if (node.SelectSingleNode("BkTxCd/Domn") != null)
            {
                // The family code is looked up first. A code missing from the table gives "",
                // which lets the next step try the domain code.
                rawTypOperacji = DecodeTypOperacjiKod(node.SelectSingleNode("BkTxCd/Domn/Fmly/Cd").InnerText);
                if (string.IsNullOrEmpty(rawTypOperacji))
                {
                    // This is the second lookup with the domain code itself. Again an unknown code
                    // gives "" and falls through.
                    rawTypOperacji = DecodeTypOperacjiKod(node.SelectSingleNode("BkTxCd/Domn/Cd").InnerText);
                }
                if (string.IsNullOrEmpty(rawTypOperacji))
                {
                    // This raw fallback is stored as written. It is neither upper-cased nor capped
                    // at 250 characters, unlike the labels that come from the decoder.
                    rawTypOperacji = node.SelectSingleNode("BkTxCd/Domn/Cd").InnerText;
                }
            }

            // All four strings start empty and are always passed to the constructor. An entry with
            // no parties and no remittance text gives empty counterparty, title, account and
            // description.
            string opis = "";
            string odbiorca = "";
            string tytul = "";
            string nrTransB = "";
            // When both the Cdtr and Dbtr blocks exist, the Dbtr block runs later and overwrites
            // odbiorca and nrTransB only for credit entries, so a debit keeps the creditor. The
            // description, however, gets both parties appended in order.
            if (node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr") != null)
            {
                // The name is read directly under Cdtr, or else from the nested Pty form. Other
                // name locations are not searched.
                tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/Nm");
                if (tempNode == null)
                {
                    tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/Pty/Nm");
                }

                if (tempNode != null)
                {
                    nodeText = tempNode.InnerText;
                    if (!string.IsNullOrEmpty(nodeText))
                    {
                        // A run of pipes collapses to one, and each pipe becomes a line break. For
                        // example "A||B|C" gives "A", "B" and "C" on separate lines.
                        odbiorca = System.Text.RegularExpressions.Regex.Replace(nodeText, @"\|{2,}", "|").Replace("|", Environment.NewLine).Trim();
                        // Every part added to the description ends with a newline. The final Trim
                        // removes only the last one.
                        opis += odbiorca + Environment.NewLine;
                    }
                }

                // The address is examined only when a PstlAdr element exists under the creditor.
                tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/PstlAdr");
                if (tempNode != null)
                {
                    // Only the first two address lines are added to the description. Any further
                    // lines are dropped.
                    tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/PstlAdr/AdrLine[1]");
                    // The null-conditional handles a PstlAdr that has no AdrLine, for example one
                    // with only structured fields. Those structured fields are not read. XPath
                    // indexes start at 1, so AdrLine[1] is the first line.
                    nodeText = tempNode?.InnerText ?? "";
                    if (!string.IsNullOrEmpty(nodeText))
                    {
                        opis += nodeText + Environment.NewLine;
                    }

                    tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Cdtr/PstlAdr/AdrLine[2]");
                    nodeText = tempNode?.InnerText ?? "";
                    if (!string.IsNullOrEmpty(nodeText))
                    {
                        opis += nodeText + Environment.NewLine;
                    }
                }

                // The account number is looked up in the order Othr/Id, then IBAN, then Other/Id.
                // The first one found is used even if it is empty, and an empty value is skipped.
                tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/CdtrAcct/Id/Othr/Id");
                if (tempNode == null)
                {
                    // IBAN is used only when Othr/Id is absent. When both exist, the Othr/Id value
                    // wins.
                    tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/CdtrAcct/Id/IBAN");
                }
                if (tempNode == null)
                {
                    tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/CdtrAcct/Id/Other/Id");
                }

                if (tempNode != null)
                {
                    nodeText = tempNode.InnerText;
                    if (!string.IsNullOrEmpty(nodeText))
                    {
                        // The account is stored only when non-empty. An empty account element
                        // leaves nrTransB empty, and the Dbtr block can then fill it.
                        nrTransB = nodeText;
                        opis += nrTransB + Environment.NewLine;
                    }
                }
            }

            // This block runs whenever a Dbtr element exists, regardless of what the creditor
            // block found.
            if (node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr") != null)
            {
                tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/Nm");
                if (tempNode == null)
                {
                    tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/Pty/Nm");
                }

                if (tempNode != null)
                {
                    nodeText = tempNode.InnerText;
                    if (!string.IsNullOrEmpty(nodeText))
                    {
                        string dbtrNazwa = System.Text.RegularExpressions.Regex.Replace(nodeText, @"\|{2,}", "|").Replace("|", Environment.NewLine).Trim();
                        // For example, with a creditor name of "A", a debtor name of "B" and kwota
                        // -12.50, odbiorca stays "A". With kwota 12.50 it becomes "B". A zero
                        // amount counts as a credit here, and an empty creditor name always lets
                        // the debtor fill it.
                        if (kwota >= 0 || string.IsNullOrEmpty(odbiorca))
                        {
                            odbiorca = dbtrNazwa;
                        }
                        // Unlike odbiorca, the description always gets the debtor name, so a debit
                        // entry lists both parties.
                        opis += dbtrNazwa + Environment.NewLine;
                    }
                }

                tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/PstlAdr");
                if (tempNode != null)
                {
                    // The debtor address follows the same rules as the creditor address: only
                    // AdrLine[1] and AdrLine[2], with empty lines skipped.
                    tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/PstlAdr/AdrLine[1]");
                    nodeText = tempNode?.InnerText ?? "";
                    if (!string.IsNullOrEmpty(nodeText))
                    {
                        opis += nodeText + Environment.NewLine;
                    }

                    tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/Dbtr/PstlAdr/AdrLine[2]");
                    nodeText = tempNode?.InnerText ?? "";
                    if (!string.IsNullOrEmpty(nodeText))
                    {
                        opis += nodeText + Environment.NewLine;
                    }
                }

                // The debtor account is looked up in the same order as the creditor account:
                // Othr/Id, then IBAN, then Other/Id.
                tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/DbtrAcct/Id/Othr/Id");
                if (tempNode == null)
                {
                    tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/DbtrAcct/Id/IBAN");
                }
                if (tempNode == null)
                {
                    tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RltdPties/DbtrAcct/Id/Other/Id");
                }

                if (tempNode != null)
                {
                    nodeText = tempNode.InnerText;
                    if (!string.IsNullOrEmpty(nodeText))
                    {
                        // This follows the same rule as the name. For example, a debit of -40.00
                        // with creditor account X and debtor account Y keeps X, while a credit of
                        // 40.00 takes Y. Y is still appended to the description in both cases.
                        if (kwota >= 0 || string.IsNullOrEmpty(nrTransB))
                        {
                            nrTransB = nodeText;
                        }
                        opis += nodeText + Environment.NewLine;
                    }
                }
            }

            tytul = "";
            // Only the first Ustrd element becomes the title. Any further unstructured remittance
            // lines are ignored.
            tempNode = node.SelectSingleNode("NtryDtls/TxDtls/RmtInf/Ustrd");
            if (tempNode != null)
            {
                nodeText = tempNode.InnerText;
                if (!string.IsNullOrEmpty(nodeText))
                {
                    // Only the title is trimmed here. The description keeps the trimmed form as
                    // well.
                    tytul = nodeText.Trim();
                    opis += tytul + Environment.NewLine;
                }
            }

            // Trim removes the trailing newline left by the last appended part. If nothing was
            // found the description is empty.
            opis = opis.Trim();
            // The arguments are, in order: reference ID, value date, booking date, signed amount,
            // balance, operation type, description, counterparty, title and account number.
            return new TransactionBase(transactionID, dataOperacji, dataKsiegowania, kwota, saldo, rawTypOperacji, opis, odbiorca, tytul, nrTransB);
        }

        /// <summary>
        /// Maps a bank-specific operation code to its label. Unknown codes, and some listed ones,
        /// give an empty string, which the caller treats as "not found" and falls back on. Codes
        /// mapped to "-" count as found and stop the fallback.
        /// </summary>
        public static string DecodeTypOperacjiKod(string kod)
        {
            // With an empty default, a code that matches no case gives "". A null kod also matches
            // no case and gives "".
            string s = "";
            // Matching is exact and case-sensitive. "jccc" or a code with surrounding spaces is
            // not found.
            switch (kod)
            {
                case "0094":
                    s = "obciążenie rachunku z tytułu opłat i prowizji";
                    break;
                case "0096":
                    s = "obciążenie rachunku z tytułu opłat i prowizji - odsetki za TOD/ACA";
                    break;
                case "0099":
                    s = "obciążenie rachunku w związku z przeksięgowaniem środków";
                    break;
                case "1TCD":
                    s = "Obciążenie rachunku bieżącego, transakcja FM na rachunku zablokowanym";
                    break;
                case "1TCG":
                    s = "Obciążenie rachunku bieżącego, transakcja FM";
                    break;
                case "2PCD":
                    s = "OBC.RACH.BIEŻ.PROW/OP-E2GEN ES (kopia MI09)";
                    break;
                case "2PCG":
                    s = "OBC.RACH.BIEŻ.PROW.I OP-E2GEN (kopia MI02)";
                    break;
                case "2TCC":
                    s = "RB-RB E2GEN";
                    break;
                case "2TCG":
                    s = "OBC.RACH.BIEŻ.PŁ.I BZ-E2GEN (kopia MI07)";
                    break;
                case "2TDD":
                    s = "przelew wewnętrzny z rachunku ze statusem zablokowany";
                    break;
                case "2TGC":
                    s = "UZNANIE RACH.BIEŻ. - E2GEN (kopia MI01)";
                    break;
                case "3TCC":
                    s = "-";
                    break;
                case "3TCG":
                    s = "-";
                    break;
                case "BCCC":
                    s = "CIB WEW.KLI.BSK.C-C Z PROW. WN";
                    break;
                case "BDCC":
                    s = "CIB DUŚ WEWN.BSK.Z PROWIZJĄ WN";
                    break;
                case "BECC":
                    s = "CIB DUŚ WEWN.KLI.BSK.C-C Z PR";
                    break;
                case "BFUS":
                    s = "CIB ZEWN.C-G URZĄD SKARBOWY";
                    break;
                case "BICC":
                    s = "CIB WEWN.BSK.C-C Z PROWIZJĄ WN";
                    break;
                case "BICG":
                    s = "CIB WEWN.BSK.C-G RACH.WIRTUALN";
                    break;
                case "BMCC":
                    s = "obciążenie rachunku - konlolidacja środków";
                    break;
                case "BNCC":
                    s = "obciązenie rachunku - konlolidacja środków";
                    break;
                case "BOCC":
                    s = "";
                    break;
                case "BOCG":
                    s = "CIB OBCY BANK Z PROWIZJĄ WN.";
                    break;
                case "BSCC":
                    s = "CIB - przelewy płacowe";
                    break;
                case "BUCG":
                    s = "CIB DUŚ OBCY BANK C-G Z PROWIZ";
                    break;
                case "BWPL":
                    s = "CIB - automat. Zasilenie r-ku płacowego z r-ku podst.";
                    break;
                case "BZUS":
                    s = "ZUS Z PROWIZJĄ WN";
                    break;
                case "BZUT":
                    s = "CIB-DUŚ ZUS Z PROWIZJĄ WN";
                    break;
                case "C011":
                    s = "UZNANIE TRAN DUE TO LOAN DISB";
                    break;
                case "CIBT":
                    s = "przelew środków na rachunek lokaty";
                    break;
                case "CKCG":
                    s = "CARDMAN WB.C-G DOK.S.BEZ PR.";
                    break;
                case "CMP8":
                    s = "uznanie rachunku - wpłata gotówkowa";
                    break;
                case "CP10":
                    s = "WYPŁATA RB 824";
                    break;
                case "CP12":
                    s = "WYPLATA RB Z PROW. 812";
                    break;
                case "CPCG":
                    s = "uznanie rachunku - wpłata gotówkowa";
                    break;
                case "CR08":
                    s = "Wpłata osoby trzeciej w walucie";
                    break;
                case "CR22":
                    s = "Wypłata gotówkowa z rachunku bieżącego (do autoryzacji) - SWE";
                    break;
                case "CR24":
                    s = "Wypłata gotówki elektroniczna AWIZOWANA SWE";
                    break;
                case "CR25":
                    s = "Wypłata gotówki elektroniczna AWIZOWANA + NOMINAŁY";
                    break;
                case "CRD8":
                    s = "Wpłata koperta- Kasa - Bankowy Dow. Wpłaty";
                    break;
                case "CRE8":
                    s = "Wpłata koperta - Skarbiec - Bankowy Dow. Wpłaty";
                    break;
                case "CRI8":
                    s = "Wpłata koperta- Kasa";
                    break;
                case "CRJ8":
                    s = "Wpłata koperta - Skarbiec";
                    break;
                case "CRL8":
                    s = "Wpłata inne opakowanie - Kasa";
                    break;
                case "CRP8":
                    s = "Wpłata osoby trzeciej w PLN z prowizją ZAUTOR. 811";
                    break;
                case "CRT8":
                    s = "WPŁ.Z.CC-SKARBIEC-ZAU< 50 TYS";
                    break;
                case "CRW8":
                    s = "uznanie rachunku - wpłata gotówkowa";
                    break;
                case "CRX8":
                    s = "WPŁATA RB FE AUTOR. 811";
                    break;
                case "DDCG":
                    s = "POLECENIE ZAPŁATY";
                    break;
                case "DOCC":
                    s = "Przelew, obciążenie rachunku bieżącego - uznanie konta Księgi Głównej";
                    break;
                case "DOCG":
                    s = "Przelew, obciążenie rachunku bieżącego - uznanie rachunku bieżącego";
                    break;
                case "GMCG":
                    s = "Obciążenie rachunku - prowizja od udzielonej gwarancji";
                    break;
                case "HPCC":
                    s = "obciążenie rachunku - przelew wewnątrz banku";
                    break;
                case "HPCG":
                    s = "obciążenie rachunku - przelew wewnątrz banku";
                    break;
                case "HPCT":
                    s = "Przelew aut. bez potw, nie doradca";
                    break;
                case "IWCT":
                    s = "IWA-ICBS przelew środków na lokatę KK";
                    break;
                case "JCCC":
                    s = "Przelew elektroniczny pomiędzy rachunkami bieżącymi tego samego klienta";
                    break;
                case "JCCS":
                    s = "Przelew elektroniczny pomiędzy rachunkiem bieżącym a rachunkiem oszczędnościowych";
                    break;
                case "JDCC":
                    s = "CMB - uruchomienie środków";
                    break;
                case "JDCG":
                    s = "DUŚ z rachunku bieżącego na SIP";
                    break;
                case "JDCS":
                    s = "DUŚ z rachunku bieżącego na rachunek oszczędnościowy";
                    break;
                case "JECC":
                    s = "DUŚ pomiędzy rachunkami bieżącymy (r-ki tego samego klienta)";
                    break;
                case "JECS":
                    s = "DUŚ pomiędzy rach,bieżącym a oszczędnościowym (r-ki tego samego klienta)";
                    break;
                case "JFUS":
                    s = "Przelew elektroniczny -obciążenie rachunku bieżącego i uznanie rachunku urzędu skarbowego";
                    break;
                case "JFUT":
                    s = "DUŚ z rachunku bieżącego na US";
                    break;
                case "JICC":
                    s = "Przelew elektroniczny - obciążenie rachunku bieżącego i uznanie dowolnego rachunku bieżącego w BSK";
                    break;
                case "JICG":
                    s = "Przelew elektroniczny - obciążenie rachunku bieżącego i uznanie rachunku wirtualnego";
                    break;
                case "JICS":
                    s = "Przelew elektroniczny - obciążenie rachunku bieżącego i uznanie rachunku oszczędnościowego";
                    break;
                case "JOCG":
                    s = "Przelew elektroniczny - obciążenie rachunku bieżącego i uznanie rachunku w obcym banku";
                    break;
                case "JRCG":
                    s = "Przelew MB, bez potw";
                    break;
                case "JSCC":
                    s = "CMB - przelewy płacowe z rachun.bieżącego na rachunek bieżący";
                    break;
                case "JSCG":
                    s = "CMB - przelewy płacowe z rachun.bieżącego na rachunek w obcym banku";
                    break;
                case "JSCS":
                    s = "CMB - przelewy płacowe z rachun.bieżącego na rachunek oszczędnościowy";
                    break;
                case "JUCG":
                    s = "DUŚ z rachunku bieżącego na rachunek w obcym banku";
                    break;
                case "JWCC":
                    s = "Przelew elektroniczny pomiędzy rachunkami bieżącymi tego samego klienta";
                    break;
                case "JWCG":
                    s = "Przelew elektroniczny z rachunku bieżącego na KG";
                    break;
                case "JWPL":
                    s = "CMB - automat. Zasilenie r-ku płacowego z r-ku podst.";
                    break;
                case "JZCC":
                    s = "Przelew eketroniczny pomiędzy rachunkami bieżącymi";
                    break;
                case "JZUS":
                    s = "Przelew elektroniczny z rachunku bieżącego na ZUS";
                    break;
                case "JZUT":
                    s = "DUŚ z rachunku bieżącego na ZUS";
                    break;
                case "KKCC":
                    s = "MPS WEWNBANK.C-C DOK.S.BEZ PR.";
                    break;
                case "KKCG":
                    s = "MPS WEWNBANK.C-G DOK.S.BEZ PR.";
                    break;
                // For example, a family code of "MD01" gives "-", which is not empty. The domain
                // code lookup and the raw fallback are then skipped, and the operation type is
                // "-".
                case "MD01":
                    s = "-";
                    break;
                case "MD02":
                    s = "-";
                    break;
                case "MD03":
                    s = "-";
                    break;
                // An empty label for a listed code behaves exactly like an unknown code: the
                // caller goes on to the next lookup step.
                case "MD09":
                    s = "";
                    break;
                case "MD61":
                    s = "Wypłata z bankomatu BSK (analogia do kodu MD01)";
                    break;
                case "MI17":
                    s = "OBC.RACH.BIEŻ.PŁ. I BZ - MIDAS";
                    break;
                case "ONCT":
                    s = "LOKATA AUTOMAT C-T, WEWN_BANK";
                    break;
                case "PFUS":
                    s = "CM PRZEL.ZEWN.URZĄD SKARBOWY";
                    break;
                case "POCG":
                    s = "CM OBCY BANK Z PROWIZJĄ WN";
                    break;
                case "PRCG":
                    s = "WEWNĄTRZBANKOWY C/G - PROWIZJA";
                    break;
                case "PWCC":
                    s = "CM WEWN. KL. Z PROWIZJĄ WN";
                    break;
                case "PWCS":
                    s = "CM WEWN. KL. Z PROWIZJĄ WN";
                    break;
                case "PXCG":
                    s = "WEWNBANK C-G - OPCJA PROWIZJA";
                    break;
                case "PZCC":
                    s = "CM ZEWN. BSK Z PROWIZJĄ WN";
                    break;
                case "PZUS":
                    s = "CM ZUS Z PROWIZJĄ WN";
                    break;
                case "RSCC":
                    s = "RACH SKONSOLID C-C, WEWNBANK.";
                    break;
                case "S950":
                    s = "uznanie rachunku bieżącego kwotą kapitału z lokaty";
                    break;
                case "S951":
                    s = "";
                    break;
                case "SICC":
                    s = "obciążenie rachunku - transakcja wewnąrz banku - techniczna";
                    break;
                case "TC20":
                    s = "TRANSFER - UZN. BIEŻĄCEGO";
                    break;
                case "TC63":
                    s = "Uznanie rachunku bieżącego - korekta odsetek debetowych (transakcja techniczna)";
                    break;
                case "TC66":
                    s = "PRZELEW UZNANIOWY RB 10";
                    break;
                case "TC74":
                    s = "KOREKTA UZN RACH.BIE.-KOD YWCC";
                    break;
                case "TC75":
                    s = "KOREKTA UZN RACH.BIE.-KOD YWGC";
                    break;
                case "WB07":
                    s = "Wypł zamk Kl(Zam na zas Kl ink";
                    break;
                case "WB08":
                    s = "";
                    break;
                case "WB09":
                    s = "Niedobór obcy - Klient WB09";
                    break;
                case "WB12":
                    s = "";
                    break;
                case "WDW2":
                    s = "";
                    break;
                case "WWDC":
                    s = "WPŁATA ZEWN.BEZPOŚREDNIA MKP";
                    break;
                case "WWSC":
                    s = "WPŁATA ZEWN.WRZUTNIA OUTSO.MKP";
                    break;
                case "XX02":
                    s = "UZNANIE MIDAS - KOD MI16";
                    break;
                case "XX10":
                    s = "LOK. AUTOM ODSETKI - LOK-RB";
                    break;
                case "XX11":
                    s = "UZN. LOK. AUT. - KOD ONTC";
                    break;
                case "XX12":
                    s = "UZN. KONSOLID WEWN - KOD RSCC";
                    break;
                case "XX14":
                    s = "uznanie rachunku - konlolidacja środków";
                    break;
                case "XX15":
                    s = "uznanie rachunku - konlolidacja środków";
                    break;
                case "XX16":
                    s = "uzn.cash-pool odsetki-kod bncc";
                    break;
                case "XX20":
                    s = "UZNANIE ELIXIR OTRZ.-KOD EXGC";
                    break;
                case "XX21":
                    s = "uznanie rachunku bieżącego - transakcja wewnąrz banku - techniczna";
                    break;
                case "XX22":
                    s = "KOREKTA UZN RACH.BIE.-KOD YWCC";
                    break;
                case "XX23":
                    s = "KOREKTA UZN RACH.BIE.-KOD YWGC";
                    break;
                case "XX24":
                    s = "EXPRESS ELIXIR-PRZYCHODZ. WDO1";
                    break;
                case "XX2D":
                    s = "PRZELEW WEWNĘTRZNY Z RACH. ZE STAT. 3";
                    break;
                case "XX2T":
                    s = "UZNANIE E2GEN - KOD 2TGC (kopia XX01)";
                    break;
                case "XX31":
                    s = "PZ - KOD DDGC";
                    break;
                case "XX43":
                    s = "Strona MA dla kodu transakcji WB05";
                    break;
                case "XX44":
                    s = "Strona MA dla kodu transakcji WB06";
                    break;
                case "XX46":
                    s = "Strona MA dla kodu transakcji WB08";
                    break;
                case "XX49":
                    s = "Strona MA dla kodu transakcji WB11";
                    break;
                case "XX50":
                    s = "Strona MA dla kodu transakcji WB12";
                    break;
                case "XX57":
                    s = "Strona MA dla kodu transakcji WB29";
                    break;
                case "XX62":
                    s = "WPŁATA GOT.DO WRZUTNI D+0";
                    break;
                case "XX63":
                    s = "WPŁATA GOT.DO WRZUTNI D+1";
                    break;
                case "YWCC":
                    s = "POD TRANSAKCJE INNE C-C";
                    break;
                case "YWCG":
                    s = "POD TRANSAKCJE INNE C-G";
                    break;
                case "YXCG":
                    s = "POD TRANSAKCJE INNE C-G";
                    break;
                case "YZCC":
                    s = "POD ZAMKN.RACH.- SALDO DOD.C-C";
                    break;
                case "ZEZT":
                    s = "księgowanie z rachunku klienta na rachunek techniczny - jeśli rachunek egzekutora w obcym banku";
                    break;
                case "ZKCC":
                    s = "WEW BAN C/C STAŁE ZLECENIE";
                    break;
                case "ZKCG":
                    s = "STALE ZLECENIE C-G";
                    break;
                case "TS41":
                    s = "Przelew stałe zlecenie";
                    break;
                case "BHCC":
                    s = "obciązenie rachunku C-C w CIB";
                    break;
                case "BLCC":
                    s = "obciązenie rachunku C-C inday EOD";
                    break;
                case "L4CC":
                    s = "powrót sald na początek dnia C-C";
                    break;
                case "L3CC":
                    s = "kompensacja sald c-c";
                    break;
                case "L5CC":
                    s = "przekierowanie odsetek z rachunku pomocniczego na podstawowy c-c";
                    break;
                case "L1CC":
                    s = "zerowanie zobowiązań wewnątrzfirmowych c-c";
                    break;
                case "L2CC":
                    s = "ksiegowanie odsetek wewnątrzfirmowych c-c";
                    break;
                case "RSCR":
                    s = "transakcja wew-bankowa przekierowana do manual release";
                    break;
                case "RSZZ":
                    s = "obciazenie rachunku ATS";
                    break;
                case "RSZ1":
                    s = "rach skons,storno przelewu zagr";
                    break;
                case "XX03":
                    s = "rach skons,storno przelewu zagr";
                    break;
                case "GGCG":
                    s = "obciazenie rachunku ATS";
                    break;
                case "TSCC":
                    s = "Przelew Transakcyjnego Systemu Rachunku Skonsolidowanego - wewnętrzny";
                    break;
                case "TSCG":
                    s = "Przelew Transakcyjnego Systemu Rachunku Skonsolidowanego - zewnętrzny";
                    break;
                case "T3CC":
                    s = "Przelew Transakcyjnego Systemu Rachunku Skonsolidowanego z przełamaniem statusu 3 rachunku - wewnętrzny";
                    break;
                case "T3CG":
                    s = "Przelew Transakcyjnego Systemu Rachunku Skonsolidowanego z przełamaniem statusu 3 rachunku - zewnętrzny";
                    break;
                case "TRCC":
                    s = "Przelew Transakcyjnego Systemu Rachunku Skonsolidowanego skierowany do release - wewnętrzny";
                    break;
                case "TRCG":
                    s = "Przelew Transakcyjnego Systemu Rachunku Skonsolidowanego skierowany do release - zewnętrzny";
                    break;
                case "XX18":
                    s = "Strona MA dla Transakcyjnego Systemu Rachunku Skonsolidowanego";
                    break;
                case "XX19":
                    s = "Strona MA kodu transakcji TRCG";
                    break;
                // The order of the cases does not affect the result, because each label is unique
                // and the switch jumps straight to its match.
                case "2TCD":
                    s = "OBC RACH BIEŻ- KSIEGOW.AKREDYTYWY Z NATYCHMIASTOWYM TERMINEM PŁATNOŚCI A'VISTA.";
                    break;
            }
            // The result is upper-cased and capped at 250 characters to fit the operation type
            // field.
            s = s.ToUpper();
            // No label in this table comes near 250 characters, so the cap only matters if longer
            // labels are added. Upper-casing also covers Polish letters, so "ą" becomes "Ą".
            return s.Length > 250 ? s.Substring(0,250):s;
        }
    }
}
