/*
 * Maps each operation step name to the note text that Remote_Add stores with a back-order record.
 */
using System.Collections.Generic;
using System.Web;

namespace ElreVio
{
    public class OrderOpeInfo
    {
        /// <summary>
        /// 表OrderOpe的描述定义
        /// </summary>
        public static Dictionary<string, string> OpeInfo
        {
            get { return opeInfo; }
            // The public setter can replace the whole table, and every later lookup then uses the
            // new dictionary.
            set { opeInfo = value; }
        }

        /// <summary>
        /// The static constructor fills the table once, before first use, and since Add throws on a
        /// repeated key, each step name can appear only once.
        /// </summary>
        static OrderOpeInfo()
        {
            OpeInfo = new Dictionary<string, string>();
            OpeInfo.Add("NewOrder", "您提交了订单,请等待系统确认");
            OpeInfo.Add("AutoAlloting", "系统模拟配货（自动）");
            OpeInfo.Add("AllotingStart", "您的订单已开始配货");
            OpeInfo.Add("PickingStockout", "系统模拟配货时，发现您订单中有缺货商品，暂时不能出库，请等待客服与您联系");
            OpeInfo.Add("AllotingStockout", "您的订单由于缺货暂时不能出库，请等待客服与您联系");
            OpeInfo.Add("SecAlloting", "您的订单进入二次配货流程");
            OpeInfo.Add("AllotingComplete", "您的订单已经配货完成，等待快递取货");
            OpeInfo.Add("Shipping", "快递人员已出发，请您准备收货");
            OpeInfo.Add("Complete", "已完成配送，感谢您速普的支持，欢迎您再次光临");
            OpeInfo.Add("Cancel", "订单已取消");
        }

        private static Dictionary<string, string> opeInfo;
    }
}
