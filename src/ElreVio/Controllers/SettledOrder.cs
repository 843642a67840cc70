/*
 * Data holder that pairs an order's number and state with its managing agent's number.
 */
using System;
using System.Web;

namespace ElreVio.Controllers
{
    public class SettledOrder
    {
        public String orderSn { set; get; }
        public String orderState { set; get; }
        //订单对应的代管商
        public String eoSN { set; get; }
    }
}
