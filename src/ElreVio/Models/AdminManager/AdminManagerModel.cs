/*
 * View models for the permission page: a user's account and uid, plus one entry per permission
 * with isCheck marking the ones the user holds.
 */
using System.Collections.Generic;
using System.Web;

namespace ElreVio.Models.AdminManager
{
   public  class AdminManagerModel
    {
        public string account{set;get;}
        public int uid{set;get;}
        public List<AllPre> allPre{set;get;}
    }
   public class AllPre
   {
       public string name{set;get;}
       public int pid{set;get;}
       public bool? isCheck{set;get;}
   }
}
