using System;
using System.Collections.Generic;
using System.Text;
using dorvaRel.Imports;
using dorvaRel.Imports.CSV;
using Xunit;

namespace dorvaRel.Tests.Importers
{
    /// <summary>
    /// Internet payment CSV importers of 084 (PayU, Paymentwall, Przelewy24, Revolut Business, TPay).
    /// </summary>
    public class ImportersCsvBTests
    {
        public ImportersCsvBTests()
        {
            ImportersTests.InitExternalServicePoints();
        }


        [Fact]
        public void PayU_HeaderWithTrailingSeparator_KeepsItsLayout()
        {
            var payu = ImportersTests.Import(new ImportCSVPayUBiz(),
                "Typ operacji;Data;Czas;Trans ID;Kwota;Order ID;Opis;Typ płatności;Miasto;Kod;Telefon;E-mail;Adres;Imię i nazwisko;Prowizja;Płatność podzielona;Publiczny identyfikator wypłaty;Zewnętrzny identyfikator wypłaty;Kwota operacji;Waluta operacji;\r\n" +
                "Wpłata;05-01-2023;10:00:00;TR1;100.00;ORD1;Zamówienie;Karta;Kraków;30-001;500;jan@example.pl;Polna 1;Jan Kowalski;-1.50;NIE;;;100.00;PLN\r\n");
            Assert.Single(payu);
            Assert.Equal("TR1", payu[0].TransactionRefNumber);
            Assert.Equal(100.00m, payu[0].TransactionAmount);

            var marketplace = ImportersTests.Import(new ImportCSVPayUBizMarketplace(),
                "Czas,\"Kwota\",\"Prowizja\",Typ operacji,\"Nazwa operacji\",Status,\"Kupujący\",ID płatności,ID Zamówień,\r\n" +
                "2023-01-05 10:00:00,\"100,00\",\"-1,50\",Wpłata,\"Płatność\",COMPLETED,\"Jan Kowalski\",PAY1,ORD1\r\n");
            Assert.Single(marketplace);
            Assert.Equal("PAY1", marketplace[0].TransactionRefNumber);
            Assert.Equal(100.00m, marketplace[0].TransactionAmount);

            // The fifteen-column layout identifies each payment by its Order ID.
            var marketplace15 = ImportersTests.Import(new ImportCSVPayUBizMarketplace(),
                "Description,Type,Operation Request Date,Operation Request Time,Operation Ending Date,Operation Ending Time,Status,Amount,Fee Amount,Currency Code,Order ID,Ext Order ID,Buyer name,Buyer Ext Customer ID,Buyer Email\r\n" +
                "Zamówienie,PAYMENT,2023-01-05,10:00:00,2023-01-06,11:00:00,COMPLETED,\"100,00\",\"-1,50\",PLN,ORDER15,EXT15,Jan Kowalski,C1,jan@example.pl\r\n");
            Assert.Equal("ORDER15", Assert.Single(marketplace15).TransactionRefNumber);
        }

        [Fact]
        public void PaymentwallAndPrzelewy24_DatesComeFromTheirDateColumns()
        {
            var paymentwall = ImportersTests.Import(new ImportCSVPaymentwall(),
                "\"id\",\"date\",\"type\",\"order_id\",\"description\",\"currency\",\"amount\",\"stream\",\"merchant_country\",\"customer_country\",\"affiliate_fee\",\"has_errors\",\"processed_by\",\"issuer_name\"\r\n" +
                "\"T1\",\"01/05/2023 10:00:00\",\"payment\",\"ORD-77\",\"Item\",\"USD\",\"10.00\",\"\",\"PL\",\"PL\",\"0\",\"0\",\"\",\"Bank\"\r\n");
            Assert.Equal(new DateTime(2023, 1, 5), paymentwall[0].TransactionOperationDate);
            Assert.StartsWith("ORD-77", paymentwall[0].TransactionDescription);

            var p24 = ImportersTests.Import(new ImportCSVPrzelewy24Wplaty2(),
                "Sprzedawca,\"ID transakcji\",Przyjęcie,Wpłata,Kwota,Waluta,Opis,\"Metoda płatności\",Status,Zwroty,\"ID sesji\",\"Numer wypłaty\"\r\n" +
                "Sklep,\"123\",2023-01-05 10:00:00,2023-01-07 12:00:00,1250,PLN,Opis,\"BLIK\",Zapłacono,0,\"S1\",\"W1\"\r\n");
            Assert.Equal(new DateTime(2023, 1, 5), p24[0].TransactionOperationDate);
            Assert.Equal(new DateTime(2023, 1, 7), p24[0].TransactionBookingDate);
        }

