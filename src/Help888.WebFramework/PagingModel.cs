/*
 * Carries one page of items together with the counts needed to compute the page total and to build
 * page links that keep the current query filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Help888.WebFramework
{
    /// <summary>
    /// 分页模型：当前页的数据和分页链接
    /// </summary>
    public class PagingModel<T>
    {
        public PagingModel(List<T> items, int pageIndex, int totalCount, int pageSize, string url, Dictionary<string, string> query)
        {
            Items = items;
            PageIndex = pageIndex;
            TotalCount = totalCount;
            PageSize = pageSize;
            Url = url;
            // A null query becomes an empty one, so PageUrl(3) still yields url?page=3.
            Query = query ?? new Dictionary<string, string>();
        }

        public List<T> Items { get; private set; }
        public int PageIndex { get; private set; }
        public int TotalCount { get; private set; }
        public int PageSize { get; private set; }
        public string Url { get; private set; }
        public Dictionary<string, string> Query { get; private set; }

        public int PageCount
        {
            // Rounds up: 23 items at 10 per page give (23+9)/10 = 3, while zero items or a
            // non-positive PageSize give 1.
            get { return PageSize <= 0 ? 1 : Math.Max(1, (TotalCount + PageSize - 1) / PageSize); }
        }

        /// <summary>
        /// 第 page 页的链接，带上查询条件
        /// </summary>
        public string PageUrl(int page)
        {
            // Keys and values are URL-encoded and page goes last, so {q: "a b"} with page 2 gives
            // url?q=a+b&page=2.
            return Url + "?" + string.Join("&", Query.Select(q => HttpUtility.UrlEncode(q.Key) + "=" + HttpUtility.UrlEncode(q.Value))
                .Concat(new[] { "page=" + page }).ToArray());
        }
    }
}
