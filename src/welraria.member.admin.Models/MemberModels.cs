/*
 * View models for the member admin pages. Each carries a list plus the paging or filter values
 * that its view echoes back: members with their points and level name, arrival reservations, the
 * phone numbers to notify about one goods item, a member's orders, and member counts by level or
 * point range.
 */
using System.Collections.Generic;
using ElreVio.GiftService;

namespace welraria.member.admin.Models
{
    /// <summary>
    /// 会员列表
    /// </summary>
    public class MemberInfoModel
    {
        public List<MemberItem> listMemberInfo { get; set; }
        /// <summary>
        /// 查询条件：账号或会员编号
        /// </summary>
        public string Sort { get; set; }
        public int CurrentlyPage { get; set; }
        public int AllPage { get; set; }
    }

    /// <summary>
    /// 会员及其积分、等级
    /// </summary>
    public class MemberItem
    {
        /// <summary>
        /// The row type of the MembersInfo set exposed by the member service's
        /// MemberManagerEntities.
        /// </summary>
        public ElreVio.MembersInfo memberInfo { get; set; }
        public int point { get; set; }
        public string levelName { get; set; }
    }

    /// <summary>
    /// 预约列表
    /// </summary>
    public class MemberReserveModel
    {
        public List<MemberReserve> listReserves { get; set; }
        /// <summary>
        /// 预约状态：0 新预约，1 已预订，2 已到货
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// The type value is kept as text, matching the string state column of MemberReserve.
        /// </summary>
        public int CurrentlyPage { get; set; }
        public int AllPage { get; set; }
        public string BeginTime { get; set; }
    }

    /// <summary>
    /// 预约到货通知的手机号
    /// </summary>
    public class PhoneModel
    {
        public List<string> listSend { get; set; }
        public string goodsName { get; set; }
    }

    /// <summary>
    /// 会员的订单
    /// </summary>
    public class OrderModel
    {
        public string MemberID { get; set; }
        public List<ElreVio.Order> listOrder { get; set; }
        public int CurrentlyPage { get; set; }
        public int AllPage { get; set; }
    }

    /// <summary>
    /// 各等级的会员数
    /// </summary>
    public class MemberLevelModel
    {
        public List<MemberLevelItem> memberLevelItem { get; set; }
    }

    /// <summary>
    /// 一个积分段的会员数
    /// </summary>
    public class MemberPointItem
    {
        public string PointName { get; set; }
        public int PointNum { get; set; }
    }
}
