/*
 * Defines an Entity Framework entity that the object context maps to the CheckOutOrder type of the
 * CoreBusinessModel conceptual model. Each record holds a set of decimal amounts, three int
 * counts, a driver name and a timestamp. Every property setter wraps its field write between
 * ReportPropertyChanging and ReportPropertyChanged, so the change tracker and any property-change
 * listeners see the old value, then the write, then the new value. The static factory fills every
 * non-nullable property through those same setters. It leaves the three nullable amounts null
 * until they are set separately.
 */
namespace ElreVio {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// The attribute ties this class to the model type by namespace and name. Serializable allows
    /// binary serialization. DataContract with IsReference true makes data contract serialization
    /// keep object identity, so a shared or cyclic reference is written once and referred back to
    /// instead of being duplicated.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoreBusinessModel", Name="CheckOutOrder")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class CheckOutOrder : EntityObject {
        /// <summary>
        /// Marked as the entity key, so this value identifies the record to the object context.
        /// Unlike the other setters, this one skips all work when the value is unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int id {
            get {
                return _id;
            }
            set {
                // Assigning the same key again returns without any notification. For example,
                // setting id to 7 when it already holds 7 reports nothing. Only a different value
                // goes through the changing, write, changed sequence.
                if ((_id != value)) {
                    // Changing is reported before the field is written so the tracker can still
                    // see the old value. Swapping the two report calls, or writing the field
                    // first, would hand listeners the new value as if it were the original.
                    this.ReportPropertyChanging("id");
                    // For a value type, SetValidValue returns its argument unchanged. It keeps
                    // every setter on the same path as the string setters, where the call does
                    // perform a null check.
                    this._id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("id");
                }
            }
        }
        /// <summary>
        /// Backing field for the key; it holds 0 on a freshly constructed instance until the setter
        /// or the factory assigns it.
        /// </summary>
        private int _id;
        
        /// <summary>
        /// Non-key properties have no equality check. Assigning the current value again, such as
        /// 12.50 over 12.50, still raises both change notifications.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal ShouldAccept {
            get {
                return _ShouldAccept;
            }
            set {
                this.ReportPropertyChanging("ShouldAccept");
                this._ShouldAccept = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ShouldAccept");
            }
        }
        private decimal _ShouldAccept;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal RealAccept {
            get {
                return _RealAccept;
            }
            set {
                this.ReportPropertyChanging("RealAccept");
                this._RealAccept = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("RealAccept");
            }
        }
        private decimal _RealAccept;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal PosPrice {
            get {
                return _PosPrice;
            }
            set {
                this.ReportPropertyChanging("PosPrice");
                this._PosPrice = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PosPrice");
            }
        }
        private decimal _PosPrice;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal XianPrice {
            get {
                return _XianPrice;
            }
            set {
                this.ReportPropertyChanging("XianPrice");
                this._XianPrice = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("XianPrice");
            }
        }
        private decimal _XianPrice;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal DaiJinPrice {
            get {
                return _DaiJinPrice;
            }
            set {
                this.ReportPropertyChanging("DaiJinPrice");
                this._DaiJinPrice = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DaiJinPrice");
            }
        }
        private decimal _DaiJinPrice;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal AliPay {
            get {
                return _AliPay;
            }
            set {
                this.ReportPropertyChanging("AliPay");
                this._AliPay = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AliPay");
            }
        }
        private decimal _AliPay;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal HuanPay {
            get {
                return _HuanPay;
            }
            set {
                this.ReportPropertyChanging("HuanPay");
                this._HuanPay = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("HuanPay");
            }
        }
        private decimal _HuanPay;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal CancelPrice {
            get {
                return _CancelPrice;
            }
            set {
                this.ReportPropertyChanging("CancelPrice");
                this._CancelPrice = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CancelPrice");
            }
        }
        private decimal _CancelPrice;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal ExchangePrice {
            get {
                return _ExchangePrice;
            }
            set {
                this.ReportPropertyChanging("ExchangePrice");
                this._ExchangePrice = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ExchangePrice");
            }
        }
        private decimal _ExchangePrice;
        
        /// <summary>
        /// Counts are plain ints with no range check in this class, so zero or negative values pass
        /// straight to the field.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ShouldNumber {
            get {
                return _ShouldNumber;
            }
            set {
                this.ReportPropertyChanging("ShouldNumber");
                this._ShouldNumber = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ShouldNumber");
            }
        }
        private int _ShouldNumber;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int RealNumber {
            get {
                return _RealNumber;
            }
            set {
                this.ReportPropertyChanging("RealNumber");
                this._RealNumber = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("RealNumber");
            }
        }
        private int _RealNumber;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int CancelNumber {
            get {
                return _CancelNumber;
            }
            set {
                this.ReportPropertyChanging("CancelNumber");
                this._CancelNumber = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CancelNumber");
            }
        }
        private int _CancelNumber;
        
        /// <summary>
        /// Declared non-nullable in the model, and the setter below passes false as the nullable
        /// flag to match.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string DriversName {
            get {
                return _DriversName;
            }
            set {
                this.ReportPropertyChanging("DriversName");
                // With the flag false, SetValidValue throws on a null string. The field then keeps
                // its previous value, and the changing notification already raised is not followed
                // by a changed one.
                this._DriversName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("DriversName");
            }
        }
        private string _DriversName;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public System.DateTime AddTime {
            get {
                return _AddTime;
            }
            set {
                this.ReportPropertyChanging("AddTime");
                this._AddTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AddTime");
            }
        }
        /// <summary>
        /// A freshly constructed instance holds DateTime.MinValue here until AddTime is assigned;
        /// the factory always assigns it.
        /// </summary>
        private global::System.DateTime _AddTime;
        
        /// <summary>
        /// This and the next two amounts are the only nullable properties of the entity, so null
        /// stays distinct from 0. The factory never sets them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> daiPayPrice {
            get {
                return _daiPayPrice;
            }
            set {
                this.ReportPropertyChanging("daiPayPrice");
                this._daiPayPrice = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("daiPayPrice");
            }
        }
        private Nullable<decimal> _daiPayPrice;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> chinaPayPrice {
            get {
                return _chinaPayPrice;
            }
            set {
                this.ReportPropertyChanging("chinaPayPrice");
                this._chinaPayPrice = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("chinaPayPrice");
            }
        }
        private Nullable<decimal> _chinaPayPrice;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> cashPayPrice {
            get {
                return _cashPayPrice;
            }
            set {
                this.ReportPropertyChanging("cashPayPrice");
                this._cashPayPrice = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("cashPayPrice");
            }
        }
        private Nullable<decimal> _cashPayPrice;
        
        /// <summary>
        /// Builds a detached instance with every required property set. Because each assignment
        /// runs through the setters, a null driversName throws before anything is returned. The
        /// object is not added to any context here, so nothing is saved until a caller adds or
        /// attaches it.
        /// </summary>
        public static CheckOutOrder CreateCheckOutOrder(int id, decimal shouldAccept, decimal realAccept, decimal posPrice, decimal xianPrice, decimal daiJinPrice, decimal aliPay, decimal huanPay, decimal cancelPrice, decimal exchangePrice, int shouldNumber, int realNumber, int cancelNumber, string driversName, System.DateTime addTime) {
            CheckOutOrder checkOutOrder = new CheckOutOrder();
            checkOutOrder.id = id;
            checkOutOrder.ShouldAccept = shouldAccept;
            checkOutOrder.RealAccept = realAccept;
            checkOutOrder.PosPrice = posPrice;
            checkOutOrder.XianPrice = xianPrice;
            checkOutOrder.DaiJinPrice = daiJinPrice;
            checkOutOrder.AliPay = aliPay;
            checkOutOrder.HuanPay = huanPay;
            checkOutOrder.CancelPrice = cancelPrice;
            checkOutOrder.ExchangePrice = exchangePrice;
            checkOutOrder.ShouldNumber = shouldNumber;
            checkOutOrder.RealNumber = realNumber;
            checkOutOrder.CancelNumber = cancelNumber;
            checkOutOrder.DriversName = driversName;
            checkOutOrder.AddTime = addTime;
            return checkOutOrder;
        }
    }
}
