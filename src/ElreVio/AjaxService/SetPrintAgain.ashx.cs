/*
 * Looks up the first TakeHelp row whose DriverName equals the URL-decoded "name" request value.
 * Only when that row's IsTrue string is "false" and its NowTime equals today's short date string
 * does it set IsTrue to "true" and save; nothing is written to the response.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.SessionState;
namespace ElreVio.AjaxService
{
    /// <summary>
    /// SetPrintAgain 再次打印
    /// </summary>
    public class SetPrintAgain : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            string name = context.Server.UrlDecode(context.Request["name"]);
            CoreBusinessEntities db = new CoreBusinessEntities();
            var help = db.TakeHelp.Where(c => c.DriverName == name).FirstOrDefault();
            string nowTime = DateTime.Now.ToShortDateString();
            if (help != null)
            {
                // NowTime must be stored in the same short date format that ToShortDateString
                // produces, so a row stamped on an earlier day is left unchanged.
                if (help.IsTrue == "false" && help.NowTime == nowTime)
                {
                    help.IsTrue = "true";
                    db.SaveChanges();
                }
            }
            db.Dispose();
        }
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
