/*
 * One page of gift results: the list of GiftService.MemberGifts items plus the total number of
 * pages and the current page number. Nothing here checks that these values agree.
 */
using System.Collections.Generic;

namespace ElreVio.Models.ExchangeGift
{
    public class GiftModel
    {
        private List<GiftService.MemberGifts> _listGift; //商品列表
        /// <summary>
        /// Both page numbers default to 0 until set, and CurrentlyPage is not checked against
        /// AllPage.
        /// </summary>
        private int _allPage; //总页数
        private int _currentlyPage; //当前页数

        /// <summary>
        /// 返回的礼品列表
        /// </summary>
        public List<GiftService.MemberGifts> listGift
        {
            get { return _listGift; }
            set { _listGift = value; }
        }
        /// <summary>
        /// 总页数
        /// </summary>
        public int AllPage
        {
            get { return _allPage; }
            set { _allPage = value; }
        }
        /// <summary>
        /// 当前页数
        /// </summary>
        public int CurrentlyPage
        {
            get { return _currentlyPage; }
            set { _currentlyPage = value; }
        }
  

    }
}
