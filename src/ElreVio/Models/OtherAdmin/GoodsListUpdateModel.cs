/*
 * Holds one CPSGoods item being edited, with a bid value and a list page index.
 */
using System.Web;
using System.ServiceModel.Syndication;
using System.Web.Mvc;
namespace ElreVio.Models.OtherAdmin
{
    public class GoodsListUpdateModel
    {
        public CPSGoods cpsGood { get; set; }
        public int bid { get; set; }
        public int pageIndex { get; set; }
    }
}
