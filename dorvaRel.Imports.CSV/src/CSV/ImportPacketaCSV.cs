using ITransaction;
using System;

namespace dorvaRel.Imports.CSV
{
	/// <summary>
	/// Packeta COD settlements. There is one fixed header; the amount is taken from the
	/// local-currency column.
	/// </summary>
	public class ImportPacketaCSV : ImportCSVPobraniaKurierskieBase
	{
        private const string HEADER = "Twój sklep internetowy;Data wprowadzenia;Data nadania;Odbiór lub zwrot;Twój numer zamówienia;Imię;Nazwisko;Kod kreskowy;Fakturowane usługi;VAT %;Usługi z VAT;Waluta fakturowanych usług;Wybrana przesyłka pobraniowa;Waluta przesyłki pobraniowej;SS;Notatka;Status;Waga;Podstawowa cena;Płatność przy odbiorze;Ubezpieczenie;Opłata paliwowa;Opłata za przejazd;Płatność kartą;Poza depo;Opłata za zwrot;Inne;Wartość przesyłki pobraniowej w walucie lokalnej;Waluta przesyłki pobraniowej;Kraj docelowy;Przewoźnik;Uživatelská poznámka;Trasovací číslo ext. dopravce";

        public ImportPacketaCSV()
        {
            Separator = ";";
            DateTimeFormat = "dd.MM.yyyy";
            DecimalSeparator = ",";
            NewestTransactionsOnTop = false;
        }

        public override string ImporterName => "Packeta";

        public override string TemplateDescription => "Packeta - CSV";

        public override void Prepare(string content, System.Text.Encoding enc)
		{
            base.Prepare(content, enc);

            // The first line must be the header. Each Prepare overload checks it before any data
            // row is read.
            string header = _sr.ReadLine();
            ValidateHeaders(new string[] { HEADER }, header);
        }

		public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            string header = _sr.ReadLine();
            ValidateHeaders(new string[] { HEADER }, header);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            var line = GetNextLine();

            if (line == null)
                return null;

            var data = GetLineDataFromCSV(line, Separator[0]);
            /*
Index Kolumna
0	Twój sklep internetowy
1	Data wprowadzenia
2	Data nadania
3	Odbiór lub zwrot
4	Twój numer zamówienia
5	Imię
6	Nazwisko
7	Kod kreskowy
8	Fakturowane usługi
9	VAT %
10	Usługi z VAT
11	Waluta fakturowanych usług
12	Wybrana przesyłka pobraniowa
13	Waluta przesyłki pobraniowej
14	SS
15	Notatka
16	Status
17	Waga
18	Podstawowa cena
19	Płatność przy odbiorze
20	Ubezpieczenie
21	Opłata paliwowa
22	Opłata za przejazd
23	Płatność kartą
24	Poza depo
25	Opłata za zwrot
26	Inne
27	Wartość przesyłki pobraniowej w walucie lokalnej
28	Waluta przesyłki pobraniowej
29	Kraj docelowy
30	Przewoźnik
31	Uživatelská poznámka
32	Trasovací číslo ext. dopravce
           */

            DateParse(data[1]);
            // data[1] is parsed only as a check, so a row with a bad date fails here.
            var dateOrder = DateParse(data[2]);
            var dateTransaction = DateParse(data[3]);
            var orderNo = data[4].Trim();
            var payer = (data[5].Trim() + " " + data[6].Trim()).Trim();
            // The prefix is always added, so payerRef is never empty even when the order number is
            // blank.
            var payerRef = ("NR ZAM: " + orderNo).Trim();
            var description = "";
            if (!string.IsNullOrEmpty(payer)) description += Environment.NewLine + payer;
            if (!string.IsNullOrEmpty(payerRef)) description += Environment.NewLine + payerRef;
            
            description = description.Trim();

            // Column 27 is the COD value in local currency. Column 12 holds the same value in the
            // parcel's own currency.
            decimal amount = DecimalParse(data[27]);

            return new TransactionBase(
                "", dateOrder, dateTransaction, amount, 0.0m, "",  
                description, payer, payerRef, "");
        }
    }
}
