/*
 * Per-table running numbers kept in the SqlTableGrowth set of a remote data service. getTableId
 * reads a table's current number; updateTableId adds one to it and saves. Every call builds a new
 * context, so no entity is shared or cached between calls.
 */
using System;
using System.Linq;
using ElreVio.ServiceComment;

namespace Welraria.ProduceId.Helper
{
    /// <summary>
    /// 各表的流水号（流水号服务的 SqlTableGrowth）
    /// </summary>
    public static class ProduceManager
    {
        static SqlDBEntities Service()
        {
            return new SqlDBEntities(new Uri("http://comment.shop.example/ProduceDataService.svc/"));
        }

        /// <summary>
        /// 表的当前流水号
        /// </summary>
        public static int getTableId(string tableName)
        {
            // First throws when no row has this table name.
            var growth = Service().SqlTableGrowth.Where(t => t.TableName == tableName).First();
            return Convert.ToInt32(growth.Number);
        }

        /// <summary>
        /// 流水号加一
        /// </summary>
        public static void updateTableId(string tableName)
        {
            var service = Service();
            var growth = service.SqlTableGrowth.Where(t => t.TableName == tableName).First();
            growth.Number = Convert.ToInt32(growth.Number) + 1;
            service.UpdateObject(growth);
            service.SaveChanges();
        }
    }
}
