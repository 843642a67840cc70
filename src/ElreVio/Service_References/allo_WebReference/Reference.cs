namespace ElreVio.allo_WebReference {
    using System.Data.Services.Client;
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EntityObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Order))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TakeGoods))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public abstract partial class StructuralObject {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Order))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrderDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TakeGoods))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public abstract partial class EntityObject : StructuralObject {
        
        private EntityKey entityKeyField;
        
        /// <remarks/>
        public EntityKey EntityKey {
            get {
                return this.entityKeyField;
            }
            set {
                this.entityKeyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TakeGoods : EntityObject {
        
        private int idField;
        
        private string goodsSnField;
        
        private string goodsNameField;
        
        private int brandIDField;
        
        private int topCategoryIDField;
        
        private string batchNumberField;
        
        private string tGStatusField;
        
        private string dispatctAreaField;
        
        private string barCodeField;
        
        private int itemCountField;
        
        private int categoryIDField;
        
        private int takeItemCountField;
        
        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string GoodsSn {
            get {
                return this.goodsSnField;
            }
            set {
                this.goodsSnField = value;
            }
        }
        
        /// <remarks/>
        public string GoodsName {
            get {
                return this.goodsNameField;
            }
            set {
                this.goodsNameField = value;
            }
        }
        
        /// <remarks/>
        public int BrandID {
            get {
                return this.brandIDField;
            }
            set {
                this.brandIDField = value;
            }
        }
        
        /// <remarks/>
        public int TopCategoryID {
            get {
                return this.topCategoryIDField;
            }
            set {
                this.topCategoryIDField = value;
            }
        }
        
        /// <remarks/>
        public string BatchNumber {
            get {
                return this.batchNumberField;
            }
            set {
                this.batchNumberField = value;
            }
        }
        
        /// <remarks/>
        public string TGStatus {
            get {
                return this.tGStatusField;
            }
            set {
                this.tGStatusField = value;
            }
        }
        
        /// <remarks/>
        public string DispatctArea {
            get {
                return this.dispatctAreaField;
            }
            set {
                this.dispatctAreaField = value;
            }
        }
        
        /// <remarks/>
        public string BarCode {
            get {
                return this.barCodeField;
            }
            set {
                this.barCodeField = value;
            }
        }
        
        /// <remarks/>
        public int ItemCount {
            get {
                return this.itemCountField;
            }
            set {
                this.itemCountField = value;
            }
        }
        
        /// <remarks/>
        public int CategoryID {
            get {
                return this.categoryIDField;
            }
            set {
                this.categoryIDField = value;
            }
        }
        
        /// <remarks/>
        public int TakeItemCount {
            get {
                return this.takeItemCountField;
            }
            set {
                this.takeItemCountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Order : EntityObject {
        
        private int orderIDField;
        
        private int orderSNField;
        
        private System.Nullable<int> userIDField;
        
        private string orderStatusField;
        
        private System.Nullable<byte> payStatusField;
        
        private System.Nullable<byte> shippingStatusField;
        
        private string consigneeField;
        
        private string addressField;
        
        private string zipcodeField;
        
        private string telField;
        
        private string mobileField;
        
        private string emailField;
        
        private string bestTimeField;
        
        private System.Nullable<System.DateTime> addTimeField;
        
        private System.Nullable<System.DateTime> payTimeField;
        
        private System.Nullable<System.DateTime> shippingTimeField;
        
        private System.Nullable<System.DateTime> confirmTimeField;
        
        private string postScriptField;
        
        private string payNameField;
        
        private string shippingNameField;
        
        private System.Nullable<int> integralField;
        
        private System.Nullable<decimal> orderAmountField;
        
        private System.Nullable<int> creditsField;
        
        private string remarkField;
        
        private System.Nullable<int> invoiceField;
        
        private string opLogField;
        
        private string runningNumberField;
        
        private decimal paymentForGoodsField;
        
        private decimal fareField;
        
        private decimal couponsField;
        
        private System.Nullable<decimal> useBalanceField;
        
        private string provinceIDField;
        
        private string cityIDField;
        
        private string areaIDField;
        
        private decimal shippingFeeField;
        
        private string onlinePayTypeField;
        
        private string onlinePayUrlField;
        
        private System.Nullable<decimal> basicFeeField;
        
        private System.Nullable<decimal> stepFeeField;
        
        private string batchNumberField;
        
        private string buyerField;
        
        /// <remarks/>
        public int OrderID {
            get {
                return this.orderIDField;
            }
            set {
                this.orderIDField = value;
            }
        }
        
        /// <remarks/>
        public int OrderSN {
            get {
                return this.orderSNField;
            }
            set {
                this.orderSNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        public string OrderStatus {
            get {
                return this.orderStatusField;
            }
            set {
                this.orderStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<byte> PayStatus {
            get {
                return this.payStatusField;
            }
            set {
                this.payStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<byte> ShippingStatus {
            get {
                return this.shippingStatusField;
            }
            set {
                this.shippingStatusField = value;
            }
        }
        
        /// <remarks/>
        public string Consignee {
            get {
                return this.consigneeField;
            }
            set {
                this.consigneeField = value;
            }
        }
        
        /// <remarks/>
        public string Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        /// <remarks/>
        public string Zipcode {
            get {
                return this.zipcodeField;
            }
            set {
                this.zipcodeField = value;
            }
        }
        
        /// <remarks/>
        public string Tel {
            get {
                return this.telField;
            }
            set {
                this.telField = value;
            }
        }
        
        /// <remarks/>
        public string Mobile {
            get {
                return this.mobileField;
            }
            set {
                this.mobileField = value;
            }
        }
        
        /// <remarks/>
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public string BestTime {
            get {
                return this.bestTimeField;
            }
            set {
                this.bestTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> AddTime {
            get {
                return this.addTimeField;
            }
            set {
                this.addTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> PayTime {
            get {
                return this.payTimeField;
            }
            set {
                this.payTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ShippingTime {
            get {
                return this.shippingTimeField;
            }
            set {
                this.shippingTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ConfirmTime {
            get {
                return this.confirmTimeField;
            }
            set {
                this.confirmTimeField = value;
            }
        }
        
        /// <remarks/>
        public string PostScript {
            get {
                return this.postScriptField;
            }
            set {
                this.postScriptField = value;
            }
        }
        
        /// <remarks/>
        public string PayName {
            get {
                return this.payNameField;
            }
            set {
                this.payNameField = value;
            }
        }
        
        /// <remarks/>
        public string ShippingName {
            get {
                return this.shippingNameField;
            }
            set {
                this.shippingNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Integral {
            get {
                return this.integralField;
            }
            set {
                this.integralField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> OrderAmount {
            get {
                return this.orderAmountField;
            }
            set {
                this.orderAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> credits {
            get {
                return this.creditsField;
            }
            set {
                this.creditsField = value;
            }
        }
        
        /// <remarks/>
        public string Remark {
            get {
                return this.remarkField;
            }
            set {
                this.remarkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> invoice {
            get {
                return this.invoiceField;
            }
            set {
                this.invoiceField = value;
            }
        }
        
        /// <remarks/>
        public string OpLog {
            get {
                return this.opLogField;
            }
            set {
                this.opLogField = value;
            }
        }
        
        /// <remarks/>
        public string RunningNumber {
            get {
                return this.runningNumberField;
            }
            set {
                this.runningNumberField = value;
            }
        }
        
        /// <remarks/>
        public decimal PaymentForGoods {
            get {
                return this.paymentForGoodsField;
            }
            set {
                this.paymentForGoodsField = value;
            }
        }
        
        /// <remarks/>
        public decimal Fare {
            get {
                return this.fareField;
            }
            set {
                this.fareField = value;
            }
        }
        
        /// <remarks/>
        public decimal Coupons {
            get {
                return this.couponsField;
            }
            set {
                this.couponsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> UseBalance {
            get {
                return this.useBalanceField;
            }
            set {
                this.useBalanceField = value;
            }
        }
        
        /// <remarks/>
        public string provinceID {
            get {
                return this.provinceIDField;
            }
            set {
                this.provinceIDField = value;
            }
        }
        
        /// <remarks/>
        public string cityID {
            get {
                return this.cityIDField;
            }
            set {
                this.cityIDField = value;
            }
        }
        
        /// <remarks/>
        public string areaID {
            get {
                return this.areaIDField;
            }
            set {
                this.areaIDField = value;
            }
        }
        
        /// <remarks/>
        public decimal ShippingFee {
            get {
                return this.shippingFeeField;
            }
            set {
                this.shippingFeeField = value;
            }
        }
        
        /// <remarks/>
        public string OnlinePayType {
            get {
                return this.onlinePayTypeField;
            }
            set {
                this.onlinePayTypeField = value;
            }
        }
        
        /// <remarks/>
        public string OnlinePayUrl {
            get {
                return this.onlinePayUrlField;
            }
            set {
                this.onlinePayUrlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> BasicFee {
            get {
                return this.basicFeeField;
            }
            set {
                this.basicFeeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> StepFee {
            get {
                return this.stepFeeField;
            }
            set {
                this.stepFeeField = value;
            }
        }
        
        /// <remarks/>
        public string BatchNumber {
            get {
                return this.batchNumberField;
            }
            set {
                this.batchNumberField = value;
            }
        }
        
        /// <remarks/>
        public string buyer {
            get {
                return this.buyerField;
            }
            set {
                this.buyerField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class OrderDetail : EntityObject {
        
        private int itemIDField;
        
        private string goodsNameField;
        
        private int goodsNumberField;
        
        private decimal shopPriceField;
        
        private int orderSNField;
        
        private string goodsSnField;
        
        private int integralField;
        
        private string batchNumberField;
        
        private string stockStatusField;
        
        private string barCodeField;
        
        private int allotItemCountField;
        
        /// <remarks/>
        public int ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
        
        /// <remarks/>
        public string GoodsName {
            get {
                return this.goodsNameField;
            }
            set {
                this.goodsNameField = value;
            }
        }
        
        /// <remarks/>
        public int GoodsNumber {
            get {
                return this.goodsNumberField;
            }
            set {
                this.goodsNumberField = value;
            }
        }
        
        /// <remarks/>
        public decimal ShopPrice {
            get {
                return this.shopPriceField;
            }
            set {
                this.shopPriceField = value;
            }
        }
        
        /// <remarks/>
        public int OrderSN {
            get {
                return this.orderSNField;
            }
            set {
                this.orderSNField = value;
            }
        }
        
        /// <remarks/>
        public string GoodsSn {
            get {
                return this.goodsSnField;
            }
            set {
                this.goodsSnField = value;
            }
        }
        
        /// <remarks/>
        public int Integral {
            get {
                return this.integralField;
            }
            set {
                this.integralField = value;
            }
        }
        
        /// <remarks/>
        public string BatchNumber {
            get {
                return this.batchNumberField;
            }
            set {
                this.batchNumberField = value;
            }
        }
        
        /// <remarks/>
        public string StockStatus {
            get {
                return this.stockStatusField;
            }
            set {
                this.stockStatusField = value;
            }
        }
        
        /// <remarks/>
        public string BarCode {
            get {
                return this.barCodeField;
            }
            set {
                this.barCodeField = value;
            }
        }
        
        /// <remarks/>
        public int AllotItemCount {
            get {
                return this.allotItemCountField;
            }
            set {
                this.allotItemCountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetTakeGoodsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetTakeGoodsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public TakeGoods[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TakeGoods[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetAlloOrderDetailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetAlloOrderDetailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public OrderDetail[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OrderDetail[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetOrderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOrderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Order Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Order)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetOrderListByGoodsSNCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOrderListByGoodsSNCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Order[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Order[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetOrderListByBatchNumCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOrderListByBatchNumCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Order[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Order[])(this.results[0]));
            }
        }
    }
}
