using System;
using System.Collections.Generic;
using System.Text;
using dorvaRel.Imports;
using dorvaRel.Imports.Banks;
using Xunit;

namespace dorvaRel.Tests.Importers
{
    /// <summary>
    /// Bank CSV importers of 084: ING Belgium, Pekao, Santander, Volkswagen Bank, mBank.
    /// </summary>
    public class ImportersBanksBTests
    {
        public ImportersBanksBTests()
        {
            ImportersTests.InitExternalServicePoints();
        }


        [Fact]
        public void CSV_INGBelgia_AccountMarkerWithoutNameMarker_IsRead()
        {
            var list = ImportersTests.Import(new ImportCSVINGBankBelgia(), "h\r\n;;;;05/01/2023;06/01/2023;-10,50;;;Begunstigde rek. BE68539007547034\r\n");
            Assert.Equal("BE68539007547034", Assert.Single(list).TransactionDescription);
        }

        [Fact]
        public void CSV_PekaoBiznes_HeaderWithTrailingSpace_PicksItsLayout()
        {
            var list = ImportersTests.Import(new ImportCSVPekaoBiznes(), "Rachunek kontrahenta,Nazwa kontrahenta,Data księgowania,Kwota,Tytuł operacji,Sygnatura \r\nPL61109010140000071219812874,JAN KOWALSKI,2023-01-05,100,FV 1,S1\r\n");
            Assert.Equal(100m, Assert.Single(list).TransactionAmount);
        }

        [Fact]
        public void CSV_PKO_DataOperacjiIsTheOperationDate()
        {
            var list = ImportersTests.Import(new ImportCSVPKOiPKOBiznesNowyStarySerwis(),
                "\"Data operacji\",\"Data waluty\",\"Typ transakcji\",\"Opis transakcji\",\"Kwota\",\"Waluta\",\"Saldo po transakcji\"\r\n" +
                "\"2023-01-05\",\"2023-01-07\",\"Przelew\",\"Tytuł: FV 1\",\"-10.00\",\"PLN\",\"+90.00\"\r\n");
            Assert.Equal(new DateTime(2023, 1, 5), Assert.Single(list).TransactionOperationDate);
            Assert.Equal(new DateTime(2023, 1, 7), list[0].TransactionBookingDate);

            list = ImportersTests.Import(new ImportCSVPKOiPKOBiznesNowySerwis(),
                "Data operacji,Data waluty,Dane operacji,Typ operacji,Kwota,Waluta,Saldo po operacji,Waluta\r\n" +
                "2023-01-05,2023-01-07,Tytuł: FV 1,Przelew,-10.00,PLN,90.00,PLN\r\n");
            Assert.Equal(new DateTime(2023, 1, 5), Assert.Single(list).TransactionOperationDate);
            Assert.Equal(new DateTime(2023, 1, 7), list[0].TransactionBookingDate);

            list = ImportersTests.Import(new ImportCSVPKOBiznesNorbeVia(),
                "Data operacji,Data waluty,Typ transakcji,Opis transakcji,Kwota,Waluta,Saldo po transakcji\r\n" +
                "05/01/2023,07/01/2023,Przelew,Tytuł: FV 1,-10.00,PLN,90.00\r\n");
            Assert.Equal(new DateTime(2023, 1, 5), Assert.Single(list).TransactionOperationDate);
            Assert.Equal(new DateTime(2023, 1, 7), list[0].TransactionBookingDate);
        }

        [Fact]
        public void CSV_SantanderTab_EmptyBalanceColumn_IsZero()
        {
            var list = ImportersTests.Import(new ImportCSVSantanderBankTab(), "h\r\n05-01-2023\t06-01-2023\tJAN\tPL61109010140000071219812874\tFV 1\t-10,00\t\t\t\r\n");
            Assert.Equal(-10.00m, Assert.Single(list).TransactionAmount);
            Assert.Equal(0m, list[0].TransactionBalance);
        }

        [Fact]
        public void CSV_SantanderEWyciag_SkippedRowLast_EndsImport()
        {
            const string rows = "1|05-01-2023|06-01-2023|T|O2|O3|||Z||10,00||90,00|T\r\n2|05-01-2023|06-01-2023|T|O2|O3|||Z||10,00||90,00|N\r\n";
            Assert.Equal(-10.00m, Assert.Single(ImportersTests.Import(new ImportCSVSantanderBankeWyciagPipe(), "h\r\nh\r\n" + rows)).TransactionAmount);
            Assert.Single(ImportersTests.Import(new ImportCSVSantanderBankeWyciagTab(), "h\r\nh\r\n" + rows.Replace('|', '\t') + "\r\n"));
        }

        [Fact]
        public void CSV_VolkswagenBank_LastRowWithoutLineEnd_IsRead()
        {
            var list = ImportersTests.Import(new ImportCSVVolkswagenBank(), "\"Data operacji\";\"Data księgowania\";\"Rodzaj operacji\";\"Rachunek\";\"Opis\";\"Kwota\";\"Waluta\";\"Saldo po operacji\"\r\n2023.01.05;2023.01.06;\"Przelew\";\"\";\"FV 1\";-10,00;\"PLN\";90,00");
            Assert.Equal(-10.00m, Assert.Single(list).TransactionAmount);
        }

        [Fact]
        public void CSV_mBankCompanyNet_EnglishHeader_ReadsTransactionId()
        {
            const string header = "ERP transaction code;mBank transaction code;Account number;mBank CompanyNet customer name;Amount;Currency;Trade side;Accounting date;Value date;Contractor's account;Contractor;Transaction description;Full transaction description;Bank reference;Transaction ID;Applicants reference number;Country;Street;Number;Suite no.;Postal code;City;Department;Division;Building name;Floor;P.O. box;Quarter;County/Powiat;Province/Voivodeship\r\n";
            var list = ImportersTests.Import(new ImportCSVmBankCompanyNet(), header + ";;;;-10,00;PLN;;05/01/2023;05/01/2023;;JAN;FV 1;XX PRZELEW;BANKREF;TRID1" + new string(';', 15) + "\r\n");
            Assert.Equal("TRID1", Assert.Single(list).TransactionRefNumber);
        }

        [Fact]
        public void CSV_mBankZestawienie_HeaderWithoutTrailingSemicolon_KeepsDates()
        {
            var list = ImportersTests.Import(new ImportCSVmBankZestawienieOperacji(), "#Data operacji;#Data księgowania;#Opis operacji;#Tytuł;#Nadawca/Odbiorca;#Numer konta;#Kwota;#Saldo po operacji\r\n2023-01-05;2023-01-07;PRZELEW;FV 1;JAN;'123';-10,00;90,00;\r\n");
            Assert.Equal(new DateTime(2023, 1, 5), Assert.Single(list).TransactionOperationDate);
        }
    }
}
