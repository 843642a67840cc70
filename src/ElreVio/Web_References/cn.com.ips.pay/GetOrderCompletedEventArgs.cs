/*
 * Hands the outcome of asynchronous order lookups to completion-event handlers, one class per
 * lookup: by order number and by bank number. Each keeps the raw response array and exposes its
 * first element as an OrderMsg, first rethrowing any error or cancellation recorded by the base
 * class.
 */
namespace ElreVio.cn.com.ips.pay {
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetOrderByNoCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Response values from the call; only element 0 is read.
        /// </summary>
        private object[] results;
        
        internal GetOrderByNoCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public OrderMsg Result {
            get {
                // Throws if the call failed or was cancelled, so a failed call's results are never
                // cast.
                this.RaiseExceptionIfNecessary();
                return ((OrderMsg)(this.results[0]));
            }
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetOrderByBankNoCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOrderByBankNoCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public OrderMsg Result {
            get {
                // Same guard as the order-number lookup: an error or cancellation surfaces here
                // before results[0] is read.
                this.RaiseExceptionIfNecessary();
                return ((OrderMsg)(this.results[0]));
            }
        }
    }
}
