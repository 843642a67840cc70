/*
 * Represents a Present row of the ralbelorModel entity model as an Entity Framework EntityObject
 * that can also be serialized as a data contract. Each property setter runs the same sequence: an
 * optional partial Changing hook, ReportPropertyChanging, a pass through
 * StructuralObject.SetValidValue, ReportPropertyChanged, then an optional partial Changed hook, so
 * change tracking sees every write. PresentID is the entity key, PresentName and PresentSN are
 * required, and the rest accept null. CreatePresent builds an instance with just the required
 * values filled in.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace ElreVio {
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName="ralbelorModel", Name="Present")]
    public partial class Present: EntityObject {
        /// <summary>
        /// Fills only the three non-nullable columns; for example CreatePresent(7, "Cup", "A01")
        /// gives PresentID 7, PresentName "Cup", PresentSN "A01", and every other property null.
        /// </summary>
        public static Present CreatePresent(int presentID, string presentName, string presentSN) {
            Present present = new Present();
            present.PresentID = presentID;
            present.PresentName = presentName;
            present.PresentSN = presentSN;
            return present;
        }
        /// <summary>
        /// Marked as the entity key and not nullable, so it identifies the row within the context.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int PresentID {
            get {
                return _PresentID;
            }
            set {
                // Only a different value goes through the notification sequence; assigning the
                // current key again does nothing.
                if (_PresentID != value) {
                    OnPresentIDChanging(value);
                    // Must run before the field is overwritten so change tracking can capture the
                    // old value.
                    ReportPropertyChanging("PresentID");
                    // For an int, SetValidValue returns the value as is; the call keeps the
                    // pattern shared with the other setters.
                    _PresentID = StructuralObject.SetValidValue(value);
                    // Tells the tracker the new value is in place, which marks the property as
                    // modified on a tracked entity.
                    ReportPropertyChanged("PresentID");
                    OnPresentIDChanged();
                }
            }
        }
        /// <summary>
        /// Backing field; read directly by the getter and written only through the setter sequence
        /// above.
        /// </summary>
        private int _PresentID;
        /// <summary>
        /// Partial hooks; with no implementing declaration in another part of the class, the
        /// language drops them together with their calls, so they cost nothing unless supplied.
        /// </summary>
        partial void OnPresentIDChanging(int value);
        partial void OnPresentIDChanged();

        /// <summary>
        /// Required column: SetValidValue with false throws a ConstraintException for null, so a
        /// null name fails at assignment.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string PresentName {
            get {
                return _PresentName;
            }
            set {
                // Unlike the key, non-key setters have no equality check, so assigning the same
                // value still raises both notifications.
                OnPresentNameChanging(value);
                ReportPropertyChanging("PresentName");
                _PresentName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PresentName");
                OnPresentNameChanged();
            }
        }
        private string _PresentName;
        partial void OnPresentNameChanging(string value);
        partial void OnPresentNameChanged();

        /// <summary>
        /// Also required; the same null rule as PresentName applies through SetValidValue(value,
        /// false).
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string PresentSN {
            get {
                return _PresentSN;
            }
            set {
                OnPresentSNChanging(value);
                ReportPropertyChanging("PresentSN");
                _PresentSN = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PresentSN");
                OnPresentSNChanged();
            }
        }
        private string _PresentSN;
        partial void OnPresentSNChanging(string value);
        partial void OnPresentSNChanged();

        /// <summary>
        /// Optional column; SetValidValue with true accepts null, so clearing the value is allowed.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string spec {
            get {
                return _spec;
            }
            set {
                OnspecChanging(value);
                ReportPropertyChanging("spec");
                _spec = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("spec");
                OnspecChanged();
            }
        }
        private string _spec;
        partial void OnspecChanging(string value);
        partial void OnspecChanged();

        /// <summary>
        /// Nullable decimal; SetValidValue passes null or any value through unchanged, so no range
        /// or sign check happens here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<decimal> MarketPrice {
            get {
                return _MarketPrice;
            }
            set {
                OnMarketPriceChanging(value);
                ReportPropertyChanging("MarketPrice");
                _MarketPrice = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MarketPrice");
                OnMarketPriceChanged();
            }
        }
        private Nullable<decimal> _MarketPrice;
        partial void OnMarketPriceChanging(Nullable<decimal> value);
        partial void OnMarketPriceChanged();

        /// <summary>
        /// Kept separately from MarketPrice with no rule linking the two; neither is checked
        /// against the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<decimal> ShopPrice {
            get {
                return _ShopPrice;
            }
            set {
                OnShopPriceChanging(value);
                ReportPropertyChanging("ShopPrice");
                _ShopPrice = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShopPrice");
                OnShopPriceChanged();
            }
        }
        private Nullable<decimal> _ShopPrice;
        partial void OnShopPriceChanging(Nullable<decimal> value);
        partial void OnShopPriceChanged();

        /// <summary>
        /// Nullable int with no lower bound in this class, so a negative or null count is accepted
        /// as is.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> Stock {
            get {
                return _Stock;
            }
            set {
                OnStockChanging(value);
                ReportPropertyChanging("Stock");
                _Stock = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Stock");
                OnStockChanged();
            }
        }
        private Nullable<int> _Stock;
        partial void OnStockChanging(Nullable<int> value);
        partial void OnStockChanged();

        /// <summary>
        /// Nullable DateTime; whatever value is assigned is stored, with no default to the current
        /// time.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<System.DateTime> AddTime {
            get {
                return _AddTime;
            }
            set {
                OnAddTimeChanging(value);
                ReportPropertyChanging("AddTime");
                _AddTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AddTime");
                OnAddTimeChanged();
            }
        }
        private Nullable<System.DateTime> _AddTime;
        partial void OnAddTimeChanging(Nullable<System.DateTime> value);
        partial void OnAddTimeChanged();

        /// <summary>
        /// Optional text; Note, ProductNo and PluCode follow the same nullable string pattern as
        /// spec.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string Note {
            get {
                return _Note;
            }
            set {
                OnNoteChanging(value);
                ReportPropertyChanging("Note");
                _Note = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Note");
                OnNoteChanged();
            }
        }
        private string _Note;
        partial void OnNoteChanging(string value);
        partial void OnNoteChanged();

        /// <summary>
        /// Kept as a string, so leading zeros in a value such as "007" survive.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ProductNo {
            get {
                return _ProductNo;
            }
            set {
                OnProductNoChanging(value);
                ReportPropertyChanging("ProductNo");
                _ProductNo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ProductNo");
                OnProductNoChanged();
            }
        }
        private string _ProductNo;
        partial void OnProductNoChanging(string value);
        partial void OnProductNoChanged();

        /// <summary>
        /// Same nullable string handling; assigning null clears the column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string PluCode {
            get {
                return _PluCode;
            }
            set {
                OnPluCodeChanging(value);
                ReportPropertyChanging("PluCode");
                _PluCode = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PluCode");
                OnPluCodeChanged();
            }
        }
        private string _PluCode;
        partial void OnPluCodeChanging(string value);
        partial void OnPluCodeChanged();

        /// <summary>
        /// Plain nullable number; nothing in this class checks that it matches any other row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> BrandID {
            get {
                return _BrandID;
            }
            set {
                OnBrandIDChanging(value);
                ReportPropertyChanging("BrandID");
                _BrandID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BrandID");
                OnBrandIDChanged();
            }
        }
        private Nullable<int> _BrandID;
        partial void OnBrandIDChanging(Nullable<int> value);
        partial void OnBrandIDChanged();

        /// <summary>
        /// Optional string stored as given; no path or file check is made here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ImgFile {
            get {
                return _ImgFile;
            }
            set {
                OnImgFileChanging(value);
                ReportPropertyChanging("ImgFile");
                _ImgFile = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ImgFile");
                OnImgFileChanged();
            }
        }
        private string _ImgFile;
        partial void OnImgFileChanging(string value);
        partial void OnImgFileChanged();

        /// <summary>
        /// Last property; like Stock it is a nullable int stored without range checks.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> Weight {
            get {
                return _Weight;
            }
            set {
                OnWeightChanging(value);
                ReportPropertyChanging("Weight");
                _Weight = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Weight");
                OnWeightChanged();
            }
        }
        private Nullable<int> _Weight;
        partial void OnWeightChanging(Nullable<int> value);
        partial void OnWeightChanged();
    }
}
