/*
 * Two paging view models of the same shape for lists of exchange orders, each holding one page of
 * orders, total row and page counts, a pickup method, a state filter and the current page index.
 */
using System.Collections.Generic;
using ElreVio.ApplyService;

namespace  ElreVio.Models.Exchange
{
   public class ListLocalChangeModel
    {
       public List<ExchangeOrder> listExchangeOrde { get; set; }
       public int allCount { get; set; }//统计总条数
       public int allPage { get; set; }//统计总页数
       public string taketype { get; set; }//取货方式
       public string state { get; set; }//状态
       public int pageIndex { get; set; }
    }

   public class ListChangeModel
   {
       public List<ElreVio.ApplyService.ExchangeOrder> listExchangeOrde { get; set; }
       public int allCount { get; set; }//统计总条数
       public int allPage { get; set; }//统计总页数
       public string taketype { get; set; }//取货方式
       public string state { get; set; }//状态
       public int pageIndex { get; set; }
   }
}
