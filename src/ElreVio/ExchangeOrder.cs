/*
 * Defines an Entity Framework entity mapped to the ExchangeOrder type of the CoreBusinessModel
 * conceptual model. It carries a string exchange identifier, contact and location fields, a state
 * string, integer links to an order and a user, and several optional amounts. Every setter
 * brackets its field write with change notifications so the object context can track edits. String
 * setters also pass a nullable flag that decides whether null is rejected. The factory sets the
 * eight required properties through those setters and leaves every optional property null.
 */
namespace ElreVio {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Binds the class to the model type by namespace and name. IsReference true makes data
    /// contract serialization preserve shared references instead of copying the objects they point
    /// to.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoreBusinessModel", Name="ExchangeOrder")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ExchangeOrder : EntityObject {
        /// <summary>
        /// Entity key of the record, and the only property whose setter compares before writing.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID {
            get {
                return _ID;
            }
            set {
                // Only a differing value is reported and written, so re-setting the current ID is
                // silent. Every other setter in this class reports even an identical value.
                if ((_ID != value)) {
                    this.ReportPropertyChanging("ID");
                    this._ID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string ExchangeID {
            get {
                return _ExchangeID;
            }
            set {
                this.ReportPropertyChanging("ExchangeID");
                // ExchangeID is a string column separate from the integer key ID. Passing false
                // here makes SetValidValue throw on null.
                this._ExchangeID = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("ExchangeID");
            }
        }
        private string _ExchangeID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> provinceID {
            get {
                return _provinceID;
            }
            set {
                this.ReportPropertyChanging("provinceID");
                this._provinceID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("provinceID");
            }
        }
        private Nullable<int> _provinceID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> cityID {
            get {
                return _cityID;
            }
            set {
                this.ReportPropertyChanging("cityID");
                this._cityID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("cityID");
            }
        }
        private Nullable<int> _cityID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> areaID {
            get {
                return _areaID;
            }
            set {
                this.ReportPropertyChanging("areaID");
                this._areaID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("areaID");
            }
        }
        private Nullable<int> _areaID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Address {
            get {
                return _Address;
            }
            set {
                this.ReportPropertyChanging("Address");
                // Passing true lets null through, matching IsNullable=true on the attribute. When
                // changing a property's nullability, keep this flag and the attribute in step so
                // runtime checks and the model agree.
                this._Address = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Address");
            }
        }
        private string _Address;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Consignee {
            get {
                return _Consignee;
            }
            set {
                this.ReportPropertyChanging("Consignee");
                // Consignee and Mobile are both required: the false flag makes null throw, and the
                // factory demands both.
                this._Consignee = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Consignee");
            }
        }
        private string _Consignee;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Mobile {
            get {
                return _Mobile;
            }
            set {
                this.ReportPropertyChanging("Mobile");
                this._Mobile = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Mobile");
            }
        }
        private string _Mobile;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Phone {
            get {
                return _Phone;
            }
            set {
                this.ReportPropertyChanging("Phone");
                this._Phone = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Phone");
            }
        }
        private string _Phone;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ReMark {
            get {
                return _ReMark;
            }
            set {
                this.ReportPropertyChanging("ReMark");
                this._ReMark = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ReMark");
            }
        }
        private string _ReMark;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string State {
            get {
                return _State;
            }
            set {
                this.ReportPropertyChanging("State");
                // State is required on this entity, so null throws here, while ExchangeOrderDetail
                // declares its own State nullable. No set of allowed values is checked, so any
                // non-null string is stored.
                this._State = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("State");
            }
        }
        private string _State;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int RelatedOrderID {
            get {
                return _RelatedOrderID;
            }
            set {
                this.ReportPropertyChanging("RelatedOrderID");
                this._RelatedOrderID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("RelatedOrderID");
            }
        }
        private int _RelatedOrderID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int UserID {
            get {
                return _UserID;
            }
            set {
                this.ReportPropertyChanging("UserID");
                this._UserID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UserID");
            }
        }
        private int _UserID;
        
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
        /// Holds DateTime.MinValue on a fresh instance until assigned; the factory always assigns
        /// it.
        /// </summary>
        private global::System.DateTime _AddTime;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> ShippingPice {
            get {
                return _ShippingPice;
            }
            set {
                this.ReportPropertyChanging("ShippingPice");
                this._ShippingPice = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ShippingPice");
            }
        }
        private Nullable<decimal> _ShippingPice;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> AllTotal {
            get {
                return _AllTotal;
            }
            set {
                this.ReportPropertyChanging("AllTotal");
                this._AllTotal = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("AllTotal");
            }
        }
        private Nullable<decimal> _AllTotal;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string TakeType {
            get {
                return _TakeType;
            }
            set {
                this.ReportPropertyChanging("TakeType");
                // TakeType is free text accepted as null or any string; nothing in this class
                // restricts its values.
                this._TakeType = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("TakeType");
            }
        }
        private string _TakeType;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> Price {
            get {
                return _Price;
            }
            set {
                this.ReportPropertyChanging("Price");
                this._Price = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Price");
            }
        }
        private Nullable<decimal> _Price;
        
        /// <summary>
        /// Creates a detached instance from the eight required values, each passed through its
        /// setter, so a null exchangeID, consignee, mobile or state throws. Location, contact
        /// extras and amounts stay null until assigned.
        /// </summary>
        public static ExchangeOrder CreateExchangeOrder(int id, string exchangeID, string consignee, string mobile, string state, int relatedOrderID, int userID, System.DateTime addTime) {
            ExchangeOrder exchangeOrder = new ExchangeOrder();
            exchangeOrder.ID = id;
            exchangeOrder.ExchangeID = exchangeID;
            exchangeOrder.Consignee = consignee;
            exchangeOrder.Mobile = mobile;
            exchangeOrder.State = state;
            exchangeOrder.RelatedOrderID = relatedOrderID;
            exchangeOrder.UserID = userID;
            exchangeOrder.AddTime = addTime;
            return exchangeOrder;
        }
    }
}
