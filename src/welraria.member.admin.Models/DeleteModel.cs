/*
 * Carries one page of TempMemberReserve items, together with the current page number, the total
 * page count and a start-time filter kept as text.
 */
using System.Collections.Generic;
using System.Web;

namespace welraria.member.admin.Models {
    public class DeleteModel {
        public List<ElreVio.GiftService.TempMemberReserve> listReserves { get; set; }
        //当前页
        public int CurrentlyPage { get; set; }
        //总页数
        public int AllPage { get; set; }
        //开始时间
        public string BeginTime { get; set; }
    }
}
