/*
 * Replies "true" or "false" as plain text for the URL-decoded "name" parameter: "false" only when
 * the first TakeHelp row with that DriverName has IsTrue "false" and NowTime equal to today.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ElreVio.AjaxService
{
    public class IsTrue:IHttpHandler
    {
        public void ProcessRequest(System.Web.HttpContext context)
        {
            string name = context.Server.UrlDecode(context.Request["name"]);

            CoreBusinessEntities db = new CoreBusinessEntities();
            string msg = "true";
            TakeHelp th = db.TakeHelp.FirstOrDefault(c => c.DriverName == name);
            // Compared as text, so NowTime must use this same current-culture short date form; a
            // row from yesterday leaves the reply "true".
            string time = DateTime.Now.ToShortDateString();
            if (th != null)
            {
                if (th.IsTrue == "false" & th.NowTime == time)
                {
                    msg = "false";
                }
            }

            db.Dispose();
            context.Response.Write(msg);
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
