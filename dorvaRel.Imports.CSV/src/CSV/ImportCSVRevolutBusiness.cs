/*
 * Turns Revolut business CSV exports into transactions. The first line must be one of twelve known
 * header layouts. Prepare loads the input through the base class, and PrepareCheck then stores
 * that line in _header and hands it, with the list of layouts, to ValidateHeaders. On every call,
 * GetNextTransactionImplementation picks one of four row readers by exact header match, so Prepare
 * must run first. Each reader skips blank lines and rows in a currency other than AccountCurrency,
 * and also rows not COMPLETED where the layout has a State column. It then maps columns by fixed
 * index and returns null at end of input.
 */
using ITransaction;
using System.Text;
using System.Linq;
using System;

namespace dorvaRel.Imports.CSV
{
    public class ImportCSVRevolutBusiness : ImportCSVPlatnosciInternetoweBase
    {
        /// <summary>
        /// Headers are matched with ordinal string equality, so any change in a column name, its
        /// order or its spacing stops a layout from matching. The COLnn suffix is the column count:
        /// this layout has 19.
        /// </summary>
        private const string HEADER_WITH_ID_2_DATES_COL19 = @"Date started (UTC),Date completed (UTC),ID,Type,Description,Reference,Payer,Card number,Orig currency,Orig amount,Payment currency,Amount,Fee,Balance,Account,Beneficiary account number,Beneficiary sort code or routing number,Beneficiary IBAN,Beneficiary BIC";
        private const string HEADER_WITH_ID_2_DATES_COL20 = @"Date started (UTC),Date completed (UTC),ID,Type,Description,Reference,Payer,Card number,Orig currency,Orig amount,Payment currency,Amount,Exchange rate,Fee,Balance,Account,Beneficiary account number,Beneficiary sort code or routing number,Beneficiary IBAN,Beneficiary BIC";
        private const string HEADER_WITH_ID_2_DATES_COL21 = @"Date started (UTC),Date completed (UTC),ID,Type,Description,Reference,Payer,Card number,Orig currency,Orig amount,Payment currency,Amount,Exchange rate,Fee,Fee currency,Balance,Account,Beneficiary account number,Beneficiary sort code or routing number,Beneficiary IBAN,Beneficiary BIC";
        private const string HEADER_WITH_ID_2_DATES_COL25 = @"Date started (UTC),Date completed (UTC),ID,Type,State,Description,Reference,Payer,Card number,Card label,Orig currency,Orig amount,Payment currency,Amount,Exchange rate,Fee,Fee currency,Balance,Account,Beneficiary account number,Beneficiary sort code or routing number,Beneficiary IBAN,Beneficiary BIC,MCC,Related transaction id";
        private const string HEADER_WITH_ID_2_DATES_COL28 = @"Date started (UTC),Date completed (UTC),ID,Type,State,Description,Reference,Payer,Card number,Card label,Card state,Orig currency,Orig amount,Payment currency,Amount,Total amount,Exchange rate,Fee,Fee currency,Balance,Account,Beneficiary account number,Beneficiary sort code or routing number,Beneficiary IBAN,Beneficiary BIC,MCC,Related transaction id,Spend program";
        private const string HEADER_WITH_ID_2_DATES_COL29 = @"Date started (UTC),Date completed (UTC),ID,Type,State,Description,Reference,Payer,Card number,Card label,Card state,Orig currency,Orig amount,Payment currency,Amount,Total amount,Exchange rate,Fee,Fee currency,Balance,Account,Beneficiary account number,Beneficiary sort code or routing number,Beneficiary IBAN,Beneficiary BIC,MCC,Related transaction id,Spend program,Card references";
        private const string HEADER_WITH_ID_2_DATES_COL33 = @"Date started (UTC),Date completed (UTC),ID,Type,State,Description,Reference,Payer,Card number,Card label,Card state,Orig currency,Orig amount,Payment currency,Amount,Total amount,Exchange rate,Fee,Fee currency,Balance,Account,International account number,Beneficiary account number,Beneficiary sort code or routing number,Beneficiary IBAN,Beneficiary BIC,Beneficiary name,MCC,Related transaction id,Spend program,Sender account,Sender name,Card references";
        /// <summary>
        /// The only layout with separate date and time columns and no ID. State is at index 4 and
        /// there are 22 columns.
        /// </summary>
        private const string HEADER_WITH_STATE_4_DATES = @"Date started,Time started,Date completed,Time completed,State,Type,Description,Reference,Payer,Card name,Card number,Orig currency,Orig amount,Payment currency,Amount,Fee,Balance,Account,Beneficiary account number,Beneficiary sort code or routing number,Beneficiary IBAN,Beneficiary BIC";
        private const string HEADER_WITH_ID_4_DATES_COL21 = @"Date started (UTC),Date completed (UTC),Date started (Europe/Warsaw),Date completed (Europe/Warsaw),ID,Type,Description,Reference,Payer,Card number,Orig currency,Orig amount,Payment currency,Amount,Fee,Balance,Account,Beneficiary account number,Beneficiary sort code or routing number,Beneficiary IBAN,Beneficiary BIC";
        private const string HEADER_WITH_ID_4_DATES_COL22 = @"Date started (UTC),Date completed (UTC),Date started (Europe/Warsaw),Date completed (Europe/Warsaw),ID,Type,Description,Reference,Payer,Card number,Orig currency,Orig amount,Payment currency,Amount,Exchange rate,Fee,Balance,Account,Beneficiary account number,Beneficiary sort code or routing number,Beneficiary IBAN,Beneficiary BIC";
        private const string HEADER_WITH_ID_4_DATES_COL30 = @"Date started (UTC),Date completed (UTC),Date started (Europe/Warsaw),Date completed (Europe/Warsaw),ID,Type,State,Description,Reference,Payer,Card number,Card label,Card state,Orig currency,Orig amount,Payment currency,Amount,Total amount,Exchange rate,Fee,Fee currency,Balance,Account,Beneficiary account number,Beneficiary sort code or routing number,Beneficiary IBAN,Beneficiary BIC,MCC,Related transaction id,Spend program";
        private const string HEADER_WITH_ID_4_DATES_COL35 = @"Date started (UTC),Date completed (UTC),Date started (Europe/Warsaw),Date completed (Europe/Warsaw),ID,Type,State,Description,Reference,Payer,Card number,Card label,Card state,Orig currency,Orig amount,Payment currency,Amount,Total amount,Exchange rate,Fee,Fee currency,Balance,Account,International account number,Beneficiary account number,Beneficiary sort code or routing number,Beneficiary IBAN,Beneficiary BIC,Beneficiary name,MCC,Related transaction id,Spend program,Sender account,Sender name,Card references";

