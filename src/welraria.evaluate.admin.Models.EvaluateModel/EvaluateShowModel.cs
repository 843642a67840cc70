/*
 * Carries one page of evaluations for an admin list, with its paging numbers and the filter values
 * for type, reply text, start time and order number.
 */
using System.Collections.Generic;
using ElreVio.EvaluateService;

namespace welraria.evaluate.admin.Models.EvaluateModel
{
    public class EvaluateShowModel
    {
        public List<Evaluate> listItem { get; set; }
        public int PageNumber { get; set; }
        public int CurrentPage { get; set; }
        public string CType { get; set; }
        public string ReplyContent { get; set; }
        public string BeginTime { get; set; }
        public string OrderSN { get; set; }
        /// <summary>
        /// ZebraPageNumber is a field, not a property, and it starts out empty but never null.
        /// </summary>
        public List<int> ZebraPageNumber = new List<int>();
    }
}
