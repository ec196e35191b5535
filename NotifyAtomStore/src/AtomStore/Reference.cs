namespace dorvaRel.AtomStore {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.example.com")]
    public partial class auth : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string loginField;
        
        private string passwordField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string login {
            get {
                return this.loginField;
            }
            set {
                this.loginField = value;
                this.RaisePropertyChanged("login");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
                this.RaisePropertyChanged("password");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.example.com")]
    public partial class imagesize : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int heightField;
        
        private int widthField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
                this.RaisePropertyChanged("height");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
                this.RaisePropertyChanged("width");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schema.example.com")]
    public partial class message : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string xmlField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string xml {
            get {
                return this.xmlField;
            }
            set {
                this.xmlField = value;
                this.RaisePropertyChanged("xml");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AtomApiServicePortTypeClient : System.ServiceModel.ClientBase<AtomApiServicePortType>, AtomApiServicePortType {
        public AtomApiServicePortTypeClient() {
        }
        
        public AtomApiServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AtomApiServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AtomApiServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AtomApiServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string CancelReceipts(auth authenticate, message message) {
            return base.Channel.CancelReceipts(authenticate, message);
        }
        
        public string CheckConnection(auth authenticate) {
            return base.Channel.CheckConnection(authenticate);
        }
        
        public string GetAllegroAuctions(auth authenticate, string status, string number, string code, string date_add) {
            return base.Channel.GetAllegroAuctions(authenticate, status, number, code, date_add);
        }
        
        public string GetAttributes(auth authenticate) {
            return base.Channel.GetAttributes(authenticate);
        }
        
        public string GetCategories(auth authenticate, int id_as_external_id) {
            return base.Channel.GetCategories(authenticate, id_as_external_id);
        }
        
        public string GetComplaints(auth authenticate, int id, string ownNumber, string modified) {
            return base.Channel.GetComplaints(authenticate, id, ownNumber, modified);
        }
        
        public string GetCurrencies(auth authenticate) {
            return base.Channel.GetCurrencies(authenticate);
        }
        
        public string GetLogChanges(auth authenticate, string subject) {
            return base.Channel.GetLogChanges(authenticate, subject);
        }
        
        public string GetNewsletterSubscribers(auth authenticate, string timestamp) {
            return base.Channel.GetNewsletterSubscribers(authenticate, timestamp);
        }
        
        public string GetOrderPayments(auth authenticate, message message) {
            return base.Channel.GetOrderPayments(authenticate, message);
        }
        
        public string GetOrderStatus(auth authenticate, int orderId) {
            return base.Channel.GetOrderStatus(authenticate, orderId);
        }
        
        public string GetOrderStatusHistory(auth authenticate, int orderId) {
            return base.Channel.GetOrderStatusHistory(authenticate, orderId);
        }
        
        public string GetOrderTrackingNumbers(auth authenticate, int orderId) {
            return base.Channel.GetOrderTrackingNumbers(authenticate, orderId);
        }
        
        public string GetOrders(auth authenticate) {
            return base.Channel.GetOrders(authenticate);
        }
        
        public string GetOrdersSpecified(auth authenticate, string orderStatusId, int fromOrderId, int limit, int receipt, string timestamp) {
            return base.Channel.GetOrdersSpecified(authenticate, orderStatusId, fromOrderId, limit, receipt, timestamp);
        }
        
        public string GetOrdersStatuses(auth authenticate) {
            return base.Channel.GetOrdersStatuses(authenticate);
        }
        
        public string GetPaymentMethods(auth authenticate) {
            return base.Channel.GetPaymentMethods(authenticate);
        }
        
        public string GetPrices(auth authenticate, bool return_specials, int offset, int limit) {
            return base.Channel.GetPrices(authenticate, return_specials, offset, limit);
        }
        
        public string GetProducers(auth authenticate, int offset, int limit) {
            return base.Channel.GetProducers(authenticate, offset, limit);
        }
        
        public string GetProductByCode(auth authenticate, string code, int only_id) {
            return base.Channel.GetProductByCode(authenticate, code, only_id);
        }
        
        public string GetProductQuantities(auth authenticate, bool reservations, string modified, bool include_suppliers, string separate_suppliers) {
            return base.Channel.GetProductQuantities(authenticate, reservations, modified, include_suppliers, separate_suppliers);
        }
        
        public string GetProducts(auth authenticate, string product_id, int all_images, imagesize image_size, int combinations, int get_attributes, string modified, int only_new_products, int limit, int price_list_id, string verified, string phrase) {
            return base.Channel.GetProducts(authenticate, product_id, all_images, image_size, combinations, get_attributes, modified, only_new_products, limit, price_list_id, verified, phrase);
        }
        
        public string GetProductsIdsRange(auth authenticate) {
            return base.Channel.GetProductsIdsRange(authenticate);
        }
        
        public string GetShippingMethods(auth authenticate) {
            return base.Channel.GetShippingMethods(authenticate);
        }
        
        public string GetShippingMethodsIndividuals(auth authenticate) {
            return base.Channel.GetShippingMethodsIndividuals(authenticate);
        }
        
        public string GetSpecials(auth authenticate, bool return_inactive, string modified) {
            return base.Channel.GetSpecials(authenticate, return_inactive, modified);
        }
        
        public string GetStores(auth authenticate) {
            return base.Channel.GetStores(authenticate);
        }
        
        public string GetUsers(auth authenticate, string created, string active, int atomId, string externalId) {
            return base.Channel.GetUsers(authenticate, created, active, atomId, externalId);
        }
        
        public string SetCategories(auth authenticate, message message) {
            return base.Channel.SetCategories(authenticate, message);
        }
        
        public string SetClientGroupPrices(auth authenticate, message message) {
            return base.Channel.SetClientGroupPrices(authenticate, message);
        }
        
        public string SetClientGroups(auth authenticate, message message) {
            return base.Channel.SetClientGroups(authenticate, message);
        }
        
        public string SetCombinations(auth authenticate, message message) {
            return base.Channel.SetCombinations(authenticate, message);
        }
        
        public string SetCoupons(auth authenticate, message message) {
            return base.Channel.SetCoupons(authenticate, message);
        }
        
        public string SetCurrencies(auth authenticate, message message) {
            return base.Channel.SetCurrencies(authenticate, message);
        }
        
        public string SetGratis(auth authenticate, message message) {
            return base.Channel.SetGratis(authenticate, message);
        }
        
        public string SetInvoices(auth authenticate, message message) {
            return base.Channel.SetInvoices(authenticate, message);
        }
        
        public string SetMdkInvoices(auth authenticate, message message) {
            return base.Channel.SetMdkInvoices(authenticate, message);
        }
        
        public string SetMdkPayments(auth authenticate, message message) {
            return base.Channel.SetMdkPayments(authenticate, message);
        }
        
        public string SetNewsletterSubscriber(auth authenticate, string email, int action, int newsletter_group_id, int confirmation_request) {
            return base.Channel.SetNewsletterSubscriber(authenticate, email, action, newsletter_group_id, confirmation_request);
        }
        
        public string SetOpenPackage(auth authenticate, message message) {
            return base.Channel.SetOpenPackage(authenticate, message);
        }
        
        public string SetOpenPackageGroups(auth authenticate, message message) {
            return base.Channel.SetOpenPackageGroups(authenticate, message);
        }
        
        public string SetOpinions(auth authenticate, message message) {
            return base.Channel.SetOpinions(authenticate, message);
        }
        
        public string SetOrderExternalId(auth authenticate, int atomId, string externalId, string externalName, string moduleKey) {
            return base.Channel.SetOrderExternalId(authenticate, atomId, externalId, externalName, moduleKey);
        }
        
        public string SetOrderStatus(auth authenticate, int orderId, int statusId, string emailNotification) {
            return base.Channel.SetOrderStatus(authenticate, orderId, statusId, emailNotification);
        }
        
        public string SetOrders(auth authenticate, message message, int price_list_id) {
            return base.Channel.SetOrders(authenticate, message, price_list_id);
        }
        
        public string SetPrices(auth authenticate, message message) {
            return base.Channel.SetPrices(authenticate, message);
        }
        
        public string SetProducers(auth authenticate, message message) {
            return base.Channel.SetProducers(authenticate, message);
        }
        
        public string SetProductQuantities(auth authenticate, message message) {
            return base.Channel.SetProductQuantities(authenticate, message);
        }
        
        public string SetProducts(auth authenticate, message message) {
            return base.Channel.SetProducts(authenticate, message);
        }
        
        public string SetProductsImages(auth authenticate, message message) {
            return base.Channel.SetProductsImages(authenticate, message);
        }
        
        public string SetReceiptNumbers(auth authenticate, message message) {
            return base.Channel.SetReceiptNumbers(authenticate, message);
        }
        
        public string SetShippingMethods(auth authenticate, message message) {
            return base.Channel.SetShippingMethods(authenticate, message);
        }
        
        public string SetUserExternalId(auth authenticate, string atomId, string externalId) {
            return base.Channel.SetUserExternalId(authenticate, atomId, externalId);
        }
        
        public string SetUsers(auth authenticate, message message) {
            return base.Channel.SetUsers(authenticate, message);
        }
        
        public string SetUsersLoyaltyPoints(auth authenticate, message message) {
            return base.Channel.SetUsersLoyaltyPoints(authenticate, message);
        }
        
        public string UpdateOrders(auth authenticate, message message) {
            return base.Channel.UpdateOrders(authenticate, message);
        }
    }
}
