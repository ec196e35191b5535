using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using dorvaRel.Base.Classes;
using IAccount;
using ITransaction;
using ITransaction.Extensions;
using Xunit;

namespace dorvaRel.Tests.Base
{
    public class TransactionBaseTests
    {
        static TransactionBase Make(string description, decimal amount = 10m) =>
            new TransactionBase("ref1", new DateTime(2024, 3, 15), new DateTime(2024, 3, 16), amount, 100m, "przelew", description);

        [Fact]
        public void Hash_IgnoresCaseAndUserFields_ButNotAmountOrAccount()
        {
            var a = Make("Opłata");
            var b = Make("OPŁATA");
            b.TransactionNote = "notatka"; b.TransactionGroupId = 3;
            Assert.Equal(TransactionBase.GetTransactionHash(1, a), TransactionBase.GetTransactionHash(1, b));
            Assert.NotEqual(TransactionBase.GetTransactionHash(1, a), TransactionBase.GetTransactionHash(2, a));
            Assert.NotEqual(TransactionBase.GetTransactionHash(1, a), TransactionBase.GetTransactionHash(1, Make("Opłata", 11m)));
        }

        [Fact]
        public void PartnerAndAccountAndDetails_DerivedFromDescription()
        {
            var nl = Environment.NewLine;
            var t = Make("Jan Kowalski" + nl + "12 1020 1026 0000 0102 0123 4567" + nl + "Faktura FV/1/2024");
            Assert.Equal("JAN KOWALSKI", t.TransactionPartnerNameVirtual);
            Assert.Equal("12102010260000010201234567", t.TransactionPartnerAccountNoVirtual);
            Assert.Equal("FAKTURA FV/1/2024", t.GetPaymentDetails());

            t.TransactionPartnerName = "Firma";
            Assert.Equal("Firma", t.TransactionPartnerNameVirtual);
        }

        [Fact]
        public void Iban_RecognisedWithSpaces_AndFoundInText()
        {
            Assert.True(Helper.IsIBANAccountNumber("DE44 5001 0517 5407 3249 31"));
            Assert.False(Helper.IsIBANAccountNumber("1234 5678"));
            Assert.Equal("", Helper.GetIBANAccountNumber("przelew na DE44500105175407324931"));
            Assert.Equal("DE44500105175407324931", Helper.GetIBANAccountNumber("nr DE44500105175407324931", substringMode: true));
        }

        [Fact]
        public void XmlString_HoldsCDataDescription()
        {
            var xml = TransactionBase.GetXMLString(Make("a < b"));
            Assert.Contains("<![CDATA[A < B]]>", xml);
            Assert.Contains("<transactionBookingDate>03/16/2024</transactionBookingDate>", xml);
        }
    }

    public class AccountTests
    {
        [Fact]
        public void FullName_AndVirtualAccountFromName()
        {
            var acc = new AccountBase(BankInstitutions.biUnknown, "123", "Main (12345678901234567890123456)");
            Assert.Equal("Main (12345678901234567890123456)(123)", acc.AccountFullName);
            Assert.Equal("12345678901234567890123456", acc.GetVirtualAccount());
            Assert.Equal("", new AccountBase(BankInstitutions.biUnknown, "", "Main (123)").GetVirtualAccount());
        }
    }

    public class XmlExportTests
    {
        public class Row { public string Name { get; set; } public decimal Amount { get; set; } }

