// Stand-in client of the shop's order service (BackOrderService.svc), which cannot be had here:
// its sets are the tables BackOrder, BackOrderDetail, BackOrderBrandPresent and BackOrderOpe of the
// program's database, and its service operations are answered from them (see ServiceContext).
using System;
using System.Collections.Generic;
using System.Data.Services.Common;
using System.Linq;
using Stubs;

namespace ElreVio.BackOrderService
{
    public class BackOrderEntities : ServiceContext
    {
        public BackOrderEntities(Uri serviceRoot)
            : base(serviceRoot)
        {
        }

        public IQueryable<BackOrder> BackOrder { get { return CreateQuery<BackOrder>("BackOrder"); } }
        public IQueryable<BackOrderDetail> BackOrderDetail { get { return CreateQuery<BackOrderDetail>("BackOrderDetail"); } }
        public IQueryable<BackOrderBrandPresent> BackOrderBrandPresent { get { return CreateQuery<BackOrderBrandPresent>("BackOrderBrandPresent"); } }
        public IQueryable<BackOrderOpe> BackOrderOpe { get { return CreateQuery<BackOrderOpe>("BackOrderOpe"); } }

        public void AddToBackOrderDetail(BackOrderDetail backOrderDetail)
        {
            AddObject("BackOrderDetail", backOrderDetail);
        }

        public void AddToBackOrderOpe(BackOrderOpe backOrderOpe)
        {
            AddObject("BackOrderOpe", backOrderOpe);
        }

        static int[] OrderSNs(IDictionary<string, string> args, string name)
        {
            return args[name].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => Convert.ToInt32(s.Trim())).ToArray();
        }

        protected override object Operation(string name, IDictionary<string, string> args)
        {
            switch (name)
            {
                case "GetOrderDetailList":
                    {
                        var sns = OrderSNs(args, "OrderSNs");
                        return BackOrderDetail.Where(d => sns.Contains(d.OrderSN)).ToList();
                    }
                case "GetOrderBrandPresentList":
                    {
                        var sns = OrderSNs(args, "OrderSNs");
                        return BackOrderBrandPresent.Where(p => sns.Contains(p.OrderSN)).ToList();
                    }
                case "UpdateOrderStatus":
                    {
                        var sns = OrderSNs(args, "OrderSNs");
                        var orders = BackOrder.Where(o => sns.Contains(o.OrderSN)).ToList();
                        foreach (var order in orders)
                            order.OrderStatus = args["strStatus"];
                        SaveChanges();
                        return orders.Count.ToString();
                    }
                case "DelOrder":
                    {
                        int sn = OrderSNs(args, "OrderSN")[0];
                        var order = BackOrder.FirstOrDefault(o => o.OrderSN == sn);
                        if (order == null)
                            return "0";
                        foreach (var detail in BackOrderDetail.Where(d => d.OrderSN == sn).ToList())
                            DeleteObject(detail);
                        foreach (var present in BackOrderBrandPresent.Where(p => p.OrderSN == sn).ToList())
                            DeleteObject(present);
                        DeleteObject(order);
                        SaveChanges();
                        return "1";
                    }
            }
            return base.Operation(name, args);
        }
    }

    /// <summary>商城订单</summary>
    [DataServiceKey("OrderID")]
    public class BackOrder
    {
        public int OrderID { get; set; }
        public int OrderSN { get; set; }
        public int? UserID { get; set; }
        public string OrderStatus { get; set; }
        public byte? PayStatus { get; set; }
        public byte? ShippingStatus { get; set; }
        public string Consignee { get; set; }
        public string Address { get; set; }
        public string Zipcode { get; set; }
        public string Tel { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string BestTime { get; set; }
        public DateTime? AddTime { get; set; }
        public DateTime? PayTime { get; set; }
        public DateTime? ShippingTime { get; set; }
        public DateTime? ConfirmTime { get; set; }
        public string PostScript { get; set; }
        public string PayName { get; set; }
        public string ShippingName { get; set; }
        public int? Integral { get; set; }
        public decimal? OrderAmount { get; set; }
        public int? credits { get; set; }
        public string Remark { get; set; }
        public int? invoice { get; set; }
        public string OpLog { get; set; }
        public string RunningNumber { get; set; }
        public decimal? PaymentForGoods { get; set; }
        public decimal? Fare { get; set; }
        public decimal? Coupons { get; set; }
        public decimal? UseBalance { get; set; }
        public string provinceID { get; set; }
        public string cityID { get; set; }
        public string areaID { get; set; }
        public decimal? ShippingFee { get; set; }
        public string OnlinePayType { get; set; }
        public string OnlinePayUrl { get; set; }
        public decimal? BasicFee { get; set; }
        public decimal? StepFee { get; set; }
        public string buyer { get; set; }
    }

    /// <summary>商城订单商品</summary>
    [DataServiceKey("ItemID")]
    public class BackOrderDetail
    {
        public int ItemID { get; set; }
        public int OrderSN { get; set; }
        public string GoodsName { get; set; }
        public string GoodsSn { get; set; }
        public int? GoodsNumber { get; set; }
        public decimal? ShopPrice { get; set; }
        public int? Integral { get; set; }
    }

    /// <summary>商城订单赠品</summary>
    [DataServiceKey("OrderBrandPresentID")]
    public class BackOrderBrandPresent
    {
        public int OrderBrandPresentID { get; set; }
        public int OrderSN { get; set; }
        public string Goodssn { get; set; }
        public string PresentName { get; set; }
        public int? Amount { get; set; }
    }

    /// <summary>商城订单操作记录</summary>
    [DataServiceKey("OpeID")]
    public class BackOrderOpe
    {
        public int OpeID { get; set; }
        public int OrderSN { get; set; }
        public string OrderStatus { get; set; }
        public string StepName { get; set; }
        public string Note { get; set; }
        public int OpeUser_id { get; set; }
        public string OpeUser_name { get; set; }
        public string OpeUser_Phone { get; set; }
        public DateTime OrderOpeTime { get; set; }
    }
}
