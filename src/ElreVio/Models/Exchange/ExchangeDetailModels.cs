/*
 * Holds model classes that each pair an exchange order with an AddressModel of province, city and
 * district names.
 */
using System.Collections.Generic;

namespace ElreVio.Models.Exchange
{
    /// <summary>
    /// 省、市、区的名称
    /// </summary>
    public class AddressModel
    {
        public string pro { get; set; }
        public string cit { get; set; }
        public string cou { get; set; }
    }

    /// <summary>
    /// 会员的退换货申请
    /// </summary>
    public class ApplyDetailModel
    {
        /// <summary>
        /// This exOrder is the ApplyService proxy type, a different type from the local
        /// ElreVio.ExchangeOrder in ChangeOrderDetailModel, so values cannot be assigned across the
        /// two.
        /// </summary>
        public ElreVio.ApplyService.ExchangeOrder exOrder { get; set; }
        public AddressModel addressModel { get; set; }
    }

    /// <summary>
    /// 换货单：退回的和换出的商品
    /// </summary>
    public class ChangeOrderDetailModel
    {
        public ElreVio.ExchangeOrder exOrder { get; set; }
        public List<TuiChangeModel> listTuiModel { get; set; }
        public List<HuanChangeModel> listHuanModel { get; set; }
        public AddressModel addressModel { get; set; }
    }
}