        [Fact]
        public void Przelewy24Refunds_IdsComeFromPaymentAndSessionColumns()
        {
            var list = ImportersTests.Import(new ImportCSVPrzelewy24Zwroty(),
                "Zwroty\r\n\r\n\r\nLP\tDATA TRANSAKCJI\tTYTUŁEM\tKWOTA BRUTTO\tKWOTA PROWIZJI\tID PŁATNOŚCI - P24\tSESJA/ ID ZAMÓWIENIA\tNUMER REFERENCYJNY - P24\tKANAL ATRYBUTOWANIA\tOPIS PRODUKTU\tKLIENT\t\r\n" +
                "1\t2023-01-05 10:00:00\tJan Kowalski\t1250\t30\t123456789\tORD-1\tREF9\tWWW\tOpis\tKlient\t\r\n");
            Assert.Equal(-12.50m, list[0].TransactionAmount);
            Assert.Equal("123456789", list[0].TransactionPartnerName);
            Assert.Equal("ORD-1", list[0].TransactionPaymentDetails);
        }

        [Fact]
        public void RevolutBusiness_ImportsCompletedRowsOnly()
        {
            const string row25 = "2023-01-0{0},2023-01-0{0},id{0},CARD_PAYMENT,{1},Card Payment to Shop,,,,,PLN,-10.00,PLN,-10.00,,0.00,PLN,990.00,Main,,,,,5411,\r\n";
            var list = ImportersTests.Import(new ImportCSVRevolutBusiness(),
                "Date started (UTC),Date completed (UTC),ID,Type,State,Description,Reference,Payer,Card number,Card label,Orig currency,Orig amount,Payment currency,Amount,Exchange rate,Fee,Fee currency,Balance,Account,Beneficiary account number,Beneficiary sort code or routing number,Beneficiary IBAN,Beneficiary BIC,MCC,Related transaction id\r\n" +
                string.Format(row25, 5, "COMPLETED") + string.Format(row25, 6, "DECLINED"));
            Assert.Equal(new[] { "ID5" }, list.ConvertAll(t => t.TransactionRefNumber));

            const string row30 = "2023-01-0{0},2023-01-0{0},2023-01-0{0},2023-01-0{0},id{0},CARD_PAYMENT,{1},Card Payment to Shop,,,,,,PLN,-10.00,PLN,-10.00,-10.00,,0.00,PLN,990.00,Main,,,,,5411,,\r\n";
            list = ImportersTests.Import(new ImportCSVRevolutBusiness(),
                "Date started (UTC),Date completed (UTC),Date started (Europe/Warsaw),Date completed (Europe/Warsaw),ID,Type,State,Description,Reference,Payer,Card number,Card label,Card state,Orig currency,Orig amount,Payment currency,Amount,Total amount,Exchange rate,Fee,Fee currency,Balance,Account,Beneficiary account number,Beneficiary sort code or routing number,Beneficiary IBAN,Beneficiary BIC,MCC,Related transaction id,Spend program\r\n" +
                string.Format(row30, 6, "PENDING") + string.Format(row30, 5, "COMPLETED"));
            Assert.Equal(new[] { "ID5" }, list.ConvertAll(t => t.TransactionRefNumber));
        }

        [Fact]
        public void RevolutBusiness_NettoDeductsTheFee_ProwizjeImportsTheFee()
        {
            const string content = "Date started (UTC),Date completed (UTC),ID,Type,State,Description,Reference,Payer,Card number,Card label,Orig currency,Orig amount,Payment currency,Amount,Exchange rate,Fee,Fee currency,Balance,Account,Beneficiary account number,Beneficiary sort code or routing number,Beneficiary IBAN,Beneficiary BIC,MCC,Related transaction id\r\n" +
                "2023-01-05,2023-01-05,id5,TRANSFER,COMPLETED,Payment from Jan,,Jan,,,PLN,100.00,PLN,100.00,,2.00,PLN,1098.00,Main,,,,,,\r\n";
            var netto = Assert.Single(ImportersTests.Import(new ImportCSVRevolutBusiness(), content, "-netto"));
            Assert.Equal(98.00m, netto.TransactionAmount);
            Assert.Equal(1098.00m, netto.TransactionBalance);
            Assert.Equal(-2.00m, Assert.Single(ImportersTests.Import(new ImportCSVRevolutBusiness(), content, "-prowizje")).TransactionAmount);
        }

        [Fact]
        public void TPay_RowOfThirteenCellsIsImported()
        {
            var list = ImportersTests.Import(new ImportCSVTPay(),
                "Raport\r\n\r\nLp;ID;Tytuł\r\n" +
                "1;TR-1;ORD1;100,00;;;;;;Jan Kowalski;2023-01-05 10:00:00;;Zamówienie 1\r\n");
            Assert.Single(list);
            Assert.Equal(100.00m, list[0].TransactionAmount);
            Assert.Equal(new DateTime(2023, 1, 5), list[0].TransactionOperationDate);
        }
    }
}
