// Kontrakt usługi SOAP AtomStore (AtomApiServicePortType), którego brak w Reference.cs: operacje, które wywołuje
// AtomApiServicePortTypeClient, w przestrzeni nazw typów auth/imagesize/message.
namespace dorvaRel.AtomStore {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schema.example.com", ConfigurationName="AtomStore.AtomApiServicePortType")]
    public interface AtomApiServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#CancelReceipts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string CancelReceipts(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#CheckConnection", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string CheckConnection(auth authenticate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetAllegroAuctions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetAllegroAuctions(auth authenticate, string status, string number, string code, string date_add);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetAttributes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetAttributes(auth authenticate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetCategories", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetCategories(auth authenticate, int id_as_external_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetComplaints", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetComplaints(auth authenticate, int id, string ownNumber, string modified);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetCurrencies", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetCurrencies(auth authenticate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetLogChanges", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetLogChanges(auth authenticate, string subject);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetNewsletterSubscribers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetNewsletterSubscribers(auth authenticate, string timestamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetOrderPayments", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetOrderPayments(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetOrderStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetOrderStatus(auth authenticate, int orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetOrderStatusHistory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetOrderStatusHistory(auth authenticate, int orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetOrderTrackingNumbers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetOrderTrackingNumbers(auth authenticate, int orderId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetOrders", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetOrders(auth authenticate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetOrdersSpecified", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetOrdersSpecified(auth authenticate, string orderStatusId, int fromOrderId, int limit, int receipt, string timestamp);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetOrdersStatuses", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetOrdersStatuses(auth authenticate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetPaymentMethods", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetPaymentMethods(auth authenticate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetPrices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetPrices(auth authenticate, bool return_specials, int offset, int limit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetProducers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetProducers(auth authenticate, int offset, int limit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetProductByCode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetProductByCode(auth authenticate, string code, int only_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetProductQuantities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetProductQuantities(auth authenticate, bool reservations, string modified, bool include_suppliers, string separate_suppliers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetProducts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetProducts(auth authenticate, string product_id, int all_images, imagesize image_size, int combinations, int get_attributes, string modified, int only_new_products, int limit, int price_list_id, string verified, string phrase);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetProductsIdsRange", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetProductsIdsRange(auth authenticate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetShippingMethods", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetShippingMethods(auth authenticate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetShippingMethodsIndividuals", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetShippingMethodsIndividuals(auth authenticate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetSpecials", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetSpecials(auth authenticate, bool return_inactive, string modified);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetStores", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetStores(auth authenticate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#GetUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string GetUsers(auth authenticate, string created, string active, int atomId, string externalId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetCategories", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetCategories(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetClientGroupPrices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetClientGroupPrices(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetClientGroups", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetClientGroups(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetCombinations", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetCombinations(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetCoupons", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetCoupons(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetCurrencies", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetCurrencies(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetGratis", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetGratis(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetInvoices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetInvoices(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetMdkInvoices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetMdkInvoices(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetMdkPayments", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetMdkPayments(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetNewsletterSubscriber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetNewsletterSubscriber(auth authenticate, string email, int action, int newsletter_group_id, int confirmation_request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetOpenPackage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetOpenPackage(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetOpenPackageGroups", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetOpenPackageGroups(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetOpinions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetOpinions(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetOrderExternalId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetOrderExternalId(auth authenticate, int atomId, string externalId, string externalName, string moduleKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetOrderStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetOrderStatus(auth authenticate, int orderId, int statusId, string emailNotification);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetOrders", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetOrders(auth authenticate, message message, int price_list_id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetPrices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetPrices(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetProducers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetProducers(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetProductQuantities", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetProductQuantities(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetProducts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetProducts(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetProductsImages", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetProductsImages(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetReceiptNumbers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetReceiptNumbers(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetShippingMethods", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetShippingMethods(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetUserExternalId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetUserExternalId(auth authenticate, string atomId, string externalId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetUsers(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#SetUsersLoyaltyPoints", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string SetUsersLoyaltyPoints(auth authenticate, message message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schema.example.com#UpdateOrders", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string UpdateOrders(auth authenticate, message message);
    }
}
