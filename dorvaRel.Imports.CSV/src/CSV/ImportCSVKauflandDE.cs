/*
 * Imports Kaufland.de booking reports, a semicolon-separated UTF-8 file with comma decimals. Both
 * Prepare overloads open the input through the base and check the first line against the single
 * known header. Each GetNextTransactionImplementation call maps one row into the booking and order
 * dates, the balance, and an amount chosen by the -Prowizje, -Brutto or -Netto parameter. It also
 * builds a description from the billing name, billing address and order number.
 */
using System;
using System.Linq;
using System.Text;

using ITransaction;

namespace dorvaRel.Imports.CSV
{
    /// <summary>
    /// Klasa importująca raporty rozliczeń z Kaufland.de
    /// </summary>
    public class ImportCSVKauflandDE : ImportCSVTransakcjeECommerceBase
    {
        /// <summary>
        /// The column positions used by the row reader follow this header. The fl_ values come from
        /// the billing.* columns at indices 38 to 47, not from the shipping.* ones.
        /// </summary>
        private const String HEADER = "booking_date;booking_text;order_date;order_number;amount;balance;price_gross;shipping_charges_gross;sum_price_gross;fee_%;fee_net;fee_vat_%;fee_gross;payout;ean;id_item;title_item;offer_id;unit_condition;delivery_time_min;delivery_time_max;note;unit_sent_timestamp;delivery_time_expires;buyer.id_buyer;buyer.email;pseudonym;shipping.first_name;shipping.last_name;shipping.gender;shipping.company_name;shipping.street;shipping.house_number;shipping.additional_field;shipping.postcode;shipping.city;shipping.country;shipping.phone;billing.first_name;billing.last_name;billing.gender;billing.company_name;billing.street;billing.house_number;billing.additional_field;billing.postcode;billing.city;billing.country;billing.phone;is_marketplace_deemed_supplier;price_net;price_vat_%;shipping_charges_net";

        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        public ImportCSVKauflandDE() : base()
        {
            this.Separator = ";";
            this.DecimalSeparator = ",";
            this.Encoding = System.Text.Encoding.UTF8;
            this.DateTimeFormat = "yyyy-MM-dd";
            this.NewestTransactionsOnTop = false;

            // Puts the help for the three parameters in front of the Info text held at this point.
            this.Info = "Parametry importu:" + Environment.NewLine + "-Brutto - import operacji w kwocie brutto (sum_price_gross)"
                + Environment.NewLine + "-Netto - import operacji w kwocie netto (po odjęciu prowizji) (sum_price_gross - fee_gross)" + Environment.NewLine
                + "-Prowizje - import prowizji (fee_gross)" + Environment.NewLine + Environment.NewLine + this.Info;
        }

        /// <summary>
        /// Nazwa importera
        /// </summary>
        public override string ImporterName
        {
            get
            {
                return "Kaufland.de";
            }
        }

        /// <summary>
        /// Opis wymaganego szablonu importu
        /// </summary>
        public override string TemplateDescription
        {
            get
            {
                return "Report Booking";
            }
        }

        /// <summary>
        /// Metoda przygotowująca do importu
        /// </summary>
        public override void Prepare(string content, Encoding enc)
        {
            base.Prepare(content, enc);
            // The first line must be the header itself; no preamble lines are skipped before
            // validation.
            String head = _sr.ReadLine();
            ValidateHeaders(new String[] { HEADER }, head);
        }

        /// <summary>
        /// Metoda przygotowująca do importu
        /// </summary>
        public override void Prepare(string fileName)
        {
            base.Prepare(fileName);
            String head = _sr.ReadLine();
            ValidateHeaders(new String[] { HEADER }, head);
        }

