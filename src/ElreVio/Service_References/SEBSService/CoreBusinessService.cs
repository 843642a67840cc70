/*
 * Gives client code typed access to a remote OData service through a WCF Data Services context and
 * plain entity classes whose properties mirror the service's entity types. CoreBusinessEntities
 * hands out one lazily created DataServiceQuery per entity set. Callers compose these queries with
 * LINQ and enumerate them to send requests. The context also offers AddTo methods that start
 * tracking new entities, which are sent when the context saves changes. The constructor installs
 * two resolvers so that type names in payloads, which carry a CoreBusinessModel prefix on the
 * service side, map to classes in this namespace and back. Batch and Operator are such entity
 * classes, each keyed on its id property and built through a static Create factory.
 */
namespace ElreVio.SEBSService {
    using System;
    using System.Data.Services;
    using System.Data.Services.Common;
    using System.Data.Services.Providers;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using System.Web;
    using System.Xml.Serialization;
    using System.Reflection;
    using ElreVio;
    using Help888.WebFramework;
    
    
    /// <summary>
    /// There are no comments for CoreBusinessEntities in the schema.
    /// </summary>
    public class CoreBusinessEntities : global::System.Data.Services.Client.DataServiceContext {
        
        /// <summary>
        /// Cache for the Batch query, null until the Batch property is first read. Every _X field
        /// in this list follows the same pattern, one per entity set the context exposes, and each
        /// is written only by its matching property getter.
        /// </summary>
        private global::System.Data.Services.Client.DataServiceQuery<Batch> _Batch;
        private global::System.Data.Services.Client.DataServiceQuery<Operator> _Operator;
        private global::System.Data.Services.Client.DataServiceQuery<Order> _Order;
        private global::System.Data.Services.Client.DataServiceQuery<OrderBrandPresent> _OrderBrandPresent;
        private global::System.Data.Services.Client.DataServiceQuery<OrderDetail> _OrderDetail;
        private global::System.Data.Services.Client.DataServiceQuery<OrderOpe> _OrderOpe;
        private global::System.Data.Services.Client.DataServiceQuery<TakeGoods> _TakeGoods;
        private global::System.Data.Services.Client.DataServiceQuery<AlloInfo> _AlloInfo;
        private global::System.Data.Services.Client.DataServiceQuery<TempOrderDetail> _TempOrderDetail;
        private global::System.Data.Services.Client.DataServiceQuery<TempOrderBrandPresent> _TempOrderBrandPresent;
        private global::System.Data.Services.Client.DataServiceQuery<FinishOrder> _FinishOrder;
        private global::System.Data.Services.Client.DataServiceQuery<OrderBill> _OrderBill;
        private global::System.Data.Services.Client.DataServiceQuery<TakeHelp> _TakeHelp;
        private global::System.Data.Services.Client.DataServiceQuery<OrderRemark> _OrderRemark;
        private global::System.Data.Services.Client.DataServiceQuery<ExchangeOrder> _ExchangeOrder;
        private global::System.Data.Services.Client.DataServiceQuery<ExchangeOrderDetail> _ExchangeOrderDetail;
        private global::System.Data.Services.Client.DataServiceQuery<TakeExchangeOrder> _TakeExchangeOrder;
        private global::System.Data.Services.Client.DataServiceQuery<CheckOutOrder> _CheckOutOrder;
        private global::System.Data.Services.Client.DataServiceQuery<OrderRecord> _OrderRecord;
        
        /// <summary>
        /// Initialize a new CoreBusinessEntities object.
        /// </summary>
        public CoreBusinessEntities(global::System.Uri serviceRoot) : 
                base(serviceRoot) {
            // These two delegates decide how a type name read from a response becomes a class in
            // this assembly, and how a class here is named when an entity is written into a
            // request. They are set in the constructor so they are in place before any query or
            // save runs on this context.
            this.ResolveName = new global::System.Func<global::System.Type, string>(this.ResolveNameFromType);
            this.ResolveType = new global::System.Func<string, global::System.Type>(this.ResolveTypeFromName);
        }
        
