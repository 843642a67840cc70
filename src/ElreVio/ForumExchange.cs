/*
 * Defines a ForumExchange row for the ExamineEntities context, which exposes it through its
 * ForumExchange object set and adds it through AddToForumExchange. The factory assigns all eight
 * non-nullable properties through their setters, so a new object is filled and validated the same
 * way as later edits. Every setter calls ReportPropertyChanging before writing its backing field
 * and ReportPropertyChanged after, so the context keeps the original value and flags the property
 * as modified before SaveChanges.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
namespace ElreVio
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [EdmEntityType(NamespaceName="ExamineModel", Name="ForumExchange")]
    [DataContract(IsReference=true)]
    public class ForumExchange: EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new ForumExchange object.
        /// </summary>
        /// <param name="id">Initial value of id.</param>
        /// <param name="memberID">Initial value of MemberID.</param>
        /// <param name="isCheck">Initial value of IsCheck.</param>
        /// <param name="remarks">Initial value of Remarks.</param>
        /// <param name="addtime">Initial value of Addtime.</param>
        /// <param name="type">Initial value of type.</param>
        /// <param name="point">Initial value of Point.</param>
        /// <param name="memberAccount">Initial value of MemberAccount.</param>
        public static ForumExchange CreateForumExchange(global::System.Int32 id, global::System.Int32 memberID, global::System.Int32 isCheck, global::System.String remarks, global::System.DateTime addtime, global::System.Int32 type, global::System.Int32 point, global::System.String memberAccount)
        {
            // Starting from default values, the object gets each value through its public setter,
            // so a null remarks or memberAccount stops the factory with an exception from the
            // string setters.
            ForumExchange forumExchange = new ForumExchange();
            forumExchange.id = id;
            forumExchange.MemberID = memberID;
            forumExchange.IsCheck = isCheck;
            forumExchange.Remarks = remarks;
            forumExchange.Addtime = addtime;
            forumExchange.type = type;
            forumExchange.Point = point;
            forumExchange.MemberAccount = memberAccount;
            // The returned object is detached and is tracked only once it is added to the context,
            // for example through AddToForumExchange.
            return forumExchange;
        }
        #endregion
        #region Primitive Properties

        /// <summary>
        /// Backing field for the key column: the property carries EntityKeyProperty=true, which
        /// makes it the identity of the row inside the context.
        /// </summary>
        private global::System.Int32 _id;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 id
        {
            get
            {
                return _id;
            }
            set
            {
                // Because of this equality guard, assigning the current key again raises no change
                // notification, while every other setter in this class reports without any check.
                if (_id != value)
                {
                    // Order matters here: the changing notice must come before the write so the
                    // tracker sees the value from before the change.
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                }
            }
        }
    
        /// <summary>
        /// MemberID is a plain int column, not a navigation property, so setting it loads no
        /// related member object.
        /// </summary>
        private global::System.Int32 _MemberID;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 MemberID
        {
            get
            {
                return _MemberID;
            }
            set
            {
                // The change is reported every time, with no check on whether the value actually
                // differs.
                ReportPropertyChanging("MemberID");
                _MemberID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MemberID");
            }
        }
    
        private global::System.Int32 _IsCheck;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 IsCheck
        {
            get
            {
                return _IsCheck;
            }
            set
            {
                // IsCheck is a plain int; the setter accepts any value and applies no state rules.
                ReportPropertyChanging("IsCheck");
                _IsCheck = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsCheck");
            }
        }
    
        private global::System.String _Remarks;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String Remarks
        {
            get
            {
                return _Remarks;
            }
            set
            {
                ReportPropertyChanging("Remarks");
                // The false argument declares Remarks non-nullable, so passing null throws rather
                // than storing the value.
                _Remarks = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Remarks");
            }
        }
    
        private global::System.DateTime _Addtime;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime Addtime
        {
            get
            {
                return _Addtime;
            }
            set
            {
                ReportPropertyChanging("Addtime");
                // The DateTime is stored as given, and the setter does nothing to its Kind or time
                // zone.
                _Addtime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Addtime");
            }
        }
    
        private global::System.Int32 _type;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 type
        {
            get
            {
                return _type;
            }
            set
            {
                ReportPropertyChanging("type");
                // type is a raw int that the setter does not validate.
                _type = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("type");
            }
        }
    
        private global::System.Int32 _Point;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 Point
        {
            get
            {
                return _Point;
            }
            set
            {
                ReportPropertyChanging("Point");
                // Point accepts any int, including zero and negative amounts, because no range
                // check applies here.
                _Point = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Point");
            }
        }
    
        /// <summary>
        /// Backing field for the account text, kept as a separate column beside MemberID with
        /// nothing here checking that the two agree.
        /// </summary>
        private global::System.String _MemberAccount;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String MemberAccount
        {
            get
            {
                return _MemberAccount;
            }
            set
            {
                ReportPropertyChanging("MemberAccount");
                // MemberAccount follows the same non-null rule as Remarks.
                _MemberAccount = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MemberAccount");
            }
        }

        #endregion
    }
}
