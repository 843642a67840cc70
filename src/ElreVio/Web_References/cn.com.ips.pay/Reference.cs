namespace ElreVio.cn.com.ips.pay {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="IpsCheckTradeSoap", Namespace="http://webservice.ips.com.cn")]
    public class IpsCheckTrade : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetOrderByTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderByNoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderByBankNoOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefundOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public IpsCheckTrade() {
            this.Url = global::ElreVio.Properties.Settings.Default.ElreVio_cn_com_ips_pay_IpsCheckTrade;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event GetOrderByTimeCompletedEventHandler GetOrderByTimeCompleted;
        
        /// <remarks/>
        public event GetOrderByNoCompletedEventHandler GetOrderByNoCompleted;
        
        /// <remarks/>
        public event GetOrderByBankNoCompletedEventHandler GetOrderByBankNoCompleted;
        
        /// <remarks/>
        public event RefundCompletedEventHandler RefundCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.ips.com.cn/GetOrderByTime", RequestNamespace="http://webservice.ips.com.cn", ResponseNamespace="http://webservice.ips.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrderMsg GetOrderByTime(string MerCode, string Sign, int Flag, string TradeType, string StartTime, string EndTime, int Page, int Max) {
            object[] results = this.Invoke("GetOrderByTime", new object[] {
                        MerCode,
                        Sign,
                        Flag,
                        TradeType,
                        StartTime,
                        EndTime,
                        Page,
                        Max});
            return ((OrderMsg)(results[0]));
        }
        
        /// <remarks/>
        public void GetOrderByTimeAsync(string MerCode, string Sign, int Flag, string TradeType, string StartTime, string EndTime, int Page, int Max) {
            this.GetOrderByTimeAsync(MerCode, Sign, Flag, TradeType, StartTime, EndTime, Page, Max, null);
        }
        
        /// <remarks/>
        public void GetOrderByTimeAsync(string MerCode, string Sign, int Flag, string TradeType, string StartTime, string EndTime, int Page, int Max, object userState) {
            if ((this.GetOrderByTimeOperationCompleted == null)) {
                this.GetOrderByTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderByTimeOperationCompleted);
            }
            this.InvokeAsync("GetOrderByTime", new object[] {
                        MerCode,
                        Sign,
                        Flag,
                        TradeType,
                        StartTime,
                        EndTime,
                        Page,
                        Max}, this.GetOrderByTimeOperationCompleted, userState);
        }
        
        private void OnGetOrderByTimeOperationCompleted(object arg) {
            if ((this.GetOrderByTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderByTimeCompleted(this, new GetOrderByTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.ips.com.cn/GetOrderByNo", RequestNamespace="http://webservice.ips.com.cn", ResponseNamespace="http://webservice.ips.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrderMsg GetOrderByNo(string MerCode, string Sign, int Flag, string TradeType, string StartNo, string EndNo, int Page, int Max) {
            object[] results = this.Invoke("GetOrderByNo", new object[] {
                        MerCode,
                        Sign,
                        Flag,
                        TradeType,
                        StartNo,
                        EndNo,
                        Page,
                        Max});
            return ((OrderMsg)(results[0]));
        }
        
        /// <remarks/>
        public void GetOrderByNoAsync(string MerCode, string Sign, int Flag, string TradeType, string StartNo, string EndNo, int Page, int Max) {
            this.GetOrderByNoAsync(MerCode, Sign, Flag, TradeType, StartNo, EndNo, Page, Max, null);
        }
        
        /// <remarks/>
        public void GetOrderByNoAsync(string MerCode, string Sign, int Flag, string TradeType, string StartNo, string EndNo, int Page, int Max, object userState) {
            if ((this.GetOrderByNoOperationCompleted == null)) {
                this.GetOrderByNoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderByNoOperationCompleted);
            }
            this.InvokeAsync("GetOrderByNo", new object[] {
                        MerCode,
                        Sign,
                        Flag,
                        TradeType,
                        StartNo,
                        EndNo,
                        Page,
                        Max}, this.GetOrderByNoOperationCompleted, userState);
        }
        
        private void OnGetOrderByNoOperationCompleted(object arg) {
            if ((this.GetOrderByNoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderByNoCompleted(this, new GetOrderByNoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.ips.com.cn/GetOrderByBankNo", RequestNamespace="http://webservice.ips.com.cn", ResponseNamespace="http://webservice.ips.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OrderMsg GetOrderByBankNo(string MerCode, string Sign, int Flag, string TradeType, string BankNo, int Page, int Max, string StartTime, string EndTime) {
            object[] results = this.Invoke("GetOrderByBankNo", new object[] {
                        MerCode,
                        Sign,
                        Flag,
                        TradeType,
                        BankNo,
                        Page,
                        Max,
                        StartTime,
                        EndTime});
            return ((OrderMsg)(results[0]));
        }
        
        /// <remarks/>
        public void GetOrderByBankNoAsync(string MerCode, string Sign, int Flag, string TradeType, string BankNo, int Page, int Max, string StartTime, string EndTime) {
            this.GetOrderByBankNoAsync(MerCode, Sign, Flag, TradeType, BankNo, Page, Max, StartTime, EndTime, null);
        }
        
        /// <remarks/>
        public void GetOrderByBankNoAsync(string MerCode, string Sign, int Flag, string TradeType, string BankNo, int Page, int Max, string StartTime, string EndTime, object userState) {
            if ((this.GetOrderByBankNoOperationCompleted == null)) {
                this.GetOrderByBankNoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOrderByBankNoOperationCompleted);
            }
            this.InvokeAsync("GetOrderByBankNo", new object[] {
                        MerCode,
                        Sign,
                        Flag,
                        TradeType,
                        BankNo,
                        Page,
                        Max,
                        StartTime,
                        EndTime}, this.GetOrderByBankNoOperationCompleted, userState);
        }
        
        private void OnGetOrderByBankNoOperationCompleted(object arg) {
            if ((this.GetOrderByBankNoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOrderByBankNoCompleted(this, new GetOrderByBankNoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.ips.com.cn/Refund", RequestNamespace="http://webservice.ips.com.cn", ResponseNamespace="http://webservice.ips.com.cn", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RefundMsg Refund(string MerCode, string Sign, string MerTime, string MerBillno, double RefundAmount, string RefundMemo) {
            object[] results = this.Invoke("Refund", new object[] {
                        MerCode,
                        Sign,
                        MerTime,
                        MerBillno,
                        RefundAmount,
                        RefundMemo});
            return ((RefundMsg)(results[0]));
        }
        
        /// <remarks/>
        public void RefundAsync(string MerCode, string Sign, string MerTime, string MerBillno, double RefundAmount, string RefundMemo) {
            this.RefundAsync(MerCode, Sign, MerTime, MerBillno, RefundAmount, RefundMemo, null);
        }
        
        /// <remarks/>
        public void RefundAsync(string MerCode, string Sign, string MerTime, string MerBillno, double RefundAmount, string RefundMemo, object userState) {
            if ((this.RefundOperationCompleted == null)) {
                this.RefundOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefundOperationCompleted);
            }
            this.InvokeAsync("Refund", new object[] {
                        MerCode,
                        Sign,
                        MerTime,
                        MerBillno,
                        RefundAmount,
                        RefundMemo}, this.RefundOperationCompleted, userState);
        }
        
        private void OnRefundOperationCompleted(object arg) {
            if ((this.RefundCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefundCompleted(this, new RefundCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.ips.com.cn")]
    public class OrderMsg {
        
        private int countField;
        
        private int totalField;
        
        private int pageField;
        
        private string errCodeField;
        
        private OrderRecord[] orderRecordsField;
        
        /// <remarks/>
        public int Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        /// <remarks/>
        public int Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        /// <remarks/>
        public int Page {
            get {
                return this.pageField;
            }
            set {
                this.pageField = value;
            }
        }
        
        /// <remarks/>
        public string ErrCode {
            get {
                return this.errCodeField;
            }
            set {
                this.errCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public OrderRecord[] OrderRecords {
            get {
                return this.orderRecordsField;
            }
            set {
                this.orderRecordsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.ips.com.cn")]
    public class OrderRecord {
        
        private string orderNoField;
        
        private string iPSOrderNoField;
        
        private string trd_CodeField;
        
        private string cr_CodeField;
        
        private double amountField;
        
        private string merchantOrderTimeField;
        
        private string iPSOrderTimeField;
        
        private int flagField;
        
        private string attachField;
        
        private string signField;
        
        /// <remarks/>
        public string OrderNo {
            get {
                return this.orderNoField;
            }
            set {
                this.orderNoField = value;
            }
        }
        
        /// <remarks/>
        public string IPSOrderNo {
            get {
                return this.iPSOrderNoField;
            }
            set {
                this.iPSOrderNoField = value;
            }
        }
        
        /// <remarks/>
        public string Trd_Code {
            get {
                return this.trd_CodeField;
            }
            set {
                this.trd_CodeField = value;
            }
        }
        
        /// <remarks/>
        public string Cr_Code {
            get {
                return this.cr_CodeField;
            }
            set {
                this.cr_CodeField = value;
            }
        }
        
        /// <remarks/>
        public double Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public string MerchantOrderTime {
            get {
                return this.merchantOrderTimeField;
            }
            set {
                this.merchantOrderTimeField = value;
            }
        }
        
        /// <remarks/>
        public string IPSOrderTime {
            get {
                return this.iPSOrderTimeField;
            }
            set {
                this.iPSOrderTimeField = value;
            }
        }
        
        /// <remarks/>
        public int Flag {
            get {
                return this.flagField;
            }
            set {
                this.flagField = value;
            }
        }
        
        /// <remarks/>
        public string Attach {
            get {
                return this.attachField;
            }
            set {
                this.attachField = value;
            }
        }
        
        /// <remarks/>
        public string Sign {
            get {
                return this.signField;
            }
            set {
                this.signField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.ips.com.cn")]
    public class RefundMsg {
        
        private string errCodeField;
        
        private double canRefundAmountField;
        
        private double realRefundAmountField;
        
        private string refundBillNoField;
        
        private string tradeBillNoField;
        
        private string tradeTimeField;
        
        private string signField;
        
        /// <remarks/>
        public string ErrCode {
            get {
                return this.errCodeField;
            }
            set {
                this.errCodeField = value;
            }
        }
        
        /// <remarks/>
        public double CanRefundAmount {
            get {
                return this.canRefundAmountField;
            }
            set {
                this.canRefundAmountField = value;
            }
        }
        
        /// <remarks/>
        public double RealRefundAmount {
            get {
                return this.realRefundAmountField;
            }
            set {
                this.realRefundAmountField = value;
            }
        }
        
        /// <remarks/>
        public string RefundBillNo {
            get {
                return this.refundBillNoField;
            }
            set {
                this.refundBillNoField = value;
            }
        }
        
        /// <remarks/>
        public string TradeBillNo {
            get {
                return this.tradeBillNoField;
            }
            set {
                this.tradeBillNoField = value;
            }
        }
        
        /// <remarks/>
        public string TradeTime {
            get {
                return this.tradeTimeField;
            }
            set {
                this.tradeTimeField = value;
            }
        }
        
        /// <remarks/>
        public string Sign {
            get {
                return this.signField;
            }
            set {
                this.signField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetOrderByTimeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOrderByTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public OrderMsg Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((OrderMsg)(this.results[0]));
            }
        }
    }
}
