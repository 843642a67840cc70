/*
 * Handles admin sign-in and sign-out through the session key "LoginUser". A posted account and
 * password are matched against LoginUser rows. On a match, the user and the names of the
 * permissions linked through UserPermRelation are stored in the session as a UserLoginModel, and
 * the browser is sent to Home/Index; otherwise the login view is shown again. LoginOut clears the
 * key and returns to the login page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using SalesManager;
using SalesManager.DAL;
using ElreVio.Help;

namespace ElreVio.Controllers
{
    public class LoginController : Controller
    {
        public ActionResult AdminLogin()
        {
            
            return View();  
        }

        [HttpPost]
        public ActionResult AdminLogin(FormCollection formValues)
        {
            var account = formValues["account"] ?? "";
            var password = formValues["password"] ?? "";
            using (PermissionsModelEntities db = new PermissionsModelEntities())
            {
                var loginUser = db.LoginUser.Where(c => c.Account == account && c.PassWord == password).FirstOrDefault();
                if (loginUser != null)
                {
                    Help.UserLoginModel lmodel = new Help.UserLoginModel();
                    lmodel.loginUser = loginUser;
                    // Permission ids are collected into an array first, so the next query can
                    // filter LoginPermissions by membership in it.
                    int[] pidList = db.UserPermRelation.Where(c => c.uid == loginUser.uid).Select(c => c.pid).ToArray();
                    var loginPerm = db.LoginPermissions.Where(c=>pidList.Contains(c.pid)).ToList();
                    lmodel.loginPerm = loginPerm.Select(c=>c.pname).ToList() ;
                    Session["LoginUser"] = lmodel;
                    return RedirectToAction("Index", "Home");
                }
                else
                {
                    return View();
                }
            }
           
        }

        [AuthFilter]
        public ActionResult ChangePassWord()
        {
            return View();
        }


        public ActionResult LoginOut()
        {
            Session["LoginUser"] = null;
            return RedirectToAction("AdminLogin", "Login");
        }
    }
}
