/*
 * Carries a page of CPSGoods, the paging counts, bid and a CPSBrand list from the code that fills
 * it to the code that reads it. Each property only reads or writes its own private field, so
 * nothing is checked, defaulted or derived.
 */
using System.Collections.Generic;
using System.Web;

namespace ElreVio.Models.OtherAdmin
{
    public class GoodsListModel
    {
        private List<CPSGoods> _listGoods;

        public List<CPSGoods> listGoods
        {
            get { return _listGoods; }
            set { _listGoods = value; }
        }

        private int _pageIndex;

        public int pageIndex
        {
            get { return _pageIndex; }
            set { _pageIndex = value; }
        }

        private int _allCount;

        public int allCount
        {
            get { return _allCount; }
            set { _allCount = value; }
        }

        /// <summary>
        /// allPage is stored as given and is never computed from allCount here, so the two agree
        /// only if the caller sets both.
        /// </summary>
        private int _allPage;

        public int allPage
        {
            get { return _allPage; }
            set { _allPage = value; }
        }

        private int _bid;

        public int bid
        {
            get { return _bid; }
            set { _bid = value; }
        }

        private List<CPSBrand> _listBrand;

        public List<CPSBrand> listBrand
        {
            get { return _listBrand; }
            set { _listBrand = value; }
        }
    }
}
