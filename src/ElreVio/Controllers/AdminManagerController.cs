/*
 * Lists type-1 managed accounts and lets an administrator view and replace each one's permissions.
 * The GET AddUserAccount builds one entry for every LoginPermissions row and ticks the ones the
 * user already holds. The POST action deletes all of the user's UserPermRelation rows and
 * re-inserts the submitted pids. It then sends the browser back to List. Each action opens its own
 * PermissionsModelEntities context and disposes it before returning.
 */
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

                // userType 1 is also the value NoAddInfo uses to decide that a user needs an
                // explicit permission check. ToList runs the query before the context is disposed,
                // so the view receives rows that are already loaded.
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
            // A missing or non-numeric id leaves uid at 0. If no LoginUser has that uid, the view
            // gets an empty permission list, a null account and uid 0.
            int.TryParse(id, out uid);
            AdminManagerModel model = new AdminManagerModel();
            SalesManager.DAL.LoginUser loginUser = new SalesManager.DAL.LoginUser();
            List<ElreVio.Models.AdminManager.AllPre> allPreList = new List<AllPre>();
            using (SalesManager.DAL.PermissionsModelEntities permContext = new SalesManager.DAL.PermissionsModelEntities())
            {
                // The user's relations are loaded once, so the lookup inside the loop below
                // searches this list instead of querying the database for each permission.
                List<SalesManager.DAL.UserPermRelation> userPerms = permContext.UserPermRelation.Where(c => c.uid == uid).ToList();
                loginUser = permContext.LoginUser.Where(c => c.uid == uid).FirstOrDefault();
                if (loginUser != null)
                {
                    // For example, if the user holds pids 2 and 5 and permissions 1 to 5 exist,
                    // five entries are built and only 2 and 5 have isCheck set to true.
                    foreach (SalesManager.DAL.LoginPermissions item in permContext.LoginPermissions)
                    {
                        AllPre allPre = new AllPre();
                        allPre.name = item.Description;
                        allPre.pid = item.pid;

                        SalesManager.DAL.UserPermRelation userPerm = userPerms.Where(c => c.pid == item.pid).FirstOrDefault();
                        if (userPerm != null)
                        {
                            allPre.isCheck = true;
                        }
                        else
                        {
                            allPre.isCheck = false;
                        }
                        allPreList.Add(allPre);
                    }
                }
            }
            model.allPre = allPreList;
            if (loginUser != null)
            {
                model.account = loginUser.Account;
                model.uid = loginUser.uid;
            }
            return View(model);
        }
        /// <summary>
        /// Expects "uid" and "checkpid" form fields, where checkpid holds the ticked permission ids
        /// joined by commas.
        /// </summary>
        [HttpPost]
        [SalesManager.AuthFilter]
        public ActionResult AddUserAccount(FormCollection formValues)
        {
            string checkpid = formValues["checkpid"] ?? "";
            int uid = 0;
            int.TryParse(formValues["uid"] ?? "", out uid);
            if (checkpid != null)
            {
                // For example, "3,,7," becomes ["3","7"]. An empty value yields no pids, so the
                // user ends up with no permissions.
                string[] pids = checkpid.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                using (SalesManager.DAL.PermissionsModelEntities permContext = new SalesManager.DAL.PermissionsModelEntities())
                {
                    SalesManager.DAL.LoginUser loginUser = permContext.LoginUser.Where(c => c.uid == uid).FirstOrDefault();
                    if (loginUser != null)
                    {
                        //删除之前的权限关系
                        List<SalesManager.DAL.UserPermRelation> list = permContext.UserPermRelation.Where(c => c.uid == uid).ToList();
                        foreach (SalesManager.DAL.UserPermRelation item in list)
                        {
                            permContext.DeleteObject(item);
                        }
                        // This first SaveChanges commits the deletions before any submitted pid is
                        // parsed. A non-numeric entry makes Convert.ToInt32 throw only after the
                        // old relations are already gone.
                        permContext.SaveChanges();
                        foreach (string item in pids)
                        {
                            SalesManager.DAL.UserPermRelation permRelation = new SalesManager.DAL.UserPermRelation();
                            permRelation.uid = uid;
                            permRelation.pid = Convert.ToInt32(item);
                            permContext.AddToUserPermRelation(permRelation);
                        }
                        // All new relations are inserted together by this second save.
                        permContext.SaveChanges();
                    }

                }
            }
            // The redirect happens whether or not a user with that uid was found.
            return RedirectToAction("List", "AdminManager");
        }
    }

}
