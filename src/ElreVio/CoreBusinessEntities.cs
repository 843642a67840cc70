/*
 * Gives the application one Entity Framework context over the CoreBusinessModel entity sets, with
 * its connection read from the configuration entry named CoreBusinessEntities. Each ObjectSet
 * property builds its set on first read and caches it in a private field, so later reads on the
 * same context return that one instance, and queries and changes made through it share the
 * context's change tracker. The AddTo methods put a new entity into the named set in the Added
 * state, and nothing reaches the database until SaveChanges runs on the same context.
 * AutoBatchNumber passes nothing from this context to BatchNumberHelp.
 */
using System.Data.Objects;
using System.Data.EntityClient;

namespace ElreVio
{
    /// <summary>
    /// ObjectContext implements IDisposable, so each instance holds its own tracker and connection,
    /// and it should be disposed once its unit of work has been saved.
    /// </summary>
    public class CoreBusinessEntities : ObjectContext
    {
        /// <summary>
        /// The first argument names a connection string in the application configuration; the
        /// second is the default container name, which lets the bare set names below, such as
        /// "Batch", resolve without a container prefix.
        /// </summary>
        public CoreBusinessEntities()
            : base("name=CoreBusinessEntities", "CoreBusinessEntities")
        {
            // With lazy loading on, reading a navigation property of a tracked entity queries the
            // database on demand, which only works while this context is still open.
            ContextOptions.LazyLoadingEnabled = true;
        }

        #region ObjectSet Properties

        /// <summary>
        /// Built by CreateObjectSet on the first read and cached in _Batch; the literal "Batch" is
        /// the entity set name in the default container, the same string AddToBatch passes to
        /// AddObject.
        /// </summary>
        public ObjectSet<Batch> Batch
        {
            get
            {
                // Every set property repeats this check-create-return pattern; ObjectContext is
                // not thread-safe, so one context must not be shared across threads.
                if ((_Batch == null))
                {
                    _Batch = base.CreateObjectSet<Batch>("Batch");
                }
                return _Batch;
            }
        }
        /// <summary>
        /// Null until Batch is first read; it is never reset, so it lives as long as this context.
        /// </summary>
        private ObjectSet<Batch> _Batch;

        /// <summary>
        /// No AddTo method exists for Operator, AlloInfo, TakeHelp or OrderRemark; new rows of
        /// those types can be added through the set's own AddObject.
        /// </summary>
        public ObjectSet<Operator> Operator
        {
            get
            {
                if ((_Operator == null))
                {
                    _Operator = base.CreateObjectSet<Operator>("Operator");
                }
                return _Operator;
            }
        }
        private ObjectSet<Operator> _Operator;

        public ObjectSet<Order> Order
        {
            get
            {
                if ((_Order == null))
                {
                    _Order = base.CreateObjectSet<Order>("Order");
                }
                return _Order;
            }
        }
        private ObjectSet<Order> _Order;

        public ObjectSet<OrderBrandPresent> OrderBrandPresent
        {
            get
            {
                if ((_OrderBrandPresent == null))
                {
                    _OrderBrandPresent = base.CreateObjectSet<OrderBrandPresent>("OrderBrandPresent");
                }
                return _OrderBrandPresent;
            }
        }
        private ObjectSet<OrderBrandPresent> _OrderBrandPresent;

        public ObjectSet<OrderDetail> OrderDetail
        {
            get
            {
                if ((_OrderDetail == null))
                {
                    _OrderDetail = base.CreateObjectSet<OrderDetail>("OrderDetail");
                }
                return _OrderDetail;
            }
        }
        private ObjectSet<OrderDetail> _OrderDetail;

        public ObjectSet<OrderOpe> OrderOpe
        {
            get
            {
                if ((_OrderOpe == null))
                {
                    _OrderOpe = base.CreateObjectSet<OrderOpe>("OrderOpe");
                }
                return _OrderOpe;
            }
        }
        private ObjectSet<OrderOpe> _OrderOpe;

