// Referencja usługi SOAP SoteShop stWebApiBackend (logowanie do API), której brak w drzewie: napisana z wywołań
// SoteShopAutoOrderBooking.StartSession (klient WCF jak AtomStore/Reference.cs).
namespace dorvaRel.SoteShopAPI.WebAPI {
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:stWebApiBackend")]
    public partial class doLogin {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string username { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string password { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:stWebApiBackend")]
    public partial class doLoginResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string hash { get; set; }
    }
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:stWebApiBackend", ConfigurationName="SoteShopAPI.WebAPI.stWebApiBackendPortType")]
    public interface stWebApiBackendPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stWebApiBackend#doLogin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="doLoginResponse")]
        doLoginResponse doLogin(doLogin doLogin);
    }
    
    public partial class stWebApiBackendPortTypeClient : System.ServiceModel.ClientBase<stWebApiBackendPortType>, stWebApiBackendPortType {
        
        public stWebApiBackendPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public doLoginResponse doLogin(doLogin doLogin) {
            return base.Channel.doLogin(doLogin);
        }
    }
}
