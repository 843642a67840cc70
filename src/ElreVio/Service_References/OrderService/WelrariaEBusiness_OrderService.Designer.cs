#pragma warning disable 1591

namespace ElreVio.OrderService
{
    /// <summary>
    /// There are no comments for OrderOpe in the schema.
    /// </summary>
    [global::System.Data.Services.Common.DataServiceKeyAttribute("OpeID")]
    public class OrderOpe
    {
        /// <summary>
        /// Create a new OrderOpe object.
        /// </summary>
        /// <param name="opeID">Initial value of OpeID.</param>
        /// <param name="orderSN">Initial value of OrderSN.</param>
        /// <param name="opeUser_id">Initial value of OpeUser_id.</param>
        /// <param name="opeUser_name">Initial value of OpeUser_name.</param>
        /// <param name="orderStatus">Initial value of OrderStatus.</param>
        /// <param name="orderOpeTime">Initial value of OrderOpeTime.</param>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public static OrderOpe CreateOrderOpe(int opeID, int orderSN, int opeUser_id, string opeUser_name, string orderStatus, global::System.DateTime orderOpeTime)
        {
            OrderOpe orderOpe = new OrderOpe();
            orderOpe.OpeID = opeID;
            orderOpe.OrderSN = orderSN;
            orderOpe.OpeUser_id = opeUser_id;
            orderOpe.OpeUser_name = opeUser_name;
            orderOpe.OrderStatus = orderStatus;
            orderOpe.OrderOpeTime = orderOpeTime;
            return orderOpe;
        }
        /// <summary>
        /// There are no comments for Property OpeID in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int OpeID
        {
            get
            {
                return this._OpeID;
            }
            set
            {
                this._OpeID = value;
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _OpeID;
        
        /// <summary>
        /// There are no comments for Property OrderSN in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int OrderSN
        {
            get
            {
                return this._OrderSN;
            }
            set
            {
                this._OrderSN = value;
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _OrderSN;
        
        /// <summary>
        /// There are no comments for Property OpeUser_id in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public int OpeUser_id
        {
            get
            {
                return this._OpeUser_id;
            }
            set
            {
                this._OpeUser_id = value;
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private int _OpeUser_id;
        
        /// <summary>
        /// There are no comments for Property OpeUser_name in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string OpeUser_name
        {
            get
            {
                return this._OpeUser_name;
            }
            set
            {
                this._OpeUser_name = value;
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _OpeUser_name;
        
        /// <summary>
        /// There are no comments for Property OpeUser_Phone in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string OpeUser_Phone
        {
            get
            {
                return this._OpeUser_Phone;
            }
            set
            {
                this._OpeUser_Phone = value;
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _OpeUser_Phone;
        
        /// <summary>
        /// There are no comments for Property OrderStatus in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string OrderStatus
        {
            get
            {
                return this._OrderStatus;
            }
            set
            {
                this._OrderStatus = value;
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _OrderStatus;
        
        /// <summary>
        /// There are no comments for Property Note in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string Note
        {
            get
            {
                return this._Note;
            }
            set
            {
                this._Note = value;
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _Note;
        
        /// <summary>
        /// There are no comments for Property OrderOpeTime in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public System.DateTime OrderOpeTime
        {
            get
            {
                return this._OrderOpeTime;
            }
            set
            {
                this._OrderOpeTime = value;
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private System.DateTime _OrderOpeTime;
        
        /// <summary>
        /// There are no comments for Property StepName in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        public string StepName
        {
            get
            {
                return this._StepName;
            }
            set
            {
                this._StepName = value;
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Services.Design", "1.0.0")]
        private string _StepName;
    }
}

#pragma warning restore 1591
