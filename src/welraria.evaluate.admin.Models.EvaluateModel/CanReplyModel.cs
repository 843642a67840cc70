/*
 * Carries one page of evaluations awaiting a reply, with the two paging numbers the view shows.
 */
using System.Collections.Generic;
using ElreVio.EvaluateService;

namespace welraria.evaluate.admin.Models.EvaluateModel
{
    /// <summary>
    /// 待回复的评价
    /// </summary>
    public class CanReplyModel
    {
        public List<Evaluate> listEvaluate { get; set; }
        public int PageNumber { get; set; }
        public int CurrentPage { get; set; }
    }
}
