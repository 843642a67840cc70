// Stand-in base of the WCF Data Services clients of the shop's remote services (BackOrderService,
// PSAService, wwwService, ...), which cannot be had here: each service does its work in process on
// the program's SQLite file (Store), its entity sets being tables there. The service root and the
// request URIs the code passes are not fetched; Execute<T> answers the service operation named by
// the URI's last segment, with the URI's query values as arguments.
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Data.Services.Client;
using System.Linq;
using System.Web;

namespace Stubs
{
    public abstract class ServiceContext
    {
        readonly ObjectContext context = new ObjectContext((string)null, null);

        protected ServiceContext(Uri serviceRoot)
        {
            BaseUri = serviceRoot;
        }

        public Uri BaseUri { get; private set; }

        public IQueryable<T> CreateQuery<T>(string entitySetName) where T : class
        {
            return context.CreateObjectSet<T>(entitySetName);
        }

        protected void AddObject(string entitySetName, object entity)
        {
            context.AddObject(entitySetName, entity);
        }

        public void UpdateObject(object entity)
        {
        }

        public void DeleteObject(object entity)
        {
            context.DeleteObject(entity);
        }

        public void SaveChanges()
        {
            context.SaveChanges();
        }

        public void SaveChanges(SaveChangesOptions options)
        {
            context.SaveChanges();
        }

        public IEnumerable<T> Execute<T>(Uri requestUri)
        {
            var args = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in requestUri.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    args[pair.Substring(0, eq)] = HttpUtility.UrlDecode(pair.Substring(eq + 1)).Trim('\'');
            }
            object result = Operation(requestUri.Segments.Last().Trim('/'), args);
            return result is IEnumerable<T> && typeof(T) != typeof(string) ? (IEnumerable<T>)result : new[] { (T)result };
        }

        /// <summary>The service operation's answer.</summary>
        protected virtual object Operation(string name, IDictionary<string, string> args)
        {
            throw new NotSupportedException("service operation " + name);
        }
    }
}
