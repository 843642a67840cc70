/*
 * Groups one ExchangeOrder, the three goods lists, a list of Operator entries and an AddressModel
 * into one object. The properties are plain get/set over fields that are never initialized, so
 * each list is null until a caller assigns one.
 */
using System.Collections.Generic;

namespace ElreVio.Models.Exchange
{
    public class SendChangeModel
    {
        private ExchangeOrder _exOrder;
        /// <summary>
        /// The list fields start null, so a caller must assign a list before adding items to it.
        /// </summary>
        private List<TuiChangeModel> _listTuiModel;
        private List<NaChangeModel> _listNaModel;
        /// <summary>
        /// Each goods list is typed to its own item class, so items cannot end up in the wrong
        /// list.
        /// </summary>
        private List<HuanChangeModel> _listHuanModel;
        private List<Operator> _listOper;
        private AddressModel _addressModel;

        #region 换货单号
        /// <summary>
        /// 换货单号
        /// </summary>
        public ExchangeOrder exOrder
        {
            get { return _exOrder; }
            set { _exOrder = value; }
        }
        #endregion

        #region 退货商品表
        /// <summary>
        /// 退货商品表
        /// </summary>
        public List<TuiChangeModel> listTuiModel
        {
            get { return _listTuiModel; }
            set { _listTuiModel = value; }
        }
        #endregion

        #region 拿货商品表
        /// <summary>
        /// 拿货商品表
        /// </summary>
        public List<NaChangeModel> listNaModel
        {
            get { return _listNaModel; }
            set { _listNaModel = value; }
        }
        #endregion

        #region 换货商品表
        /// <summary>
        /// 换货商品表
        /// </summary>
        public List<HuanChangeModel> listHuanModel
        {
            get { return _listHuanModel; }
            set { _listHuanModel = value; }
        }
        #endregion

        #region 买家表
        /// <summary>
        /// 买家表
        /// </summary>
        public List<Operator> listOper
        {
            get { return _listOper; }
            set { _listOper = value; }
        }
        #endregion

        #region 邮寄地址
        /// <summary>
        /// 邮寄地址
        /// </summary>
        public AddressModel addressModel
        {
            get { return _addressModel; }
            set { _addressModel = value; }
        }
        #endregion
    }
}
