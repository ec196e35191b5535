using IAutoOrderBooking.Interface;
using System;
using System.Text;

namespace IAutoOrderBooking
{
    /// <summary>
    /// Zamówienie (lub faktura) pobrane z systemu zewnętrznego.
    /// </summary>
    public class Order : IOrder
    {
        public string Id { get; set; }
        public string OrderNumber { get; set; }
        public string OrderNumberAlternative { get; set; }
        public string OrderInvoiceNumber { get; set; }
        public string OrderInvoiceKSeFNumber { get; set; }
        public string OrderCustomField { get; set; }
        public decimal? OrderValue { get; set; }
        public decimal? OrderExchangeRate { get; set; }
        public DateTime? CreateDate { get; set; }
        public string OrderItem { get; set; }
        public string OrderStatus { get; set; }
        public string OrderComment { get; set; }
        public string Customer { get; set; }
        public string CustomerCompany { get; set; }
        public string CustomerNick { get; set; }
        public string CustomerLastname { get; set; }
        public string CustomerEmail { get; set; }
        public string DeliveryNumber { get; set; }
        public bool? PayOnDelivery { get; set; }

        /// <summary>
        /// Zwraca dane zamówienia w postaci zwięzłego tekstu (po jednej wartości w linii).
        /// </summary>
        public string ToCompactText()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Zamówienie/faktura (id): " + Id);
            sb.AppendLine("Numer: " + OrderNumber);
            if (!string.IsNullOrEmpty(OrderNumberAlternative)) sb.AppendLine("Numer alternatywny: " + OrderNumberAlternative);
            if (!string.IsNullOrEmpty(OrderInvoiceNumber)) sb.AppendLine("Numer faktury: " + OrderInvoiceNumber);
            if (!string.IsNullOrEmpty(OrderInvoiceKSeFNumber)) sb.AppendLine("Numer KSeF: " + OrderInvoiceKSeFNumber);
            sb.AppendLine("Kwota: " + OrderValue);
            sb.AppendLine("Klient: " + Customer);
            if (!string.IsNullOrEmpty(CustomerCompany)) sb.AppendLine("Firma: " + CustomerCompany);
            if (!string.IsNullOrEmpty(CustomerNick)) sb.AppendLine("Nick: " + CustomerNick);
            if (!string.IsNullOrEmpty(CustomerLastname)) sb.AppendLine("Nazwisko: " + CustomerLastname);
            if (!string.IsNullOrEmpty(CustomerEmail)) sb.AppendLine("E-mail: " + CustomerEmail);
            if (!string.IsNullOrEmpty(DeliveryNumber)) sb.AppendLine("Nr nadania: " + DeliveryNumber);
            sb.AppendLine("Za pobraniem: " + ((PayOnDelivery ?? false) ? "TAK" : "NIE"));
            return sb.ToString().Trim();
        }
    }
}