        /// <summary>
        /// Incremented by every reader for each line read, skipped ones included.
        /// </summary>
        int _LineNo = 0;
        /// <summary>
        /// Stays empty until Prepare runs. An empty or unknown header makes
        /// GetNextTransactionImplementation return null.
        /// </summary>
        string _header = "";

        public ImportCSVRevolutBusiness() : base()
        {
            this.Separator = ",";
            DecimalSeparator = ".";
            this.Encoding = System.Text.Encoding.UTF8;
            this.DateTimeFormat = "yyyy-MM-dd";
            NewestTransactionsOnTop = true;
            // The help text for the -Brutto, -Netto and -Prowizje parameters is placed before the
            // Info text from the base class.
            Info = "Parametry importu:\r\n-Brutto - import operacji w kwocie brutto (bez potrąceń)\r\n-Netto - import operacji w kwocie netto (po odjęciu prowizji)\r\n-Prowizje - import prowizji\r\n" +
                Environment.NewLine +
                Info;
        }

        public override string ImporterName
        {
            get { return "Revolut - firmowe"; }
        }

        public override string TemplateDescription
        {
            get
            {
                return "Płatności status COMPLETED";
            }
        }

        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            PrepareCheck();
        }

        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            PrepareCheck();
        }

        private void PrepareCheck()
        {
            // The header is the first line of the input. ReadLine returns null on empty input, and
            // null matches no layout in the dispatch below.
            _header = _sr.ReadLine();
            ValidateHeaders(new string[]
            {
                  HEADER_WITH_STATE_4_DATES, 
                  HEADER_WITH_ID_2_DATES_COL19,
                  HEADER_WITH_ID_2_DATES_COL20, 
                  HEADER_WITH_ID_2_DATES_COL21,
                  HEADER_WITH_ID_2_DATES_COL25,
                  HEADER_WITH_ID_2_DATES_COL28,
                  HEADER_WITH_ID_2_DATES_COL29,
                  HEADER_WITH_ID_2_DATES_COL33,
                  HEADER_WITH_ID_4_DATES_COL21,
                  HEADER_WITH_ID_4_DATES_COL22,
                  HEADER_WITH_ID_4_DATES_COL30,
                  HEADER_WITH_ID_4_DATES_COL35
            }, _header);
        }

        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            // Dispatch depends on the whole header string and not on the row length. Rows are then
            // read by the reader chosen for that header.
            if (_header == HEADER_WITH_STATE_4_DATES)
                return GetNextTransactionImplementation_HEADER_WITH_STATE();
            else if (_header == HEADER_WITH_ID_2_DATES_COL19
                || _header == HEADER_WITH_ID_2_DATES_COL20
                || _header == HEADER_WITH_ID_2_DATES_COL21
                || _header == HEADER_WITH_ID_2_DATES_COL25
                || _header == HEADER_WITH_ID_2_DATES_COL28
                || _header == HEADER_WITH_ID_2_DATES_COL29
                || _header == HEADER_WITH_ID_2_DATES_COL33)
                return GetNextTransactionImplementation_HEADER_WITH_ID_2_DATES();
            else if (_header == HEADER_WITH_ID_4_DATES_COL21
                 || _header == HEADER_WITH_ID_4_DATES_COL22)
                return GetNextTransactionImplementation_HEADER_WITH_ID_4_DATES();
            else if (_header == HEADER_WITH_ID_4_DATES_COL30
                  || _header == HEADER_WITH_ID_4_DATES_COL35)
                return GetNextTransactionImplementation_HEADER_WITH_ID_4_DATES_COL30_COL35();

            // A header that matches no layout ends the import at once.
            return null;
        }

        /// <summary>
        /// Reader for the 22-column layout with separate date and time columns. The time columns 1
        /// and 3 are never combined with the dates.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_WITH_STATE()
        {
            //    Date started,
            //    Time started,
            //    Date completed,
            //    Time completed,
            //    State,
            //    Type,
            //    Description,
            //    Reference,
            //    Payer,
            //    Card name,
            //    Card number,
            //    Orig currency,
            //    Orig amount,
            //    Payment currency,
            //    Amount,
            //    Fee,
            //    Balance,
            //    Account,
            //    Beneficiary account number,
            //    Beneficiary sort code or routing number,
            //    Beneficiary IBAN,
            //    Beneficiary BIC"

            string state = "";
            string currency = "";
            string[] elements = null;
            do
            {
                string line = GetNextLine(false);
                _LineNo++;
                if (line == null)
                    return null;
                if (line == "")
                    continue;
                elements = GetLineDataFromCSV(line, Separator[0], "\"");
                // State is column 4 and currency is the Payment currency column 13. Only COMPLETED
                // rows in AccountCurrency leave the loop.
                state = elements[4].ToUpper();
                currency = elements[13].ToUpper();
            } while (state != "COMPLETED" || AccountCurrency != currency);

            DateTime dtStarted = DateParse(elements[0]);
            DateTime dtCompleted = DateParse(elements[2]);
            string P24 = elements[5];
            string nadawca = elements[7];
            // By the header, index 14 is Amount, 15 is Fee and 16 is Balance, and they are read in
            // that order into amount_local, amount and fee.
            Decimal amount_local = DecimalParse(elements[14]);
            Decimal amount = DecimalParse(elements[15]);
            Decimal fee = DecimalParse(elements[16]);

            // Index 20 is the Beneficiary IBAN column. It is trimmed and passed as the last
            // constructor argument.
            string orderId = elements[20].Trim();
            string title = elements[6];
            string POB = "";
            // For these three types, known prefixes are stripped from the description, so "Card
            // Payment to Shop" leaves "Shop". For other types POB stays empty.
            if (P24 == "CARD_PAYMENT" || P24 == "TRANSFER" || P24 == "TOPUP")
            {
                POB = title;
                POB = POB.Replace("Płatność kartą dla ", "");
                POB = POB.Replace("Card Payment to ", "");
                POB = POB.Replace("Transfer to ", "");
                POB = POB.Replace("Payment from ", "");
                if (POB.StartsWith("To "))
                    POB = POB.Substring("To ".Length - 1);
            }

            // Reference is used as the payer, or Description when Reference is empty.
            string beneficiaryPayer = nadawca;
            if (string.IsNullOrEmpty(beneficiaryPayer))
                beneficiaryPayer = title;

            // The non-empty parts go on separate lines in the order POB, IBAN, description,
            // reference, then "amount_local|amount". Trim removes the leading newline when POB is
            // empty.
            string title2 = "";
            if (!string.IsNullOrEmpty(POB))
            {
                title2 += POB;
            }
            if (!string.IsNullOrEmpty(orderId))
                title2 += Environment.NewLine + orderId;
            if (!string.IsNullOrEmpty(title))
                title2 += Environment.NewLine + title;
            if (!string.IsNullOrEmpty(nadawca))
                title2 += Environment.NewLine + nadawca;

            title2 += Environment.NewLine + amount_local + "|" + amount;
            title2 = title2.Trim();


            return new TransactionBase("", dtStarted, dtCompleted, amount_local, fee, P24, title2, POB, beneficiaryPayer, orderId);
        }


        /// <summary>
        /// Reader for the seven layouts that have an ID and two UTC dates (19, 20, 21, 25, 28, 29
        /// or 33 columns). Column positions are chosen by the row's element count, not by the
        /// header.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_WITH_ID_2_DATES()
        {
            //Date started (UTC),
            //Date completed (UTC),
            //ID,
            //Type,
            //0Description,
            //0Reference,
            //0Payer,
            //0Card number,
            //0Orig currency,
            //0Orig amount,
            //10Payment currency,
            //11Amount,
            //12Fee,
            //Balance,
            //Account,
            //Beneficiary account number,
            //Beneficiary sort code or routing number,
            //Beneficiary IBAN,
            //BIC

            string[] elements = null;
            string state = "";
            string currency = "";
            do
            {
                string line = GetNextLine(false);
                _LineNo++;
                if (line == null)
                    return null;
                if (line == "")
                    continue;
                elements = GetLineDataFromCSV(line, Separator[0], "\"");
                // Rows with a State column shift currency to the right: 25 columns use column 12,
                // and 28, 29 or 33 columns use column 13. Layouts of 19 to 21 columns use column
                // 10. Rows with a State column (index 4) must be COMPLETED.
                if (elements.Length == 25)
                    currency = elements[12].ToUpper();
                else if (elements.Length == 28 || elements.Length == 29)
                    currency = elements[13].ToUpper();
                else if (elements.Length == 33)
                    currency = elements[13].ToUpper();
                else
                    currency = elements[10].ToUpper();
                // Layouts under 25 columns have no State column, so their rows count as COMPLETED
                // and are filtered by currency alone.
                state = elements.Length >= 25 ? elements[4].ToUpper() : "COMPLETED";
            } while (state != "COMPLETED" || AccountCurrency != currency);

            // Dates come from the UTC Date started and Date completed columns.
            DateTime dtStarted = DateParse(elements[0]);
            DateTime dtCompleted = DateParse(elements[1]);
            string id = elements[2];
            string P24 = elements[3];
            // These indices (Description 4, Reference 5, Payer 6) fit the 19 to 21 column layouts.
            // Layouts with State overwrite them below.
            string title = elements[4];
            string nadawca = elements[5];
            string number = elements[6];
            Decimal amount_local = 0.0M;
            Decimal amount = 0.0M;
            Decimal fee = 0.0M;
            string adres = "";
            string nrkonta = "";
            // With 19 columns, Amount is 11, Fee 12, Balance 13 and Beneficiary IBAN 17.
            if (elements.Length == 19)
            {
                amount_local = DecimalParse(elements[11]);
                amount = DecimalParse(elements[12]);
                fee = DecimalParse(elements[13]);
                adres = elements[17].Trim();
            }
            else if (elements.Length == 20)
            {
                // The Exchange rate column at 12 shifts Fee to 13, Balance to 14 and Beneficiary
                // IBAN to 18.
                amount_local = DecimalParse(elements[11]);
                amount = DecimalParse(elements[13]);
                fee = DecimalParse(elements[14]);
                adres = elements[18].Trim();
            }
            else if (elements.Length == 21)
            {
                // The added Fee currency column shifts Balance to 15 and Beneficiary IBAN to 19,
                // while Fee stays at 13.
                amount_local = DecimalParse(elements[11]);
                amount = DecimalParse(elements[13]);
                fee = DecimalParse(elements[15]);
                adres = elements[19].Trim();
            }
            else if (elements.Length == 25)
            {
                // With State and card label, Amount is 13, Fee 15, Balance 17 and Beneficiary IBAN
                // 21. The text fields move one place right.
                amount_local = DecimalParse(elements[13]);
                amount = DecimalParse(elements[15]);
                fee = DecimalParse(elements[17]);
                adres = elements[21].Trim();
                title = elements[5];
                nadawca = elements[6];
                number = elements[7];
            }
            else if (elements.Length >= 28)
            {
                // From 28 columns on, Total amount (15) is read as amount_local, Fee 17 and
                // Balance 19. Other element counts, such as 22 to 24, 26 or 27, leave all three at
                // zero.
                amount_local = DecimalParse(elements[15]);
                amount = DecimalParse(elements[17]);
                fee = DecimalParse(elements[19]);
                // With 33 columns, adres is the Beneficiary account number (22) and nrkonta the
                // Beneficiary IBAN (24). With 28 or 29 columns, index 21 is the Beneficiary
                // account number.
                if (elements.Length == 33)
                {
                    adres = elements[22].Trim();
                    nrkonta = elements[24].Trim();
                }
                else
                    adres = elements[21].Trim();
                title = elements[5];
                nadawca = elements[6];
                number = elements[7];
            }

            // The flags are found anywhere in ImportParams regardless of case. If several are
            // present, -prowizje wins over -brutto, which wins over -netto. With none, the gross
            // Amount is used.
            bool usePLN = ImportParams.ToLower().Contains("-prowizje");
            bool useBRUTTO = ImportParams.ToLower().Contains("-brutto");
            bool useNETTO = ImportParams.ToLower().Contains("-netto");
            Decimal usendKwota = 0.0M;

            // The Fee column is read into amount (fee holds the Balance column); the fee counts as
            // positive, as in the negative-amount branch below and in the API import.
            if (usePLN)
                usendKwota = -1 * amount;
            else if (useBRUTTO)
                usendKwota = amount_local;
            else if (useNETTO)
            {
                // Netto deducts the fee: 100 with a fee of 2 gives 98, and -100 gives -102.
                if (amount_local >= Decimal.Zero)
                    usendKwota = amount_local - amount;
                else
                    usendKwota = amount_local + (-1 * amount);
            }
            else
                usendKwota = amount_local;

            // The same prefix stripping as the other readers, applied only to card payments,
            // transfers and top-ups.
            string POB = "";
            if (P24 == "CARD_PAYMENT" || P24 == "TRANSFER" || P24 == "TOPUP")
            {
                POB = title;
                POB = POB.Replace("Płatność kartą dla ", "");
                POB = POB.Replace("Card Payment to ", "");
                POB = POB.Replace("Transfer to ", "");
                POB = POB.Replace("Payment from ", "");
                if (POB.StartsWith("To "))
                    POB = POB.Substring("To ".Length - 1);
            }


            // The account number is preferred. The IBAN from the 33-column layout is used only
            // when it is empty.
            string address = "";
            if (!string.IsNullOrEmpty(adres))
                address = adres;
            else if (!string.IsNullOrEmpty(nrkonta))
                address = nrkonta;

            // Reference is used as the payer, or Description when Reference is empty.
            string beneficiaryPayer = nadawca;
            if (string.IsNullOrEmpty(beneficiaryPayer))
                beneficiaryPayer = title;
            // Parts are joined as in the other readers, with the address in the second place.
            string title2 = "";
            if (!string.IsNullOrEmpty(POB))
            {
                title2 += POB;
            }
            if (!string.IsNullOrEmpty(address))
                title2 += (Environment.NewLine + address);
            if (!string.IsNullOrEmpty(title))
                title2 += (Environment.NewLine + title);
            if (!string.IsNullOrEmpty(nadawca))
                title2 += (Environment.NewLine + nadawca);

            title2 += Environment.NewLine + amount_local + "|" + amount;
            title2 = title2.Trim();

            // The amount chosen by the import parameter is passed, and the address goes in the
            // last slot.
            return new TransactionBase(id, dtStarted, dtCompleted, usendKwota, fee, P24, title2, POB, beneficiaryPayer, address);
        }

        /// <summary>
        /// Reader for the 21- and 22-column layouts that have two UTC and two Europe/Warsaw dates.
        /// These layouts have no State column, so rows are filtered by the Payment currency column
        /// 12 alone.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_WITH_ID_4_DATES()
        {
            //    Date started (UTC),
            //    Date completed (UTC),
            //    Date started (Europe/Warsaw),
            //    Date completed (Europe/Warsaw),
            //    ID,
            //    Type,
            //    Description,
            //    Reference,
            //    Payer,
            //    Card number,
            //    Orig currency,
            //    Orig amount,
            //    Payment currency,
            //    Amount,
            //    Exchange rate,
            //    Fee,
            //    Balance,
            //    Account,
            //    Beneficiary account number,
            //    Beneficiary sort code or routing number,
            //    Beneficiary IBAN,
            //    BIC

            string[] elements = null;
            string currency = "";
            do
            {
                string line = GetNextLine(false);
                _LineNo++;
                if (line == null)
                    return null;
                if (line == "")
                    continue;
                elements = GetLineDataFromCSV(line, Separator[0], "\"");
                currency = elements[12].ToUpper();
            } while (AccountCurrency != currency);

            // The Europe/Warsaw dates (2 and 3) are used, not the UTC ones.
            DateTime dtStarted = DateParse(elements[2]);
            DateTime dtCompleted = DateParse(elements[3]);
            string id = elements[4];
            string P24 = elements[5];
            string title = elements[6];
            string nadawca = elements[7];
            string number = elements[8];
            Decimal amount_local = 0.0M;
            Decimal amount = 0.0M;
            Decimal fee = 0.0M;
            string adres = "";
            // With 21 columns, Amount is 13, Fee 14, Balance 15 and Beneficiary IBAN 19. Any other
            // count is read with the 22-column positions, where the Exchange rate at 14 shifts the
            // rest by one.
            if (elements.Length == 21)
            {
                amount_local = DecimalParse(elements[13]);
                amount = DecimalParse(elements[14]);
                fee = DecimalParse(elements[15]);
                adres = elements[19].Trim();
            }
            else
            {
                amount_local = DecimalParse(elements[13]);
                amount = DecimalParse(elements[15]);
                fee = DecimalParse(elements[16]);
                adres = elements[20].Trim();
            }

            string POB = "";
            if (P24 == "CARD_PAYMENT" || P24 == "TRANSFER" || P24 == "TOPUP")
            {
                POB = title;
                POB = POB.Replace("Płatność kartą dla ", "");
                POB = POB.Replace("Card Payment to ", "");
                POB = POB.Replace("Transfer to ", "");
                POB = POB.Replace("Payment from ", "");
                if (POB.StartsWith("To "))
                    POB = POB.Substring("To ".Length - 1);
            }

            // Reference is used as the payer, or Description when Reference is empty.
            string beneficiaryPayer = nadawca;
            if (string.IsNullOrEmpty(beneficiaryPayer))
                beneficiaryPayer = title;

            string title2 = "";
            if (!string.IsNullOrEmpty(POB))
            {
                title2 += POB;
            }
            if (!string.IsNullOrEmpty(adres))
                title2 += Environment.NewLine + adres;
            if (!string.IsNullOrEmpty(title))
                title2 += Environment.NewLine + title;
            if (!string.IsNullOrEmpty(nadawca))
                title2 += Environment.NewLine + nadawca;

            title2 += Environment.NewLine + amount_local + "|" + amount;
            title2 = title2.Trim();

            // The gross Amount is passed, since import parameters are not applied in this reader.
            return new TransactionBase(id, dtStarted, dtCompleted, amount_local, fee, P24, title2, POB, beneficiaryPayer, adres);
        }


        /// <summary>
        /// Reader for the 30- and 35-column layouts that have four dates and a State column. Index
        /// 6 is State and index 15 is Payment currency.
        /// </summary>
        private ITransaction.ITransaction GetNextTransactionImplementation_HEADER_WITH_ID_4_DATES_COL30_COL35()
        {
            //    Date started (UTC),
            //    Date completed (UTC),
            //    Date started (Europe/Warsaw),
            //    Date completed (Europe/Warsaw),
            //    ID,
            //    Type,
            //    State,
            //    Description,
            //    Reference,
            //    Payer,
            //    Card number,
            //    Card label,
            //    Card state,
            //    Orig currency,
            //    Orig amount,
            //    Payment currency,
            //    Amount,
            //    Total amount,
            //    Exchange rate,
            //    Fee,
            //    Fee currency,
            //    Balance,
            //    Account,
            //    Beneficiary account number,
            //    Beneficiary sort code or routing number,
            //    Beneficiary IBAN,
            //    Beneficiary BIC,
            //    MCC,
            //    Related transaction id,
            //    Spend program"

            string[] elements = null;
            string state = "";
            string currency = "";
            do
            {
                string line = GetNextLine(false);
                _LineNo++;
                if (line == null)
                    return null;
                if (line == "")
                    continue;
                elements = GetLineDataFromCSV(line, Separator[0], "\"");
                currency = elements[15].ToUpper();
                state = elements[6].ToUpper();
            } while (state != "COMPLETED" || AccountCurrency != currency);

            // Dates come from the Europe/Warsaw columns 2 and 3.
            DateTime dtStarted = DateParse(elements[2]);
            DateTime dtCompleted = DateParse(elements[3]);
            string id = elements[4];
            string P24 = elements[5];
            string title = elements[6];
            string nadawca = elements[7];
            string number = elements[8];
            Decimal amount_local = Decimal.Zero;
            Decimal amount = Decimal.Zero;
            Decimal fee = Decimal.Zero;
            string adres = "";
            string nrkonta = "";
            // Index 17 is Total amount, 19 Fee and 21 Balance. These positions hold for both 30
            // and 35 columns.
            amount_local = DecimalParse(elements[17]);
            amount = DecimalParse(elements[19]);
            fee = DecimalParse(elements[21]);
            // Only the 35-column layout fills these: index 24 is the Beneficiary account number
            // and 26 the Beneficiary IBAN. With 30 columns both stay empty, so the address is
            // empty too.
            if (elements.Length == 35)
            {
                adres = elements[24].Trim();
                nrkonta = elements[26].Trim();
            }
            // The State column shifts the texts, so Description is 7, Reference 8 and Payer 9.
            title = elements[7];
            nadawca = elements[8];
            number = elements[9];

            string POB = "";
            if (P24 == "CARD_PAYMENT" || P24 == "TRANSFER" || P24 == "TOPUP")
            {
                POB = title;
                POB = POB.Replace("Płatność kartą dla ", "");
                POB = POB.Replace("Card Payment to ", "");
                POB = POB.Replace("Transfer to ", "");
                POB = POB.Replace("Payment from ", "");
                if (POB.StartsWith("To "))
                    POB = POB.Substring("To ".Length - 1);
            }

            // The account number is preferred over the IBAN.
            string address = "";
            if (!string.IsNullOrEmpty(adres))
                address = adres;
            else if (!string.IsNullOrEmpty(nrkonta))
                address = nrkonta;

            string beneficiaryPayer = nadawca;
            if (string.IsNullOrEmpty(beneficiaryPayer))
                beneficiaryPayer = title;

            string title2 = "";
            if (!string.IsNullOrEmpty(POB))
            {
                title2 += POB;
            }
            if (!string.IsNullOrEmpty(address))
                title2 += Environment.NewLine + address;
            if (!string.IsNullOrEmpty(title))
                title2 += Environment.NewLine + title;
            if (!string.IsNullOrEmpty(nadawca))
                title2 += Environment.NewLine + nadawca;

            title2 += Environment.NewLine + amount_local + "|" + amount;
            title2 = title2.Trim();

            return new TransactionBase(id, dtStarted, dtCompleted, amount_local, fee, P24, title2, POB, beneficiaryPayer, address);
        }
    }
}
