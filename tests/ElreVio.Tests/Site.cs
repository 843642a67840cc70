/*
 * Drives the program's MVC controllers, HTTP handlers and Web Forms pages inside one test process,
 * with no web server. Invoke gives a controller a fake HttpContextBase built from the fake
 * request, session, response and server types at the end. It also sets a real System.Web
 * HttpContext as HttpContext.Current for code that reads it. Real contexts are set and cleared
 * through InContext. InContext puts back the configuration system captured when the class first
 * loaded, which ConfigurationManager holds in a private static field. The tests share that field,
 * HttpContext.Current and the AppDomain's data.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Reflection;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Routing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElreVio.Tests
{
    /// <summary>
    /// Runs the program's controllers as MVC joins them (action selection, filters, model binding)
    /// on a fresh database, keeping the action's result instead of rendering it.
    /// </summary>
    public static class Site
    {
        /// <summary>
        /// Static initializers run in textual order, so configSystem is found before testConfig
        /// reads it. testConfig is therefore the configuration in force before any HttpContext was
        /// created.
        /// </summary>
        static readonly FieldInfo configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
        static readonly object testConfig = configSystem.GetValue(null);

        /// <summary>
        /// Each call uses a new directory named by a GUID in "N" form (32 hex digits) and copies in
        /// schema.sql from the test output. It then points the AppDomain's DataDirectory there, the
        /// value ADO.NET puts in place of |DataDirectory| in connection strings.
        /// </summary>
        public static void FreshDatabase()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ElreVio.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"), Path.Combine(dir, "schema.sql"));
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
        }

        public static int Sql(string sql, params object[] args)
        {
            return Stubs.Store.Execute(sql, args);
        }

        /// <summary>
        /// Both helpers pass straight to Stubs.Store; Scalar disposes the command once
        /// ExecuteScalar has returned.
        /// </summary>
        public static object Scalar(string sql, params object[] args)
        {
            using (var command = Stubs.Store.Command(sql, args)) return command.ExecuteScalar();
        }

        /// <summary>Invokes an action; form values make it a POST.</summary>
        public static ActionResult Invoke(Controller controller, string action, FakeSession session,
            string id = null, NameValueCollection query = null, NameValueCollection form = null, string orderSn = null,
            Dictionary<string, byte[]> files = null)
        {
            // Any form, even an empty collection, makes the request a POST; a missing query or
            // form becomes an empty collection.
            var request = new FakeRequest(form == null ? "GET" : "POST", query ?? new NameValueCollection(), form ?? new NameValueCollection(), files);
            var routeData = new RouteData();
            // Replace removes every occurrence, so LoginController gives the route value "Login".
            routeData.Values["controller"] = controller.GetType().Name.Replace("Controller", "");
            routeData.Values["action"] = action;
            if (id != null) routeData.Values["id"] = id;
            if (orderSn != null) routeData.Values["orderSn"] = orderSn;
            var invoker = new KeepingInvoker();
            controller.ActionInvoker = invoker;
            controller.ControllerContext = new ControllerContext(new FakeContext(request, session), routeData, controller);
            // Providers are asked in this order, so a key present in both the form and the route
            // values (such as id) binds to the form's value.
            controller.ValueProvider = new ValueProviderCollection
            {
                new NameValueCollectionValueProvider(request.Form, CultureInfo.InvariantCulture),
                new DictionaryValueProvider<object>(routeData.Values, CultureInfo.InvariantCulture),
                new NameValueCollectionValueProvider(request.QueryString, CultureInfo.InvariantCulture)
            };
            // The real HttpContext always carries the same form values as a POST, even for a GET,
            // so code reading HttpContext.Current sees them. InvokeAction returns false when no
            // action of that name matches, which fails the assertion.
            InContext(new HttpContext(new FormWorkerRequest(request.Form)), () => Assert.True(invoker.InvokeAction(controller.ControllerContext, action), "no action " + action));
            return invoker.Result;
        }

        /// <summary>
        /// A System.Web request context, for the code that reads HttpContext.Current. Outside a web host,
        /// Mono answers a new HttpContext by switching the configuration to the web's, which finds no
        /// application here: the test's own (the program's Web.config) is kept.
        /// </summary>
        static HttpContext NewContext(string pathAndQuery, TextWriter writer)
        {
            // Uri splits the argument. "/img?id=3" gives AbsolutePath "/img" and Query "?id=3",
            // passed on as "img" and "id=3".
            var url = new Uri("http://127.0.0.1:8080" + pathAndQuery);
            var context = new HttpContext(new SimpleWorkerRequest("/", AppDomain.CurrentDomain.BaseDirectory, url.AbsolutePath.TrimStart('/'), url.Query.TrimStart('?'), writer));
            // Building the HttpContext is what switches the configuration, so the test's own is
            // put back straight after.
            configSystem.SetValue(null, testConfig);
            return context;
        }

        /// <summary>A POST of form values, for the code that reads them from the request itself.</summary>
        class FormWorkerRequest : SimpleWorkerRequest
        {
            readonly byte[] body;

            public FormWorkerRequest(NameValueCollection form)
                : base("/", AppDomain.CurrentDomain.BaseDirectory, "", "", TextWriter.Null)
            {
                // Each value is URL-encoded (keys are not), and a key with several values gives
                // one pair per value. For example {a: "x y", "z"} becomes "a=x+y&a=z".
                body = System.Text.Encoding.UTF8.GetBytes(string.Join("&", form.AllKeys.SelectMany(k => form.GetValues(k).Select(v => k + "=" + HttpUtility.UrlEncode(v)))));
            }

            public override string GetHttpVerbName() { return "POST"; }
            public override byte[] GetPreloadedEntityBody() { return body; }
            public override int GetPreloadedEntityBodyLength() { return body.Length; }
            /// <summary>
            /// The whole body is given up front, so reading the form never asks this request for
            /// more bytes.
            /// </summary>
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            public override string GetKnownRequestHeader(int index)
            {
                // The form content type makes System.Web parse the body as form fields; the length
                // matches the encoded bytes.
                if (index == HeaderContentType) return "application/x-www-form-urlencoded";
                if (index == HeaderContentLength) return body.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }
        }

        /// <summary>
        /// The configuration is reset before and after, since new contexts can replace it.
        /// HttpContext.Current is cleared in finally so a failing assertion leaves no context for
        /// the next test.
        /// </summary>
        static void InContext(HttpContext context, Action action)
        {
            configSystem.SetValue(null, testConfig);
            HttpContext.Current = context;
            try
            {
                action();
            }
            finally
            {
                HttpContext.Current = null;
                configSystem.SetValue(null, testConfig);
            }
        }

        /// <summary>Runs code of the program inside a web request.</summary>
        public static T InRequest<T>(Func<T> code)
        {
            // The result comes out through the closure because InContext takes an Action; an
            // exception from code propagates instead.
            T result = default(T);
            InContext(NewContext("/", TextWriter.Null), () => result = code());
            return result;
        }

        /// <summary>Requests a path of an HTTP handler of the program, as the web server hands it on.</summary>
        public static string Handle(IHttpHandler handler, string pathAndQuery)
        {
            var writer = new StringWriter();
            var context = NewContext(pathAndQuery, writer);
            InContext(context, () =>
            {
                handler.ProcessRequest(context);
                // Flush pushes the buffered output through the worker request into writer before
                // it is read.
                context.Response.Flush();
            });
            return writer.ToString();
        }

        /// <summary>
        /// Requests a Web Forms page of the program, its controls standing as its markup declares them;
        /// then, as a postback of the filled form does, raises the button's click.
        /// </summary>
        public static string Page(System.Web.UI.Page page, string pathAndQuery, string button = null, NameValueCollection form = null, FakeSession session = null)
        {
            // Stands in for the controls the markup would create. Each non-public instance field
            // typed as a Control gets a new instance of exactly that type, with its ID set to the
            // field name. The type needs a public parameterless constructor.
            foreach (var field in page.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => typeof(System.Web.UI.Control).IsAssignableFrom(f.FieldType)))
            {
                var control = (System.Web.UI.Control)Activator.CreateInstance(field.FieldType);
                control.ID = field.Name;
                field.SetValue(page, control);
            }
            // Sets the application's virtual path to "/", the same path the worker requests are
            // built with.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            var writer = new StringWriter();
            var context = NewContext(pathAndQuery, writer);
            var items = new System.Web.SessionState.SessionStateItemCollection();
            // Only LoginUser is carried over from the FakeSession; with no session it is null.
            items["LoginUser"] = session == null ? null : session["LoginUser"];
            // A new, writable, in-process session with id "session" and a 20-minute timeout,
            // attached so that Page.Session finds it.
            var state = new System.Web.SessionState.HttpSessionStateContainer("session", items, new HttpStaticObjectsCollection(), 20, true,
                HttpCookieMode.UseCookies, System.Web.SessionState.SessionStateMode.InProc, false);
            System.Web.SessionState.SessionStateUtility.AddHttpSessionStateToContext(context, state);
            InContext(context, () =>
            {
                // Mono's Page.ProcessRequest needs the hosted web configuration: the page's events are raised here
                typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { context });
                // Page_Load is raised before the form values are written, so it sees the controls
                // as created.
                Raise(page, "Page_Load");
                if (button != null)
                {
                    // Each form key must name a control field. An HtmlInputText gets Value; any
                    // other control is cast to TextBox, so a key naming another kind of control
                    // throws InvalidCastException.
                    foreach (string id in (form ?? new NameValueCollection()).AllKeys)
                    {
                        var control = Control<System.Web.UI.Control>(page, id);
                        if (control is System.Web.UI.HtmlControls.HtmlInputText) ((System.Web.UI.HtmlControls.HtmlInputText)control).Value = form[id];
                        else ((System.Web.UI.WebControls.TextBox)control).Text = form[id];
                    }
                    // The handler name is the button's field name plus "_Click": "Save" raises
                    // Save_Click.
                    Raise(page, button + "_Click");
                }
                context.Response.Flush();
            });
            return writer.ToString();
        }

        static void Raise(System.Web.UI.Page page, string handler)
        {
            // Only non-public instance handlers taking (object, EventArgs) are found. A public or
            // missing one leaves GetMethod null and the call throws.
            page.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { page, EventArgs.Empty });
        }

        public static T Control<T>(System.Web.UI.Page page, string id)
        {
            // Reads the field that Page filled, by the same name lookup; a missing id throws, a
            // wrong T fails the cast.
            return (T)page.GetType().GetField(id, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }

        public static FakeSession SignedIn()
        {
            var session = new FakeSession();
            // Signs in through the real login action as a POST with admin/admin and requires a
            // redirect. The returned session then holds whatever that action stored.
            var result = Invoke(new Controllers.LoginController(), "AdminLogin", session, form: new NameValueCollection { { "account", "admin" }, { "password", "admin" } });
            Assert.IsType<RedirectToRouteResult>(result);
            return session;
        }

        class KeepingInvoker : ControllerActionInvoker
        {
            public ActionResult Result;

            /// <summary>
            /// Replaces the execution of the result, so views are not rendered and the result stays
            /// available in Result.
            /// </summary>
            protected override void InvokeActionResult(ControllerContext controllerContext, ActionResult actionResult)
            {
                Result = actionResult;
            }
        }
    }

    public class FakeSession : HttpSessionStateBase
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public override object this[string name]
        {
            // A missing key reads as null; setting adds or replaces.
            get { object value; return values.TryGetValue(name, out value) ? value : null; }
            set { values[name] = value; }
        }
    }

    public class FakeRequest : HttpRequestBase
    {
        readonly string method;
        readonly NameValueCollection query;
        readonly NameValueCollection form;

        readonly FakeFiles files;

        public FakeRequest(string method, NameValueCollection query, NameValueCollection form, Dictionary<string, byte[]> files = null)
        {
            this.method = method;
            this.query = query;
            this.form = form;
            // No files gives an empty collection rather than null.
            this.files = new FakeFiles(files ?? new Dictionary<string, byte[]>());
        }

        public override string HttpMethod { get { return method; } }
        public override NameValueCollection QueryString { get { return query; } }
        public override NameValueCollection Form { get { return form; } }
        /// <summary>
        /// Headers and cookies are new empty collections on every read, so nothing added to them is
        /// kept.
        /// </summary>
        public override NameValueCollection Headers { get { return new NameValueCollection(); } }
        public override HttpCookieCollection Cookies { get { return new HttpCookieCollection(); } }
        public override HttpFileCollectionBase Files { get { return files; } }
        /// <summary>
        /// The query is asked first: a key in both the query and the form returns the query's
        /// value.
        /// </summary>
        public override string this[string key] { get { return query[key] ?? form[key]; } }
        public override string AppRelativeCurrentExecutionFilePath { get { return "~/"; } }
        public override string PathInfo { get { return ""; } }
        public override string ApplicationPath { get { return "/"; } }
        public override Uri Url { get { return new Uri("http://127.0.0.1:8080/"); } }
        /// <summary>
        /// Request validation is turned off for these requests.
        /// </summary>
        public override void ValidateInput() { }
    }

    /// <summary>Uploaded files, by file name.</summary>
    public class FakeFiles : HttpFileCollectionBase
    {
        readonly List<FakeFile> files;

        public FakeFiles(Dictionary<string, byte[]> files)
        {
            // Dictionary keys become file names; only Count and the integer indexer are served.
            this.files = files.Select(f => new FakeFile(f.Key, f.Value)).ToList();
        }

        public override int Count { get { return files.Count; } }
        public override HttpPostedFileBase this[int index] { get { return files[index]; } }
    }

    public class FakeFile : HttpPostedFileBase
    {
        readonly string name;
        readonly byte[] data;

        public FakeFile(string name, byte[] data)
        {
            this.name = name;
            this.data = data;
        }

        public override string FileName { get { return name; } }
        public override int ContentLength { get { return data.Length; } }
        /// <summary>
        /// Each read gives a new stream over the same bytes, starting at position 0.
        /// </summary>
        public override Stream InputStream { get { return new MemoryStream(data); } }
    }

    /// <summary>Keeps what an action writes to the response.</summary>
    public class FakeResponse : HttpResponseBase
    {
        readonly NameValueCollection headers = new NameValueCollection();

        public string WrittenFile { get; private set; }
        public NameValueCollection Appended { get { return headers; } }
        public override bool Buffer { get; set; }
        public override string ContentType { get; set; }
        public override System.Text.Encoding ContentEncoding { get; set; }
        public override void Clear() { }
        public override void End() { }
        /// <summary>
        /// A header appended twice under one name keeps only the last value.
        /// </summary>
        public override void AppendHeader(string name, string value) { headers[name] = value; }
        /// <summary>
        /// Only the path is kept; the file is not read.
        /// </summary>
        public override void WriteFile(string filename) { WrittenFile = filename; }
    }

    public class FakeServer : HttpServerUtilityBase
    {
        public override string HtmlDecode(string s) { return HttpUtility.HtmlDecode(s); }
        public override string UrlEncode(string s) { return HttpUtility.UrlEncode(s); }
        public override string UrlDecode(string s) { return HttpUtility.UrlDecode(s); }
        /// <summary>
        /// TrimStart removes any leading mix of '~' and '/', so "~/App_Data/x" maps to App_Data/x
        /// under the test's base directory.
        /// </summary>
        public override string MapPath(string path) { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.TrimStart('~', '/')); }
    }

    public class FakeContext : HttpContextBase
    {
        readonly HttpRequestBase request;
        readonly HttpSessionStateBase session;
        readonly System.Collections.IDictionary items = new System.Collections.Hashtable();
        /// <summary>
        /// One response per context, so what an action writes can be read back afterwards through
        /// Response.
        /// </summary>
        readonly FakeResponse response = new FakeResponse();

        public FakeContext(HttpRequestBase request, HttpSessionStateBase session)
        {
            this.request = request;
            this.session = session;
        }

        public override HttpRequestBase Request { get { return request; } }
        public override HttpSessionStateBase Session { get { return session; } }
        public override HttpServerUtilityBase Server { get { return new FakeServer(); } }
        public override HttpResponseBase Response { get { return response; } }
        public override System.Collections.IDictionary Items { get { return items; } }
        /// <summary>
        /// With custom errors off, MVC's error handling does not swap an exception for an error
        /// view.
        /// </summary>
        public override bool IsCustomErrorEnabled { get { return false; } }
    }
}
