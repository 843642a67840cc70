namespace ElreVio.PreferentService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RuTurnMemberPrefModel", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public partial class RuTurnMemberPrefModel : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ElreVio.PreferentService.MemberPreferents[] listMemberPreferentsField;
        
        private int allCountField;
        
        private int pageIndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string allPRefCountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string useCountField;
        
        private int custCodeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public ElreVio.PreferentService.MemberPreferents[] listMemberPreferents {
            get {
                return this.listMemberPreferentsField;
            }
            set {
                if ((object.ReferenceEquals(this.listMemberPreferentsField, value) != true)) {
                    this.listMemberPreferentsField = value;
                    this.RaisePropertyChanged("listMemberPreferents");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public int allCount {
            get {
                return this.allCountField;
            }
            set {
                if ((this.allCountField.Equals(value) != true)) {
                    this.allCountField = value;
                    this.RaisePropertyChanged("allCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public int pageIndex {
            get {
                return this.pageIndexField;
            }
            set {
                if ((this.pageIndexField.Equals(value) != true)) {
                    this.pageIndexField = value;
                    this.RaisePropertyChanged("pageIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string allPRefCount {
            get {
                return this.allPRefCountField;
            }
            set {
                if ((object.ReferenceEquals(this.allPRefCountField, value) != true)) {
                    this.allPRefCountField = value;
                    this.RaisePropertyChanged("allPRefCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string useCount {
            get {
                return this.useCountField;
            }
            set {
                if ((object.ReferenceEquals(this.useCountField, value) != true)) {
                    this.useCountField = value;
                    this.RaisePropertyChanged("useCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public int custCode {
            get {
                return this.custCodeField;
            }
            set {
                if ((this.custCodeField.Equals(value) != true)) {
                    this.custCodeField = value;
                    this.RaisePropertyChanged("custCode");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MemberPreferents", Namespace="http://tempuri.org/")]
    [System.SerializableAttribute()]
    public partial class MemberPreferents : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PreferentCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PointField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AddTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UseTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PreferStateField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PreferentCode {
            get {
                return this.PreferentCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PreferentCodeField, value) != true)) {
                    this.PreferentCodeField = value;
                    this.RaisePropertyChanged("PreferentCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Point {
            get {
                return this.PointField;
            }
            set {
                if ((object.ReferenceEquals(this.PointField, value) != true)) {
                    this.PointField = value;
                    this.RaisePropertyChanged("Point");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string AddTime {
            get {
                return this.AddTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.AddTimeField, value) != true)) {
                    this.AddTimeField = value;
                    this.RaisePropertyChanged("AddTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string UseTime {
            get {
                return this.UseTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.UseTimeField, value) != true)) {
                    this.UseTimeField = value;
                    this.RaisePropertyChanged("UseTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string UserId {
            get {
                return this.UserIdField;
            }
            set {
                if ((object.ReferenceEquals(this.UserIdField, value) != true)) {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string CustCode {
            get {
                return this.CustCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CustCodeField, value) != true)) {
                    this.CustCodeField = value;
                    this.RaisePropertyChanged("CustCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string CustName {
            get {
                return this.CustNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CustNameField, value) != true)) {
                    this.CustNameField = value;
                    this.RaisePropertyChanged("CustName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string PreferState {
            get {
                return this.PreferStateField;
            }
            set {
                if ((object.ReferenceEquals(this.PreferStateField, value) != true)) {
                    this.PreferStateField = value;
                    this.RaisePropertyChanged("PreferState");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
