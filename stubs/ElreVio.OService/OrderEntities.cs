// Stand-in client of the shop's order statistics service (orderservice.svc), which cannot be had
// here: its operations are answered from the shop's orders in the program's database (see
// ServiceContext and BackOrderService).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ElreVio.BackOrderService;
using Stubs;

namespace ElreVio.OService
{
    public class OrderEntities : ServiceContext
    {
        public OrderEntities(Uri serviceRoot)
            : base(serviceRoot)
        {
        }

        protected override object Operation(string name, IDictionary<string, string> args)
        {
            if (name == "GetOrderAmount")
            {
                // the member's completed orders between the two dates
                int uid = Convert.ToInt32(args["uid"]);
                DateTime from = DateTime.Parse(args["sDate"], CultureInfo.InvariantCulture);
                DateTime to = DateTime.Parse(args["eDate"], CultureInfo.InvariantCulture);
                return new BackOrderEntities(BaseUri).BackOrder
                    .Where(o => o.UserID == uid && o.OrderStatus == "完成" && o.AddTime >= from && o.AddTime <= to)
                    .Sum(o => o.OrderAmount ?? 0);
            }
            return base.Operation(name, args);
        }
    }
}
