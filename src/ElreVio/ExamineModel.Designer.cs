using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace ElreVio
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ExamineModel", Name="GoodsInfos")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class GoodsInfos : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new GoodsInfos object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="memberID">Initial value of the MemberID property.</param>
        /// <param name="price">Initial value of the Price property.</param>
        /// <param name="addtime">Initial value of the Addtime property.</param>
        public static GoodsInfos CreateGoodsInfos(global::System.Int32 id, global::System.Int32 memberID, global::System.Decimal price, global::System.DateTime addtime)
        {
            GoodsInfos goodsInfos = new GoodsInfos();
            goodsInfos.ID = id;
            goodsInfos.MemberID = memberID;
            goodsInfos.Price = price;
            goodsInfos.Addtime = addtime;
            return goodsInfos;
        }
    
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int MemberID
        {
            get
            {
                return _MemberID;
            }
            set
            {
                ReportPropertyChanging("MemberID");
                _MemberID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MemberID");
            }
        }
        private int _MemberID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal Price
        {
            get
            {
                return _Price;
            }
            set
            {
                ReportPropertyChanging("Price");
                _Price = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Price");
            }
        }
        private decimal _Price;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Remarks
        {
            get
            {
                return _Remarks;
            }
            set
            {
                ReportPropertyChanging("Remarks");
                _Remarks = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Remarks");
            }
        }
        private string _Remarks;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime Addtime
        {
            get
            {
                return _Addtime;
            }
            set
            {
                ReportPropertyChanging("Addtime");
                _Addtime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Addtime");
            }
        }
        private global::System.DateTime _Addtime;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string otherMark
        {
            get
            {
                return _otherMark;
            }
            set
            {
                ReportPropertyChanging("otherMark");
                _otherMark = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("otherMark");
            }
        }
        private string _otherMark;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> cashType
        {
            get
            {
                return _cashType;
            }
            set
            {
                ReportPropertyChanging("cashType");
                _cashType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("cashType");
            }
        }
        private Nullable<int> _cashType;
    
        #endregion
    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ExamineModel", Name="MemberRefundCash")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class MemberRefundCash : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new MemberRefundCash object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="orderSn">Initial value of the orderSn property.</param>
        /// <param name="orderPrice">Initial value of the orderPrice property.</param>
        /// <param name="memberId">Initial value of the memberId property.</param>
        /// <param name="addTime">Initial value of the AddTime property.</param>
        /// <param name="adminName">Initial value of the adminName property.</param>
        /// <param name="memberAccount">Initial value of the MemberAccount property.</param>
        /// <param name="remark">Initial value of the remark property.</param>
        public static MemberRefundCash CreateMemberRefundCash(global::System.Int32 id, global::System.String orderSn, global::System.Decimal orderPrice, global::System.Int32 memberId, global::System.DateTime addTime, global::System.String adminName, global::System.String memberAccount, global::System.String remark)
        {
            MemberRefundCash memberRefundCash = new MemberRefundCash();
            memberRefundCash.id = id;
            memberRefundCash.orderSn = orderSn;
            memberRefundCash.orderPrice = orderPrice;
            memberRefundCash.memberId = memberId;
            memberRefundCash.AddTime = addTime;
            memberRefundCash.adminName = adminName;
            memberRefundCash.MemberAccount = memberAccount;
            memberRefundCash.remark = remark;
            return memberRefundCash;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    ReportPropertyChanging("id");
                    _id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("id");
                }
            }
        }
        private int _id;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string orderSn
        {
            get
            {
                return _orderSn;
            }
            set
            {
                ReportPropertyChanging("orderSn");
                _orderSn = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("orderSn");
            }
        }
        private string _orderSn;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal orderPrice
        {
            get
            {
                return _orderPrice;
            }
            set
            {
                ReportPropertyChanging("orderPrice");
                _orderPrice = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("orderPrice");
            }
        }
        private decimal _orderPrice;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int memberId
        {
            get
            {
                return _memberId;
            }
            set
            {
                ReportPropertyChanging("memberId");
                _memberId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("memberId");
            }
        }
        private int _memberId;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime AddTime
        {
            get
            {
                return _AddTime;
            }
            set
            {
                ReportPropertyChanging("AddTime");
                _AddTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AddTime");
            }
        }
        private global::System.DateTime _AddTime;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string adminName
        {
            get
            {
                return _adminName;
            }
            set
            {
                ReportPropertyChanging("adminName");
                _adminName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("adminName");
            }
        }
        private string _adminName;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string MemberAccount
        {
            get
            {
                return _MemberAccount;
            }
            set
            {
                ReportPropertyChanging("MemberAccount");
                _MemberAccount = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MemberAccount");
            }
        }
        private string _MemberAccount;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string remark
        {
            get
            {
                return _remark;
            }
            set
            {
                ReportPropertyChanging("remark");
                _remark = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("remark");
            }
        }
        private string _remark;
    
        #endregion
    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ExamineModel", Name="MembersInfo")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class MembersInfo : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new MembersInfo object.
        /// </summary>
        /// <param name="memberID">Initial value of the MemberID property.</param>
        /// <param name="account">Initial value of the Account property.</param>
        /// <param name="passWord">Initial value of the PassWord property.</param>
        /// <param name="email">Initial value of the Email property.</param>
        /// <param name="price">Initial value of the Price property.</param>
        public static MembersInfo CreateMembersInfo(global::System.Int32 memberID, global::System.String account, global::System.String passWord, global::System.String email, global::System.Decimal price)
        {
            MembersInfo membersInfo = new MembersInfo();
            membersInfo.MemberID = memberID;
            membersInfo.Account = account;
            membersInfo.PassWord = passWord;
            membersInfo.Email = email;
            membersInfo.Price = price;
            return membersInfo;
        }
    
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int MemberID
        {
            get
            {
                return _MemberID;
            }
            set
            {
                if (_MemberID != value)
                {
                    ReportPropertyChanging("MemberID");
                    _MemberID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("MemberID");
                }
            }
        }
        private int _MemberID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Account
        {
            get
            {
                return _Account;
            }
            set
            {
                ReportPropertyChanging("Account");
                _Account = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Account");
            }
        }
        private string _Account;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string PassWord
        {
            get
            {
                return _PassWord;
            }
            set
            {
                ReportPropertyChanging("PassWord");
                _PassWord = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PassWord");
            }
        }
        private string _PassWord;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string RealName
        {
            get
            {
                return _RealName;
            }
            set
            {
                ReportPropertyChanging("RealName");
                _RealName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("RealName");
            }
        }
        private string _RealName;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Sex
        {
            get
            {
                return _Sex;
            }
            set
            {
                ReportPropertyChanging("Sex");
                _Sex = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Sex");
            }
        }
        private string _Sex;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {
                ReportPropertyChanging("Email");
                _Email = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Email");
            }
        }
        private string _Email;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Mobile
        {
            get
            {
                return _Mobile;
            }
            set
            {
                ReportPropertyChanging("Mobile");
                _Mobile = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Mobile");
            }
        }
        private string _Mobile;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Phone
        {
            get
            {
                return _Phone;
            }
            set
            {
                ReportPropertyChanging("Phone");
                _Phone = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Phone");
            }
        }
        private string _Phone;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string PostCode
        {
            get
            {
                return _PostCode;
            }
            set
            {
                ReportPropertyChanging("PostCode");
                _PostCode = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PostCode");
            }
        }
        private string _PostCode;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> Province
        {
            get
            {
                return _Province;
            }
            set
            {
                ReportPropertyChanging("Province");
                _Province = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Province");
            }
        }
        private Nullable<int> _Province;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> City
        {
            get
            {
                return _City;
            }
            set
            {
                ReportPropertyChanging("City");
                _City = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("City");
            }
        }
        private Nullable<int> _City;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> Country
        {
            get
            {
                return _Country;
            }
            set
            {
                ReportPropertyChanging("Country");
                _Country = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Country");
            }
        }
        private Nullable<int> _Country;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Address
        {
            get
            {
                return _Address;
            }
            set
            {
                ReportPropertyChanging("Address");
                _Address = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Address");
            }
        }
        private string _Address;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string QQ
        {
            get
            {
                return _QQ;
            }
            set
            {
                ReportPropertyChanging("QQ");
                _QQ = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("QQ");
            }
        }
        private string _QQ;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> RegisterTime
        {
            get
            {
                return _RegisterTime;
            }
            set
            {
                ReportPropertyChanging("RegisterTime");
                _RegisterTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RegisterTime");
            }
        }
        private Nullable<global::System.DateTime> _RegisterTime;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Source
        {
            get
            {
                return _Source;
            }
            set
            {
                ReportPropertyChanging("Source");
                _Source = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Source");
            }
        }
        private string _Source;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ImageUrl
        {
            get
            {
                return _ImageUrl;
            }
            set
            {
                ReportPropertyChanging("ImageUrl");
                _ImageUrl = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ImageUrl");
            }
        }
        private string _ImageUrl;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public decimal Price
        {
            get
            {
                return _Price;
            }
            set
            {
                ReportPropertyChanging("Price");
                _Price = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Price");
            }
        }
        private decimal _Price;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Recommend
        {
            get
            {
                return _Recommend;
            }
            set
            {
                ReportPropertyChanging("Recommend");
                _Recommend = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Recommend");
            }
        }
        private string _Recommend;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> Birthday
        {
            get
            {
                return _Birthday;
            }
            set
            {
                ReportPropertyChanging("Birthday");
                _Birthday = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Birthday");
            }
        }
        private Nullable<global::System.DateTime> _Birthday;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> BabyBirthday
        {
            get
            {
                return _BabyBirthday;
            }
            set
            {
                ReportPropertyChanging("BabyBirthday");
                _BabyBirthday = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("BabyBirthday");
            }
        }
        private Nullable<global::System.DateTime> _BabyBirthday;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> RebateCount
        {
            get
            {
                return _RebateCount;
            }
            set
            {
                ReportPropertyChanging("RebateCount");
                _RebateCount = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RebateCount");
            }
        }
        private Nullable<int> _RebateCount;
    
        #endregion
    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ExamineModel", Name="PointOperDetail")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class PointOperDetail : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PointOperDetail object.
        /// </summary>
        /// <param name="detailID">Initial value of the DetailID property.</param>
        public static PointOperDetail CreatePointOperDetail(global::System.Int32 detailID)
        {
            PointOperDetail pointOperDetail = new PointOperDetail();
            pointOperDetail.DetailID = detailID;
            return pointOperDetail;
        }
    
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int DetailID
        {
            get
            {
                return _DetailID;
            }
            set
            {
                if (_DetailID != value)
                {
                    ReportPropertyChanging("DetailID");
                    _DetailID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("DetailID");
                }
            }
        }
        private int _DetailID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> DetailTime
        {
            get
            {
                return _DetailTime;
            }
            set
            {
                ReportPropertyChanging("DetailTime");
                _DetailTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DetailTime");
            }
        }
        private Nullable<global::System.DateTime> _DetailTime;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> OperPoint
        {
            get
            {
                return _OperPoint;
            }
            set
            {
                ReportPropertyChanging("OperPoint");
                _OperPoint = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OperPoint");
            }
        }
        private Nullable<int> _OperPoint;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string OperState
        {
            get
            {
                return _OperState;
            }
            set
            {
                ReportPropertyChanging("OperState");
                _OperState = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("OperState");
            }
        }
        private string _OperState;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Handler
        {
            get
            {
                return _Handler;
            }
            set
            {
                ReportPropertyChanging("Handler");
                _Handler = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Handler");
            }
        }
        private string _Handler;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string OperRemark
        {
            get
            {
                return _OperRemark;
            }
            set
            {
                ReportPropertyChanging("OperRemark");
                _OperRemark = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("OperRemark");
            }
        }
        private string _OperRemark;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> MemberID
        {
            get
            {
                return _MemberID;
            }
            set
            {
                ReportPropertyChanging("MemberID");
                _MemberID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MemberID");
            }
        }
        private Nullable<int> _MemberID;
    
        #endregion
    
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ExamineModel", Name="ToCash")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ToCash : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ToCash object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="memberID">Initial value of the MemberID property.</param>
        /// <param name="isCheck">Initial value of the IsCheck property.</param>
        /// <param name="addtime">Initial value of the Addtime property.</param>
        public static ToCash CreateToCash(global::System.Int32 id, global::System.Int32 memberID, global::System.Int32 isCheck, global::System.DateTime addtime)
        {
            ToCash toCash = new ToCash();
            toCash.ID = id;
            toCash.MemberID = memberID;
            toCash.IsCheck = isCheck;
            toCash.Addtime = addtime;
            return toCash;
        }
    
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private int _ID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int MemberID
        {
            get
            {
                return _MemberID;
            }
            set
            {
                ReportPropertyChanging("MemberID");
                _MemberID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MemberID");
            }
        }
        private int _MemberID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<int> Price
        {
            get
            {
                return _Price;
            }
            set
            {
                ReportPropertyChanging("Price");
                _Price = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Price");
            }
        }
        private Nullable<int> _Price;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IsCheck
        {
            get
            {
                return _IsCheck;
            }
            set
            {
                ReportPropertyChanging("IsCheck");
                _IsCheck = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsCheck");
            }
        }
        private int _IsCheck;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Remarks
        {
            get
            {
                return _Remarks;
            }
            set
            {
                ReportPropertyChanging("Remarks");
                _Remarks = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Remarks");
            }
        }
        private string _Remarks;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime Addtime
        {
            get
            {
                return _Addtime;
            }
            set
            {
                ReportPropertyChanging("Addtime");
                _Addtime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Addtime");
            }
        }
        private global::System.DateTime _Addtime;
    
        #endregion
    
    }

    #endregion

    #region Complex Types
    #endregion
}
