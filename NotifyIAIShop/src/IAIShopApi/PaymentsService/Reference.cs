// Referencja usługi SOAP ApiPayments sklepu IdoSell (IAI-Shop), której brak w drzewie: formy płatności, dodanie
// i potwierdzenie wpłaty. Napisana z wywołań IAIShopAutoOrderBooking.AddPaymentInfo, w stylu usługi getOrders (RPC/encoded).
namespace dorvaRel.IAIShopApi.PaymentsService
{
    using System.ServiceModel;
    using System.Xml.Serialization;

    [SoapTypeAttribute(Namespace="ApiPayments")]
    public partial class authenticateType
    {
        public string system_key { get; set; }
        public string system_login { get; set; }
    }

    [SoapTypeAttribute(Namespace="ApiPayments")]
    public partial class errorsType
    {
        public int faultCode { get; set; }
        public string faultString { get; set; }
    }

    [SoapTypeAttribute(Namespace="ApiPayments")]
    public partial class getPaymentFormsRequestType
    {
        public authenticateType authenticate { get; set; }
    }

    [SoapTypeAttribute(Namespace="ApiPayments")]
    public partial class paymentFormType
    {
        public int id { get; set; }
        public string name { get; set; }
    }

    [SoapTypeAttribute(Namespace="ApiPayments")]
    public partial class getPaymentFormsResultType
    {
        public paymentFormType[] payment_forms { get; set; }
    }

    [SoapTypeAttribute(Namespace="ApiPayments")]
    public partial class getPaymentFormsResponseType
    {
        public errorsType errors { get; set; }
        public getPaymentFormsResultType result { get; set; }
    }

    [SoapTypeAttribute(Namespace="ApiPayments")]
    public enum paymentType
    {
        payment,
    }

    [SoapTypeAttribute(Namespace="ApiPayments")]
    public partial class addPaymentParamsType
    {
        public int source_id { get; set; }
        [SoapIgnoreAttribute()]
        public bool source_idSpecified { get; set; }
        public string source_type { get; set; }
        [SoapIgnoreAttribute()]
        public bool source_typeSpecified { get; set; }
        public int order_number { get; set; }
        [SoapIgnoreAttribute()]
        public bool order_numberSpecified { get; set; }
        public float value { get; set; }
        [SoapIgnoreAttribute()]
        public bool valueSpecified { get; set; }
        public string account { get; set; }
        public paymentType type { get; set; }
        [SoapIgnoreAttribute()]
        public bool typeSpecified { get; set; }
        public int payment_form_id { get; set; }
        [SoapIgnoreAttribute()]
        public bool payment_form_idSpecified { get; set; }
    }

    [SoapTypeAttribute(Namespace="ApiPayments")]
    public partial class addPaymentRequestType
    {
        public authenticateType authenticate { get; set; }
        public addPaymentParamsType @params { get; set; }
    }

    [SoapTypeAttribute(Namespace="ApiPayments")]
    public partial class addPaymentResultType
    {
        public string payment_id { get; set; }
    }

    [SoapTypeAttribute(Namespace="ApiPayments")]
    public partial class addPaymentResponseType
    {
        public errorsType errors { get; set; }
        public addPaymentResultType result { get; set; }
    }

    [SoapTypeAttribute(Namespace="ApiPayments")]
    public partial class confirmPaymentParamsType
    {
        public string payment_number { get; set; }
    }

    [SoapTypeAttribute(Namespace="ApiPayments")]
    public partial class confirmPaymentRequestType
    {
        public authenticateType authenticate { get; set; }
        public confirmPaymentParamsType @params { get; set; }
    }

    [SoapTypeAttribute(Namespace="ApiPayments")]
    public partial class confirmPaymentResponseType
    {
        public errorsType errors { get; set; }
    }

    [ServiceContractAttribute(Namespace="ApiPayments", ConfigurationName="IAIShopApi.PaymentsService.ApiPaymentsPortType")]
    public interface ApiPaymentsPortType
    {
        [OperationContractAttribute(Action="#getPaymentForms", ReplyAction="*")]
        [XmlSerializerFormatAttribute(Style=OperationFormatStyle.Rpc, Use=OperationFormatUse.Encoded, SupportFaults=true)]
        [return: MessageParameterAttribute(Name="getPaymentForms")]
        getPaymentFormsResponseType getPaymentForms(getPaymentFormsRequestType getPaymentForms);

        [OperationContractAttribute(Action="#addPayment", ReplyAction="*")]
        [XmlSerializerFormatAttribute(Style=OperationFormatStyle.Rpc, Use=OperationFormatUse.Encoded, SupportFaults=true)]
        [return: MessageParameterAttribute(Name="addPayment")]
        addPaymentResponseType addPayment(addPaymentRequestType addPayment);

        [OperationContractAttribute(Action="#confirmPayment", ReplyAction="*")]
        [XmlSerializerFormatAttribute(Style=OperationFormatStyle.Rpc, Use=OperationFormatUse.Encoded, SupportFaults=true)]
        [return: MessageParameterAttribute(Name="confirmPayment")]
        confirmPaymentResponseType confirmPayment(confirmPaymentRequestType confirmPayment);
    }

    public partial class ApiPaymentsPortTypeClient : ClientBase<ApiPaymentsPortType>, ApiPaymentsPortType
    {
        public ApiPaymentsPortTypeClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public getPaymentFormsResponseType getPaymentForms(getPaymentFormsRequestType getPaymentForms)
        {
            return base.Channel.getPaymentForms(getPaymentForms);
        }

        public addPaymentResponseType addPayment(addPaymentRequestType addPayment)
        {
            return base.Channel.addPayment(addPayment);
        }

        public confirmPaymentResponseType confirmPayment(confirmPaymentRequestType confirmPayment)
        {
            return base.Channel.confirmPayment(confirmPayment);
        }
    }
}
