// Referencja usługi SOAP SoteShop stOrder (statusy, zamówienia i płatności), której brak w drzewie: napisana z wywołań
// SoteShopAutoOrderBooking (klient WCF jak AtomStore/Reference.cs), tylko z polami, które wtyczka czyta i ustawia.
namespace dorvaRel.SoteShopAPI.Order {
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    [XmlTypeAttribute(Namespace="urn:stOrder")]
    public partial class GetOrderStatusList {
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string _session_hash { get; set; }
    }
    
    [XmlTypeAttribute(Namespace="urn:stOrder")]
    public partial class GetOrderStatusListResponse {
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string id { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string opt_name { get; set; }
    }
    
    [XmlTypeAttribute(Namespace="urn:stOrder")]
    public partial class GetOrderList {
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string _session_hash { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string _offset { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string _limit { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public System.DateTime _modified_from { get; set; }
        
        [XmlIgnoreAttribute()]
        public bool _modified_fromSpecified { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public System.DateTime _modified_to { get; set; }
        
        [XmlIgnoreAttribute()]
        public bool _modified_toSpecified { get; set; }
    }
    
    [XmlTypeAttribute(Namespace="urn:stOrder")]
    public partial class GetOrderListResponse {
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string id { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string number { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public System.DateTime created_at { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string order_status_id { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string merchant_notes { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string order_delivery_name { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string order_delivery_number { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string order_user_data_billing_name { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string order_user_data_billing_surname { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string order_user_data_billing_company { get; set; }
    }
    
    [XmlTypeAttribute(Namespace="urn:stOrder")]
    public partial class GetOrderPayment {
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string _session_hash { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string order_id { get; set; }
    }
    
    [XmlTypeAttribute(Namespace="urn:stOrder")]
    public partial class GetOrderPaymentResponse {
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string status { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public double amount { get; set; }
        
        [XmlIgnoreAttribute()]
        public bool amountSpecified { get; set; }
    }
    
    [XmlTypeAttribute(Namespace="urn:stOrder")]
    public partial class SetOrderPaymentStatus {
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string _session_hash { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string order_id { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string status { get; set; }
    }
    
    [XmlTypeAttribute(Namespace="urn:stOrder")]
    public partial class UpdateOrderStatus {
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string _session_hash { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string id { get; set; }
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        public string order_status_id { get; set; }
    }
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:stOrder", ConfigurationName="SoteShopAPI.Order.stOrderPortType")]
    public interface stOrderPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stOrder#GetOrderStatusList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: XmlArrayItemAttribute("item", Form=XmlSchemaForm.Unqualified)]
        GetOrderStatusListResponse[] GetOrderStatusList(GetOrderStatusList GetOrderStatusList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stOrder#GetOrderList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: XmlArrayItemAttribute("item", Form=XmlSchemaForm.Unqualified)]
        GetOrderListResponse[] GetOrderList(GetOrderList GetOrderList);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stOrder#GetOrderPayment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: XmlArrayItemAttribute("item", Form=XmlSchemaForm.Unqualified)]
        GetOrderPaymentResponse[] GetOrderPayment(GetOrderPayment GetOrderPayment);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stOrder#SetOrderPaymentStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetOrderPaymentStatus(SetOrderPaymentStatus SetOrderPaymentStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:stOrder#UpdateOrderStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UpdateOrderStatus(UpdateOrderStatus UpdateOrderStatus);
    }
    
    public partial class stOrderPortTypeClient : System.ServiceModel.ClientBase<stOrderPortType>, stOrderPortType {
        
        public stOrderPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public GetOrderStatusListResponse[] GetOrderStatusList(GetOrderStatusList GetOrderStatusList) {
            return base.Channel.GetOrderStatusList(GetOrderStatusList);
        }
        
        public GetOrderListResponse[] GetOrderList(GetOrderList GetOrderList) {
            return base.Channel.GetOrderList(GetOrderList);
        }
        
        public GetOrderPaymentResponse[] GetOrderPayment(GetOrderPayment GetOrderPayment) {
            return base.Channel.GetOrderPayment(GetOrderPayment);
        }
        
        public void SetOrderPaymentStatus(SetOrderPaymentStatus SetOrderPaymentStatus) {
            base.Channel.SetOrderPaymentStatus(SetOrderPaymentStatus);
        }
        
        public void UpdateOrderStatus(UpdateOrderStatus UpdateOrderStatus) {
            base.Channel.UpdateOrderStatus(UpdateOrderStatus);
        }
    }
}
