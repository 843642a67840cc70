using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using SalesManager.DAL;
using ElreVio.Models.AdminManager;

namespace ElreVio.Controllers
{
    public class AdminManagerController : Controller
    {
        /// <summary>
        /// 跳转代管商账号列表
        /// </summary>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult List()
        {
            List<SalesManager.DAL.LoginUser> listLogin = new List<SalesManager.DAL.LoginUser>();
            using (SalesManager.DAL.PermissionsModelEntities dbPermContext = new SalesManager.DAL.PermissionsModelEntities())
            {

                listLogin = dbPermContext.LoginUser.Where(c => c.userType == 1).ToList();

            }
            return View(listLogin);
        }

        /// <summary>
        /// 权限配置
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [SalesManager.AuthFilter]
        public ActionResult AddUserAccount(string id)
        {
            int uid = 0;
            int.TryParse(id, out uid);
            AdminManagerModelcs modelCs = new AdminManagerModelcs();
            SalesManager.DAL.LoginUser lloginUser = new SalesManager.DAL.LoginUser();
            List<ElreVio.Models.AdminManager.AllPre> alllpre = new List<AllPre>();
            using (SalesManager.DAL.PermissionsModelEntities permConems = new SalesManager.DAL.PermissionsModelEntities())
            {
                List<SalesManager.DAL.UserPermRelation> userPerms = permConems.UserPermRelation.Where(c => c.uid == uid).ToList();
                lloginUser = permConems.LoginUser.Where(c => c.uid == uid).FirstOrDefault();
                if (lloginUser != null)
                {
                    foreach (SalesManager.DAL.LoginPermissions item in permConems.LoginPermissions)
                    {
                        AllPre allPre = new AllPre();
                        allPre.name = item.Description;
                        allPre.pid = item.pid;

                        SalesManager.DAL.UserPermRelation lostPerm = userPerms.Where(c => c.pid == item.pid).FirstOrDefault();
                        if (lostPerm != null)
                        {
                            allPre.isCheck = true;
                        }
                        else
                        {
                            allPre.isCheck = false;
                        }
                        alllpre.Add(allPre);
                    }
                }
            }
            modelCs.allPre = alllpre;
            if (lloginUser != null)
            {
                modelCs.account = lloginUser.Account;
                modelCs.uid = lloginUser.uid;
            }
            return View(modelCs);
        }
        [HttpPost]
        [SalesManager.AuthFilter]
        public ActionResult AddUserAccount(FormCollection formValues)
        {
            string str = formValues["checkpid"] ?? "";
            int uid = 0;
            int.TryParse(formValues["uid"] ?? "", out uid);
            if (str != null)
            {
                string[] newStr = str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                using (SalesManager.DAL.PermissionsModelEntities permsConems = new SalesManager.DAL.PermissionsModelEntities())
                {
                    SalesManager.DAL.LoginUser allUser = permsConems.LoginUser.Where(c => c.uid == uid).FirstOrDefault();
                    if (allUser != null)
                    {
                        //删除之前的权限关系
                        List<SalesManager.DAL.UserPermRelation> list = permsConems.UserPermRelation.Where(c => c.uid == uid).ToList();
                        foreach (SalesManager.DAL.UserPermRelation item in list)
                        {
                            permsConems.DeleteObject(item);
                        }
                        permsConems.SaveChanges();
                        foreach (string item in newStr)
                        {
                            SalesManager.DAL.UserPermRelation permRation = new SalesManager.DAL.UserPermRelation();
                            permRation.uid = uid;
                            permRation.pid = Convert.ToInt32(item);
                            permsConems.AddToUserPermRelation(permRation);
                        }
                        permsConems.SaveChanges();
                    }

                }
            }
            return RedirectToAction("List", "AdminManager");
        }
    }

}
