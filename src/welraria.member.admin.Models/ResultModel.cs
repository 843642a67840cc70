/*
 * Carries a single result identifier, cid, stored as a string.
 */
using System;
using System.Web;


namespace welraria.member.admin.Models {
    public class ResultModel {
        //对应ID
        public String cid { get; set; }
    }
}
