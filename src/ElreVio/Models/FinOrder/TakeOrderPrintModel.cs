/*
 * Holds a name and three lists: Operator entries, TakeOrderDetail goods and ExchangeOrder records.
 * Every property is a plain get/set over a field that starts null, so an unassigned list reads as
 * null rather than as an empty list.
 */
using System.Collections.Generic;

namespace ElreVio.Models.FinOrder
{
    public class TakeOrderPrintModel
    {
        private string _name;
        private List<Operator> _listOperator;
        private List<TakeOrderDetail> _listTakeOrderDetail;//发货的商品
        /// <summary>
        /// This model holds ExchangeOrder as a list, while SendChangeModel holds a single one.
        /// </summary>
        private List<ExchangeOrder> _listExchangeOrder; //换货、赊销商品

        /// <summary>
        /// 名称
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// 发货的买家订单
        /// </summary>
        public List<Operator> listOperator
        {
            get { return _listOperator; }
            set { _listOperator = value; }
        }

        /// <summary>
        /// 发货的商品
        /// </summary>
        public List<TakeOrderDetail> listTakeOrderDetail
        {
            get { return _listTakeOrderDetail; }
            set { _listTakeOrderDetail = value; }
        }
        /// <summary>
        /// 换货、赊销商品
        /// </summary>
        public List<ExchangeOrder> listExchangeOrder
        {
            get { return _listExchangeOrder; }
            set { _listExchangeOrder = value; }
        }

    }
}
