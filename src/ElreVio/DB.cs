/*
 * Defines six entity classes that the Entity Framework object layer maps to the CoreBusinessModel
 * conceptual types: order remarks, exchange pick-ups, goods pick-ups, a help record, and two
 * temporary order tables. Each value sits in a private backing field behind a public property.
 * Every setter brackets its write with ReportPropertyChanging and ReportPropertyChanged, so an
 * object context tracking the instance sees the change. Key setters first skip the write when the
 * value is equal. Each static Create method builds an instance by assigning its required values
 * through these same setters, so the null checks in the setters also run during construction.
 */
#pragma warning disable 1591

using System;

namespace ElreVio
{
    #region 实体类

    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoreBusinessModel", Name="OrderRemark")]
    public class OrderRemark : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法
    	
        /// <summary>
        /// 创建一个新的 OrderRemark 对象。
        /// </summary>
        /// <param name="id">Id 属性的初始值。</param>
        /// <param name="customerName">CustomerName 属性的初始值。</param>
        /// <param name="addTime">AddTime 属性的初始值。</param>
        /// <param name="orderContent">OrderContent 属性的初始值。</param>
        /// <param name="orderSn">OrderSn 属性的初始值。</param>
        public static OrderRemark CreateOrderRemark(global::System.Int32 id, global::System.String customerName, global::System.DateTime addTime, global::System.String orderContent, global::System.Int32 orderSn)
        {
            // Builds the entity through its public setters, not the fields, so each write passes
            // the same checks as a later edit. A null customerName or orderContent throws before
            // the object is returned. With id 0, the Id setter compares 0 with the fresh default
            // of 0, skips its body and raises no notifications, but the stored key is still 0.
            OrderRemark orderRemark = new OrderRemark();
            orderRemark.Id = id;
            orderRemark.CustomerName = customerName;
            orderRemark.AddTime = addTime;
            orderRemark.OrderContent = orderContent;
            orderRemark.OrderSn = orderSn;
            return orderRemark;
        }
        #endregion
        #region 基元属性
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // Only the key setter compares before writing. Reassigning the current Id
                // therefore never reaches ReportPropertyChanging, which the framework rejects for
                // key members of an entity the context is tracking. A real change to the key of a
                // tracked entity still goes through and fails there.
                if (this._Id != value)
                {
                    // The changing notice must come before the field write so that the tracker can
                    // read the value being replaced. Swapping this step with the assignment would
                    // record the new value as the original.
                    this.ReportPropertyChanging("Id");
                    // The Int32 overload of SetValidValue has no null case to reject and passes
                    // the value through.
                    this._Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    // Reported only after the field holds the new value, so listeners that read Id
                    // during the notice see the updated key.
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        /// <summary>
        /// Entity key for OrderRemark. It starts at 0 on a new instance, and the factory writes the
        /// caller's id into it.
        /// </summary>
        private global::System.Int32 _Id;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String CustomerName
        {
            get
            {
                return this._CustomerName;
            }
            set
            {
                // Unlike the key setter, this setter has no equality guard. Assigning the same
                // CustomerName again still raises both notifications.
                this.ReportPropertyChanging("CustomerName");
                // Passing false marks the string as required. A null value throws
                // ConstraintException, and the field keeps its old value. An empty string is
                // accepted.
                this._CustomerName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("CustomerName");
            }
        }
        /// <summary>
        /// Null on an instance built with new, until the setter or the factory assigns it.
        /// </summary>
        private global::System.String _CustomerName;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime AddTime
        {
            get
            {
                return this._AddTime;
            }
            set
            {
                this.ReportPropertyChanging("AddTime");
                // DateTime is a value type, so no null check applies. An instance never given an
                // AddTime holds DateTime.MinValue.
                this._AddTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AddTime");
            }
        }
        private global::System.DateTime _AddTime;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String OrderContent
        {
            get
            {
                return this._OrderContent;
            }
            set
            {
                this.ReportPropertyChanging("OrderContent");
                // Required in the same way as CustomerName: null throws ConstraintException, and
                // an empty string is accepted.
                this._OrderContent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("OrderContent");
            }
        }
        private global::System.String _OrderContent;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 OrderSn
        {
            get
            {
                return this._OrderSn;
            }
            set
            {
                this.ReportPropertyChanging("OrderSn");
                // A plain non-key int with no equality check. Any value, including 0 or a negative
                // number, is stored and reported.
                this._OrderSn = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OrderSn");
            }
        }
        private global::System.Int32 _OrderSn;

        #endregion
    
    }

    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoreBusinessModel", Name="TakeExchangeOrder")]
    public class TakeExchangeOrder : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法
    	
