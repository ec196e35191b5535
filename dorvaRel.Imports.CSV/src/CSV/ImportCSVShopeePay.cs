/*
 * Imports ShopeePay statements, which can have lines before the column header. Both Prepare
 * overloads read and drop lines until they reach the one starting with the expected header text.
 * After that, each call to GetNextTransactionImplementation turns one comma-separated row into a
 * TransactionBase.
 */
using System;
using System.Text;
using ITransaction;
using dorvaRel.Base.Helpers;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVShopeePay : ImportCSVTransakcjeECommerceBase
    {

        public ImportCSVShopeePay() : base()
        {
            Separator = ",";
            Encoding = Encoding.UTF8;
            DecimalSeparator = ".";
            DateTimeFormat = "yyyy-MM-dd";
            NewestTransactionsOnTop = true;
        }


        public override string ImporterName => "ShopeePay";

        
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);

            //sprawdź nagłówki

            string line = "";
            // The loop stops after the header line has been read, at end of stream, or on null. If
            // the header is missing, the whole stream is used up and no rows follow.
            do
            {
                line = _sr.ReadLine();
            } while (line != null && (!line.StartsWith(@"Data,Odbiorca płatności/Płatnik,płatność,Opis,Status,Saldo") && !_sr.EndOfStream));
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);

            //sprawdź nagłówki
            string line = "";
            do
            {
                line = _sr.ReadLine();
            } while (line != null && (!line.StartsWith(@"Data,Odbiorca płatności/Płatnik,płatność,Opis,Status,Saldo") && !_sr.EndOfStream));
        }


        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {

            // A null or empty line ends the import. The Status column is read but does not filter
            // rows.
            string dataStr = GetNextLine(false);
            if (String.IsNullOrEmpty(dataStr))
                return null;

            string[] data = GetLineDataFromCSV(dataStr, Separator[0], "\"");

            // The Data column is cut to its first ten characters (yyyy-MM-dd) and used for both
            // dates.
            DateTime dtOperation = DateParse(data[0].Substring(0, 10));

            string recepient = data[1].Trim();
            decimal amount = DecimalParse(data[2]);

            string description = data[3].Trim();

            string status = data[4].Trim();

            decimal balance = DecimalParse(data[5]);
                        

            string additionalInfo = "";            
            additionalInfo += description;            
            additionalInfo = additionalInfo.Trim();

            // The id, type and counterparty arguments are empty. Saldo is passed as the fifth
            // argument, and the description is the only info text.
            return new TransactionBase(
                                       "",                                       
                                       dtOperation,
                                       dtOperation,
                                       amount,
                                       balance,                                       
                                       "", 
                                       additionalInfo,
                                       "",
                                       "",
                                       "");                               
        }    
            
    }
}
