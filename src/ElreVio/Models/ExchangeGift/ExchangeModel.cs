/*
 * Carries one page of exchange records to the List view, with the page count, current page and
 * State filter.
 */
using System;
using System.Collections.Generic;
using System.Web;
using ElreVio.GiftService;

namespace ElreVio.Models.ExchangeGift
{
    public class ExchangeModel
    {
        public List<MemberExchange> listGift { get; set; }
        public int AllPage { get; set; }

        public int CurrentlyPage { get; set; }
        public string Type { get; set; }


    }
}
