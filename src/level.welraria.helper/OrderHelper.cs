/*
 * Adds shopping points for a member by writing one PointOperDetail row with the given points and
 * remark and saving it at once. The context is disposed when the using block ends.
 */
using System;

namespace level.welraria.helper
{
    /// <summary>
    /// 订单相关的会员操作
    /// </summary>
    public class OrderHelper
    {
        /// <summary>
        /// 给会员加购物积分，记入积分明细
        /// </summary>
        public static void AddScores(int memberId, int points, string remark)
        {
            using (var db = new ElreVio.ExamineEntities())
            {
                db.AddToPointOperDetail(new ElreVio.PointOperDetail
                {
                    MemberID = memberId,
                    OperPoint = points,
                    OperState = "1",
                    Handler = "0",
                    OperRemark = remark,
                    DetailTime = DateTime.Now
                });
                db.SaveChanges();
            }
        }
    }
}
