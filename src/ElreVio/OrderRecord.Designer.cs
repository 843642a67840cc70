namespace ElreVio
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoreBusinessModel", Name="OrderRecord")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class OrderRecord : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new OrderRecord object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="orderSn">Initial value of the orderSn property.</param>
        /// <param name="goodsSn">Initial value of the goodsSn property.</param>
        /// <param name="oldNum">Initial value of the oldNum property.</param>
        /// <param name="nowNum">Initial value of the nowNum property.</param>
        /// <param name="addTime">Initial value of the AddTime property.</param>
        public static OrderRecord CreateOrderRecord(global::System.Int32 id, global::System.String orderSn, global::System.String goodsSn, global::System.Int32 oldNum, global::System.Int32 nowNum, global::System.DateTime addTime)
        {
            OrderRecord orderRecord = new OrderRecord();
            orderRecord.ID = id;
            orderRecord.orderSn = orderSn;
            orderRecord.goodsSn = goodsSn;
            orderRecord.oldNum = oldNum;
            orderRecord.nowNum = nowNum;
            orderRecord.AddTime = addTime;
            
            return orderRecord;
        }

        #region 主属性
        /// <summary>
        /// 表 提货单修改记录的主属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;

        #endregion

        #region 表字段属性
        /// <summary>
        /// 表 提货单修改记录 字段:orderSn 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String orderSn
        {
            get
            {
                return _orderSn;
            }
            set
            {
                this.ReportPropertyChanging("orderSn");
                _orderSn = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("orderSn");
            }
        }
        private global::System.String _orderSn;

        /// <summary>
        /// 表 提货单修改记录 字段:goodsSn 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String goodsSn
        {
            get
            {
                return _goodsSn;
            }
            set
            {
                this.ReportPropertyChanging("goodsSn");
                _goodsSn = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("goodsSn");
            }
        }
        private global::System.String _goodsSn;

        /// <summary>
        /// 表 提货单修改记录 字段:oldNum 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 oldNum
        {
            get
            {
                return _oldNum;
            }
            set
            {
                this.ReportPropertyChanging("oldNum");
                _oldNum = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("oldNum");
            }
        }
        private global::System.Int32 _oldNum;

        /// <summary>
        /// 表 提货单修改记录 字段:nowNum 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 nowNum
        {
            get
            {
                return _nowNum;
            }
            set
            {
                this.ReportPropertyChanging("nowNum");
                _nowNum = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("nowNum");
            }
        }
        private global::System.Int32 _nowNum;

        /// <summary>
        /// 表 提货单修改记录 字段:AddTime 的属性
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
        /// 表 提货单修改记录 字段:goodsName 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String goodsName
        {
            get
            {
                return _goodsName;
            }
            set
            {
                this.ReportPropertyChanging("goodsName");
                _goodsName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("goodsName");
            }
        }
        private global::System.String _goodsName;

        /// <summary>
        /// 表 提货单修改记录 字段:barCode 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String barCode
        {
            get
            {
                return _barCode;
            }
            set
            {
                this.ReportPropertyChanging("barCode");
                _barCode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("barCode");
            }
        }
        private global::System.String _barCode;

        #endregion

    
    }
    #endregion
    
}
