/*
 * View model for a list of ToCash records together with paging values and a state number. Each
 * member is a plain backing-field property with no checks.
 */
using System.Collections.Generic;
using System.Web;

namespace ElreVio.Models.OtherAdmin
{
    public class ToCashListModel
    {
        List<ToCash> _listToCash;

        public List<ToCash> listToCash
        {
            get { return _listToCash; }
            set { _listToCash = value; }
        }
        /// <summary>
        /// No relation between pageIndex, allCount and allPage is enforced here, so whoever fills
        /// the model must keep them consistent.
        /// </summary>
        int _pageIndex;

        public int pageIndex
        {
            get { return _pageIndex; }
            set { _pageIndex = value; }
        }
        int _allCount;

        public int allCount
        {
            get { return _allCount; }
            set { _allCount = value; }
        }
        int _allPage;

        public int allPage
        {
            get { return _allPage; }
            set { _allPage = value; }
        }
        int _state;

        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
    }
}