        /// <summary>
        /// 创建一个新的 TakeExchangeOrder 对象。
        /// </summary>
        /// <param name="id">ID 属性的初始值。</param>
        /// <param name="eID">EID 属性的初始值。</param>
        /// <param name="driverName">DriverName 属性的初始值。</param>
        /// <param name="takeTime">TakeTime 属性的初始值。</param>
        /// <param name="state">State 属性的初始值。</param>
        public static TakeExchangeOrder CreateTakeExchangeOrder(global::System.Int32 id, global::System.Int32 eID, global::System.String driverName, global::System.DateTime takeTime, global::System.String state)
        {
            // Sets only the five values declared non-nullable. KID, CrossTime and ActualTotal are
            // left null on the returned object until assigned. A null driverName or state throws
            // before the object is returned.
            TakeExchangeOrder takeExchangeOrder = new TakeExchangeOrder();
            takeExchangeOrder.ID = id;
            takeExchangeOrder.EID = eID;
            takeExchangeOrder.DriverName = driverName;
            takeExchangeOrder.TakeTime = takeTime;
            takeExchangeOrder.State = state;
            return takeExchangeOrder;
        }
        #endregion
        #region 基元属性
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // Equality guard on the ID key. Assigning ID = 5 to an entity whose ID is already
                // 5 skips both notifications and the write.
                if (this._ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    this._ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 EID
        {
            get
            {
                return this._EID;
            }
            set
            {
                // EID is an ordinary required int. It is not part of the key, so it has no
                // equality guard and is reported on every assignment.
                this.ReportPropertyChanging("EID");
                this._EID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("EID");
            }
        }
        private global::System.Int32 _EID;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String KID
        {
            get
            {
                return this._KID;
            }
            set
            {
                this.ReportPropertyChanging("KID");
                // Passing true allows null, so KID can be cleared. Contrast DriverName below,
                // which rejects null.
                this._KID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("KID");
            }
        }
        private global::System.String _KID;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DriverName
        {
            get
            {
                return this._DriverName;
            }
            set
            {
                this.ReportPropertyChanging("DriverName");
                // Required text. A null DriverName throws ConstraintException. Note that
                // TakeHelp.DriverName further down accepts null.
                this._DriverName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("DriverName");
            }
        }
        private global::System.String _DriverName;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime TakeTime
        {
            get
            {
                return this._TakeTime;
            }
            set
            {
                this.ReportPropertyChanging("TakeTime");
                // Required DateTime, with no range check. A value left unset stays at
                // DateTime.MinValue.
                this._TakeTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TakeTime");
            }
        }
        private global::System.DateTime _TakeTime;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> CrossTime
        {
            get
            {
                return this._CrossTime;
            }
            set
            {
                this.ReportPropertyChanging("CrossTime");
                // Nullable DateTime. Null and a real time are distinct states: the factory leaves
                // CrossTime null, and any code that reads it must handle HasValue being false.
                this._CrossTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CrossTime");
            }
        }
        private Nullable<global::System.DateTime> _CrossTime;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String State
        {
            get
            {
                return this._State;
            }
            set
            {
                this.ReportPropertyChanging("State");
                // State is free text, and only null is refused. Nothing here restricts it to a
                // fixed set of values, so any non-null string is stored.
                this._State = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("State");
            }
        }
        private global::System.String _State;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Decimal> ActualTotal
        {
            get
            {
                return this._ActualTotal;
            }
            set
            {
                this.ReportPropertyChanging("ActualTotal");
                // A null ActualTotal is kept apart from zero. A caller that adds totals must
                // decide how to treat null, since 0m and null are separate stored states.
                this._ActualTotal = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ActualTotal");
            }
        }
        /// <summary>
        /// Null on new instances and after the factory, because CreateTakeExchangeOrder does not
        /// take this value.
        /// </summary>
        private Nullable<global::System.Decimal> _ActualTotal;

        #endregion
    
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoreBusinessModel", Name="TakeGoods")]
    public class TakeGoods : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法
    	
        /// <summary>
        /// 创建一个新的 TakeGoods 对象。
        /// </summary>
        /// <param name="id">id 属性的初始值。</param>
        /// <param name="goodsSn">GoodsSn 属性的初始值。</param>
        /// <param name="goodsName">GoodsName 属性的初始值。</param>
        /// <param name="brandID">BrandID 属性的初始值。</param>
        /// <param name="topCategoryID">TopCategoryID 属性的初始值。</param>
        /// <param name="batchNumber">BatchNumber 属性的初始值。</param>
        /// <param name="tGStatus">TGStatus 属性的初始值。</param>
        /// <param name="dispatctArea">DispatctArea 属性的初始值。</param>
        /// <param name="barCode">BarCode 属性的初始值。</param>
        /// <param name="itemCount">ItemCount 属性的初始值。</param>
        /// <param name="categoryID">CategoryID 属性的初始值。</param>
        /// <param name="takeItemCount">TakeItemCount 属性的初始值。</param>
        public static TakeGoods CreateTakeGoods(global::System.Int32 id, global::System.String goodsSn, global::System.String goodsName, global::System.Int32 brandID, global::System.Int32 topCategoryID, global::System.String batchNumber, global::System.String tGStatus, global::System.String dispatctArea, global::System.String barCode, global::System.Int32 itemCount, global::System.Int32 categoryID, global::System.Int32 takeItemCount)
        {
            // Every one of the twelve properties is non-nullable, so this factory covers the whole
            // entity. Six string arguments (goodsSn, goodsName, batchNumber, tGStatus,
            // dispatctArea, barCode) throw ConstraintException if null. The first null one stops
            // construction at that assignment.
            TakeGoods takeGoods = new TakeGoods();
            takeGoods.id = id;
            takeGoods.GoodsSn = goodsSn;
            takeGoods.GoodsName = goodsName;
            takeGoods.BrandID = brandID;
            takeGoods.TopCategoryID = topCategoryID;
            takeGoods.BatchNumber = batchNumber;
            takeGoods.TGStatus = tGStatus;
            takeGoods.DispatctArea = dispatctArea;
            takeGoods.BarCode = barCode;
            takeGoods.ItemCount = itemCount;
            takeGoods.CategoryID = categoryID;
            takeGoods.TakeItemCount = takeItemCount;
            return takeGoods;
        }
        #endregion
        #region 基元属性
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 id
        {
            get
            {
                return this._id;
            }
            set
            {
                // The key here is the lowercase id. The string passed to the report calls must
                // match the declared property name exactly, including case, so it differs from the
                // "ID" used by other classes.
                if (this._id != value)
                {
                    this.ReportPropertyChanging("id");
                    this._id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("id");
                }
            }
        }
        private global::System.Int32 _id;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String GoodsSn
        {
            get
            {
                return this._GoodsSn;
            }
            set
            {
                this.ReportPropertyChanging("GoodsSn");
                // GoodsSn is a required string and not the key. Two TakeGoods rows can carry the
                // same GoodsSn as far as this class is concerned.
                this._GoodsSn = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("GoodsSn");
            }
        }
        private global::System.String _GoodsSn;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String GoodsName
        {
            get
            {
                return this._GoodsName;
            }
            set
            {
                this.ReportPropertyChanging("GoodsName");
                this._GoodsName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("GoodsName");
            }
        }
        private global::System.String _GoodsName;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 BrandID
        {
            get
            {
                return this._BrandID;
            }
            set
            {
                this.ReportPropertyChanging("BrandID");
                // BrandID is stored as given. Nothing in this class checks that it refers to an
                // existing brand.
                this._BrandID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BrandID");
            }
        }
        private global::System.Int32 _BrandID;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 TopCategoryID
        {
            get
            {
                return this._TopCategoryID;
            }
            set
            {
                this.ReportPropertyChanging("TopCategoryID");
                // TopCategoryID and CategoryID are set independently, and no code here checks that
                // one belongs to the other.
                this._TopCategoryID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TopCategoryID");
            }
        }
        private global::System.Int32 _TopCategoryID;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String BatchNumber
        {
            get
            {
                return this._BatchNumber;
            }
            set
            {
                this.ReportPropertyChanging("BatchNumber");
                // Required here, while BatchNumber on TempOrderBrandPresent and TempOrderDetail
                // accepts null. Copying a null batch from those entities into this property
                // throws.
                this._BatchNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("BatchNumber");
            }
        }
        private global::System.String _BatchNumber;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String TGStatus
        {
            get
            {
                return this._TGStatus;
            }
            set
            {
                this.ReportPropertyChanging("TGStatus");
                // TGStatus is required text, and only null is rejected. Its allowed values are not
                // constrained in this class.
                this._TGStatus = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("TGStatus");
            }
        }
        private global::System.String _TGStatus;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DispatctArea
        {
            get
            {
                return this._DispatctArea;
            }
            set
            {
                this.ReportPropertyChanging("DispatctArea");
                // The property name is passed as "DispatctArea", matching the declared spelling.
                // Renaming the property requires changing both strings.
                this._DispatctArea = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("DispatctArea");
            }
        }
        private global::System.String _DispatctArea;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BarCode
        {
            get
            {
                return this._BarCode;
            }
            set
            {
                this.ReportPropertyChanging("BarCode");
                // Required string. An empty BarCode passes the setter; only null fails.
                this._BarCode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("BarCode");
            }
        }
        private global::System.String _BarCode;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ItemCount
        {
            get
            {
                return this._ItemCount;
            }
            set
            {
                this.ReportPropertyChanging("ItemCount");
                // ItemCount and TakeItemCount are unrelated ints in this class. Nothing enforces
                // TakeItemCount <= ItemCount or a non-negative value, so 3 taken of 2 is stored as
                // given.
                this._ItemCount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ItemCount");
            }
        }
        private global::System.Int32 _ItemCount;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 CategoryID
        {
            get
            {
                return this._CategoryID;
            }
            set
            {
                this.ReportPropertyChanging("CategoryID");
                // Plain required int, reported on every assignment, even when equal to the current
                // value.
                this._CategoryID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CategoryID");
            }
        }
        private global::System.Int32 _CategoryID;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 TakeItemCount
        {
            get
            {
                return this._TakeItemCount;
            }
            set
            {
                this.ReportPropertyChanging("TakeItemCount");
                // TakeItemCount is also taken by the factory, so a new TakeGoods never carries the
                // default 0 unless the caller passes 0.
                this._TakeItemCount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TakeItemCount");
            }
        }
        private global::System.Int32 _TakeItemCount;

        #endregion
    
    }

    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoreBusinessModel", Name="TakeHelp")]
    public class TakeHelp : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法
    	
