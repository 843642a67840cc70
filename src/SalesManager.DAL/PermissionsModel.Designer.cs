using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace SalesManager.DAL
{
    public class PermissionsModelEntities : ObjectContext
    {
        public PermissionsModelEntities()
            : base("name=PermissionsModelEntities", "PermissionsModelEntities")
        {
            ContextOptions.LazyLoadingEnabled = true;
        }

        #region ObjectSet Properties

        public ObjectSet<LoginUser> LoginUser
        {
            get
            {
                if ((_LoginUser == null))
                {
                    _LoginUser = base.CreateObjectSet<LoginUser>("LoginUser");
                }
                return _LoginUser;
            }
        }
        private ObjectSet<LoginUser> _LoginUser;

        public ObjectSet<UserPermRelation> UserPermRelation
        {
            get
            {
                if ((_UserPermRelation == null))
                {
                    _UserPermRelation = base.CreateObjectSet<UserPermRelation>("UserPermRelation");
                }
                return _UserPermRelation;
            }
        }
        private ObjectSet<UserPermRelation> _UserPermRelation;

        public ObjectSet<LoginPermissions> LoginPermissions
        {
            get
            {
                if ((_LoginPermissions == null))
                {
                    _LoginPermissions = base.CreateObjectSet<LoginPermissions>("LoginPermissions");
                }
                return _LoginPermissions;
            }
        }
        private ObjectSet<LoginPermissions> _LoginPermissions;

        #endregion

        #region AddTo Methods

        public void AddToUserPermRelation(UserPermRelation userPermRelation)
        {
            base.AddObject("UserPermRelation", userPermRelation);
        }

        #endregion
    }

    /// <summary>
    /// 登录账号
    /// </summary>
    [EdmEntityType(NamespaceName = "PermissionsModel", Name = "LoginUser")]
    [DataContract(IsReference = true)]
    [global::System.Serializable()]
    public class LoginUser : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember()]
        public int uid { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public string Account { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public string PassWord { get; set; }

        /// <summary>
        /// 1 代管商账号
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public int userType { get; set; }
    }

    /// <summary>
    /// 账号与权限的关系
    /// </summary>
    [EdmEntityType(NamespaceName = "PermissionsModel", Name = "UserPermRelation")]
    [DataContract(IsReference = true)]
    [global::System.Serializable()]
    public class UserPermRelation : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember()]
        public int uid { get; set; }

        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember()]
        public int pid { get; set; }
    }

    /// <summary>
    /// 权限
    /// </summary>
    [EdmEntityType(NamespaceName = "PermissionsModel", Name = "LoginPermissions")]
    [DataContract(IsReference = true)]
    [global::System.Serializable()]
    public class LoginPermissions : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember()]
        public int pid { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember()]
        public string pname { get; set; }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember()]
        public string Description { get; set; }
    }
}
