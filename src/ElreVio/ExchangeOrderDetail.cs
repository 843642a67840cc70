/*
 * Defines an Entity Framework entity mapped to the ExchangeOrderDetail type of the
 * CoreBusinessModel model. It holds a row with a required string EID and a set of optional fields:
 * strings, a count, amounts, an ApplyId and a state. Only the integer key and EID are required;
 * every other property is nullable and may stay null after creation. Setters report changing
 * before and changed after each write so the object context can track edits. The factory fills
 * just the two required properties.
 */
namespace ElreVio {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Same model binding and serialization attributes as the other entities. IsReference true
    /// keeps object identity when the instance is serialized by data contract.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="CoreBusinessModel", Name="ExchangeOrderDetail")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ExchangeOrderDetail : EntityObject {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID {
            get {
                return _ID;
            }
            set {
                // Re-setting the current key is silent; only a different ID triggers notifications
                // and the write.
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
        public string EID {
            get {
                return _EID;
            }
            set {
                this.ReportPropertyChanging("EID");
                // EID is the one required string here; the false flag makes a null throw before
                // the field changes.
                this._EID = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("EID");
            }
        }
        private string _EID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string TGoodsSn {
            get {
                return _TGoodsSn;
            }
            set {
                this.ReportPropertyChanging("TGoodsSn");
                this._TGoodsSn = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("TGoodsSn");
            }
        }
        private string _TGoodsSn;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> TGoodsNumber {
            // Nullable int with no range check, so null, zero or negative counts are all stored as
            // given.
            get {
                return _TGoodsNumber;
            }
            set {
                this.ReportPropertyChanging("TGoodsNumber");
                this._TGoodsNumber = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TGoodsNumber");
            }
        }
        private Nullable<int> _TGoodsNumber;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string TGoodsName {
            get {
                return _TGoodsName;
            }
            set {
                this.ReportPropertyChanging("TGoodsName");
                this._TGoodsName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("TGoodsName");
            }
        }
        private string _TGoodsName;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string TType {
            get {
                return _TType;
            }
            set {
                this.ReportPropertyChanging("TType");
                this._TType = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("TType");
            }
        }
        private string _TType;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> TPrice {
            get {
                return _TPrice;
            }
            set {
                this.ReportPropertyChanging("TPrice");
                this._TPrice = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TPrice");
            }
        }
        private Nullable<decimal> _TPrice;
        
        /// <summary>
        /// TAllTotal and AllTotal are two separate nullable amounts, and this class computes
        /// neither. For example, TPrice 10 with TGoodsNumber 3 does not set TAllTotal to 30 by
        /// itself.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<decimal> TAllTotal {
            get {
                return _TAllTotal;
            }
            set {
                this.ReportPropertyChanging("TAllTotal");
                this._TAllTotal = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TAllTotal");
            }
        }
        private Nullable<decimal> _TAllTotal;
        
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
        public Nullable<int> ApplyId {
            get {
                return _ApplyId;
            }
            set {
                this.ReportPropertyChanging("ApplyId");
                this._ApplyId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ApplyId");
            }
        }
        private Nullable<int> _ApplyId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string State {
            get {
                return _State;
            }
            set {
                this.ReportPropertyChanging("State");
                // Unlike State on ExchangeOrder, this State is nullable, so the true flag lets
                // null through.
                this._State = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("State");
            }
        }
        private string _State;
        
        /// <summary>
        /// Returns a detached instance with only ID and EID set; a null eID throws in the EID
        /// setter. All other properties remain null until assigned.
        /// </summary>
        public static ExchangeOrderDetail CreateExchangeOrderDetail(int id, string eID) {
            ExchangeOrderDetail exchangeOrderDetail = new ExchangeOrderDetail();
            exchangeOrderDetail.ID = id;
            exchangeOrderDetail.EID = eID;
            return exchangeOrderDetail;
        }
    }
}
