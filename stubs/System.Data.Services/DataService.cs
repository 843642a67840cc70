// Stand-in for the server side of WCF Data Services, which Mono has only as a skeleton
// (DataService<T>.ProcessRequest throws NotImplementedException): a DataService<T> is an HTTP
// handler that answers its [WebGet] service operations, GET <service>.svc/<Operation>?name=value,
// in the XML that the WCF Data Services client reads for a primitive result.
using System.Globalization;
using System.Linq;
using System.ServiceModel.Web;
using System.Web;
using System.Xml.Linq;

namespace System.Data.Services
{
    public class DataService<T> : IHttpHandler
    {
        static readonly XNamespace DataServices = "http://schemas.microsoft.com/ado/2007/08/dataservices";

        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            string path = context.Request.Path;
            string name = path.Substring(path.IndexOf(".svc", StringComparison.OrdinalIgnoreCase) + 4).Trim('/');
            var operation = GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.IsDefined(typeof(WebGetAttribute), true));
            if (operation == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            var args = operation.GetParameters().Select(p =>
            {
                string value = (context.Request.QueryString[p.Name] ?? "").Trim('\'');
                return Convert.ChangeType(value, p.ParameterType, CultureInfo.InvariantCulture);
            }).ToArray();
            object result = operation.Invoke(this, args);
            context.Response.ContentType = "application/xml";
            context.Response.Charset = "utf-8";
            context.Response.AddHeader("DataServiceVersion", "1.0;");
            context.Response.Write(new XDeclaration("1.0", "utf-8", "yes") + "\n"
                + new XElement(DataServices + name, Convert.ToString(result, CultureInfo.InvariantCulture)).ToString(SaveOptions.DisableFormatting));
        }
    }
}
