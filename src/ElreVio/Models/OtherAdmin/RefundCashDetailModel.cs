/*
 * Holds one page of member refund-cash records for a view, with the page index, total record
 * count, total page count and a state value; it only carries data, and the list stays null until
 * assigned.
 */
using System.Collections.Generic;

namespace ElreVio.Models.OtherAdmin
{
    public class RefundCashDetailModel
    {
        private List<MemberRefundCash> _listMemberCash;

        public List<MemberRefundCash> listMemberCash
        {
            get { return _listMemberCash; }
            set { _listMemberCash = value; }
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
        private int _allPage;

        public int allPage
        {
            get { return _allPage; }
            set { _allPage = value; }
        }
        private int _state;

        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
    }
}