        [Fact]
        public void ExportWithXslt_TransformsRows()
        {
            var xslt = Path.GetTempFileName();
            File.WriteAllText(xslt, @"<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>
<xsl:template match='/'><out><xsl:for-each select='//Row'><r><xsl:value-of select='Name'/></r></xsl:for-each></out></xsl:template></xsl:stylesheet>");
            var exporter = new XMLExporter { TransformingXslt = xslt };
            exporter.ExportToXml(typeof(List<Row>), new List<Row> { new Row { Name = "a", Amount = 1 }, new Row { Name = "b", Amount = 2 } });
            Assert.True(exporter.SaveToString(out var xml, withXSLTTransformation: true));
            Assert.Equal("<out><r>a</r><r>b</r></out>", xml.Replace("\t", "").Replace("\r", "").Replace("\n", ""));
            File.Delete(xslt);
        }

        [Fact]
        public void SaveToFile_KeepsPolishLettersInTheDeclaredEncoding()
        {
            var file = Path.GetTempFileName();
            var cp1250 = System.Text.Encoding.GetEncoding("windows-1250");
            var exporter = new XMLExporter { OmitXmlDeclaration = false, OutputEncoding = cp1250 };
            exporter.ExportToXml(typeof(List<Row>), new List<Row> { new Row { Name = "Zakład Łódź, ul. Źródlana 5" } });
            Assert.True(exporter.SaveToFile(file, withXSLTTransformation: false));
            var xml = File.ReadAllText(file, cp1250);
            File.Delete(file);
            Assert.Contains("encoding=\"windows-1250\"", xml);
            Assert.Contains("<Name>Zakład Łódź, ul. Źródlana 5</Name>", xml);
        }

        [Fact]
        public void InsertXml_WithDefaultPath_PutsFragmentAtTheEndsOfTheRoot()
        {
            var exporter = new XMLExporter();
            exporter.ExportToXml(typeof(List<Row>), new List<Row> { new Row { Name = "a" } });
            exporter.InsertXmlAfter("<Koniec/>");
            exporter.InsertXmlBefore("<Poczatek/>");
            var doc = new XmlDocument();
            doc.LoadXml(exporter.GetOuterXML());
            Assert.Equal("Poczatek", doc.DocumentElement.FirstChild.Name);
            Assert.Equal("Koniec", doc.DocumentElement.LastChild.Name);
        }

        [Fact]
        public void MissingXslt_Refused()
        {
            var exporter = new XMLExporter { TransformingXslt = "/nonexistent.xslt" };
            exporter.ExportToXml(typeof(List<Row>), new List<Row>());
            Assert.Throws<Exception>(() => exporter.SaveToString(out _, withXSLTTransformation: true));
        }

        [Fact]
        public void TransactionListExport_AccountAmountsInvariantLikeStatementBalances()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
            try
            {
                var doc = new XmlDocument();
                XMLTransactionListExporter.PrepareTransactionsData(doc, typeof(List<Row>), new List<Row> { new Row { Name = "x" } });
                XMLTransactionListExporter.PrepareAccountData(doc, 7, "Konto", "123", "PLN", 1234.56m, 99.5m, "");
                XMLTransactionListExporter.PrepareStatementData(doc, "WB", new DateTime(2024, 5, 1), new DateTime(2024, 5, 31), 1000.25m, 1234.56m);
                Assert.Equal("1234.56", doc.SelectSingleNode("//Account/AccountBalance").InnerText);
                Assert.Equal("99.5", doc.SelectSingleNode("//Account/AccountAvailableFunds").InnerText);
                Assert.Equal(doc.SelectSingleNode("//BankStatement/EndBalance").InnerText, doc.SelectSingleNode("//Account/AccountBalance").InnerText);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TransactionListExport_AccountAndDecimalFormat()
        {
            var doc = new XmlDocument();
            XMLTransactionListExporter.PrepareTransactionsData(doc, typeof(List<Row>), new List<Row> { new Row { Name = "x" } });
            XMLTransactionListExporter.SetDocumentRoot(doc, ",");
            XMLTransactionListExporter.PrepareAccountData(doc, 7, "Konto", "123", "PLN", 10.5m, 9m, "PL999");
            Assert.Equal("PL", doc.DocumentElement.GetAttribute("decimal-format-name"));
            Assert.Equal("PL999", doc.SelectSingleNode("//Account/AccountNumber").InnerText);
        }
    }
}