        /// <summary>
        /// Maps a service type name to a local client type.
        /// </summary>
        protected global::System.Type ResolveTypeFromName(string typeName) {
            // The prefix test is ordinal, so it is case-sensitive and culture-independent.
            // "CoreBusinessModel" has 17 characters, so Substring(17) keeps the dot that follows
            // the prefix. For example, "CoreBusinessModel.Batch" becomes ".Batch", which is joined
            // into "ElreVio.SEBSService.Batch".
            if (typeName.StartsWith("CoreBusinessModel", global::System.StringComparison.Ordinal)) {
                // The lookup searches only the assembly that declares the context's runtime type.
                // Passing false makes Assembly.GetType return null instead of throwing when no
                // class with that full name exists there.
                return this.GetType().Assembly.GetType(string.Concat("ElreVio.SEBSService", typeName.Substring(17)), false);
            }
            // A type name with any other prefix resolves to null, so the context gets no class
            // from this resolver for it.
            return null;
        }
        
        /// <summary>
        /// Maps a local client type to its service type name.
        /// </summary>
        protected string ResolveNameFromType(global::System.Type clientType) {
            // Only types declared directly in ElreVio.SEBSService match; Namespace is compared
            // exactly and ordinally. Type.Name is the bare class name, so Batch is written as
            // "CoreBusinessModel.Batch", which is exactly the string ResolveTypeFromName turns
            // back into Batch.
            if (clientType.Namespace.Equals("ElreVio.SEBSService", global::System.StringComparison.Ordinal)) {
                return string.Concat("CoreBusinessModel.", clientType.Name);
            }
            // Types from any other namespace get null as their service name.
            return null;
        }
        
