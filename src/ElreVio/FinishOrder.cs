/*
 * Defines an Entity Framework entity mapped to the FinishOrder type of the CoreBusinessModel
 * model. It has an integer key plus optional driver name and phone, two optional timestamps, a
 * state string, an OrderSN int and an EDSN string. Only Id is required, so the factory takes just
 * that value and leaves the rest null. Each setter raises change notifications around its write
 * for the object context's tracking.
 */
namespace ElreVio {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    
    [EdmEntityTypeAttribute(NamespaceName="CoreBusinessModel", Name="FinishOrder")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class FinishOrder : EntityObject {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id {
            get {
                return _Id;
            }
            set {
                // The key setter alone compares before writing, so assigning the current Id raises
                // no notifications.
                if ((_Id != value)) {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string DriversName {
            get {
                return _DriversName;
            }
            set {
                this.ReportPropertyChanging("DriversName");
                // Nullable here, unlike DriversName on CheckOutOrder, which rejects null. The true
                // flag lets both null and any string through.
                this._DriversName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("DriversName");
            }
        }
        private string _DriversName;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string DriversPhone {
            get {
                return _DriversPhone;
            }
            set {
                this.ReportPropertyChanging("DriversPhone");
                this._DriversPhone = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("DriversPhone");
            }
        }
        private string _DriversPhone;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> GetTime {
            get {
                return _GetTime;
            }
            set {
                this.ReportPropertyChanging("GetTime");
                this._GetTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GetTime");
            }
        }
        private Nullable<global::System.DateTime> _GetTime;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<System.DateTime> CrossTime {
            get {
                return _CrossTime;
            }
            set {
                this.ReportPropertyChanging("CrossTime");
                this._CrossTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CrossTime");
            }
        }
        private Nullable<global::System.DateTime> _CrossTime;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string State {
            get {
                return _State;
            }
            set {
                this.ReportPropertyChanging("State");
                this._State = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("State");
            }
        }
        private string _State;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> OrderSN {
            get {
                return _OrderSN;
            }
            set {
                this.ReportPropertyChanging("OrderSN");
                this._OrderSN = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("OrderSN");
            }
        }
        private Nullable<int> _OrderSN;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string EDSN {
            get {
                return _EDSN;
            }
            set {
                this.ReportPropertyChanging("EDSN");
                this._EDSN = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("EDSN");
            }
        }
        private string _EDSN;
        
        /// <summary>
        /// Creates a detached instance with only the key set. It is not attached to any context,
        /// and every optional property stays null until assigned.
        /// </summary>
        public static FinishOrder CreateFinishOrder(int id) {
            FinishOrder finishOrder = new FinishOrder();
            finishOrder.Id = id;
            return finishOrder;
        }
    }
}
