using System.Web;
using System.ServiceModel.Syndication;
using System.Web.Mvc;
using welraria.member.qxgl.models;
using welraria.shoppingcenter.entity;
namespace ElreVio.Models.OtherAdmin
{
    public class GoodsListUpdateModel
    {
        public CPSGoods cpsGood { get; set; }
        public int bid { get; set; }
        public int pageIndex { get; set; }
    }
}
