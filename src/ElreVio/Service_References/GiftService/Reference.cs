/*
 * These are entity classes for a WCF Data Services client. Each class is marked with
 * DataServiceKey, which names the property that identifies an entity, and the client uses that key
 * to track and address instances. Each class has a static Create factory that copies its arguments
 * into a fixed set of properties. All other properties are left at their defaults, so callers set
 * optional fields after creating the object. The classes share no state and do not refer to each
 * other; related records are linked only through integer member or user identifier properties.
 */
using System;
using System.Data.Services.Common;


namespace ElreVio.GiftService
{
    /// <summary>
    /// 会员任务
    /// </summary>
    [DataServiceKey("ID")]
    public class MemberTask
    {
        /// <summary>
        /// Sets the ID, name, description, points, address and code. TaskRamrk is not a parameter,
        /// so it stays null until a caller assigns it.
        /// </summary>
        public static MemberTask CreateMemberTask(int ID, string taskName, string taskDescribe, int taskPoint, string taskAddress, int taskCode)
        {
            MemberTask memberTask = new MemberTask();
            memberTask.ID = ID;
            memberTask.TaskName = taskName;
            memberTask.TaskDescribe = taskDescribe;
            memberTask.TaskPoint = taskPoint;
            memberTask.TaskAddress = taskAddress;
            memberTask.TaskCode = taskCode;
            return memberTask;
        }

        /// <summary>
        /// The DataServiceKey attribute refers to this property by its name as a string. Renaming
        /// the property without also changing the attribute breaks how the client identifies
        /// entities.
        /// </summary>
        public int ID { get; set; }

        public string TaskName { get; set; }

        public string TaskDescribe { get; set; }

        public int TaskPoint { get; set; }

        public string TaskAddress { get; set; }

        public string TaskRamrk { get; set; }

        public int TaskCode { get; set; }
    }

    /// <summary>
    /// 兑换订单
    /// </summary>
    [DataServiceKey("ID")]
    public class ExchangeOrder
    {
        /// <summary>
        /// Copies all fifteen arguments into properties. The other eight properties are left null:
        /// Phone, Explained, CrossTime, provinceID, cityID, areaID, CType and Price.
        /// </summary>
        public static ExchangeOrder CreateExchangeOrder(int ID, int orderSn, string goodsSn, string goodsName, int goodsNumber, decimal allTotal, int takeType, string consignee, string mobile, string address, string description, int state, int oID, DateTime addTime, int userID)
        {
            ExchangeOrder exchangeOrder = new ExchangeOrder();
            exchangeOrder.ID = ID;
            exchangeOrder.OrderSn = orderSn;
            exchangeOrder.GoodsSn = goodsSn;
            exchangeOrder.GoodsName = goodsName;
            exchangeOrder.GoodsNumber = goodsNumber;
            exchangeOrder.AllTotal = allTotal;
            exchangeOrder.TakeType = takeType;
            exchangeOrder.Consignee = consignee;
            exchangeOrder.Mobile = mobile;
            exchangeOrder.Address = address;
            exchangeOrder.Description = description;
            exchangeOrder.State = state;
            exchangeOrder.OID = oID;
            exchangeOrder.AddTime = addTime;
            exchangeOrder.UserID = userID;
            return exchangeOrder;
        }

        public int ID { get; set; }

        public int OrderSn { get; set; }

        public string GoodsSn { get; set; }

        public string GoodsName { get; set; }

        public int GoodsNumber { get; set; }

        public decimal AllTotal { get; set; }

        public int TakeType { get; set; }

        public string Consignee { get; set; }

        public string Mobile { get; set; }

        public string Phone { get; set; }

        public string Address { get; set; }

        public string Description { get; set; }

        public int State { get; set; }

        public string Explained { get; set; }

        public int OID { get; set; }

        public DateTime AddTime { get; set; }

        public DateTime? CrossTime { get; set; }

        public int UserID { get; set; }

        /// <summary>
        /// The region ids here are nullable ints, but T_ConsigneeInfo stores ProvinceID, CityID and
        /// AreaID as strings. Copying an address between the two types therefore needs a
        /// conversion.
        /// </summary>
        public int? provinceID { get; set; }

