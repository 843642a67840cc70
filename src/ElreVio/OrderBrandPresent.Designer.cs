namespace ElreVio
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoreBusinessModel", Name="OrderBrandPresent")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class OrderBrandPresent : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new OrderBrandPresent object.
        /// </summary>
        /// <param name="orderSN">Initial value of the OrderSN property.</param>
        /// <param name="amount">Initial value of the Amount property.</param>
        /// <param name="goodssn">Initial value of the Goodssn property.</param>
        /// <param name="orderBrandPresentID">Initial value of the OrderBrandPresentID property.</param>
        /// <param name="presentName">Initial value of the PresentName property.</param>
        /// <param name="barCode">Initial value of the BarCode property.</param>
        /// <param name="allotItemCount">Initial value of the AllotItemCount property.</param>
        public static OrderBrandPresent CreateOrderBrandPresent(global::System.Int32 orderSN, global::System.Int32 amount, global::System.String goodssn, global::System.Int32 orderBrandPresentID, global::System.String presentName, global::System.String barCode, global::System.Int32 allotItemCount)
        {
            OrderBrandPresent orderBrandPresent = new OrderBrandPresent();
            orderBrandPresent.OrderSN = orderSN;
            orderBrandPresent.Amount = amount;
            orderBrandPresent.Goodssn = goodssn;
            orderBrandPresent.OrderBrandPresentID = orderBrandPresentID;
            orderBrandPresent.PresentName = presentName;
            orderBrandPresent.BarCode = barCode;
            orderBrandPresent.AllotItemCount = allotItemCount;
            
            return orderBrandPresent;
        }

        #region 表字段属性
        /// <summary>
        /// 表 品牌赠品订单表 字段:OrderSN 的属性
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
        /// 表 品牌赠品订单表 字段:Amount 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Amount
        {
            get
            {
                return _Amount;
            }
            set
            {
                this.ReportPropertyChanging("Amount");
                _Amount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Amount");
            }
        }
        private global::System.Int32 _Amount;

        /// <summary>
        /// 表 品牌赠品订单表 字段:Goodssn 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Goodssn
        {
            get
            {
                return _Goodssn;
            }
            set
            {
                this.ReportPropertyChanging("Goodssn");
                _Goodssn = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Goodssn");
            }
        }
        private global::System.String _Goodssn;

        /// <summary>
        /// 表 品牌赠品订单表 字段:OrderBrandPresentID 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 OrderBrandPresentID
        {
            get
            {
                return _OrderBrandPresentID;
            }
            set
            {
                if (_OrderBrandPresentID != value)
                {
                    this.ReportPropertyChanging("OrderBrandPresentID");
                    _OrderBrandPresentID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("OrderBrandPresentID");
                }
            }
        }
        private global::System.Int32 _OrderBrandPresentID;

        /// <summary>
        /// 表 品牌赠品订单表 字段:PresentName 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PresentName
        {
            get
            {
                return _PresentName;
            }
            set
            {
                this.ReportPropertyChanging("PresentName");
                _PresentName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("PresentName");
            }
        }
        private global::System.String _PresentName;

        /// <summary>
        /// 表 品牌赠品订单表 字段:BatchNumber 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BatchNumber
        {
            get
            {
                return _BatchNumber;
            }
            set
            {
                this.ReportPropertyChanging("BatchNumber");
                _BatchNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("BatchNumber");
            }
        }
        private global::System.String _BatchNumber;

        /// <summary>
        /// 表 品牌赠品订单表 字段:BarCode 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BarCode
        {
            get
            {
                return _BarCode;
            }
            set
            {
                this.ReportPropertyChanging("BarCode");
                _BarCode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("BarCode");
            }
        }
        private global::System.String _BarCode;

        /// <summary>
        /// 表 品牌赠品订单表 字段:StockStatus 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String StockStatus
        {
            get
            {
                return _StockStatus;
            }
            set
            {
                this.ReportPropertyChanging("StockStatus");
                _StockStatus = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("StockStatus");
            }
        }
        private global::System.String _StockStatus;

        /// <summary>
        /// 表 品牌赠品订单表 字段:AllotItemCount 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 AllotItemCount
        {
            get
            {
                return _AllotItemCount;
            }
            set
            {
                this.ReportPropertyChanging("AllotItemCount");
                _AllotItemCount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AllotItemCount");
            }
        }
        private global::System.Int32 _AllotItemCount;

        #endregion

    
    }
    #endregion
    
}
