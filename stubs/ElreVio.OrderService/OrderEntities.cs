// Stand-in client of the shop's order service (orderservice.svc), which cannot be had here: its
// Order set is the shop's orders (the BackOrder table of the program's database) and its operations
// are answered from them (see ServiceContext).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Stubs;

namespace ElreVio.OrderService
{
    public class OrderEntities : ServiceContext
    {
        public OrderEntities(Uri serviceRoot)
            : base(serviceRoot)
        {
        }

        public IQueryable<ElreVio.Order> Order { get { return CreateQuery<ElreVio.Order>("BackOrder"); } }

        protected override object Operation(string name, IDictionary<string, string> args)
        {
            if (name == "GetOrderAmount")
            {
                // the member's completed orders between the two dates
                int uid = Convert.ToInt32(args["uid"]);
                DateTime from = DateTime.Parse(args["sDate"], CultureInfo.InvariantCulture);
                DateTime to = DateTime.Parse(args["eDate"], CultureInfo.InvariantCulture);
                return Order.Where(o => o.UserID == uid && o.OrderStatus == "完成" && o.AddTime >= from && o.AddTime <= to)
                    .Sum(o => o.OrderAmount ?? 0);
            }
            return base.Operation(name, args);
        }
    }
}
