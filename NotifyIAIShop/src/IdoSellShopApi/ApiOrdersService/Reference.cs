// Referencja usługi SOAP orders/getDocuments sklepu IdoSell, której brak w drzewie: napisana z wywołań
// IAIShopAutoOrderBooking.GetOrderInvoice (dokumenty wystawione do zamówienia). Typ dokumentu zna tylko wartość
// domyślną ustawień wtyczki (vat_invoice).
namespace dorvaRel.IdoSellShopApi.ApiOrdersService
{
    using System.ServiceModel;
    using System.Xml.Serialization;

    [XmlTypeAttribute(Namespace="orders/getDocuments")]
    public partial class authenticateType
    {
        public string userLogin { get; set; }
        public string authenticateKey { get; set; }
    }

    [XmlTypeAttribute(Namespace="orders/getDocuments")]
    public partial class paramsType
    {
        public int orderSerialNumber { get; set; }
        [XmlIgnoreAttribute()]
        public bool orderSerialNumberSpecified { get; set; }
    }

    [XmlTypeAttribute(Namespace="orders/getDocuments")]
    public partial class getDocumentsRequestType
    {
        public authenticateType authenticate { get; set; }
        public paramsType @params { get; set; }
    }

    [XmlTypeAttribute(Namespace="orders/getDocuments")]
    public partial class errorsType
    {
        public int faultCode { get; set; }
        public string faultString { get; set; }
    }

    [XmlTypeAttribute(Namespace="orders/getDocuments")]
    public enum documentTypeType
    {
        vat_invoice,
    }

    [XmlTypeAttribute(Namespace="orders/getDocuments")]
    public partial class documentType
    {
        public string documentId { get; set; }
        [XmlElementAttribute("documentType")]
        public documentTypeType documentType1 { get; set; }
        [XmlIgnoreAttribute()]
        public bool documentType1Specified { get; set; }
        public string documentIssuedDate { get; set; }
    }

    [XmlTypeAttribute(Namespace="orders/getDocuments")]
    public partial class getDocumentsResponseType
    {
        public errorsType errors { get; set; }
        public documentType[] documents { get; set; }
    }

    [ServiceContractAttribute(Namespace="orders/getDocuments", ConfigurationName="IdoSellShopApi.ApiOrdersService.ApiOrdersPortType")]
    public interface ApiOrdersPortType
    {
        [OperationContractAttribute(Action="#getDocuments", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: MessageParameterAttribute(Name="getDocumentsResponse")]
        getDocumentsResponseType getDocuments(getDocumentsRequestType getDocuments);
    }

    public partial class ApiOrdersPortTypeClient : ClientBase<ApiOrdersPortType>, ApiOrdersPortType
    {
        public ApiOrdersPortTypeClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public getDocumentsResponseType getDocuments(getDocumentsRequestType getDocuments)
        {
            return base.Channel.getDocuments(getDocuments);
        }
    }
}
