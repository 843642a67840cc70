/*
 * Holds a list of per-member rows for an admin view, where each row pairs a member's identity and
 * two optional dates with an optional count and a points balance.
 */
using System;
using System.Collections.Generic;
using System.Web;
using ElreVio.GiftService;


namespace ElreVio.Models.OtherAdmin
{
    public class MemberRecommendDetailModel
    {

        public List<MemberRecommendDetail> listMemberRecommendDetail { get; set; }
    }

    public class MemberRecommendDetail 
    {
        public int memberId { get; set; }

        public string memberName { get; set; }

        public DateTime? babyTime { get; set; }

        public DateTime? register { get; set; }

        public int? recommendCount { get; set; }

        /// <summary>
        /// 积分
        /// </summary>
        public decimal price { get; set; }
    }
}
