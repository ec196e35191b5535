namespace dorvaRel.IAIShopApi.OrdersService
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.9340.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class baseCurrencyType : object, INotifyPropertyChanged {
        
        private string currencyField;
        
        private float products_costField;
        
        private bool products_costFieldSpecified;
        
        private float delivery_costField;
        
        private bool delivery_costFieldSpecified;
        
        private float delivery_vatField;
        
        private bool delivery_vatFieldSpecified;
        
        private float payform_costField;
        
        private bool payform_costFieldSpecified;
        
        private float payform_vatField;
        
        private bool payform_vatFieldSpecified;
        
        private float insurance_costField;
        
        private bool insurance_costFieldSpecified;
        
        private float insurance_vatField;
        
        private bool insurance_vatFieldSpecified;
        
        /// <remarks/>
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("currency");
            }
        }

        /// <remarks/>
        public float products_cost {
            get {
                return this.products_costField;
            }
            set {
                this.products_costField = value;
                this.RaisePropertyChanged("products_cost");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool products_costSpecified {
            get {
                return this.products_costFieldSpecified;
            }
            set {
                this.products_costFieldSpecified = value;
                this.RaisePropertyChanged("products_costSpecified");
            }
        }

        /// <remarks/>
        public float delivery_cost {
            get {
                return this.delivery_costField;
            }
            set {
                this.delivery_costField = value;
                this.RaisePropertyChanged("delivery_cost");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool delivery_costSpecified {
            get {
                return this.delivery_costFieldSpecified;
            }
            set {
                this.delivery_costFieldSpecified = value;
                this.RaisePropertyChanged("delivery_costSpecified");
            }
        }

        /// <remarks/>
        public float delivery_vat {
            get {
                return this.delivery_vatField;
            }
            set {
                this.delivery_vatField = value;
                this.RaisePropertyChanged("delivery_vat");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool delivery_vatSpecified {
            get {
                return this.delivery_vatFieldSpecified;
            }
            set {
                this.delivery_vatFieldSpecified = value;
                this.RaisePropertyChanged("delivery_vatSpecified");
            }
        }

        /// <remarks/>
        public float payform_cost {
            get {
                return this.payform_costField;
            }
            set {
                this.payform_costField = value;
                this.RaisePropertyChanged("payform_cost");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool payform_costSpecified {
            get {
                return this.payform_costFieldSpecified;
            }
            set {
                this.payform_costFieldSpecified = value;
                this.RaisePropertyChanged("payform_costSpecified");
            }
        }

        /// <remarks/>
        public float payform_vat {
            get {
                return this.payform_vatField;
            }
            set {
                this.payform_vatField = value;
                this.RaisePropertyChanged("payform_vat");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool payform_vatSpecified {
            get {
                return this.payform_vatFieldSpecified;
            }
            set {
                this.payform_vatFieldSpecified = value;
                this.RaisePropertyChanged("payform_vatSpecified");
            }
        }

        /// <remarks/>
        public float insurance_cost {
            get {
                return this.insurance_costField;
            }
            set {
                this.insurance_costField = value;
                this.RaisePropertyChanged("insurance_cost");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool insurance_costSpecified {
            get {
                return this.insurance_costFieldSpecified;
            }
            set {
                this.insurance_costFieldSpecified = value;
                this.RaisePropertyChanged("insurance_costSpecified");
            }
        }

        /// <remarks/>
        public float insurance_vat {
            get {
                return this.insurance_vatField;
            }
            set {
                this.insurance_vatField = value;
                this.RaisePropertyChanged("insurance_vat");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool insurance_vatSpecified {
            get {
                return this.insurance_vatFieldSpecified;
            }
            set {
                this.insurance_vatFieldSpecified = value;
                this.RaisePropertyChanged("insurance_vatSpecified");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.9340.0")]
    [SerializableAttribute()]
    [DebuggerStepThrough()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class orderCurrencyType : object, INotifyPropertyChanged {
        
        private string currencyField;
        
        private float currency_valueField;
        
        private bool currency_valueFieldSpecified;
        
        private int currency_scaleField;
        
        private bool currency_scaleFieldSpecified;
        
        private float currency_panel_rateField;
        
        private bool currency_panel_rateFieldSpecified;
        
        private float products_costField;
        
        private bool products_costFieldSpecified;
        
        private float delivery_costField;
        
        private bool delivery_costFieldSpecified;
        
        private float payform_costField;
        
        private bool payform_costFieldSpecified;
        
        private float insurance_costField;
        
        private bool insurance_costFieldSpecified;
        
        /// <remarks/>
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("currency");
            }
        }

        /// <remarks/>
        public float currency_value {
            get {
                return this.currency_valueField;
            }
            set {
                this.currency_valueField = value;
                this.RaisePropertyChanged("currency_value");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool currency_valueSpecified {
            get {
                return this.currency_valueFieldSpecified;
            }
            set {
                this.currency_valueFieldSpecified = value;
                this.RaisePropertyChanged("currency_valueSpecified");
            }
        }

        /// <remarks/>
        public int currency_scale {
            get {
                return this.currency_scaleField;
            }
            set {
                this.currency_scaleField = value;
                this.RaisePropertyChanged("currency_scale");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool currency_scaleSpecified {
            get {
                return this.currency_scaleFieldSpecified;
            }
            set {
                this.currency_scaleFieldSpecified = value;
                this.RaisePropertyChanged("currency_scaleSpecified");
            }
        }

        /// <remarks/>
        public float currency_panel_rate {
            get {
                return this.currency_panel_rateField;
            }
            set {
                this.currency_panel_rateField = value;
                this.RaisePropertyChanged("currency_panel_rate");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool currency_panel_rateSpecified {
            get {
                return this.currency_panel_rateFieldSpecified;
            }
            set {
                this.currency_panel_rateFieldSpecified = value;
                this.RaisePropertyChanged("currency_panel_rateSpecified");
            }
        }

        /// <remarks/>
        public float products_cost {
            get {
                return this.products_costField;
            }
            set {
                this.products_costField = value;
                this.RaisePropertyChanged("products_cost");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool products_costSpecified {
            get {
                return this.products_costFieldSpecified;
            }
            set {
                this.products_costFieldSpecified = value;
                this.RaisePropertyChanged("products_costSpecified");
            }
        }

        /// <remarks/>
        public float delivery_cost {
            get {
                return this.delivery_costField;
            }
            set {
                this.delivery_costField = value;
                this.RaisePropertyChanged("delivery_cost");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool delivery_costSpecified {
            get {
                return this.delivery_costFieldSpecified;
            }
            set {
                this.delivery_costFieldSpecified = value;
                this.RaisePropertyChanged("delivery_costSpecified");
            }
        }

        /// <remarks/>
        public float payform_cost {
            get {
                return this.payform_costField;
            }
            set {
                this.payform_costField = value;
                this.RaisePropertyChanged("payform_cost");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool payform_costSpecified {
            get {
                return this.payform_costFieldSpecified;
            }
            set {
                this.payform_costFieldSpecified = value;
                this.RaisePropertyChanged("payform_costSpecified");
            }
        }

        /// <remarks/>
        public float insurance_cost {
            get {
                return this.insurance_costField;
            }
            set {
                this.insurance_costField = value;
                this.RaisePropertyChanged("insurance_cost");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool insurance_costSpecified {
            get {
                return this.insurance_costFieldSpecified;
            }
            set {
                this.insurance_costFieldSpecified = value;
                this.RaisePropertyChanged("insurance_costSpecified");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.9340.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class paymentsType : object, INotifyPropertyChanged {
        
        private string payment_typeField;
        
        private float rebate_percentField;
        
        private bool rebate_percentFieldSpecified;
        
        private orderCurrencyType order_currencyField;
        
        private baseCurrencyType base_currencyField;
        
        private orderWorthCalculateType order_worth_calculate_typeField;
        
        private bool order_worth_calculate_typeFieldSpecified;
        
        private string order_vat_existsField;
        
        /// <remarks/>
        public string payment_type {
            get {
                return this.payment_typeField;
            }
            set {
                this.payment_typeField = value;
                this.RaisePropertyChanged("payment_type");
            }
        }

        /// <remarks/>
        public float rebate_percent {
            get {
                return this.rebate_percentField;
            }
            set {
                this.rebate_percentField = value;
                this.RaisePropertyChanged("rebate_percent");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool rebate_percentSpecified {
            get {
                return this.rebate_percentFieldSpecified;
            }
            set {
                this.rebate_percentFieldSpecified = value;
                this.RaisePropertyChanged("rebate_percentSpecified");
            }
        }

        /// <remarks/>
        public orderCurrencyType order_currency {
            get {
                return this.order_currencyField;
            }
            set {
                this.order_currencyField = value;
                this.RaisePropertyChanged("order_currency");
            }
        }

        /// <remarks/>
        public baseCurrencyType base_currency {
            get {
                return this.base_currencyField;
            }
            set {
                this.base_currencyField = value;
                this.RaisePropertyChanged("base_currency");
            }
        }

        /// <remarks/>
        public orderWorthCalculateType order_worth_calculate_type {
            get {
                return this.order_worth_calculate_typeField;
            }
            set {
                this.order_worth_calculate_typeField = value;
                this.RaisePropertyChanged("order_worth_calculate_type");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool order_worth_calculate_typeSpecified {
            get {
                return this.order_worth_calculate_typeFieldSpecified;
            }
            set {
                this.order_worth_calculate_typeFieldSpecified = value;
                this.RaisePropertyChanged("order_worth_calculate_typeSpecified");
            }
        }

        /// <remarks/>
        public string order_vat_exists {
            get {
                return this.order_vat_existsField;
            }
            set {
                this.order_vat_existsField = value;
                this.RaisePropertyChanged("order_vat_exists");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.9340.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class orderDetailsType : object, INotifyPropertyChanged {
        
        private apiFlagType api_flagField;
        
        private bool api_flagFieldSpecified;
        
        private string statusField;
        
        private string confirmationField;
        
        private string order_timeField;
        
        private string order_dispatch_timeField;
        
        private string order_prepare_timeField;
        
        private string client_noteField;
        
        private string deliverer_noteField;
        
        private paymentsType paymentsField;
        
        private prepaidType[] prepaidsField;
        
        private orderSourceType order_sourceField;
        
        private auctionInfoType auction_infoField;
        
        private dispatchType dispatchField;
        
        private productType[] productsField;
        
        private wrapperType[] wrappersField;
        
        private enumType stock_removedField;
        
        private bool stock_removedFieldSpecified;
        
        private int stockField;
        
        private bool stockFieldSpecified;
        
        private bool invoice_requestedField;
        
        private bool invoice_requestedFieldSpecified;
        
        private int address_idField;
        
        private bool address_idFieldSpecified;
        
        private string order_noteField;
        
        private discountCodeType discount_codeField;
        
        private discountCardType rebate_cardField;
        
        private string operatorField;
        
        private string person_packingField;
        
        /// <remarks/>
        public apiFlagType api_flag {
            get {
                return this.api_flagField;
            }
            set {
                this.api_flagField = value;
                this.RaisePropertyChanged("api_flag");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool api_flagSpecified {
            get {
                return this.api_flagFieldSpecified;
            }
            set {
                this.api_flagFieldSpecified = value;
                this.RaisePropertyChanged("api_flagSpecified");
            }
        }

        /// <remarks/>
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }

        /// <remarks/>
        public string confirmation {
            get {
                return this.confirmationField;
            }
            set {
                this.confirmationField = value;
                this.RaisePropertyChanged("confirmation");
            }
        }

        /// <remarks/>
        public string order_time {
            get {
                return this.order_timeField;
            }
            set {
                this.order_timeField = value;
                this.RaisePropertyChanged("order_time");
            }
        }

        /// <remarks/>
        public string order_dispatch_time {
            get {
                return this.order_dispatch_timeField;
            }
            set {
                this.order_dispatch_timeField = value;
                this.RaisePropertyChanged("order_dispatch_time");
            }
        }

        /// <remarks/>
        public string order_prepare_time {
            get {
                return this.order_prepare_timeField;
            }
            set {
                this.order_prepare_timeField = value;
                this.RaisePropertyChanged("order_prepare_time");
            }
        }

        /// <remarks/>
        public string client_note {
            get {
                return this.client_noteField;
            }
            set {
                this.client_noteField = value;
                this.RaisePropertyChanged("client_note");
            }
        }

        /// <remarks/>
        public string deliverer_note {
            get {
                return this.deliverer_noteField;
            }
            set {
                this.deliverer_noteField = value;
                this.RaisePropertyChanged("deliverer_note");
            }
        }

        /// <remarks/>
        public paymentsType payments {
            get {
                return this.paymentsField;
            }
            set {
                this.paymentsField = value;
                this.RaisePropertyChanged("payments");
            }
        }

        /// <remarks/>
        public prepaidType[] prepaids {
            get {
                return this.prepaidsField;
            }
            set {
                this.prepaidsField = value;
                this.RaisePropertyChanged("prepaids");
            }
        }

        /// <remarks/>
        public orderSourceType order_source {
            get {
                return this.order_sourceField;
            }
            set {
                this.order_sourceField = value;
                this.RaisePropertyChanged("order_source");
            }
        }

        /// <remarks/>
        public auctionInfoType auction_info {
            get {
                return this.auction_infoField;
            }
            set {
                this.auction_infoField = value;
                this.RaisePropertyChanged("auction_info");
            }
        }

        /// <remarks/>
        public dispatchType dispatch {
            get {
                return this.dispatchField;
            }
            set {
                this.dispatchField = value;
                this.RaisePropertyChanged("dispatch");
            }
        }

        /// <remarks/>
        public productType[] products {
            get {
                return this.productsField;
            }
            set {
                this.productsField = value;
                this.RaisePropertyChanged("products");
            }
        }

        /// <remarks/>
        public wrapperType[] wrappers {
            get {
                return this.wrappersField;
            }
            set {
                this.wrappersField = value;
                this.RaisePropertyChanged("wrappers");
            }
        }

        /// <remarks/>
        public enumType stock_removed {
            get {
                return this.stock_removedField;
            }
            set {
                this.stock_removedField = value;
                this.RaisePropertyChanged("stock_removed");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool stock_removedSpecified {
            get {
                return this.stock_removedFieldSpecified;
            }
            set {
                this.stock_removedFieldSpecified = value;
                this.RaisePropertyChanged("stock_removedSpecified");
            }
        }

        /// <remarks/>
        public int stock {
            get {
                return this.stockField;
            }
            set {
                this.stockField = value;
                this.RaisePropertyChanged("stock");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool stockSpecified {
            get {
                return this.stockFieldSpecified;
            }
            set {
                this.stockFieldSpecified = value;
                this.RaisePropertyChanged("stockSpecified");
            }
        }

        /// <remarks/>
        public bool invoice_requested {
            get {
                return this.invoice_requestedField;
            }
            set {
                this.invoice_requestedField = value;
                this.RaisePropertyChanged("invoice_requested");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool invoice_requestedSpecified {
            get {
                return this.invoice_requestedFieldSpecified;
            }
            set {
                this.invoice_requestedFieldSpecified = value;
                this.RaisePropertyChanged("invoice_requestedSpecified");
            }
        }

        /// <remarks/>
        public int address_id {
            get {
                return this.address_idField;
            }
            set {
                this.address_idField = value;
                this.RaisePropertyChanged("address_id");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool address_idSpecified {
            get {
                return this.address_idFieldSpecified;
            }
            set {
                this.address_idFieldSpecified = value;
                this.RaisePropertyChanged("address_idSpecified");
            }
        }

        /// <remarks/>
        public string order_note {
            get {
                return this.order_noteField;
            }
            set {
                this.order_noteField = value;
                this.RaisePropertyChanged("order_note");
            }
        }

        /// <remarks/>
        public discountCodeType discount_code {
            get {
                return this.discount_codeField;
            }
            set {
                this.discount_codeField = value;
                this.RaisePropertyChanged("discount_code");
            }
        }

        /// <remarks/>
        public discountCardType rebate_card {
            get {
                return this.rebate_cardField;
            }
            set {
                this.rebate_cardField = value;
                this.RaisePropertyChanged("rebate_card");
            }
        }

        /// <remarks/>
        public string @operator {
            get {
                return this.operatorField;
            }
            set {
                this.operatorField = value;
                this.RaisePropertyChanged("operator");
            }
        }

        /// <remarks/>
        public string person_packing {
            get {
                return this.person_packingField;
            }
            set {
                this.person_packingField = value;
                this.RaisePropertyChanged("person_packing");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.9340.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class accountType : object, INotifyPropertyChanged {
        
        private int client_numberField;
        
        private bool client_numberFieldSpecified;
        
        private string loginField;
        
        private string emailField;
        
        private string phone1Field;
        
        private string phone2Field;
        
        private string code_externField;
        
        /// <remarks/>
        public int client_number {
            get {
                return this.client_numberField;
            }
            set {
                this.client_numberField = value;
                this.RaisePropertyChanged("client_number");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool client_numberSpecified {
            get {
                return this.client_numberFieldSpecified;
            }
            set {
                this.client_numberFieldSpecified = value;
                this.RaisePropertyChanged("client_numberSpecified");
            }
        }

        /// <remarks/>
        public string login {
            get {
                return this.loginField;
            }
            set {
                this.loginField = value;
                this.RaisePropertyChanged("login");
            }
        }

        /// <remarks/>
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                this.RaisePropertyChanged("email");
            }
        }

        /// <remarks/>
        public string phone1 {
            get {
                return this.phone1Field;
            }
            set {
                this.phone1Field = value;
                this.RaisePropertyChanged("phone1");
            }
        }

        /// <remarks/>
        public string phone2 {
            get {
                return this.phone2Field;
            }
            set {
                this.phone2Field = value;
                this.RaisePropertyChanged("phone2");
            }
        }

        /// <remarks/>
        public string code_extern {
            get {
                return this.code_externField;
            }
            set {
                this.code_externField = value;
                this.RaisePropertyChanged("code_extern");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.9340.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class deliveryAddressType : object, INotifyPropertyChanged {
        
        private string delivery_address_idField;
        
        private string firstnameField;
        
        private string lastnameField;
        
        private string additionalField;
        
        private string streetField;
        
        private string zip_codeField;
        
        private string cityField;
        
        private string countryField;
        
        private string country_codeField;
        
        private string phone_cellularField;
        
        private string phone_landlineField;
        
        private string province_codeField;
        
        private string provinceField;
        
        /// <remarks/>
        public string delivery_address_id {
            get {
                return this.delivery_address_idField;
            }
            set {
                this.delivery_address_idField = value;
                this.RaisePropertyChanged("delivery_address_id");
            }
        }

        /// <remarks/>
        public string firstname {
            get {
                return this.firstnameField;
            }
            set {
                this.firstnameField = value;
                this.RaisePropertyChanged("firstname");
            }
        }

        /// <remarks/>
        public string lastname {
            get {
                return this.lastnameField;
            }
            set {
                this.lastnameField = value;
                this.RaisePropertyChanged("lastname");
            }
        }

        /// <remarks/>
        public string additional {
            get {
                return this.additionalField;
            }
            set {
                this.additionalField = value;
                this.RaisePropertyChanged("additional");
            }
        }

        /// <remarks/>
        public string street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
                this.RaisePropertyChanged("street");
            }
        }

        /// <remarks/>
        public string zip_code {
            get {
                return this.zip_codeField;
            }
            set {
                this.zip_codeField = value;
                this.RaisePropertyChanged("zip_code");
            }
        }

        /// <remarks/>
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged("city");
            }
        }

        /// <remarks/>
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                this.RaisePropertyChanged("country");
            }
        }

        /// <remarks/>
        public string country_code {
            get {
                return this.country_codeField;
            }
            set {
                this.country_codeField = value;
                this.RaisePropertyChanged("country_code");
            }
        }

        /// <remarks/>
        public string phone_cellular {
            get {
                return this.phone_cellularField;
            }
            set {
                this.phone_cellularField = value;
                this.RaisePropertyChanged("phone_cellular");
            }
        }

        /// <remarks/>
        public string phone_landline {
            get {
                return this.phone_landlineField;
            }
            set {
                this.phone_landlineField = value;
                this.RaisePropertyChanged("phone_landline");
            }
        }

        /// <remarks/>
        public string province_code {
            get {
                return this.province_codeField;
            }
            set {
                this.province_codeField = value;
                this.RaisePropertyChanged("province_code");
            }
        }

        /// <remarks/>
        public string province {
            get {
                return this.provinceField;
            }
            set {
                this.provinceField = value;
                this.RaisePropertyChanged("province");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.9340.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class billingAddressType : object, INotifyPropertyChanged {
        
        private string firstnameField;
        
        private string lastnameField;
        
        private string nipField;
        
        private string firmField;
        
        private string additionalField;
        
        private string streetField;
        
        private string zip_codeField;
        
        private string cityField;
        
        private string countryField;
        
        private string country_codeField;
        
        private string phone_cellularField;
        
        private string phone_landlineField;
        
        private string province_codeField;
        
        private string provinceField;
        
        /// <remarks/>
        public string firstname {
            get {
                return this.firstnameField;
            }
            set {
                this.firstnameField = value;
                this.RaisePropertyChanged("firstname");
            }
        }

        /// <remarks/>
        public string lastname {
            get {
                return this.lastnameField;
            }
            set {
                this.lastnameField = value;
                this.RaisePropertyChanged("lastname");
            }
        }

        /// <remarks/>
        public string nip {
            get {
                return this.nipField;
            }
            set {
                this.nipField = value;
                this.RaisePropertyChanged("nip");
            }
        }

        /// <remarks/>
        public string firm {
            get {
                return this.firmField;
            }
            set {
                this.firmField = value;
                this.RaisePropertyChanged("firm");
            }
        }

        /// <remarks/>
        public string additional {
            get {
                return this.additionalField;
            }
            set {
                this.additionalField = value;
                this.RaisePropertyChanged("additional");
            }
        }

        /// <remarks/>
        public string street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
                this.RaisePropertyChanged("street");
            }
        }

        /// <remarks/>
        public string zip_code {
            get {
                return this.zip_codeField;
            }
            set {
                this.zip_codeField = value;
                this.RaisePropertyChanged("zip_code");
            }
        }

        /// <remarks/>
        public string city {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged("city");
            }
        }

        /// <remarks/>
        public string country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                this.RaisePropertyChanged("country");
            }
        }

        /// <remarks/>
        public string country_code {
            get {
                return this.country_codeField;
            }
            set {
                this.country_codeField = value;
                this.RaisePropertyChanged("country_code");
            }
        }

        /// <remarks/>
        public string phone_cellular {
            get {
                return this.phone_cellularField;
            }
            set {
                this.phone_cellularField = value;
                this.RaisePropertyChanged("phone_cellular");
            }
        }

        /// <remarks/>
        public string phone_landline {
            get {
                return this.phone_landlineField;
            }
            set {
                this.phone_landlineField = value;
                this.RaisePropertyChanged("phone_landline");
            }
        }

        /// <remarks/>
        public string province_code {
            get {
                return this.province_codeField;
            }
            set {
                this.province_codeField = value;
                this.RaisePropertyChanged("province_code");
            }
        }

        /// <remarks/>
        public string province {
            get {
                return this.provinceField;
            }
            set {
                this.provinceField = value;
                this.RaisePropertyChanged("province");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.9340.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class clientType : object, INotifyPropertyChanged {
        
        private billingAddressType billing_addressField;
        
        private deliveryAddressType delivery_addressField;
        
        private accountType accountField;
        
        /// <remarks/>
        public billingAddressType billing_address {
            get {
                return this.billing_addressField;
            }
            set {
                this.billing_addressField = value;
                this.RaisePropertyChanged("billing_address");
            }
        }

        /// <remarks/>
        public deliveryAddressType delivery_address {
            get {
                return this.delivery_addressField;
            }
            set {
                this.delivery_addressField = value;
                this.RaisePropertyChanged("delivery_address");
            }
        }

        /// <remarks/>
        public accountType account {
            get {
                return this.accountField;
            }
            set {
                this.accountField = value;
                this.RaisePropertyChanged("account");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.9340.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class orderType : object, INotifyPropertyChanged {
        
        private string idField;
        
        private string bridge_noteField;
        
        private int snField;
        
        private bool snFieldSpecified;
        
        private wholesaleType wholesaleField;
        
        private bool wholesaleFieldSpecified;
        
        private clientType clientField;
        
        private orderDetailsType order_detailsField;
        
        private orderErrorType[] errorsField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string bridge_note {
            get {
                return this.bridge_noteField;
            }
            set {
                this.bridge_noteField = value;
                this.RaisePropertyChanged("bridge_note");
            }
        }

        /// <remarks/>
        public int sn {
            get {
                return this.snField;
            }
            set {
                this.snField = value;
                this.RaisePropertyChanged("sn");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool snSpecified {
            get {
                return this.snFieldSpecified;
            }
            set {
                this.snFieldSpecified = value;
                this.RaisePropertyChanged("snSpecified");
            }
        }

        /// <remarks/>
        public wholesaleType wholesale {
            get {
                return this.wholesaleField;
            }
            set {
                this.wholesaleField = value;
                this.RaisePropertyChanged("wholesale");
            }
        }
        
        /// <remarks/>
        [SoapIgnoreAttribute()]
        public bool wholesaleSpecified {
            get {
                return this.wholesaleFieldSpecified;
            }
            set {
                this.wholesaleFieldSpecified = value;
                this.RaisePropertyChanged("wholesaleSpecified");
            }
        }

        /// <remarks/>
        public clientType client {
            get {
                return this.clientField;
            }
            set {
                this.clientField = value;
                this.RaisePropertyChanged("client");
            }
        }

        /// <remarks/>
        public orderDetailsType order_details {
            get {
                return this.order_detailsField;
            }
            set {
                this.order_detailsField = value;
                this.RaisePropertyChanged("order_details");
            }
        }

        /// <remarks/>
        public orderErrorType[] errors {
            get {
                return this.errorsField;
            }
            set {
                this.errorsField = value;
                this.RaisePropertyChanged("errors");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Xml", "4.8.9340.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [SoapTypeAttribute(Namespace="getOrders")]
    public partial class errorsType : object, INotifyPropertyChanged {
        
        private int faultCodeField;
        
        private string faultStringField;
        
        /// <remarks/>
        public int faultCode {
            get {
                return this.faultCodeField;
            }
            set {
                this.faultCodeField = value;
                this.RaisePropertyChanged("faultCode");
            }
        }

        /// <remarks/>
        public string faultString {
            get {
                return this.faultStringField;
            }
            set {
                this.faultStringField = value;
                this.RaisePropertyChanged("faultString");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
