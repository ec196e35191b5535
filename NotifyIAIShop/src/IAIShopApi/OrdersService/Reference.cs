// Reszta referencji usługi SOAP getOrders sklepu IdoSell (IAI-Shop), której Class1.cs nie zawiera: kontrakt i klient WCF,
// żądanie i odpowiedź, oraz typy, które Class1.cs nazywa. Napisane z wywołań IAIShopAutoOrderBooking; styl RPC/encoded
// jak surowe żądanie, które ta klasa składa (przestrzeń nazw "getOrders", SOAPAction "#getOrders").
namespace dorvaRel.IAIShopApi.OrdersService
{
    using System.ServiceModel;
    using System.Xml.Serialization;

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class authenticateType
    {
        public string system_key { get; set; }
        public string system_login { get; set; }
    }

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class requestType
    {
        public authenticateType authenticate { get; set; }
        public paramsType @params { get; set; }
    }

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class paramsType
    {
        public int[] orders_sn { get; set; }
        public string[] orders_status { get; set; }
        public rangeType range { get; set; }
        public int results_page { get; set; }
        [SoapIgnoreAttribute()]
        public bool results_pageSpecified { get; set; }
        public int results_limit { get; set; }
        [SoapIgnoreAttribute()]
        public bool results_limitSpecified { get; set; }
        public orderByType[] order_by { get; set; }
    }

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class rangeType
    {
        public dateType date { get; set; }
    }

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class dateType
    {
        public dateTypeType type { get; set; }
        [SoapIgnoreAttribute()]
        public bool typeSpecified { get; set; }
        public string date_begin { get; set; }
        public string date_end { get; set; }
    }

    [SoapTypeAttribute(Namespace="getOrders")]
    public enum dateTypeType
    {
        add,
    }

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class orderByType
    {
        public string element_name { get; set; }
        public string sort_direction { get; set; }
    }

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class responseType
    {
        public errorsType errors { get; set; }
        public int results_number_page { get; set; }
        public orderType[] orders { get; set; }
    }

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class prepaidType
    {
        public string prepaid_number { get; set; }
        public string payform_name { get; set; }
        public float value { get; set; }
        public string status { get; set; }
    }

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class dispatchType
    {
        public string delivery_identifier { get; set; }
    }

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class orderSourceType { }

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class auctionInfoType { }

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class productType { }

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class wrapperType { }

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class discountCodeType { }

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class discountCardType { }

    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class orderErrorType { }

    [SoapTypeAttribute(Namespace="getOrders")]
    public enum wholesaleType { }

    [SoapTypeAttribute(Namespace="getOrders")]
    public enum orderWorthCalculateType { }

    [SoapTypeAttribute(Namespace="getOrders")]
    public enum apiFlagType { }

    [SoapTypeAttribute(Namespace="getOrders")]
    public enum enumType { }

    [ServiceContractAttribute(Namespace="getOrders", ConfigurationName="IAIShopApi.OrdersService.getOrdersPortType")]
    public interface getOrdersPortType
    {
        [OperationContractAttribute(Action="#getOrders", ReplyAction="*")]
        [XmlSerializerFormatAttribute(Style=OperationFormatStyle.Rpc, Use=OperationFormatUse.Encoded, SupportFaults=true)]
        [return: MessageParameterAttribute(Name="getOrders")]
        responseType getOrders(requestType getOrders);
    }

    public partial class getOrdersPortTypeClient : ClientBase<getOrdersPortType>, getOrdersPortType
    {
        public getOrdersPortTypeClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public responseType getOrders(requestType getOrders)
        {
            return base.Channel.getOrders(getOrders);
        }
    }
}
