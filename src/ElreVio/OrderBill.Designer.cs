namespace ElreVio
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoreBusinessModel", Name="OrderBill")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class OrderBill : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new OrderBill object.
        /// </summary>
        /// <param name="bID">Initial value of the BID property.</param>
        /// <param name="orderSN">Initial value of the OrderSN property.</param>
        /// <param name="consignee">Initial value of the Consignee property.</param>
        /// <param name="addTime">Initial value of the AddTime property.</param>
        /// <param name="allTotal">Initial value of the AllTotal property.</param>
        /// <param name="farePrice">Initial value of the FarePrice property.</param>
        /// <param name="allAccount">Initial value of the AllAccount property.</param>
        /// <param name="conAccount">Initial value of the ConAccount property.</param>
        /// <param name="state">Initial value of the State property.</param>
        /// <param name="driverName">Initial value of the DriverName property.</param>
        public static OrderBill CreateOrderBill(global::System.Int32 bID, global::System.Int32 orderSN, global::System.String consignee, global::System.DateTime addTime, global::System.Decimal allTotal, global::System.Decimal farePrice, global::System.Decimal allAccount, global::System.Decimal conAccount, global::System.String state, global::System.String driverName)
        {
            OrderBill orderBill = new OrderBill();
            orderBill.BID = bID;
            orderBill.OrderSN = orderSN;
            orderBill.Consignee = consignee;
            orderBill.AddTime = addTime;
            orderBill.AllTotal = allTotal;
            orderBill.FarePrice = farePrice;
            orderBill.AllAccount = allAccount;
            orderBill.ConAccount = conAccount;
            orderBill.State = state;
            orderBill.DriverName = driverName;

            return orderBill;
        }

        #region 主属性
        /// <summary>
        /// 表 经销商订单金额表的主属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 BID
        {
            get
            {
                return _BID;
            }
            set
            {
                if (_BID != value)
                {
                    this.ReportPropertyChanging("BID");
                    _BID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("BID");
                }
            }
        }
        private global::System.Int32 _BID;

        #endregion

        #region 表字段属性
        /// <summary>
        /// 表 经销商订单金额表 字段:OrderSN 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 OrderSN
        {
            get
            {
                return _OrderSN;
            }
            set
            {
                this.ReportPropertyChanging("OrderSN");
                _OrderSN = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OrderSN");
            }
        }
        private global::System.Int32 _OrderSN;

        /// <summary>
        /// 表 经销商订单金额表 字段:Consignee 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Consignee
        {
            get
            {
                return _Consignee;
            }
            set
            {
                this.ReportPropertyChanging("Consignee");
                _Consignee = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Consignee");
            }
        }
        private global::System.String _Consignee;

        /// <summary>
        /// 表 经销商订单金额表 字段:AddTime 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime AddTime
        {
            get
            {
                return _AddTime;
            }
            set
            {
                this.ReportPropertyChanging("AddTime");
                _AddTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AddTime");
            }
        }
        private global::System.DateTime _AddTime;

        /// <summary>
        /// 表 经销商订单金额表 字段:AllTotal 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal AllTotal
        {
            get
            {
                return _AllTotal;
            }
            set
            {
                this.ReportPropertyChanging("AllTotal");
                _AllTotal = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AllTotal");
            }
        }
        private global::System.Decimal _AllTotal;

        /// <summary>
        /// 表 经销商订单金额表 字段:FarePrice 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal FarePrice
        {
            get
            {
                return _FarePrice;
            }
            set
            {
                this.ReportPropertyChanging("FarePrice");
                _FarePrice = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FarePrice");
            }
        }
        private global::System.Decimal _FarePrice;

        /// <summary>
        /// 表 经销商订单金额表 字段:AllAccount 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal AllAccount
        {
            get
            {
                return _AllAccount;
            }
            set
            {
                this.ReportPropertyChanging("AllAccount");
                _AllAccount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AllAccount");
            }
        }
        private global::System.Decimal _AllAccount;

        /// <summary>
        /// 表 经销商订单金额表 字段:ActualTotal 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> ActualTotal
        {
            get
            {
                return _ActualTotal;
            }
            set
            {
                this.ReportPropertyChanging("ActualTotal");
                _ActualTotal = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ActualTotal");
            }
        }
        private global::System.Nullable<global::System.Decimal> _ActualTotal;

        /// <summary>
        /// 表 经销商订单金额表 字段:ConAccount 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal ConAccount
        {
            get
            {
                return _ConAccount;
            }
            set
            {
                this.ReportPropertyChanging("ConAccount");
                _ConAccount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ConAccount");
            }
        }
        private global::System.Decimal _ConAccount;

        /// <summary>
        /// 表 经销商订单金额表 字段:ReMark 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ReMark
        {
            get
            {
                return _ReMark;
            }
            set
            {
                this.ReportPropertyChanging("ReMark");
                _ReMark = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ReMark");
            }
        }
        private global::System.String _ReMark;

        /// <summary>
        /// 表 经销商订单金额表 字段:State 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String State
        {
            get
            {
                return _State;
            }
            set
            {
                this.ReportPropertyChanging("State");
                _State = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("State");
            }
        }
        private global::System.String _State;

        /// <summary>
        /// 表 经销商订单金额表 字段:DriverName 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DriverName
        {
            get
            {
                return _DriverName;
            }
            set
            {
                this.ReportPropertyChanging("DriverName");
                _DriverName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("DriverName");
            }
        }
        private global::System.String _DriverName;

        /// <summary>
        /// 表 经销商订单金额表 字段:PayTime 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> PayTime
        {
            get
            {
                return _PayTime;
            }
            set
            {
                this.ReportPropertyChanging("PayTime");
                _PayTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PayTime");
            }
        }
        private global::System.Nullable<global::System.DateTime> _PayTime;

        #endregion

    
    }
    #endregion
    
}
