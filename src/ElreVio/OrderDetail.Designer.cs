namespace ElreVio
{
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoreBusinessModel", Name="OrderDetail")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class OrderDetail : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new OrderDetail object.
        /// </summary>
        /// <param name="itemID">Initial value of the ItemID property.</param>
        /// <param name="goodsName">Initial value of the GoodsName property.</param>
        /// <param name="goodsNumber">Initial value of the GoodsNumber property.</param>
        /// <param name="shopPrice">Initial value of the ShopPrice property.</param>
        /// <param name="orderSN">Initial value of the OrderSN property.</param>
        /// <param name="goodsSn">Initial value of the GoodsSn property.</param>
        /// <param name="integral">Initial value of the Integral property.</param>
        /// <param name="barCode">Initial value of the BarCode property.</param>
        /// <param name="allotItemCount">Initial value of the AllotItemCount property.</param>
        public static OrderDetail CreateOrderDetail(global::System.Int32 itemID, global::System.String goodsName, global::System.Int32 goodsNumber, global::System.Decimal shopPrice, global::System.Int32 orderSN, global::System.String goodsSn, global::System.Int32 integral, global::System.String barCode, global::System.Int32 allotItemCount)
        {
            OrderDetail orderDetail = new OrderDetail();
            orderDetail.ItemID = itemID;
            orderDetail.GoodsName = goodsName;
            orderDetail.GoodsNumber = goodsNumber;
            orderDetail.ShopPrice = shopPrice;
            orderDetail.OrderSN = orderSN;
            orderDetail.GoodsSn = goodsSn;
            orderDetail.Integral = integral;
            orderDetail.BarCode = barCode;
            orderDetail.AllotItemCount = allotItemCount;
            
            return orderDetail;
        }

        #region 主属性
        /// <summary>
        /// 表 订单里的商品信息的主属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ItemID
        {
            get
            {
                return _ItemID;
            }
            set
            {
                if (_ItemID != value)
                {
                    this.ReportPropertyChanging("ItemID");
                    _ItemID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ItemID");
                }
            }
        }
        private global::System.Int32 _ItemID;

        #endregion

        #region 表字段属性
        /// <summary>
        /// 表 订单里的商品信息 字段:GoodsName 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String GoodsName
        {
            get
            {
                return _GoodsName;
            }
            set
            {
                this.ReportPropertyChanging("GoodsName");
                _GoodsName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("GoodsName");
            }
        }
        private global::System.String _GoodsName;

        /// <summary>
        /// 表 订单里的商品信息 字段:GoodsNumber 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 GoodsNumber
        {
            get
            {
                return _GoodsNumber;
            }
            set
            {
                this.ReportPropertyChanging("GoodsNumber");
                _GoodsNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GoodsNumber");
            }
        }
        private global::System.Int32 _GoodsNumber;

        /// <summary>
        /// 表 订单里的商品信息 字段:ShopPrice 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal ShopPrice
        {
            get
            {
                return _ShopPrice;
            }
            set
            {
                this.ReportPropertyChanging("ShopPrice");
                _ShopPrice = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ShopPrice");
            }
        }
        private global::System.Decimal _ShopPrice;

        /// <summary>
        /// 表 订单里的商品信息 字段:OrderSN 的属性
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
        /// 表 订单里的商品信息 字段:GoodsSn 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String GoodsSn
        {
            get
            {
                return _GoodsSn;
            }
            set
            {
                this.ReportPropertyChanging("GoodsSn");
                _GoodsSn = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("GoodsSn");
            }
        }
        private global::System.String _GoodsSn;

        /// <summary>
        /// 表 订单里的商品信息 字段:Integral 的属性
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Integral
        {
            get
            {
                return _Integral;
            }
            set
            {
                this.ReportPropertyChanging("Integral");
                _Integral = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Integral");
            }
        }
        private global::System.Int32 _Integral;

        /// <summary>
        /// 表 订单里的商品信息 字段:BatchNumber 的属性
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
        /// 表 订单里的商品信息 字段:StockStatus 的属性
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
        /// 表 订单里的商品信息 字段:BarCode 的属性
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
        /// 表 订单里的商品信息 字段:AllotItemCount 的属性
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
