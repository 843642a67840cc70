// Stand-in client of the shop's goods service (wwwService), which cannot be had here: its sets
// are tables of the program's database (see ServiceContext).
using System;
using System.Data.Services.Common;
using System.Linq;
using Stubs;

namespace ElreVio.wwwService
{
    public class wwwEntities : ServiceContext
    {
        public wwwEntities(Uri serviceRoot)
            : base(serviceRoot)
        {
        }

        public IQueryable<BasicGoods> BasicGoodsList { get { return CreateQuery<BasicGoods>("BasicGoodsList"); } }
        public IQueryable<Brand> Brand { get { return CreateQuery<Brand>("Brand"); } }
    }

    /// <summary>商品基本资料</summary>
    [DataServiceKey("GoodsSN")]
    public class BasicGoods
    {
        public string GoodsSN { get; set; }
        public int TopCategoryID { get; set; }
        public int BrandID { get; set; }
        public int CategoryID { get; set; }
    }

    /// <summary>品牌</summary>
    [DataServiceKey("BrandID")]
    public class Brand
    {
        public int BrandID { get; set; }
        public string BrandName { get; set; }
    }
}
