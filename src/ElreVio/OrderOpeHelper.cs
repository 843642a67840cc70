/*
 * Writes and updates order operation records. The local methods work on the OrderOpe set:
 * overloads without a context open their own, save at once and swallow save failures, while
 * overloads that take a context only stage the change for the caller to save. Remote_Add writes a
 * BackOrderOpe through a service client, taking its note from OrderOpeInfo.OpeInfo by step name.
 */
using System;
using System.Linq;
using ElreVio.OrderService;
using ElreVio.BackOrderService;

namespace ElreVio
{
    public class OrderOpeHelper
    {
        /// <summary>
        /// 添加操作记录
        /// </summary>
        public static void Local_Add(int OrderSn, int ope_uid, string ope_userName, string ope_phone,
            string OrderStatus, string ShippingNo)
        {
            using (CoreBusinessEntities db = new CoreBusinessEntities())
            {
                OrderOpe ope = new OrderOpe()
                {
                    OpeUser_id = ope_uid,
                    OpeUser_name = ope_userName,
                    OpeUser_Phone = ope_phone,
                    OrderOpeTime = System.DateTime.Now,
                    OrderSN = OrderSn,
                    OrderStatus = OrderStatus
                };
                db.AddToOrderOpe(ope);
                // Any exception from SaveChanges is caught and dropped, so callers get no sign
                // when the record was not written.
                try { db.SaveChanges(); }
                catch { }
            }
        }

        /// <summary>
        /// 添加操作记录
        /// </summary>
        public static void Local_Add(int OrderSn, int ope_uid, string ope_userName, string ope_phone,
            string OrderStatus, string ShippingNo, CoreBusinessEntities db)
        {
            OrderOpe ope = new OrderOpe()
            {
                OpeUser_id = ope_uid,
                OpeUser_name = ope_userName,
                OpeUser_Phone = ope_phone,
                OrderOpeTime = System.DateTime.Now,
                OrderSN = OrderSn,
                OrderStatus = OrderStatus
            };
            // The record is only added to the given context, and nothing reaches the database
            // until the caller saves that context.
            db.AddToOrderOpe(ope);
        }

        public static void OpeUpdate(int OrderSn, string OrderStatus)
        {
            using (CoreBusinessEntities db = new CoreBusinessEntities())
            {
                // Only the first record of this order still in the "人工配货" status is changed, and
                // if there is no such record the call does nothing.
                OrderOpe opes = db.OrderOpe.Where(o => o.OrderStatus == "人工配货" && o.OrderSN == OrderSn).FirstOrDefault<OrderOpe>();
                if (opes != null)
                {
                    opes.OrderStatus = OrderStatus;
                    try { db.SaveChanges(); }
                    catch { }
                }
            }
        }

        public static void OpeUpdate(int OrderSn, string OrderStatus, CoreBusinessEntities db)
        {
            OrderOpe opes = db.OrderOpe.Where(o => o.OrderStatus == "人工配货" && o.OrderSN == OrderSn)
                .FirstOrDefault<OrderOpe>();
            if (opes != null)
            {
                opes.OrderStatus = OrderStatus;
            }
        }

        /// <summary>
        /// 添加操作记录
        /// </summary>
        public static void Remote_Add(int OrderSn, string ShippingNO, int ope_uid, string ope_userName, string ope_phone, string stepName, DateTime ope_Time)
        {
            BackOrderEntities db = new BackOrderEntities(new Uri("http://service.order.example/BackOrderService.svc/"));

            BackOrderOpe ope = null;
            // For these two steps, an existing record for the same order and step ends the call,
            // so they are not written again, while other step names may be written more than once.
            if (stepName == "AllotingStart" || stepName == "NewOrder")
            {
                ope = db.BackOrderOpe.Where(o => o.OrderSN == OrderSn && o.StepName == stepName).FirstOrDefault<BackOrderOpe>();
                if (ope != null)
                {
                    //有操作记录不再插入
                    return;
                }
            }

            ope = new BackOrderOpe();
            ope.OpeUser_id = ope_uid;
            ope.OpeUser_name = ope_userName;
            ope.OpeUser_Phone = ope_phone;
            ope.OrderOpeTime = ope_Time;
            ope.OrderSN = OrderSn;
            // ShippingNO is stored in the OrderStatus column of the remote record.
            ope.OrderStatus = ShippingNO;
            ope.StepName = stepName;
            // The indexer throws KeyNotFoundException when stepName is not a key in OpeInfo, and
            // this happens before anything is added or saved.
            ope.Note = OrderOpeInfo.OpeInfo[stepName];
            db.AddToBackOrderOpe(ope);
            // Unlike the local overloads, a failure in this save reaches the caller.
            db.SaveChanges();
        }
    }
}
