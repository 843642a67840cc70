/*
 * Entity Framework object context and entity for one set, MemberPreferent, whose records hold a
 * key, a code string, a point count, a customer number, a state number, two optional times, an
 * optional user id and an optional customer name. The context is built from configuration, from a
 * connection string or from an EntityConnection. It then exposes the set through a cached
 * ObjectSet or through the older AddToMemberPreferent call. Each entity setter runs a partial
 * Changing hook, tells the change tracker before and after storing the value, then runs a partial
 * Changed hook, so edits to tracked entities can be saved.
 */
namespace ElreVio
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class MemberPreferentEntities : ObjectContext
    {        
        /// <summary>
        /// Initializes a new MemberPreferentEntities object using the connection string found in the 'MemberPreferentEntities' section of the application configuration file.
        /// </summary>
        public MemberPreferentEntities() : base("name=MemberPreferentEntities", "MemberPreferentEntities")
        {
            // The "name=" form makes Entity Framework look up the MemberPreferentEntities entry in
            // the application's connection strings. The second argument sets the default container
            // name used to resolve set names such as "MemberPreferent". Every constructor enables
            // lazy loading, so behaviour does not depend on which one was used.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initialize a new MemberPreferentEntities object.
        /// </summary>
        public MemberPreferentEntities(string connectionString) : base(connectionString, "MemberPreferentEntities")
        {
            // The string is passed through as is, so it may be a full entity connection string or
            // a "name=" reference; the container name stays fixed.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initialize a new MemberPreferentEntities object.
        /// </summary>
        public MemberPreferentEntities(EntityConnection connection) : base(connection, "MemberPreferentEntities")
        {
            // Uses the given EntityConnection instead of reading configuration; the container name
            // and lazy loading setting match the other constructors.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        #region ObjectSet Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<MemberPreferent> MemberPreferent
        {
            get
            {
                // The ObjectSet is created on the first read and then reused for the life of this
                // context; the name passed must match an entity set in the model or creation
                // fails.
                if ((_MemberPreferent == null))
                {
                    _MemberPreferent = base.CreateObjectSet<MemberPreferent>("MemberPreferent");
                }
                return _MemberPreferent;
            }
        }
        private ObjectSet<MemberPreferent> _MemberPreferent;

        #endregion
    
        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the MemberPreferent EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMemberPreferent(MemberPreferent memberPreferent)
        {
            // Adds the entity in the Added state under the named set; nothing reaches the database
            // until SaveChanges is called on this context.
            base.AddObject("MemberPreferent", memberPreferent);
        }

        #endregion
    }

    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="MemberPreferentModel", Name="MemberPreferent")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class MemberPreferent : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new MemberPreferent object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="preferentCode">Initial value of the PreferentCode property.</param>
        /// <param name="point">Initial value of the Point property.</param>
        /// <param name="custCode">Initial value of the CustCode property.</param>
        /// <param name="preferState">Initial value of the PreferState property.</param>
        public static MemberPreferent CreateMemberPreferent(global::System.Int32 id, global::System.String preferentCode, global::System.Int32 point, global::System.Int32 custCode, global::System.Int32 preferState)
        {
            // Sets only the properties the model marks non-nullable, leaving AddTime, UseTime,
            // UserId and CustName null. A null preferentCode throws here, because the
            // PreferentCode setter rejects null.
            MemberPreferent memberPreferent = new MemberPreferent();
            memberPreferent.id = id;
            memberPreferent.PreferentCode = preferentCode;
            memberPreferent.Point = point;
            memberPreferent.CustCode = custCode;
            memberPreferent.PreferState = preferState;
            return memberPreferent;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 id
        {
            get
            {
                return _id;
            }
            set
            {
                // Only the key setter skips equal values: assigning 5 when id is already 5 raises
                // no notifications, while the other setters report a change on every assignment.
                if (_id != value)
                {
                    Onidchanging(value);
                    // Notifications bracket the write: the tracker is told before the field is set
                    // and again after it, with the partial hooks outside both calls.
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                    Onidchanged();
                }
            }
        }
        private global::System.Int32 _id;
        /// <summary>
        /// Partial methods with no implementing declaration are removed by the compiler together
        /// with their calls, so these hooks do nothing unless another part of the class defines
        /// them.
        /// </summary>
        partial void Onidchanging(global::System.Int32 value);
        partial void Onidchanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String PreferentCode
        {
            get
            {
                return _PreferentCode;
            }
            set
            {
                // There is no equality check here, so writing the same code again still runs both
                // hooks and both notifications.
                OnPreferentCodeChanging(value);
                ReportPropertyChanging("PreferentCode");
                // Passing false marks the value as non-nullable, so a null string throws a
                // ConstraintException instead of being stored.
                _PreferentCode = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PreferentCode");
                OnPreferentCodeChanged();
            }
        }
        private global::System.String _PreferentCode;
        partial void OnPreferentCodeChanging(global::System.String value);
        partial void OnPreferentCodeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Point
        {
            get
            {
                return _Point;
            }
            set
            {
                OnPointChanging(value);
                ReportPropertyChanging("Point");
                // Any Int32 is accepted, including zero and negatives; no range is enforced on the
                // points.
                _Point = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Point");
                OnPointChanged();
            }
        }
        private global::System.Int32 _Point;
        partial void OnPointChanging(global::System.Int32 value);
        partial void OnPointChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> AddTime
        {
            get
            {
                return _AddTime;
            }
            set
            {
                OnAddTimeChanging(value);
                ReportPropertyChanging("AddTime");
                // Null is allowed and clears the stored time.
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
        public Nullable<global::System.DateTime> UseTime
        {
            get
            {
                return _UseTime;
            }
            set
            {
                OnUseTimeChanging(value);
                ReportPropertyChanging("UseTime");
                _UseTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UseTime");
                OnUseTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _UseTime;
        partial void OnUseTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnUseTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                OnUserIdChanging(value);
                ReportPropertyChanging("UserId");
                // Nullable, so null stores no user id, unlike the required CustCode below.
                _UserId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserId");
                OnUserIdChanged();
            }
        }
        private Nullable<global::System.Int32> _UserId;
        partial void OnUserIdChanging(Nullable<global::System.Int32> value);
        partial void OnUserIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 CustCode
        {
            get
            {
                return _CustCode;
            }
            set
            {
                OnCustCodeChanging(value);
                ReportPropertyChanging("CustCode");
                // CustCode is a required Int32, so it always has a value, zero by default.
                _CustCode = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CustCode");
                OnCustCodeChanged();
            }
        }
        private global::System.Int32 _CustCode;
        partial void OnCustCodeChanging(global::System.Int32 value);
        partial void OnCustCodeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CustName
        {
            get
            {
                return _CustName;
            }
            set
            {
                OnCustNameChanging(value);
                ReportPropertyChanging("CustName");
                // Passing true allows null, unlike PreferentCode, so an absent customer name is
                // stored as null.
                _CustName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CustName");
                OnCustNameChanged();
            }
        }
        private global::System.String _CustName;
        partial void OnCustNameChanging(global::System.String value);
        partial void OnCustNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PreferState
        {
            get
            {
                return _PreferState;
            }
            set
            {
                OnPreferStateChanging(value);
                ReportPropertyChanging("PreferState");
                // The state is a bare Int32; no set of allowed values is checked here.
                _PreferState = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PreferState");
                OnPreferStateChanged();
            }
        }
        private global::System.Int32 _PreferState;
        partial void OnPreferStateChanging(global::System.Int32 value);
        partial void OnPreferStateChanged();

        #endregion
    
    }

    #endregion
    
}
