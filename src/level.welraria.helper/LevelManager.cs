/*
 * Raises a member to the level their spending reaches. It picks the best reachable level from the
 * LevelConfig set of the member service at the DataServiceUri setting, then inserts or raises the
 * member's MemberLevel row and saves.
 */
using System;
using System.Configuration;
using System.Linq;
using ElreVio.GiftService;

namespace level.welraria.helper
{
    /// <summary>
    /// 会员等级管理
    /// </summary>
    public class LevelManager
    {
        /// <summary>
        /// 按会员一年的消费金额升级，只升不降
        /// </summary>
        public void LevelUp(int memberId, decimal amount)
        {
            var db = new MemberManagerEntities(new Uri(ConfigurationManager.AppSettings["DataServiceUri"]));
            // Best means the highest LevelCode among the levels with MinAmount <= amount. With
            // minimums 0, 1000 and 5000 on codes 1 to 3, an amount of 3000 gives code 2.
            var level = db.LevelConfig.Where(c => c.MinAmount <= amount).OrderByDescending(c => c.LevelCode).FirstOrDefault();
            if (level == null)
            {
                return;
            }
            var memberLevel = db.MemberLevel.Where(c => c.MemberID == memberId).FirstOrDefault();
            if (memberLevel == null)
            {
                db.AddToMemberLevel(new MemberLevel { MemberID = memberId, LevelCode = level.LevelCode, LevelName = level.LevelName });
            }
            else if (memberLevel.LevelCode < level.LevelCode)
            {
                memberLevel.LevelCode = level.LevelCode;
                memberLevel.LevelName = level.LevelName;
                // A stored level that is equal or higher is left as it is.
                db.UpdateObject(memberLevel);
            }
            db.SaveChanges();
        }
    }
}
