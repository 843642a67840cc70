/*
 * Holds a list of OrderBill entries for a view.
 */
using System.Collections.Generic;
using System.Web;

namespace ElreVio.Models.FinOrder
{
    public class OrderBillModel
    {
        public List<OrderBill> lilstOrderBill { get; set; }
    }
}
