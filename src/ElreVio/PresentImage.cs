/*
 * Represents a PresentImage row of the ralbelorModel entity model as an Entity Framework
 * EntityObject, with the same setter sequence as Present: partial Changing hook,
 * ReportPropertyChanging, StructuralObject.SetValidValue, ReportPropertyChanged, partial Changed
 * hook. Only PresentImageID is required; the three strings all accept null.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace ElreVio {
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName="ralbelorModel", Name="PresentImage")]
    public partial class PresentImage: EntityObject {
        /// <summary>
        /// Sets only the key, so CreatePresentImage(3) yields an image with PresentImageID 3 and
        /// null PresentSN, ImageName and ImageCaption.
        /// </summary>
        public static PresentImage CreatePresentImage(int presentImageID) {
            PresentImage presentImage = new PresentImage();
            presentImage.PresentImageID = presentImageID;
            return presentImage;
        }
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int PresentImageID {
            get {
                return _PresentImageID;
            }
            set {
                // Same guard as the Present key: reassigning the current ID skips all
                // notifications and hooks.
                if (_PresentImageID != value) {
                    OnPresentImageIDChanging(value);
                    // The old value is reported before the field changes so the tracker can record
                    // it.
                    ReportPropertyChanging("PresentImageID");
                    _PresentImageID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PresentImageID");
                    OnPresentImageIDChanged();
                }
            }
        }
        private int _PresentImageID;
        partial void OnPresentImageIDChanging(int value);
        partial void OnPresentImageIDChanged();

        /// <summary>
        /// Nullable here, unlike Present.PresentSN, which rejects null; an image can exist without
        /// one.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string PresentSN {
            get {
                return _PresentSN;
            }
            set {
                OnPresentSNChanging(value);
                ReportPropertyChanging("PresentSN");
                // SetValidValue with true lets null through instead of throwing.
                _PresentSN = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PresentSN");
                OnPresentSNChanged();
            }
        }
        private string _PresentSN;
        partial void OnPresentSNChanging(string value);
        partial void OnPresentSNChanged();

        /// <summary>
        /// No equality check on this setter, so writing the same name still raises the change
        /// notifications.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ImageName {
            get {
                return _ImageName;
            }
            set {
                OnImageNameChanging(value);
                ReportPropertyChanging("ImageName");
                _ImageName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ImageName");
                OnImageNameChanged();
            }
        }
        private string _ImageName;
        partial void OnImageNameChanging(string value);
        partial void OnImageNameChanged();

        /// <summary>
        /// Optional caption text, also accepted as null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ImageCaption {
            get {
                return _ImageCaption;
            }
            set {
                OnImageCaptionChanging(value);
                ReportPropertyChanging("ImageCaption");
                // Final setter; same order as the others, and the Changed hook runs only after the
                // value is stored.
                _ImageCaption = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ImageCaption");
                OnImageCaptionChanged();
            }
        }
        private string _ImageCaption;
        partial void OnImageCaptionChanging(string value);
        partial void OnImageCaptionChanged();
    }
}
