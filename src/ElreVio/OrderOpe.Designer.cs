namespace ElreVio
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoreBusinessModel", Name="OrderOpe")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class OrderOpe : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new OrderOpe object.
        /// </summary>
        /// <param name="opeID">Initial value of the OpeID property.</param>
        /// <param name="orderSN">Initial value of the OrderSN property.</param>
        /// <param name="opeUser_id">Initial value of the OpeUser_id property.</param>
        /// <param name="opeUser_name">Initial value of the OpeUser_name property.</param>
        /// <param name="orderStatus">Initial value of the OrderStatus property.</param>
        /// <param name="orderOpeTime">Initial value of the OrderOpeTime property.</param>
        public static OrderOpe CreateOrderOpe(global::System.Int32 opeID, global::System.Int32 orderSN, global::System.Int32 opeUser_id, global::System.String opeUser_name, global::System.String orderStatus, global::System.DateTime orderOpeTime)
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

        #region 主属性
        /// <summary>
        /// 表 订单操作记录表 字段:OpeID 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 OpeID
        {
            get
            {
                return _OpeID;
            }
            set
            {
                if (_OpeID != value)
                {
                    this.ReportPropertyChanging("OpeID");
                    _OpeID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("OpeID");
                }
            }
        }
        private global::System.Int32 _OpeID;

        #endregion

        #region 表字段属性
        /// <summary>
        /// 表 订单操作记录表 字段:OrderSN 的属性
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
        /// 表 订单操作记录表 字段:OpeUser_id 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 OpeUser_id
        {
            get
            {
                return _OpeUser_id;
            }
            set
            {
                this.ReportPropertyChanging("OpeUser_id");
                _OpeUser_id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OpeUser_id");
            }
        }
        private global::System.Int32 _OpeUser_id;

        /// <summary>
        /// 表 订单操作记录表 字段:OpeUser_name 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String OpeUser_name
        {
            get
            {
                return _OpeUser_name;
            }
            set
            {
                this.ReportPropertyChanging("OpeUser_name");
                _OpeUser_name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("OpeUser_name");
            }
        }
        private global::System.String _OpeUser_name;

        /// <summary>
        /// 表 订单操作记录表 字段:OpeUser_Phone 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String OpeUser_Phone
        {
            get
            {
                return _OpeUser_Phone;
            }
            set
            {
                this.ReportPropertyChanging("OpeUser_Phone");
                _OpeUser_Phone = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("OpeUser_Phone");
            }
        }
        private global::System.String _OpeUser_Phone;

        /// <summary>
        /// 表 订单操作记录表 字段:OrderStatus 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String OrderStatus
        {
            get
            {
                return _OrderStatus;
            }
            set
            {
                this.ReportPropertyChanging("OrderStatus");
                _OrderStatus = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("OrderStatus");
            }
        }
        private global::System.String _OrderStatus;

        /// <summary>
        /// 表 订单操作记录表 字段:Note 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Note
        {
            get
            {
                return _Note;
            }
            set
            {
                this.ReportPropertyChanging("Note");
                _Note = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Note");
            }
        }
        private global::System.String _Note;

        /// <summary>
        /// 表 订单操作记录表 字段:OrderOpeTime 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime OrderOpeTime
        {
            get
            {
                return _OrderOpeTime;
            }
            set
            {
                this.ReportPropertyChanging("OrderOpeTime");
                _OrderOpeTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OrderOpeTime");
            }
        }
        private global::System.DateTime _OrderOpeTime;

        /// <summary>
        /// 表 订单操作记录表 字段:ShipingNo 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ShipingNo
        {
            get
            {
                return _ShipingNo;
            }
            set
            {
                this.ReportPropertyChanging("ShipingNo");
                _ShipingNo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ShipingNo");
            }
        }
        private global::System.String _ShipingNo;

        #endregion

    
    }
    #endregion
    
}