        /// <summary>
        /// The string given to CreateQuery is the entity set name, which the context appends to the
        /// service root to build the request URI. The first read creates the query and every later
        /// read returns that same instance. LINQ operators applied to it build new query objects,
        /// so the cached query itself stays unfiltered and can be reused as a starting point.
        /// </summary>
        public global::System.Data.Services.Client.DataServiceQuery<Batch> Batch {
            get {
                // The null check is what makes creation lazy: until this property is read, no
                // query object for the Batch set exists in this context.
                if ((this._Batch == null)) {
                    this._Batch = base.CreateQuery<Batch>("Batch");
                }
                return this._Batch;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<Operator> Operator {
            get {
                if ((this._Operator == null)) {
                    this._Operator = base.CreateQuery<Operator>("Operator");
                }
                return this._Operator;
            }
        }
        
        /// <summary>
        /// Same lazy pattern as Batch. The entity set name "Order" is the string used both here and
        /// in AddToOrder, so reads and inserts address the same set.
        /// </summary>
        public global::System.Data.Services.Client.DataServiceQuery<Order> Order {
            get {
                if ((this._Order == null)) {
                    this._Order = base.CreateQuery<Order>("Order");
                }
                return this._Order;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<OrderBrandPresent> OrderBrandPresent {
            get {
                if ((this._OrderBrandPresent == null)) {
                    this._OrderBrandPresent = base.CreateQuery<OrderBrandPresent>("OrderBrandPresent");
                }
                return this._OrderBrandPresent;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<OrderDetail> OrderDetail {
            get {
                if ((this._OrderDetail == null)) {
                    this._OrderDetail = base.CreateQuery<OrderDetail>("OrderDetail");
                }
                return this._OrderDetail;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<OrderOpe> OrderOpe {
            get {
                if ((this._OrderOpe == null)) {
                    this._OrderOpe = base.CreateQuery<OrderOpe>("OrderOpe");
                }
                return this._OrderOpe;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<TakeGoods> TakeGoods {
            get {
                if ((this._TakeGoods == null)) {
                    this._TakeGoods = base.CreateQuery<TakeGoods>("TakeGoods");
                }
                return this._TakeGoods;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<AlloInfo> AlloInfo {
            get {
                if ((this._AlloInfo == null)) {
                    this._AlloInfo = base.CreateQuery<AlloInfo>("AlloInfo");
                }
                return this._AlloInfo;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<TempOrderDetail> TempOrderDetail {
            get {
                if ((this._TempOrderDetail == null)) {
                    this._TempOrderDetail = base.CreateQuery<TempOrderDetail>("TempOrderDetail");
                }
                return this._TempOrderDetail;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<TempOrderBrandPresent> TempOrderBrandPresent {
            get {
                if ((this._TempOrderBrandPresent == null)) {
                    this._TempOrderBrandPresent = base.CreateQuery<TempOrderBrandPresent>("TempOrderBrandPresent");
                }
                return this._TempOrderBrandPresent;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<FinishOrder> FinishOrder {
            get {
                if ((this._FinishOrder == null)) {
                    this._FinishOrder = base.CreateQuery<FinishOrder>("FinishOrder");
                }
                return this._FinishOrder;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<OrderBill> OrderBill {
            get {
                if ((this._OrderBill == null)) {
                    this._OrderBill = base.CreateQuery<OrderBill>("OrderBill");
                }
                return this._OrderBill;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<TakeHelp> TakeHelp {
            get {
                if ((this._TakeHelp == null)) {
                    this._TakeHelp = base.CreateQuery<TakeHelp>("TakeHelp");
                }
                return this._TakeHelp;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<OrderRemark> OrderRemark {
            get {
                if ((this._OrderRemark == null)) {
                    this._OrderRemark = base.CreateQuery<OrderRemark>("OrderRemark");
                }
                return this._OrderRemark;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<ExchangeOrder> ExchangeOrder {
            get {
                if ((this._ExchangeOrder == null)) {
                    this._ExchangeOrder = base.CreateQuery<ExchangeOrder>("ExchangeOrder");
                }
                return this._ExchangeOrder;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<ExchangeOrderDetail> ExchangeOrderDetail {
            get {
                if ((this._ExchangeOrderDetail == null)) {
                    this._ExchangeOrderDetail = base.CreateQuery<ExchangeOrderDetail>("ExchangeOrderDetail");
                }
                return this._ExchangeOrderDetail;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<TakeExchangeOrder> TakeExchangeOrder {
            get {
                if ((this._TakeExchangeOrder == null)) {
                    this._TakeExchangeOrder = base.CreateQuery<TakeExchangeOrder>("TakeExchangeOrder");
                }
                return this._TakeExchangeOrder;
            }
        }
        
        public global::System.Data.Services.Client.DataServiceQuery<CheckOutOrder> CheckOutOrder {
            get {
                if ((this._CheckOutOrder == null)) {
                    this._CheckOutOrder = base.CreateQuery<CheckOutOrder>("CheckOutOrder");
                }
                return this._CheckOutOrder;
            }
        }
        
        /// <summary>
        /// This is the last entity set property. Like the others, nothing is sent to the service
        /// when it is read; a request goes out only when the returned query is enumerated or
        /// executed.
        /// </summary>
        public global::System.Data.Services.Client.DataServiceQuery<OrderRecord> OrderRecord {
            get {
                if ((this._OrderRecord == null)) {
                    this._OrderRecord = base.CreateQuery<OrderRecord>("OrderRecord");
                }
                return this._OrderRecord;
            }
        }
        
        /// <summary>
        /// AddObject only marks the entity as Added in the context's change tracker, under the set
        /// name given here. Nothing reaches the service until the context saves changes. The set
        /// name matches the one the Batch property queries. A null entity makes AddObject throw,
        /// and so does an entity this context already tracks.
        /// </summary>
        public void AddToBatch(Batch batch) {
            base.AddObject("Batch", batch);
        }
        
        /// <summary>
        /// The @ prefix is needed because operator is a C# keyword. It changes only the parameter's
        /// spelling in source; the set name passed on is still "Operator".
        /// </summary>
        public void AddToOperator(Operator @operator) {
            base.AddObject("Operator", @operator);
        }
        
        public void AddToOrder(Order order) {
            base.AddObject("Order", order);
        }
        
        public void AddToOrderBrandPresent(OrderBrandPresent orderBrandPresent) {
            base.AddObject("OrderBrandPresent", orderBrandPresent);
        }
        
        public void AddToOrderDetail(OrderDetail orderDetail) {
            base.AddObject("OrderDetail", orderDetail);
        }
        
        public void AddToOrderOpe(OrderOpe orderOpe) {
            base.AddObject("OrderOpe", orderOpe);
        }
        
        public void AddToTakeGoods(TakeGoods takeGoods) {
            base.AddObject("TakeGoods", takeGoods);
        }
        
        public void AddToAlloInfo(AlloInfo alloInfo) {
            base.AddObject("AlloInfo", alloInfo);
        }
        
        public void AddToTempOrderDetail(TempOrderDetail tempOrderDetail) {
            base.AddObject("TempOrderDetail", tempOrderDetail);
        }
        
        public void AddToTempOrderBrandPresent(TempOrderBrandPresent tempOrderBrandPresent) {
            base.AddObject("TempOrderBrandPresent", tempOrderBrandPresent);
        }
        
        public void AddToFinishOrder(FinishOrder finishOrder) {
            base.AddObject("FinishOrder", finishOrder);
        }
        
        public void AddToOrderBill(OrderBill orderBill) {
            base.AddObject("OrderBill", orderBill);
        }
        
        public void AddToTakeHelp(TakeHelp takeHelp) {
            base.AddObject("TakeHelp", takeHelp);
        }
        
        public void AddToOrderRemark(OrderRemark orderRemark) {
            base.AddObject("OrderRemark", orderRemark);
        }
        
        public void AddToExchangeOrder(ExchangeOrder exchangeOrder) {
            base.AddObject("ExchangeOrder", exchangeOrder);
        }
        
        public void AddToExchangeOrderDetail(ExchangeOrderDetail exchangeOrderDetail) {
            base.AddObject("ExchangeOrderDetail", exchangeOrderDetail);
        }
        
        public void AddToTakeExchangeOrder(TakeExchangeOrder takeExchangeOrder) {
            base.AddObject("TakeExchangeOrder", takeExchangeOrder);
        }
        
        public void AddToCheckOutOrder(CheckOutOrder checkOutOrder) {
            base.AddObject("CheckOutOrder", checkOutOrder);
        }
        
        /// <summary>
        /// As with every AddTo method above, calling it twice with the same instance fails on the
        /// second call, because the context is already tracking that object.
        /// </summary>
        public void AddToOrderRecord(OrderRecord orderRecord) {
            base.AddObject("OrderRecord", orderRecord);
        }
    }
    /// <summary>
    /// There are no comments for CoreBusinessModel.Batch in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [global::System.Data.Services.Common.DataServiceKeyAttribute("id")]
    public class Batch {
        
        /// <summary>
        /// Backing fields for the Batch properties. The Int32 fields default to 0 and the DateTime
        /// fields to DateTime.MinValue, and a Batch made with new rather than CreateBatch keeps
        /// those values in any save unless they are assigned.
        /// </summary>
        private global::System.Int32 _id;
        private global::System.String _BatchNumber;
        private global::System.String _BatchStatus;
        private global::System.Int32 _OrderCount;
        private global::System.Int32 _GoodsCount;
        private global::System.DateTime _BatchDate;
        private global::System.String _Operater;
        private global::System.Int32 _ImportOrderCount;
        private global::System.Int32 _ImportGoodsCount;
        private global::System.DateTime _ImportDate;
        
        /// <summary>
        /// Create a new Batch object.
        /// </summary>
        public static Batch CreateBatch(global::System.Int32 ID, global::System.String batchNumber, global::System.String batchStatus, global::System.Int32 orderCount, global::System.Int32 goodsCount, global::System.DateTime batchDate, global::System.String operater, global::System.Int32 importOrderCount, global::System.Int32 importGoodsCount, global::System.DateTime importDate) {
            // CreateBatch assigns all ten properties the class declares, in declaration order. No
            // value is checked, so null strings and zero counts pass through unchanged.
            Batch batch = new Batch();
            // The ID parameter feeds the id property, which DataServiceKeyAttribute names as the
            // entity key for this type.
            batch.id = ID;
            batch.BatchNumber = batchNumber;
            batch.BatchStatus = batchStatus;
            batch.OrderCount = orderCount;
            batch.GoodsCount = goodsCount;
            batch.BatchDate = batchDate;
            batch.Operater = operater;
            batch.ImportOrderCount = importOrderCount;
            batch.ImportGoodsCount = importGoodsCount;
            batch.ImportDate = importDate;
            return batch;
        }
        
        /// <summary>
        /// There are no comments for Property id in the schema.
        /// </summary>
        public global::System.Int32 id {	
			// Each property is a plain wrapper over its field with no change notification. Edits
			// to a Batch the context already tracks are therefore sent only if the caller marks
			// the object with UpdateObject before saving.
			get
            {
                 return _id;
            }
            set
            {
                 _id = value;
            }}
        
        /// <summary>
        /// There are no comments for Property BatchNumber in the schema.
        /// </summary>
        public global::System.String BatchNumber {	
			get
            {
                 return _BatchNumber;
            }
            set
            {
                 _BatchNumber = value;
            }}
        
        /// <summary>
        /// There are no comments for Property BatchStatus in the schema.
        /// </summary>
        public global::System.String BatchStatus {	
			get
            {
                 return _BatchStatus;
            }
            set
            {
                 _BatchStatus = value;
            }}
        
        /// <summary>
        /// There are no comments for Property OrderCount in the schema.
        /// </summary>
        public global::System.Int32 OrderCount {	
			get
            {
                 return _OrderCount;
            }
            set
            {
                 _OrderCount = value;
            }}
        
        /// <summary>
        /// There are no comments for Property GoodsCount in the schema.
        /// </summary>
        public global::System.Int32 GoodsCount {	
			get
            {
                 return _GoodsCount;
            }
            set
            {
                 _GoodsCount = value;
            }}
        
        /// <summary>
        /// There are no comments for Property BatchDate in the schema.
        /// </summary>
        public global::System.DateTime BatchDate {	
			// BatchDate and ImportDate are plain DateTime values. Whatever Kind the caller's value
			// has is stored as given; the getter and setter do no conversion.
			get
            {
                 return _BatchDate;
            }
            set
            {
                 _BatchDate = value;
            }}
        
        /// <summary>
        /// There are no comments for Property Operater in the schema.
        /// </summary>
        public global::System.String Operater {	
			get
            {
                 return _Operater;
            }
            set
            {
                 _Operater = value;
            }}
        
        /// <summary>
        /// There are no comments for Property ImportOrderCount in the schema.
        /// </summary>
        public global::System.Int32 ImportOrderCount {	
			get
            {
                 return _ImportOrderCount;
            }
            set
            {
                 _ImportOrderCount = value;
            }}
        
        /// <summary>
        /// There are no comments for Property ImportGoodsCount in the schema.
        /// </summary>
        public global::System.Int32 ImportGoodsCount {	
			get
            {
                 return _ImportGoodsCount;
            }
            set
            {
                 _ImportGoodsCount = value;
            }}
        
        /// <summary>
        /// There are no comments for Property ImportDate in the schema.
        /// </summary>
        public global::System.DateTime ImportDate {	
			get
            {
                 return _ImportDate;
            }
            set
            {
                 _ImportDate = value;
            }}
    }
    /// <summary>
    /// There are no comments for CoreBusinessModel.Operator in the schema.
    /// </summary>
    /// <KeyProperties>
    /// id
    /// </KeyProperties>
    [global::System.Data.Services.Common.DataServiceKeyAttribute("id")]
    public class Operator {
        
        /// <summary>
        /// Backing fields for Operator. op_phone is the only one that CreateOperator does not set,
        /// so it stays null unless assigned directly.
        /// </summary>
        private global::System.Int32 _id;
        private global::System.String _op_name;
        private global::System.String _op_phone;
        private global::System.String _op_limit;
        private global::System.String _op_pwd;
        private global::System.String _RealName;
        
        /// <summary>
        /// Create a new Operator object.
        /// </summary>
        public static Operator CreateOperator(global::System.Int32 ID, global::System.String op_name, global::System.String op_limit, global::System.String op_pwd, global::System.String realName) {
            // CreateOperator sets five of the class's six properties: id, op_name, op_limit,
            // op_pwd and RealName. op_phone is left at null. The local is named @operator because
            // operator is a keyword.
            Operator @operator = new Operator();
            // id is the key property named in DataServiceKeyAttribute for Operator, as it is for
            // Batch.
            @operator.id = ID;
            @operator.op_name = op_name;
            @operator.op_limit = op_limit;
            @operator.op_pwd = op_pwd;
            @operator.RealName = realName;
            return @operator;
        }
        
        /// <summary>
        /// There are no comments for Property id in the schema.
        /// </summary>
        public global::System.Int32 id {	
			// The Operator properties follow the same wrapper pattern as Batch: no notification,
			// so changes to a tracked Operator need UpdateObject before saving.
			get
            {
                 return _id;
            }
            set
            {
                 _id = value;
            }}
        
        /// <summary>
        /// There are no comments for Property op_name in the schema.
        /// </summary>
        public global::System.String op_name {	
			get
            {
                 return _op_name;
            }
            set
            {
                 _op_name = value;
            }}
        
        /// <summary>
        /// There are no comments for Property op_phone in the schema.
        /// </summary>
        public global::System.String op_phone {	
			get
            {
                 return _op_phone;
            }
            set
            {
                 _op_phone = value;
            }}
        
        /// <summary>
        /// There are no comments for Property op_limit in the schema.
        /// </summary>
        public global::System.String op_limit {	
			get
            {
                 return _op_limit;
            }
            set
            {
                 _op_limit = value;
            }}
        
        /// <summary>
        /// There are no comments for Property op_pwd in the schema.
        /// </summary>
        public global::System.String op_pwd {	
			// op_pwd is stored and returned unchanged, with no transformation in the getter or
			// setter. It is serialized with the other properties whenever an Operator is added or
			// updated through the context.
			get
            {
                 return _op_pwd;
            }
            set
            {
                 _op_pwd = value;
            }}
        
        /// <summary>
        /// There are no comments for Property RealName in the schema.
        /// </summary>
        public global::System.String RealName {	
			get
            {
                 // RealName, like every string property here, accepts and returns null.
                 return _RealName;
            }
            set
            {
                 _RealName = value;
            }}
    }
}