        /// <summary>
        /// 创建一个新的 TakeHelp 对象。
        /// </summary>
        /// <param name="id">ID 属性的初始值。</param>
        public static TakeHelp CreateTakeHelp(global::System.Int32 id)
        {
            // Only the key is required. DriverName, NowTime and IsTrue all stay null on the
            // returned object.
            TakeHelp takeHelp = new TakeHelp();
            takeHelp.ID = id;
            return takeHelp;
        }
        #endregion
        #region 基元属性
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                // Same equality guard as the other keys. Repeating the current ID is a no-op.
                if (this._ID != value)
                {
                    this.ReportPropertyChanging("ID");
                    this._ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DriverName
        {
            get
            {
                return this._DriverName;
            }
            set
            {
                this.ReportPropertyChanging("DriverName");
                // Nullable here (true), unlike TakeExchangeOrder.DriverName. A null name is stored
                // without error.
                this._DriverName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("DriverName");
            }
        }
        private global::System.String _DriverName;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NowTime
        {
            get
            {
                return this._NowTime;
            }
            set
            {
                this.ReportPropertyChanging("NowTime");
                // NowTime is stored as text, not as a DateTime. The setter accepts any string or
                // null and does not parse or check a date format.
                this._NowTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("NowTime");
            }
        }
        private global::System.String _NowTime;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String IsTrue
        {
            get
            {
                return this._IsTrue;
            }
            set
            {
                this.ReportPropertyChanging("IsTrue");
                // IsTrue is a nullable string, not a bool. Null, an empty string or any other text
                // is stored as given.
                this._IsTrue = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("IsTrue");
            }
        }
        private global::System.String _IsTrue;

        #endregion
    
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoreBusinessModel", Name="TempOrderBrandPresent")]
    public class TempOrderBrandPresent : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法
    	
        /// <summary>
        /// 创建一个新的 TempOrderBrandPresent 对象。
        /// </summary>
        /// <param name="orderSN">OrderSN 属性的初始值。</param>
        /// <param name="amount">Amount 属性的初始值。</param>
        /// <param name="goodssn">Goodssn 属性的初始值。</param>
        /// <param name="orderBrandPresentID">OrderBrandPresentID 属性的初始值。</param>
        /// <param name="presentName">PresentName 属性的初始值。</param>
        /// <param name="barCode">BarCode 属性的初始值。</param>
        /// <param name="allotItemCount">AllotItemCount 属性的初始值。</param>
        public static TempOrderBrandPresent CreateTempOrderBrandPresent(global::System.Int32 orderSN, global::System.Int32 amount, global::System.String goodssn, global::System.Int32 orderBrandPresentID, global::System.String presentName, global::System.String barCode, global::System.Int32 allotItemCount)
        {
            // Sets the seven required values and leaves BatchNumber null. The key is
            // OrderBrandPresentID, the fourth argument, not the first argument orderSN.
            TempOrderBrandPresent tempOrderBrandPresent = new TempOrderBrandPresent();
            tempOrderBrandPresent.OrderSN = orderSN;
            tempOrderBrandPresent.Amount = amount;
            tempOrderBrandPresent.Goodssn = goodssn;
            tempOrderBrandPresent.OrderBrandPresentID = orderBrandPresentID;
            tempOrderBrandPresent.PresentName = presentName;
            tempOrderBrandPresent.BarCode = barCode;
            tempOrderBrandPresent.AllotItemCount = allotItemCount;
            return tempOrderBrandPresent;
        }
        #endregion
        #region 基元属性
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 OrderSN
        {
            get
            {
                return this._OrderSN;
            }
            set
            {
                // OrderSN is not part of this entity's key. Several rows can share one OrderSN
                // while differing in OrderBrandPresentID.
                this.ReportPropertyChanging("OrderSN");
                this._OrderSN = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OrderSN");
            }
        }
        private global::System.Int32 _OrderSN;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                this.ReportPropertyChanging("Amount");
                // Amount is an int, so it holds whole numbers only. No sign or range check is
                // made.
                this._Amount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Amount");
            }
        }
        private global::System.Int32 _Amount;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Goodssn
        {
            get
            {
                return this._Goodssn;
            }
            set
            {
                this.ReportPropertyChanging("Goodssn");
                // The property name is reported as "Goodssn", with that exact casing, which
                // differs from GoodsSn on the other entities.
                this._Goodssn = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Goodssn");
            }
        }
        private global::System.String _Goodssn;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 OrderBrandPresentID
        {
            get
            {
                return this._OrderBrandPresentID;
            }
            set
            {
                // Identity for this entity rests on OrderBrandPresentID alone. Setting it to its
                // current value skips the notifications.
                if (this._OrderBrandPresentID != value)
                {
                    this.ReportPropertyChanging("OrderBrandPresentID");
                    this._OrderBrandPresentID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("OrderBrandPresentID");
                }
            }
        }
        private global::System.Int32 _OrderBrandPresentID;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PresentName
        {
            get
            {
                return this._PresentName;
            }
            set
            {
                this.ReportPropertyChanging("PresentName");
                this._PresentName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("PresentName");
            }
        }
        private global::System.String _PresentName;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BatchNumber
        {
            get
            {
                return this._BatchNumber;
            }
            set
            {
                this.ReportPropertyChanging("BatchNumber");
                // Nullable, so the factory can leave BatchNumber null and a later assignment can
                // set it back to null.
                this._BatchNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("BatchNumber");
            }
        }
        private global::System.String _BatchNumber;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BarCode
        {
            get
            {
                return this._BarCode;
            }
            set
            {
                this.ReportPropertyChanging("BarCode");
                this._BarCode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("BarCode");
            }
        }
        private global::System.String _BarCode;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 AllotItemCount
        {
            get
            {
                return this._AllotItemCount;
            }
            set
            {
                this.ReportPropertyChanging("AllotItemCount");
                // Required int with no range check, reported on every assignment.
                this._AllotItemCount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AllotItemCount");
            }
        }
        private global::System.Int32 _AllotItemCount;

        #endregion
    
    }

    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="CoreBusinessModel", Name="TempOrderDetail")]
    public class TempOrderDetail : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法
    	
        /// <summary>
        /// 创建一个新的 TempOrderDetail 对象。
        /// </summary>
        /// <param name="itemID">ItemID 属性的初始值。</param>
        /// <param name="goodsName">GoodsName 属性的初始值。</param>
        /// <param name="goodsNumber">GoodsNumber 属性的初始值。</param>
        /// <param name="shopPrice">ShopPrice 属性的初始值。</param>
        /// <param name="orderSN">OrderSN 属性的初始值。</param>
        /// <param name="goodsSn">GoodsSn 属性的初始值。</param>
        /// <param name="integral">Integral 属性的初始值。</param>
        /// <param name="barCode">BarCode 属性的初始值。</param>
        /// <param name="allotItemCount">AllotItemCount 属性的初始值。</param>
        public static TempOrderDetail CreateTempOrderDetail(global::System.Int32 itemID, global::System.String goodsName, global::System.Int32 goodsNumber, global::System.Decimal shopPrice, global::System.Int32 orderSN, global::System.String goodsSn, global::System.Int32 integral, global::System.String barCode, global::System.Int32 allotItemCount)
        {
            // Sets the nine required values. BatchNumber and StockStatus, both nullable, are left
            // null. Null goodsName, goodsSn or barCode throws ConstraintException.
            TempOrderDetail tempOrderDetail = new TempOrderDetail();
            tempOrderDetail.ItemID = itemID;
            tempOrderDetail.GoodsName = goodsName;
            tempOrderDetail.GoodsNumber = goodsNumber;
            tempOrderDetail.ShopPrice = shopPrice;
            tempOrderDetail.OrderSN = orderSN;
            tempOrderDetail.GoodsSn = goodsSn;
            tempOrderDetail.Integral = integral;
            tempOrderDetail.BarCode = barCode;
            tempOrderDetail.AllotItemCount = allotItemCount;
            return tempOrderDetail;
        }
        #endregion
        #region 基元属性
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ItemID
        {
            get
            {
                return this._ItemID;
            }
            set
            {
                // ItemID is the key, not OrderSN. Many detail rows can share one OrderSN, each
                // with its own ItemID.
                if (this._ItemID != value)
                {
                    this.ReportPropertyChanging("ItemID");
                    this._ItemID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ItemID");
                }
            }
        }
        private global::System.Int32 _ItemID;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String GoodsName
        {
            get
            {
                return this._GoodsName;
            }
            set
            {
                this.ReportPropertyChanging("GoodsName");
                this._GoodsName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("GoodsName");
            }
        }
        private global::System.String _GoodsName;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 GoodsNumber
        {
            get
            {
                return this._GoodsNumber;
            }
            set
            {
                this.ReportPropertyChanging("GoodsNumber");
                // GoodsNumber is a whole-number int, with no check against 0 or negatives.
                this._GoodsNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GoodsNumber");
            }
        }
        private global::System.Int32 _GoodsNumber;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Decimal ShopPrice
        {
            get
            {
                return this._ShopPrice;
            }
            set
            {
                this.ReportPropertyChanging("ShopPrice");
                // The decimal is stored exactly as given. The setter applies no rounding or scale,
                // so 9.999m stays 9.999m in the object.
                this._ShopPrice = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ShopPrice");
            }
        }
        private global::System.Decimal _ShopPrice;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 OrderSN
        {
            get
            {
                return this._OrderSN;
            }
            set
            {
                this.ReportPropertyChanging("OrderSN");
                this._OrderSN = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OrderSN");
            }
        }
        private global::System.Int32 _OrderSN;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String GoodsSn
        {
            get
            {
                return this._GoodsSn;
            }
            set
            {
                this.ReportPropertyChanging("GoodsSn");
                this._GoodsSn = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("GoodsSn");
            }
        }
        private global::System.String _GoodsSn;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Integral
        {
            get
            {
                return this._Integral;
            }
            set
            {
                this.ReportPropertyChanging("Integral");
                // Integral is a required int, stored and reported without a range check.
                this._Integral = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Integral");
            }
        }
        private global::System.Int32 _Integral;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BatchNumber
        {
            get
            {
                return this._BatchNumber;
            }
            set
            {
                this.ReportPropertyChanging("BatchNumber");
                this._BatchNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("BatchNumber");
            }
        }
        private global::System.String _BatchNumber;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String StockStatus
        {
            get
            {
                return this._StockStatus;
            }
            set
            {
                this.ReportPropertyChanging("StockStatus");
                // StockStatus accepts null, and the factory leaves it null, so readers must handle
                // a missing status.
                this._StockStatus = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("StockStatus");
            }
        }
        private global::System.String _StockStatus;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BarCode
        {
            get
            {
                return this._BarCode;
            }
            set
            {
                this.ReportPropertyChanging("BarCode");
                this._BarCode = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("BarCode");
            }
        }
        private global::System.String _BarCode;
    
        /// <summary>
        /// 没有可用的元数据文档。
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 AllotItemCount
        {
            get
            {
                return this._AllotItemCount;
            }
            set
            {
                this.ReportPropertyChanging("AllotItemCount");
                // AllotItemCount is not compared with GoodsNumber anywhere in this class.
                this._AllotItemCount = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AllotItemCount");
            }
        }
        private global::System.Int32 _AllotItemCount;

        #endregion
    
    }

    #endregion
}

#pragma warning restore 1591
