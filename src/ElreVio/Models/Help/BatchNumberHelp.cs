/*
 * Produces the batch number to use: an open batch's number if one exists, otherwise the next
 * number for today, made of the yyyyMMdd business date followed by a two-digit sequence. Each call
 * opens its own CoreBusinessEntities context and saves nothing, so repeated calls before a batch
 * is stored return the same number.
 */
using System;
using System.Linq;
using System.Web;

namespace ElreVio.Models.Help
{
    public class BatchNumberHelp
    {
        public static string getBatchNumber()
        {
            using (CoreBusinessEntities db = new CoreBusinessEntities())
            {
                string batchstr = "";
                string transDate = getTransDate();
                Batch openBatch = db.Batch.Where(c => c.BatchStatus == "未配货").FirstOrDefault<Batch>();
                if (openBatch != null)
                {
                    return openBatch.BatchNumber;
                }
                else
                {
                    // Takes the highest stored number by string order. If it begins with today's
                    // date and ends in 07, the result is that number plus 1, ending in 08; a
                    // number from an earlier day restarts today's sequence at 01.
                    Batch batch = db.Batch.OrderByDescending(c => c.BatchNumber).FirstOrDefault<Batch>();
                    if (batch == null)
                    {
                        return transDate + "01";
                    }
                    string dateStr = batch.BatchNumber.Substring(0, 8);
                    int int_transDate = Convert.ToInt32(transDate);
                    int int_dateStr = Convert.ToInt32(dateStr);
                    int int_TNumber = Convert.ToInt32(batch.BatchNumber);
                    if (int_transDate == int_dateStr)
                    {
                        batchstr = (int_TNumber + 1).ToString();
                    }
                    else
                    {
                        batchstr = transDate + "01";
                    }
                    return batchstr;
                }
            }
        }

        /// <summary>
        /// 获取当前业务时间
        /// </summary>
        /// <returns></returns>
        public static string getTransDate()
        {
            return DateTime.Now.ToString("yyyyMMdd");
        }

    }
}
