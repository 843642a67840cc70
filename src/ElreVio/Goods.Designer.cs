#pragma warning disable 1591

using System;

namespace ElreVio
{
    #region Entities
    #region Goods
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ralbelorModel", Name="Goods")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class Goods : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Goods object.
        /// </summary>
        /// <param name="gid">Initial value of the gid property.</param>
        /// <param name="brandID">Initial value of the BrandID property.</param>
        /// <param name="categoryID">Initial value of the CategoryID property.</param>
        /// <param name="shopPrice">Initial value of the ShopPrice property.</param>
        /// <param name="stock">Initial value of the Stock property.</param>
        /// <param name="topCategoryID">Initial value of the TopCategoryID property.</param>
        /// <param name="goodsSN">Initial value of the GoodsSN property.</param>
        /// <param name="integral">Initial value of the Integral property.</param>
        public static Goods CreateGoods(int gid, int brandID, int categoryID, decimal shopPrice, int stock, int topCategoryID, global::System.String goodsSN, int integral)
        {
            Goods goods = new Goods();
            goods.gid = gid;
            goods.BrandID = brandID;
            goods.CategoryID = categoryID;
            goods.ShopPrice = shopPrice;
            goods.Stock = stock;
            goods.TopCategoryID = topCategoryID;
            goods.GoodsSN = goodsSN;
            goods.Integral = integral;
            return goods;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int gid
        {
            get
            {
                return _gid;
            }
            set
            {
                this.ReportPropertyChanging("gid");
                _gid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("gid");
            }
        }
        private int _gid;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                _GoodsName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("GoodsName");
            }
        }
        private global::System.String _GoodsName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int BrandID
        {
            get
            {
                return _BrandID;
            }
            set
            {
                this.ReportPropertyChanging("BrandID");
                _BrandID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BrandID");
            }
        }
        private int _BrandID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> MoonsAgeID
        {
            get
            {
                return _MoonsAgeID;
            }
            set
            {
                this.ReportPropertyChanging("MoonsAgeID");
                _MoonsAgeID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MoonsAgeID");
            }
        }
        private Nullable<int> _MoonsAgeID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int CategoryID
        {
            get
            {
                return _CategoryID;
            }
            set
            {
                this.ReportPropertyChanging("CategoryID");
                _CategoryID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CategoryID");
            }
        }
        private int _CategoryID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String keyword
        {
            get
            {
                return _keyword;
            }
            set
            {
                this.ReportPropertyChanging("keyword");
                _keyword = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("keyword");
            }
        }
        private global::System.String _keyword;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String GoodsNameStyle
        {
            get
            {
                return _GoodsNameStyle;
            }
            set
            {
                this.ReportPropertyChanging("GoodsNameStyle");
                _GoodsNameStyle = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("GoodsNameStyle");
            }
        }
        private global::System.String _GoodsNameStyle;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> MarketPrice
        {
            get
            {
                return _MarketPrice;
            }
            set
            {
                this.ReportPropertyChanging("MarketPrice");
                _MarketPrice = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MarketPrice");
            }
        }
        private Nullable<decimal> _MarketPrice;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ShopPrice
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
        private decimal _ShopPrice;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> PromotePrice
        {
            get
            {
                return _PromotePrice;
            }
            set
            {
                this.ReportPropertyChanging("PromotePrice");
                _PromotePrice = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PromotePrice");
            }
        }
        private Nullable<decimal> _PromotePrice;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> ClickCount
        {
            get
            {
                return _ClickCount;
            }
            set
            {
                this.ReportPropertyChanging("ClickCount");
                _ClickCount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ClickCount");
            }
        }
        private Nullable<int> _ClickCount;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Stock
        {
            get
            {
                return _Stock;
            }
            set
            {
                this.ReportPropertyChanging("Stock");
                _Stock = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Stock");
            }
        }
        private int _Stock;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ImgFile
        {
            get
            {
                return _ImgFile;
            }
            set
            {
                this.ReportPropertyChanging("ImgFile");
                _ImgFile = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ImgFile");
            }
        }
        private global::System.String _ImgFile;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> SortOrder
        {
            get
            {
                return _SortOrder;
            }
            set
            {
                this.ReportPropertyChanging("SortOrder");
                _SortOrder = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SortOrder");
            }
        }
        private Nullable<int> _SortOrder;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String GoodsDesc
        {
            get
            {
                return _GoodsDesc;
            }
            set
            {
                this.ReportPropertyChanging("GoodsDesc");
                _GoodsDesc = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("GoodsDesc");
            }
        }
        private global::System.String _GoodsDesc;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String GoodsAdorn
        {
            get
            {
                return _GoodsAdorn;
            }
            set
            {
                this.ReportPropertyChanging("GoodsAdorn");
                _GoodsAdorn = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("GoodsAdorn");
            }
        }
        private global::System.String _GoodsAdorn;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> IsOnSale
        {
            get
            {
                return _IsOnSale;
            }
            set
            {
                this.ReportPropertyChanging("IsOnSale");
                _IsOnSale = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsOnSale");
            }
        }
        private Nullable<int> _IsOnSale;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> IsNew
        {
            get
            {
                return _IsNew;
            }
            set
            {
                this.ReportPropertyChanging("IsNew");
                _IsNew = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsNew");
            }
        }
        private Nullable<int> _IsNew;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> IsHot
        {
            get
            {
                return _IsHot;
            }
            set
            {
                this.ReportPropertyChanging("IsHot");
                _IsHot = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsHot");
            }
        }
        private Nullable<int> _IsHot;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> isAtASale
        {
            get
            {
                return _isAtASale;
            }
            set
            {
                this.ReportPropertyChanging("isAtASale");
                _isAtASale = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("isAtASale");
            }
        }
        private Nullable<int> _isAtASale;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> AddTime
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
        private Nullable<global::System.DateTime> _AddTime;
    
        /// <summary>
        /// No Metadata Documentation available.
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
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> goodsTypeID
        {
            get
            {
                return _goodsTypeID;
            }
            set
            {
                this.ReportPropertyChanging("goodsTypeID");
                _goodsTypeID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("goodsTypeID");
            }
        }
        private Nullable<int> _goodsTypeID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String spec
        {
            get
            {
                return _spec;
            }
            set
            {
                this.ReportPropertyChanging("spec");
                _spec = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("spec");
            }
        }
        private global::System.String _spec;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PluCode
        {
            get
            {
                return _PluCode;
            }
            set
            {
                this.ReportPropertyChanging("PluCode");
                _PluCode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("PluCode");
            }
        }
        private global::System.String _PluCode;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TopCategoryID
        {
            get
            {
                return _TopCategoryID;
            }
            set
            {
                this.ReportPropertyChanging("TopCategoryID");
                _TopCategoryID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TopCategoryID");
            }
        }
        private int _TopCategoryID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> isChild
        {
            get
            {
                return _isChild;
            }
            set
            {
                this.ReportPropertyChanging("isChild");
                _isChild = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("isChild");
            }
        }
        private Nullable<int> _isChild;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ParentID
        {
            get
            {
                return _ParentID;
            }
            set
            {
                this.ReportPropertyChanging("ParentID");
                _ParentID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ParentID");
            }
        }
        private global::System.String _ParentID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> isCbt
        {
            get
            {
                return _isCbt;
            }
            set
            {
                this.ReportPropertyChanging("isCbt");
                _isCbt = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("isCbt");
            }
        }
        private Nullable<int> _isCbt;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> isAss
        {
            get
            {
                return _isAss;
            }
            set
            {
                this.ReportPropertyChanging("isAss");
                _isAss = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("isAss");
            }
        }
        private Nullable<int> _isAss;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String AssIntro
        {
            get
            {
                return _AssIntro;
            }
            set
            {
                this.ReportPropertyChanging("AssIntro");
                _AssIntro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("AssIntro");
            }
        }
        private global::System.String _AssIntro;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> isJiFen
        {
            get
            {
                return _isJiFen;
            }
            set
            {
                this.ReportPropertyChanging("isJiFen");
                _isJiFen = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("isJiFen");
            }
        }
        private Nullable<int> _isJiFen;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ProductNo
        {
            get
            {
                return _ProductNo;
            }
            set
            {
                this.ReportPropertyChanging("ProductNo");
                _ProductNo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ProductNo");
            }
        }
        private global::System.String _ProductNo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String GoodsSN
        {
            get
            {
                return _GoodsSN;
            }
            set
            {
                if (_GoodsSN != value)
                {
                    this.ReportPropertyChanging("GoodsSN");
                    _GoodsSN = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    this.ReportPropertyChanged("GoodsSN");
                }
            }
        }
        private global::System.String _GoodsSN;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String applicable
        {
            get
            {
                return _applicable;
            }
            set
            {
                this.ReportPropertyChanging("applicable");
                _applicable = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("applicable");
            }
        }
        private global::System.String _applicable;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String appGroup
        {
            get
            {
                return _appGroup;
            }
            set
            {
                this.ReportPropertyChanging("appGroup");
                _appGroup = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("appGroup");
            }
        }
        private global::System.String _appGroup;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Integral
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
        private int _Integral;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> Weight
        {
            get
            {
                return _Weight;
            }
            set
            {
                this.ReportPropertyChanging("Weight");
                _Weight = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Weight");
            }
        }
        private Nullable<int> _Weight;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SpecDetail
        {
            get
            {
                return _SpecDetail;
            }
            set
            {
                this.ReportPropertyChanging("SpecDetail");
                _SpecDetail = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("SpecDetail");
            }
        }
        private global::System.String _SpecDetail;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ralbelorModel", "FK_GoodsImages_Goods", "GoodsImages")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<GoodsImages> GoodsImages
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<GoodsImages>("ralbelorModel.FK_GoodsImages_Goods", "GoodsImages");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<GoodsImages>("ralbelorModel.FK_GoodsImages_Goods", "GoodsImages", value);
                }
            }
        }

        #endregion

    }
    
    #endregion
    #region GoodsImages
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ralbelorModel", Name="GoodsImages")]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class GoodsImages : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new GoodsImages object.
        /// </summary>
        /// <param name="goodsImagesID">Initial value of the GoodsImagesID property.</param>
        public static GoodsImages CreateGoodsImages(int goodsImagesID)
        {
            GoodsImages goodsImages = new GoodsImages();
            goodsImages.GoodsImagesID = goodsImagesID;
            return goodsImages;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String goodsSN
        {
            get
            {
                return _goodsSN;
            }
            set
            {
                this.ReportPropertyChanging("goodsSN");
                _goodsSN = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("goodsSN");
            }
        }
        private global::System.String _goodsSN;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int GoodsImagesID
        {
            get
            {
                return _GoodsImagesID;
            }
            set
            {
                if (_GoodsImagesID != value)
                {
                    this.ReportPropertyChanging("GoodsImagesID");
                    _GoodsImagesID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("GoodsImagesID");
                }
            }
        }
        private int _GoodsImagesID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ImageName
        {
            get
            {
                return _ImageName;
            }
            set
            {
                this.ReportPropertyChanging("ImageName");
                _ImageName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ImageName");
            }
        }
        private global::System.String _ImageName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ImageCaption
        {
            get
            {
                return _ImageCaption;
            }
            set
            {
                this.ReportPropertyChanging("ImageCaption");
                _ImageCaption = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ImageCaption");
            }
        }
        private global::System.String _ImageCaption;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ralbelorModel", "FK_GoodsImages_Goods", "Goods")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Goods Goods
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Goods>("ralbelorModel.FK_GoodsImages_Goods", "Goods").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Goods>("ralbelorModel.FK_GoodsImages_Goods", "Goods").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Goods> GoodsReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Goods>("ralbelorModel.FK_GoodsImages_Goods", "Goods");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Goods>("ralbelorModel.FK_GoodsImages_Goods", "Goods", value);
                }
            }
        }

        #endregion

    }
    
    #endregion
    #endregion
    
}
#pragma warning restore 1591