        public int? cityID { get; set; }

        public int? areaID { get; set; }

        public string CType { get; set; }

        /// <summary>
        /// Unlike the non-nullable AllTotal, this is nullable and is not set by
        /// CreateExchangeOrder. Code that reads it must handle null.
        /// </summary>
        public decimal? Price { get; set; }
    }

    /// <summary>
    /// 会员信息
    /// </summary>
    [DataServiceKey("MemberID")]
    public class MembersInfo
    {
        /// <summary>
        /// Sets the key, account, password, email and points balance. Every other property is a
        /// string or a nullable type, so each one, including RegisterTime and RebateCount, starts
        /// as null.
        /// </summary>
        public static MembersInfo CreateMembersInfo(int memberID, string account, string passWord, string email, decimal price)
        {
            MembersInfo membersInfo = new MembersInfo();
            membersInfo.MemberID = memberID;
            membersInfo.Account = account;
            membersInfo.PassWord = passWord;
            membersInfo.Email = email;
            membersInfo.Price = price;
            return membersInfo;
        }

        /// <summary>
        /// This is the key named by the class attribute, so its name must stay in step with that
        /// string.
        /// </summary>
        public int MemberID { get; set; }

        public string Account { get; set; }

        public string PassWord { get; set; }

        public string RealName { get; set; }

        public string Sex { get; set; }

        public string Email { get; set; }

        public string Mobile { get; set; }

        public string Phone { get; set; }

        public string PostCode { get; set; }

        public int? Province { get; set; }

        public int? City { get; set; }

        public int? Country { get; set; }

        public string Address { get; set; }

        public string QQ { get; set; }

        public DateTime? RegisterTime { get; set; }

        public string Source { get; set; }

        public string ImageUrl { get; set; }

        public string Recommend { get; set; }

        public DateTime? Birthday { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        public decimal Price { get; set; }

        public DateTime? BabyBirthday { get; set; }

        public int? RebateCount { get; set; }
    }

    /// <summary>
    /// 收货人信息
    /// </summary>
    [DataServiceKey("ConsigneeID")]
    public class T_ConsigneeInfo
    {
        /// <summary>
        /// Sets the key, name, address, zip code and owning MemberID. Tel, Mobile, Email and the
        /// three region ids are strings that stay null until assigned.
        /// </summary>
        public static T_ConsigneeInfo CreateT_ConsigneeInfo(int consigneeID, string consignee, string address, string zipCode, int memberID)
        {
            T_ConsigneeInfo consigneeInfo = new T_ConsigneeInfo();
            consigneeInfo.ConsigneeID = consigneeID;
            consigneeInfo.Consignee = consignee;
            consigneeInfo.Address = address;
            consigneeInfo.ZipCode = zipCode;
            consigneeInfo.MemberID = memberID;
            return consigneeInfo;
        }

        /// <summary>
        /// The key named by the attribute above; renaming it requires updating that attribute
        /// string as well.
        /// </summary>
        public int ConsigneeID { get; set; }

        public string Consignee { get; set; }

        public string Address { get; set; }

        public string ZipCode { get; set; }

        public string Tel { get; set; }

        public string Mobile { get; set; }

        public string Email { get; set; }

        public int MemberID { get; set; }

        public string ProvinceID { get; set; }

        public string CityID { get; set; }

        public string AreaID { get; set; }
    }

    /// <summary>
    /// 任务记录
    /// </summary>
    [DataServiceKey("ID")]
    public class TaskRecord
    {
        /// <summary>
        /// All four properties are non-nullable ints and all four are set here, so the factory
        /// returns a fully populated record.
        /// </summary>
        public static TaskRecord CreateTaskRecord(int ID, int memberID, int taskState, int taskCode)
        {
            TaskRecord taskRecord = new TaskRecord();
            taskRecord.ID = ID;
            taskRecord.MemberID = memberID;
            taskRecord.TaskState = taskState;
            taskRecord.TaskCode = taskCode;
            return taskRecord;
        }

        public int ID { get; set; }

        public int MemberID { get; set; }

        public int TaskState { get; set; }

        public int TaskCode { get; set; }
    }
}