        /// <summary>
        /// Metoda zwracająca kolejny wiersz transakcji
        /// </summary>
        /// <returns>Obiekt typu Transakcja - null gdy nie ma wierszy</returns>
        public override ITransaction.ITransaction GetNextTransactionImplementation()
        {
            String line = this.GetNextLine(false);
            if (String.IsNullOrEmpty(line))
            {
                return null;
            }

            String[] val = this.GetLineDataFromCSV(line, this.Separator[0], "\"");

            DateTime tDate = DateParse(val[0].Substring(0, 10));
            string description1 = val[1].Trim();
            // order_date falls back to booking_date when empty, and either way only the first 10
            // characters are parsed.
            DateTime tOrderDate = DateParse(
                String.IsNullOrEmpty(val[2])
                ? val[0].Substring(0, 10)
                : val[2].Substring(0, 10)
                );
            string orderId = val[3].Trim();

            // Index 4 is amount, 5 balance, 8 sum_price_gross, 10 fee_net, 12 fee_gross and 13
            // payout.
            decimal fAmount = DecimalParse(val[4]);
            decimal fBalance = DecimalParse(val[5]);
            decimal fSumPriceGross = DecimalParse(val[8]);
            decimal fFeeNet = DecimalParse(val[10]);
            decimal fFeeGross = DecimalParse(val[12]);
            decimal fPayout = DecimalParse(val[13]);
            string note = val[21].Trim();
            string buyerId = val[24].Trim();
            string email = val[25].Trim();
            string pseudonym = val[26].Trim();

            // Indices 38, 39, 41, 42, 43, 45, 46 and 47 are the billing first name, last name,
            // company, street, house number, postcode, city and country.
            string fl_first_name = val[38].Trim();
            string fl_last_name = val[39].Trim();
            string fl_company = val[41].Trim();
            string fl_street = val[42].Trim();
            string fl_house_number = val[43].Trim();
            string fl_postcode = val[45].Trim();
            string fl_city = val[46].Trim();
            string fl_country = val[47].Trim();

            String sender = "";
            // The billing person's name is used, or the company name when both name cells are
            // empty.
            sender = (fl_first_name + " " + fl_last_name).Trim();
            if (String.IsNullOrEmpty(sender))
            {
                sender = fl_company;
            }

            String senderData = (fl_street + " " + fl_house_number).Trim();
            String senderData2 = (fl_postcode + " " + fl_city).Trim();
            String senderData3 = orderId.Trim();

            string desc = "";
            if (!String.IsNullOrEmpty(sender))
            {
                desc += sender;
            }
            if (!String.IsNullOrEmpty(senderData))
            {
                desc = desc + Environment.NewLine + senderData;
            }
            if (!String.IsNullOrEmpty(senderData2))
            {
                desc = desc + Environment.NewLine + senderData2;
            }
            if (!String.IsNullOrEmpty(senderData3))
            {
                desc = desc + Environment.NewLine + senderData3;
            }
            // booking_text is added only on rows whose payout is zero.
            if (!String.IsNullOrEmpty(description1)
                && fPayout == 0)
            {
                desc = desc + Environment.NewLine + description1;
            }

            desc = desc.Trim();

            decimal amount = fAmount;
            // Checks run in order, so -prowizje outranks -brutto and -netto. With -prowizje a
            // positive row becomes the negated fee (fee_gross 1,50 gives -1,50) and a negative row
            // becomes zero. -brutto and -netto change only positive rows: sum_price_gross 20,00
            // with fee_gross 1,50 gives 20,00 or 18,50. All other rows keep amount.
            if (ImportParams.ToLower().Contains("-prowizje") && fAmount > 0)
            {
                amount = -1 * fFeeGross;
            }
            else if (ImportParams.ToLower().Contains("-prowizje") && fAmount < 0)
            {
                amount = 0.0M;
            }
            else if (ImportParams.ToLower().Contains("-brutto") && fAmount > 0)
            {
                amount = fSumPriceGross;
            }
            else if (ImportParams.ToLower().Contains("-netto") && fAmount > 0)
            {
                amount = fSumPriceGross - fFeeGross;
            }
            else
            {
                amount = fAmount;
            }

            // The order date is passed ahead of the booking date, and the order number is passed
            // on its own after the sender.
            return new TransactionBase("", tOrderDate, tDate, amount, fBalance, "", desc, sender, senderData3, "");
        }

    }
}