        public ObjectSet<TakeGoods> TakeGoods
        {
            get
            {
                if ((_TakeGoods == null))
                {
                    _TakeGoods = base.CreateObjectSet<TakeGoods>("TakeGoods");
                }
                return _TakeGoods;
            }
        }
        private ObjectSet<TakeGoods> _TakeGoods;

        public ObjectSet<AlloInfo> AlloInfo
        {
            get
            {
                if ((_AlloInfo == null))
                {
                    _AlloInfo = base.CreateObjectSet<AlloInfo>("AlloInfo");
                }
                return _AlloInfo;
            }
        }
        private ObjectSet<AlloInfo> _AlloInfo;

        public ObjectSet<TempOrderDetail> TempOrderDetail
        {
            get
            {
                if ((_TempOrderDetail == null))
                {
                    _TempOrderDetail = base.CreateObjectSet<TempOrderDetail>("TempOrderDetail");
                }
                return _TempOrderDetail;
            }
        }
        private ObjectSet<TempOrderDetail> _TempOrderDetail;

        public ObjectSet<TempOrderBrandPresent> TempOrderBrandPresent
        {
            get
            {
                if ((_TempOrderBrandPresent == null))
                {
                    _TempOrderBrandPresent = base.CreateObjectSet<TempOrderBrandPresent>("TempOrderBrandPresent");
                }
                return _TempOrderBrandPresent;
            }
        }
        private ObjectSet<TempOrderBrandPresent> _TempOrderBrandPresent;

        public ObjectSet<FinishOrder> FinishOrder
        {
            get
            {
                if ((_FinishOrder == null))
                {
                    _FinishOrder = base.CreateObjectSet<FinishOrder>("FinishOrder");
                }
                return _FinishOrder;
            }
        }
        private ObjectSet<FinishOrder> _FinishOrder;

        public ObjectSet<OrderBill> OrderBill
        {
            get
            {
                if ((_OrderBill == null))
                {
                    _OrderBill = base.CreateObjectSet<OrderBill>("OrderBill");
                }
                return _OrderBill;
            }
        }
        private ObjectSet<OrderBill> _OrderBill;

        public ObjectSet<TakeHelp> TakeHelp
        {
            get
            {
                if ((_TakeHelp == null))
                {
                    _TakeHelp = base.CreateObjectSet<TakeHelp>("TakeHelp");
                }
                return _TakeHelp;
            }
        }
        private ObjectSet<TakeHelp> _TakeHelp;

        public ObjectSet<OrderRemark> OrderRemark
        {
            get
            {
                if ((_OrderRemark == null))
                {
                    _OrderRemark = base.CreateObjectSet<OrderRemark>("OrderRemark");
                }
                return _OrderRemark;
            }
        }
        private ObjectSet<OrderRemark> _OrderRemark;

        /// <summary>
        /// This is the local ElreVio.ExchangeOrder entity, not the ApplyService proxy type of the
        /// same name that ApplyDetailModel carries.
        /// </summary>
        public ObjectSet<ExchangeOrder> ExchangeOrder
        {
            get
            {
                if ((_ExchangeOrder == null))
                {
                    _ExchangeOrder = base.CreateObjectSet<ExchangeOrder>("ExchangeOrder");
                }
                return _ExchangeOrder;
            }
        }
        private ObjectSet<ExchangeOrder> _ExchangeOrder;

        public ObjectSet<ExchangeOrderDetail> ExchangeOrderDetail
        {
            get
            {
                if ((_ExchangeOrderDetail == null))
                {
                    _ExchangeOrderDetail = base.CreateObjectSet<ExchangeOrderDetail>("ExchangeOrderDetail");
                }
                return _ExchangeOrderDetail;
            }
        }
        private ObjectSet<ExchangeOrderDetail> _ExchangeOrderDetail;

        public ObjectSet<TakeExchangeOrder> TakeExchangeOrder
        {
            get
            {
                if ((_TakeExchangeOrder == null))
                {
                    _TakeExchangeOrder = base.CreateObjectSet<TakeExchangeOrder>("TakeExchangeOrder");
                }
                return _TakeExchangeOrder;
            }
        }
        private ObjectSet<TakeExchangeOrder> _TakeExchangeOrder;

