/*
 * View models for the consultation admin pages. ConsultShowModel carries a page of consults, each
 * paired with its reply in a ConsultItem. CanReplyModel carries a page of consults still awaiting
 * a reply. Both add two paging numbers and a start time kept as text.
 */
using System.Collections.Generic;
using ElreVio.ConsultService;

namespace welraria.evaluate.admin.Models.ConsultModel
{
    /// <summary>
    /// 咨询列表
    /// </summary>
    public class ConsultShowModel
    {
        public List<ConsultItem> listItem { get; set; }
        public int PageNumber { get; set; }
        public int CurrentPage { get; set; }
        public string BeginTime { get; set; }
    }

    /// <summary>
    /// 咨询及其回复
    /// </summary>
    public class ConsultItem
    {
        public Consult consult { get; set; }
        public ConsultReply consultReply { get; set; }
    }

    /// <summary>
    /// 待回复的咨询
    /// </summary>
    public class CanReplyModel
    {
        public List<Consult> listConsult { get; set; }
        public int PageNumber { get; set; }
        public int CurrentPage { get; set; }
        public string BeginTime { get; set; }
    }
}
