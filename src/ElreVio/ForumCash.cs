/*
 * Defines a ForumCash row for the ExamineEntities context, which reaches it through its ForumCash
 * object set and adds it through AddToForumCash. The static factory fills all seven non-nullable
 * properties through the public setters, so a new object goes through the same checks and change
 * reporting as later edits. Each setter wraps its write in ReportPropertyChanging and
 * ReportPropertyChanged, so the object context can record the old value before it is replaced and
 * mark the property modified afterwards.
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
    [EdmEntityType(NamespaceName="ExamineModel", Name="ForumCash")]
    [DataContract(IsReference=true)]
    public class ForumCash: EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new ForumCash object.
        /// </summary>
        /// <param name="id">Initial value of id.</param>
        /// <param name="memberId">Initial value of memberId.</param>
        /// <param name="account">Initial value of account.</param>
        /// <param name="addTime">Initial value of addTime.</param>
        /// <param name="point">Initial value of point.</param>
        /// <param name="toType">Initial value of ToType.</param>
        /// <param name="remarks">Initial value of Remarks.</param>
        public static ForumCash CreateForumCash(global::System.Int32 id, global::System.Int32 memberId, global::System.String account, global::System.DateTime addTime, global::System.Int32 point, global::System.Int32 toType, global::System.String remarks)
        {
            // The object starts with default field values, and the assignments that follow go
            // through the setters rather than the backing fields.
            ForumCash forumCash = new ForumCash();
            forumCash.id = id;
            forumCash.memberId = memberId;
            // Account and remarks go to SetValidValue with nullability false, so a null string
            // here makes the setter throw and the factory returns nothing.
            forumCash.account = account;
            forumCash.addTime = addTime;
            forumCash.point = point;
            forumCash.ToType = toType;
            forumCash.Remarks = remarks;
            return forumCash;
        }
        #endregion
        #region Primitive Properties

        /// <summary>
        /// Backing field for the entity key: EntityKeyProperty=true on the property makes id the
        /// value the context uses to identify this row.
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
                // Unlike the other setters, this one skips change reporting when the same value is
                // assigned, so writing the current key again leaves the tracker untouched.
                if (_id != value)
                {
                    // The change has to be announced before the field is overwritten, so the
                    // tracker can capture the original value.
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                }
            }
        }
    
        private global::System.Int32 _memberId;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 memberId
        {
            get
            {
                return _memberId;
            }
            set
            {
                // memberId and the setters after it report a change even when the new value equals
                // the old one.
                ReportPropertyChanging("memberId");
                _memberId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("memberId");
            }
        }
    
        private global::System.String _account;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String account
        {
            get
            {
                return _account;
            }
            set
            {
                ReportPropertyChanging("account");
                // The false argument marks the column as non-nullable, so assigning null raises an
                // exception instead of storing it.
                _account = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("account");
            }
        }
    
        private global::System.DateTime _addTime;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime addTime
        {
            get
            {
                return _addTime;
            }
            set
            {
                ReportPropertyChanging("addTime");
                _addTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("addTime");
            }
        }
    
        private global::System.Int32 _point;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 point
        {
            get
            {
                return _point;
            }
            set
            {
                ReportPropertyChanging("point");
                // The setter accepts any int, including zero or a negative number, and applies no
                // range check.
                _point = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("point");
            }
        }
    
        private global::System.Int32 _ToType;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 ToType
        {
            get
            {
                return _ToType;
            }
            set
            {
                ReportPropertyChanging("ToType");
                // ToType is stored as a raw integer, with no check against a set of allowed
                // values.
                _ToType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ToType");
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
                // The same non-null rule as account applies, enforced by the false argument to
                // SetValidValue.
                _Remarks = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Remarks");
            }
        }

        #endregion
    }
}
