/*
 * Holds a list of ForumCash records, together with paging numbers and a state value, for a view.
 */
using System.Collections.Generic;
using System.Web;
using ElreVio.GiftService;

namespace ElreVio.Models.OtherAdmin
{
    public class ToCashModel
    {
        public List<ForumCash> listForumCash { get; set; }
        public int pageIndex { get; set; }
        public int allCount { get; set; }
        public int allPage { get; set; }
        public int state { get; set; }
    }
}
