using System;

namespace IAutoOrderBooking.Interface
{
    /// <summary>
    /// Zamówienie (lub faktura) z systemu zewnętrznego, do którego dopasowywana jest wpłata.
    /// </summary>
    public interface IOrder
    {
        string Id { get; set; }
        string OrderNumber { get; set; }
        string OrderNumberAlternative { get; set; }
        string OrderInvoiceNumber { get; set; }
        string OrderInvoiceKSeFNumber { get; set; }
        string OrderCustomField { get; set; }
        decimal? OrderValue { get; set; }
        decimal? OrderExchangeRate { get; set; }
        DateTime? CreateDate { get; set; }
        string OrderItem { get; set; }
        string OrderStatus { get; set; }
        string OrderComment { get; set; }
        string Customer { get; set; }
        string CustomerCompany { get; set; }
        string CustomerNick { get; set; }
        string CustomerLastname { get; set; }
        string CustomerEmail { get; set; }
        string DeliveryNumber { get; set; }
        bool? PayOnDelivery { get; set; }
    }
}
