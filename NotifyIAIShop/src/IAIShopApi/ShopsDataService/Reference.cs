// Referencja usługi SOAP getShopsData sklepu IdoSell (IAI-Shop), której brak w drzewie: napisana z wywołań
// IAIShopAutoOrderBooking.TestConnectivity, w stylu usługi getOrders (RPC/encoded).
namespace dorvaRel.IAIShopApi.ShopsDataService
{
    using System.ServiceModel;
    using System.Xml.Serialization;

    [SoapTypeAttribute(Namespace="getShopsData")]
    public partial class authenticateType
    {
        public string system_key { get; set; }
        public string system_login { get; set; }
    }

    [SoapTypeAttribute(Namespace="getShopsData")]
    public partial class requestType
    {
        public authenticateType authenticate { get; set; }
    }

    [SoapTypeAttribute(Namespace="getShopsData")]
    public partial class errorsType
    {
        public int faultCode { get; set; }
        public string faultString { get; set; }
    }

    [SoapTypeAttribute(Namespace="getShopsData")]
    public partial class shopType { }

    [SoapTypeAttribute(Namespace="getShopsData")]
    public partial class responseType
    {
        public errorsType errors { get; set; }
        public shopType[] shops { get; set; }
    }

    [ServiceContractAttribute(Namespace="getShopsData", ConfigurationName="IAIShopApi.ShopsDataService.getShopsDataPortType")]
    public interface getShopsDataPortType
    {
        [OperationContractAttribute(Action="#getShopsData", ReplyAction="*")]
        [XmlSerializerFormatAttribute(Style=OperationFormatStyle.Rpc, Use=OperationFormatUse.Encoded, SupportFaults=true)]
        [return: MessageParameterAttribute(Name="getShopsData")]
        responseType getShopsData(requestType getShopsData);
    }

    public partial class getShopsDataPortTypeClient : ClientBase<getShopsDataPortType>, getShopsDataPortType
    {
        public getShopsDataPortTypeClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public responseType getShopsData(requestType getShopsData)
        {
            return base.Channel.getShopsData(getShopsData);
        }
    }
}
