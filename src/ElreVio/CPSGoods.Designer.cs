using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace ElreVio
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CPSLocalModel", Name="CPSGoods")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CPSGoods : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new CPSGoods object.
        /// </summary>
        /// <param name="gid">Initial value of the gid property.</param>
        /// <param name="brandID">Initial value of the BrandID property.</param>
        /// <param name="categoryID">Initial value of the CategoryID property.</param>
        /// <param name="shopPrice">Initial value of the ShopPrice property.</param>
        /// <param name="stock">Initial value of the Stock property.</param>
        /// <param name="topCategoryID">Initial value of the TopCategoryID property.</param>
        /// <param name="integral">Initial value of the Integral property.</param>
        /// <param name="goodsSN">Initial value of the GoodsSN property.</param>
        public static CPSGoods CreateCPSGoods(global::System.Int32 gid, global::System.Int32 brandID, global::System.Int32 categoryID, global::System.Decimal shopPrice, global::System.Int32 stock, global::System.Int32 topCategoryID, global::System.String goodsSN, global::System.Int32 integral)
        {
            CPSGoods cPSGoods = new CPSGoods();
            cPSGoods.gid = gid;
            cPSGoods.BrandID = brandID;
            cPSGoods.CategoryID = categoryID;
            cPSGoods.ShopPrice = shopPrice;
            cPSGoods.Stock = stock;
            cPSGoods.TopCategoryID = topCategoryID;
            cPSGoods.GoodsSN = goodsSN;
            cPSGoods.Integral = integral;
            return cPSGoods;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 gid
        {
            get
            {
                return _gid;
            }
            set
            {
                OngidChanging(value);
                ReportPropertyChanging("gid");
                _gid = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("gid");
                OngidChanged();
            }
        }
        private global::System.Int32 _gid;
        partial void OngidChanging(global::System.Int32 value);
        partial void OngidChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GoodsName
        {
            get
            {
                return _GoodsName;
            }
            set
            {
                OnGoodsNameChanging(value);
                ReportPropertyChanging("GoodsName");
                _GoodsName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("GoodsName");
                OnGoodsNameChanged();
            }
        }
        private global::System.String _GoodsName;
        partial void OnGoodsNameChanging(global::System.String value);
        partial void OnGoodsNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 BrandID
        {
            get
            {
                return _BrandID;
            }
            set
            {
                OnBrandIDChanging(value);
                ReportPropertyChanging("BrandID");
                _BrandID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BrandID");
                OnBrandIDChanged();
            }
        }
        private global::System.Int32 _BrandID;
        partial void OnBrandIDChanging(global::System.Int32 value);
        partial void OnBrandIDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> MoonsAgeID
        {
            get
            {
                return _MoonsAgeID;
            }
            set
            {
                OnMoonsAgeIDChanging(value);
                ReportPropertyChanging("MoonsAgeID");
                _MoonsAgeID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MoonsAgeID");
                OnMoonsAgeIDChanged();
            }
        }
        private Nullable<global::System.Int32> _MoonsAgeID;
        partial void OnMoonsAgeIDChanging(Nullable<global::System.Int32> value);
        partial void OnMoonsAgeIDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 CategoryID
        {
            get
            {
                return _CategoryID;
            }
            set
            {
                OnCategoryIDChanging(value);
                ReportPropertyChanging("CategoryID");
                _CategoryID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CategoryID");
                OnCategoryIDChanged();
            }
        }
        private global::System.Int32 _CategoryID;
        partial void OnCategoryIDChanging(global::System.Int32 value);
        partial void OnCategoryIDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String keyword
        {
            get
            {
                return _keyword;
            }
            set
            {
                OnkeywordChanging(value);
                ReportPropertyChanging("keyword");
                _keyword = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("keyword");
                OnkeywordChanged();
            }
        }
        private global::System.String _keyword;
        partial void OnkeywordChanging(global::System.String value);
        partial void OnkeywordChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GoodsNameStyle
        {
            get
            {
                return _GoodsNameStyle;
            }
            set
            {
                OnGoodsNameStyleChanging(value);
                ReportPropertyChanging("GoodsNameStyle");
                _GoodsNameStyle = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("GoodsNameStyle");
                OnGoodsNameStyleChanged();
            }
        }
        private global::System.String _GoodsNameStyle;
        partial void OnGoodsNameStyleChanging(global::System.String value);
        partial void OnGoodsNameStyleChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> MarketPrice
        {
            get
            {
                return _MarketPrice;
            }
            set
            {
                OnMarketPriceChanging(value);
                ReportPropertyChanging("MarketPrice");
                _MarketPrice = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MarketPrice");
                OnMarketPriceChanged();
            }
        }
        private Nullable<global::System.Decimal> _MarketPrice;
        partial void OnMarketPriceChanging(Nullable<global::System.Decimal> value);
        partial void OnMarketPriceChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Decimal ShopPrice
        {
            get
            {
                return _ShopPrice;
            }
            set
            {
                OnShopPriceChanging(value);
                ReportPropertyChanging("ShopPrice");
                _ShopPrice = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShopPrice");
                OnShopPriceChanged();
            }
        }
        private global::System.Decimal _ShopPrice;
        partial void OnShopPriceChanging(global::System.Decimal value);
        partial void OnShopPriceChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Decimal> PromotePrice
        {
            get
            {
                return _PromotePrice;
            }
            set
            {
                OnPromotePriceChanging(value);
                ReportPropertyChanging("PromotePrice");
                _PromotePrice = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PromotePrice");
                OnPromotePriceChanged();
            }
        }
        private Nullable<global::System.Decimal> _PromotePrice;
        partial void OnPromotePriceChanging(Nullable<global::System.Decimal> value);
        partial void OnPromotePriceChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> ClickCount
        {
            get
            {
                return _ClickCount;
            }
            set
            {
                OnClickCountChanging(value);
                ReportPropertyChanging("ClickCount");
                _ClickCount = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ClickCount");
                OnClickCountChanged();
            }
        }
        private Nullable<global::System.Int32> _ClickCount;
        partial void OnClickCountChanging(Nullable<global::System.Int32> value);
        partial void OnClickCountChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Stock
        {
            get
            {
                return _Stock;
            }
            set
            {
                OnStockChanging(value);
                ReportPropertyChanging("Stock");
                _Stock = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Stock");
                OnStockChanged();
            }
        }
        private global::System.Int32 _Stock;
        partial void OnStockChanging(global::System.Int32 value);
        partial void OnStockChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ImgFile
        {
            get
            {
                return _ImgFile;
            }
            set
            {
                OnImgFileChanging(value);
                ReportPropertyChanging("ImgFile");
                _ImgFile = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ImgFile");
                OnImgFileChanged();
            }
        }
        private global::System.String _ImgFile;
        partial void OnImgFileChanging(global::System.String value);
        partial void OnImgFileChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> SortOrder
        {
            get
            {
                return _SortOrder;
            }
            set
            {
                OnSortOrderChanging(value);
                ReportPropertyChanging("SortOrder");
                _SortOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SortOrder");
                OnSortOrderChanged();
            }
        }
        private Nullable<global::System.Int32> _SortOrder;
        partial void OnSortOrderChanging(Nullable<global::System.Int32> value);
        partial void OnSortOrderChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GoodsDesc
        {
            get
            {
                return _GoodsDesc;
            }
            set
            {
                OnGoodsDescChanging(value);
                ReportPropertyChanging("GoodsDesc");
                _GoodsDesc = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("GoodsDesc");
                OnGoodsDescChanged();
            }
        }
        private global::System.String _GoodsDesc;
        partial void OnGoodsDescChanging(global::System.String value);
        partial void OnGoodsDescChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GoodsAdorn
        {
            get
            {
                return _GoodsAdorn;
            }
            set
            {
                OnGoodsAdornChanging(value);
                ReportPropertyChanging("GoodsAdorn");
                _GoodsAdorn = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("GoodsAdorn");
                OnGoodsAdornChanged();
            }
        }
        private global::System.String _GoodsAdorn;
        partial void OnGoodsAdornChanging(global::System.String value);
        partial void OnGoodsAdornChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> IsOnSale
        {
            get
            {
                return _IsOnSale;
            }
            set
            {
                OnIsOnSaleChanging(value);
                ReportPropertyChanging("IsOnSale");
                _IsOnSale = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsOnSale");
                OnIsOnSaleChanged();
            }
        }
        private Nullable<global::System.Int32> _IsOnSale;
        partial void OnIsOnSaleChanging(Nullable<global::System.Int32> value);
        partial void OnIsOnSaleChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> IsNew
        {
            get
            {
                return _IsNew;
            }
            set
            {
                OnIsNewChanging(value);
                ReportPropertyChanging("IsNew");
                _IsNew = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsNew");
                OnIsNewChanged();
            }
        }
        private Nullable<global::System.Int32> _IsNew;
        partial void OnIsNewChanging(Nullable<global::System.Int32> value);
        partial void OnIsNewChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> IsHot
        {
            get
            {
                return _IsHot;
            }
            set
            {
                OnIsHotChanging(value);
                ReportPropertyChanging("IsHot");
                _IsHot = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsHot");
                OnIsHotChanged();
            }
        }
        private Nullable<global::System.Int32> _IsHot;
        partial void OnIsHotChanging(Nullable<global::System.Int32> value);
        partial void OnIsHotChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> isAtASale
        {
            get
            {
                return _isAtASale;
            }
            set
            {
                OnisAtASaleChanging(value);
                ReportPropertyChanging("isAtASale");
                _isAtASale = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("isAtASale");
                OnisAtASaleChanged();
            }
        }
        private Nullable<global::System.Int32> _isAtASale;
        partial void OnisAtASaleChanging(Nullable<global::System.Int32> value);
        partial void OnisAtASaleChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> AddTime
        {
            get
            {
                return _AddTime;
            }
            set
            {
                OnAddTimeChanging(value);
                ReportPropertyChanging("AddTime");
                _AddTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AddTime");
                OnAddTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _AddTime;
        partial void OnAddTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnAddTimeChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Note
        {
            get
            {
                return _Note;
            }
            set
            {
                OnNoteChanging(value);
                ReportPropertyChanging("Note");
                _Note = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Note");
                OnNoteChanged();
            }
        }
        private global::System.String _Note;
        partial void OnNoteChanging(global::System.String value);
        partial void OnNoteChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> goodsTypeID
        {
            get
            {
                return _goodsTypeID;
            }
            set
            {
                OngoodsTypeIDChanging(value);
                ReportPropertyChanging("goodsTypeID");
                _goodsTypeID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("goodsTypeID");
                OngoodsTypeIDChanged();
            }
        }
        private Nullable<global::System.Int32> _goodsTypeID;
        partial void OngoodsTypeIDChanging(Nullable<global::System.Int32> value);
        partial void OngoodsTypeIDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String spec
        {
            get
            {
                return _spec;
            }
            set
            {
                OnspecChanging(value);
                ReportPropertyChanging("spec");
                _spec = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("spec");
                OnspecChanged();
            }
        }
        private global::System.String _spec;
        partial void OnspecChanging(global::System.String value);
        partial void OnspecChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PluCode
        {
            get
            {
                return _PluCode;
            }
            set
            {
                OnPluCodeChanging(value);
                ReportPropertyChanging("PluCode");
                _PluCode = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PluCode");
                OnPluCodeChanged();
            }
        }
        private global::System.String _PluCode;
        partial void OnPluCodeChanging(global::System.String value);
        partial void OnPluCodeChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 TopCategoryID
        {
            get
            {
                return _TopCategoryID;
            }
            set
            {
                OnTopCategoryIDChanging(value);
                ReportPropertyChanging("TopCategoryID");
                _TopCategoryID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TopCategoryID");
                OnTopCategoryIDChanged();
            }
        }
        private global::System.Int32 _TopCategoryID;
        partial void OnTopCategoryIDChanging(global::System.Int32 value);
        partial void OnTopCategoryIDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> isChild
        {
            get
            {
                return _isChild;
            }
            set
            {
                OnisChildChanging(value);
                ReportPropertyChanging("isChild");
                _isChild = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("isChild");
                OnisChildChanged();
            }
        }
        private Nullable<global::System.Int32> _isChild;
        partial void OnisChildChanging(Nullable<global::System.Int32> value);
        partial void OnisChildChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ParentID
        {
            get
            {
                return _ParentID;
            }
            set
            {
                OnParentIDChanging(value);
                ReportPropertyChanging("ParentID");
                _ParentID = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ParentID");
                OnParentIDChanged();
            }
        }
        private global::System.String _ParentID;
        partial void OnParentIDChanging(global::System.String value);
        partial void OnParentIDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> isCbt
        {
            get
            {
                return _isCbt;
            }
            set
            {
                OnisCbtChanging(value);
                ReportPropertyChanging("isCbt");
                _isCbt = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("isCbt");
                OnisCbtChanged();
            }
        }
        private Nullable<global::System.Int32> _isCbt;
        partial void OnisCbtChanging(Nullable<global::System.Int32> value);
        partial void OnisCbtChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> isAss
        {
            get
            {
                return _isAss;
            }
            set
            {
                OnisAssChanging(value);
                ReportPropertyChanging("isAss");
                _isAss = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("isAss");
                OnisAssChanged();
            }
        }
        private Nullable<global::System.Int32> _isAss;
        partial void OnisAssChanging(Nullable<global::System.Int32> value);
        partial void OnisAssChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AssIntro
        {
            get
            {
                return _AssIntro;
            }
            set
            {
                OnAssIntroChanging(value);
                ReportPropertyChanging("AssIntro");
                _AssIntro = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AssIntro");
                OnAssIntroChanged();
            }
        }
        private global::System.String _AssIntro;
        partial void OnAssIntroChanging(global::System.String value);
        partial void OnAssIntroChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> isJiFen
        {
            get
            {
                return _isJiFen;
            }
            set
            {
                OnisJiFenChanging(value);
                ReportPropertyChanging("isJiFen");
                _isJiFen = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("isJiFen");
                OnisJiFenChanged();
            }
        }
        private Nullable<global::System.Int32> _isJiFen;
        partial void OnisJiFenChanging(Nullable<global::System.Int32> value);
        partial void OnisJiFenChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ProductNo
        {
            get
            {
                return _ProductNo;
            }
            set
            {
                OnProductNoChanging(value);
                ReportPropertyChanging("ProductNo");
                _ProductNo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ProductNo");
                OnProductNoChanged();
            }
        }
        private global::System.String _ProductNo;
        partial void OnProductNoChanging(global::System.String value);
        partial void OnProductNoChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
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
                    OnGoodsSNChanging(value);
                    ReportPropertyChanging("GoodsSN");
                    _GoodsSN = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("GoodsSN");
                    OnGoodsSNChanged();
                }
            }
        }
        private global::System.String _GoodsSN;
        partial void OnGoodsSNChanging(global::System.String value);
        partial void OnGoodsSNChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String applicable
        {
            get
            {
                return _applicable;
            }
            set
            {
                OnapplicableChanging(value);
                ReportPropertyChanging("applicable");
                _applicable = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("applicable");
                OnapplicableChanged();
            }
        }
        private global::System.String _applicable;
        partial void OnapplicableChanging(global::System.String value);
        partial void OnapplicableChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String appGroup
        {
            get
            {
                return _appGroup;
            }
            set
            {
                OnappGroupChanging(value);
                ReportPropertyChanging("appGroup");
                _appGroup = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("appGroup");
                OnappGroupChanged();
            }
        }
        private global::System.String _appGroup;
        partial void OnappGroupChanging(global::System.String value);
        partial void OnappGroupChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Integral
        {
            get
            {
                return _Integral;
            }
            set
            {
                OnIntegralChanging(value);
                ReportPropertyChanging("Integral");
                _Integral = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Integral");
                OnIntegralChanged();
            }
        }
        private global::System.Int32 _Integral;
        partial void OnIntegralChanging(global::System.Int32 value);
        partial void OnIntegralChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> Weight
        {
            get
            {
                return _Weight;
            }
            set
            {
                OnWeightChanging(value);
                ReportPropertyChanging("Weight");
                _Weight = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Weight");
                OnWeightChanged();
            }
        }
        private Nullable<global::System.Int32> _Weight;
        partial void OnWeightChanging(Nullable<global::System.Int32> value);
        partial void OnWeightChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SpecDetail
        {
            get
            {
                return _SpecDetail;
            }
            set
            {
                OnSpecDetailChanging(value);
                ReportPropertyChanging("SpecDetail");
                _SpecDetail = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SpecDetail");
                OnSpecDetailChanged();
            }
        }
        private global::System.String _SpecDetail;
        partial void OnSpecDetailChanging(global::System.String value);
        partial void OnSpecDetailChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> IsCanBuy
        {
            get
            {
                return _IsCanBuy;
            }
            set
            {
                OnIsCanBuyChanging(value);
                ReportPropertyChanging("IsCanBuy");
                _IsCanBuy = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsCanBuy");
                OnIsCanBuyChanged();
            }
        }
        private Nullable<global::System.Int32> _IsCanBuy;
        partial void OnIsCanBuyChanging(Nullable<global::System.Int32> value);
        partial void OnIsCanBuyChanged();
        #endregion
        #region Navigation Properties
        #endregion
    
    }
    #endregion
}