        public ObjectSet<CheckOutOrder> CheckOutOrder
        {
            get
            {
                if ((_CheckOutOrder == null))
                {
                    _CheckOutOrder = base.CreateObjectSet<CheckOutOrder>("CheckOutOrder");
                }
                return _CheckOutOrder;
            }
        }
        private ObjectSet<CheckOutOrder> _CheckOutOrder;

        public ObjectSet<OrderRecord> OrderRecord
        {
            get
            {
                if ((_OrderRecord == null))
                {
                    _OrderRecord = base.CreateObjectSet<OrderRecord>("OrderRecord");
                }
                return _OrderRecord;
            }
        }
        private ObjectSet<OrderRecord> _OrderRecord;

        #endregion

        #region AddTo Methods

        /// <summary>
        /// Marks the entity as Added in the named set, and the insert runs on the next SaveChanges
        /// of this same context. Set names are plain strings, so a mistyped name compiles but
        /// AddObject throws at run time, and an entity already tracked by another context cannot be
        /// added here.
        /// </summary>
        public void AddToBatch(Batch batch)
        {
            base.AddObject("Batch", batch);
        }

        /// <summary>
        /// A new Order keeps 0 in any non-nullable numeric field left unset, such as OrderSN or
        /// Fare, when it is added.
        /// </summary>
        public void AddToOrder(Order order)
        {
            base.AddObject("Order", order);
        }

        public void AddToOrderBrandPresent(OrderBrandPresent orderBrandPresent)
        {
            base.AddObject("OrderBrandPresent", orderBrandPresent);
        }

        public void AddToOrderDetail(OrderDetail orderDetail)
        {
            base.AddObject("OrderDetail", orderDetail);
        }

        public void AddToOrderOpe(OrderOpe orderOpe)
        {
            base.AddObject("OrderOpe", orderOpe);
        }

        public void AddToTakeGoods(TakeGoods takeGoods)
        {
            base.AddObject("TakeGoods", takeGoods);
        }

        public void AddToTempOrderDetail(TempOrderDetail tempOrderDetail)
        {
            base.AddObject("TempOrderDetail", tempOrderDetail);
        }

        public void AddToTempOrderBrandPresent(TempOrderBrandPresent tempOrderBrandPresent)
        {
            base.AddObject("TempOrderBrandPresent", tempOrderBrandPresent);
        }

        public void AddToFinishOrder(FinishOrder finishOrder)
        {
            base.AddObject("FinishOrder", finishOrder);
        }

        public void AddToOrderBill(OrderBill orderBill)
        {
            base.AddObject("OrderBill", orderBill);
        }

        /// <summary>
        /// Only ElreVio.ExchangeOrder fits this parameter; an ApplyService.ExchangeOrder is a
        /// different type and will not compile here.
        /// </summary>
        public void AddToExchangeOrder(ExchangeOrder exchangeOrder)
        {
            base.AddObject("ExchangeOrder", exchangeOrder);
        }

        public void AddToExchangeOrderDetail(ExchangeOrderDetail exchangeOrderDetail)
        {
            base.AddObject("ExchangeOrderDetail", exchangeOrderDetail);
        }

        public void AddToTakeExchangeOrder(TakeExchangeOrder takeExchangeOrder)
        {
            base.AddObject("TakeExchangeOrder", takeExchangeOrder);
        }

        public void AddToCheckOutOrder(CheckOutOrder checkOutOrder)
        {
            base.AddObject("CheckOutOrder", checkOutOrder);
        }

        public void AddToOrderRecord(OrderRecord orderRecord)
        {
            base.AddObject("OrderRecord", orderRecord);
        }

        #endregion

        #region Function Imports

        /// <summary>下一个批次号</summary>
        public System.Collections.Generic.IEnumerable<string> AutoBatchNumber()
        {
            // Calls BatchNumberHelp.getBatchNumber at once, not when the result is enumerated, and
            // wraps the one string in an array, so callers written for a function-import result
            // can take First() and always get exactly one element.
            return new[] { ElreVio.Models.Help.BatchNumberHelp.getBatchNumber() };
        }

        #endregion
    }
}
