// Referencja usługi SOAP setOrders sklepu IdoSell (IAI-Shop), której brak w drzewie: napisana z wywołań
// IAIShopAutoOrderBooking.SetOrderStatus, w stylu usługi getOrders (RPC/encoded).
namespace dorvaRel.IAIShopApi.SetOrdersService
{
    using System.ServiceModel;
    using System.Xml.Serialization;

    [SoapTypeAttribute(Namespace="setOrders")]
    public partial class authenticateType
    {
        public string system_key { get; set; }
        public string system_login { get; set; }
    }

    [SoapTypeAttribute(Namespace="setOrders")]
    public partial class orderType
    {
        public int order_sn { get; set; }
        [SoapIgnoreAttribute()]
        public bool order_snSpecified { get; set; }
        public string order_status { get; set; }
    }

    [SoapTypeAttribute(Namespace="setOrders")]
    public partial class paramsType
    {
        public orderType[] orders { get; set; }
    }

    [SoapTypeAttribute(Namespace="setOrders")]
    public partial class requestType
    {
        public authenticateType authenticate { get; set; }
        public paramsType @params { get; set; }
    }

    [SoapTypeAttribute(Namespace="setOrders")]
    public partial class errorsType
    {
        public int faultCode { get; set; }
        public string faultString { get; set; }
    }

    [SoapTypeAttribute(Namespace="setOrders")]
    public partial class responseType
    {
        public errorsType errors { get; set; }
    }

    [ServiceContractAttribute(Namespace="setOrders", ConfigurationName="IAIShopApi.SetOrdersService.setOrdersPortType")]
    public interface setOrdersPortType
    {
        [OperationContractAttribute(Action="#setOrders", ReplyAction="*")]
        [XmlSerializerFormatAttribute(Style=OperationFormatStyle.Rpc, Use=OperationFormatUse.Encoded, SupportFaults=true)]
        [return: MessageParameterAttribute(Name="setOrders")]
        responseType setOrders(requestType setOrders);
    }

    public partial class setOrdersPortTypeClient : ClientBase<setOrdersPortType>, setOrdersPortType
    {
        public setOrdersPortTypeClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public responseType setOrders(requestType setOrders)
        {
            return base.Channel.setOrders(setOrders);
        }
    }
}
