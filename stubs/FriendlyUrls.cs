// Stand-in for the Microsoft.AspNet.FriendlyUrls package, which NuGet doesn't serve here.
// Written from its callers: src/RouteConfig.cs and src/ViewSwitcher.ascx.cs.
using System.Web;
using System.Web.Compilation;
using System.Web.Hosting;
using System.Web.Routing;
using System.Web.UI;
using Microsoft.AspNet.FriendlyUrls.Resolvers;

namespace Microsoft.AspNet.FriendlyUrls
{
    public enum RedirectMode { Off }

    public class FriendlyUrlSettings
    {
        public RedirectMode AutoRedirectMode { get; set; }
    }

    public static class FriendlyUrlRoutes
    {
        // The .aspx addresses are never redirected: only RedirectMode.Off exists here.
        public static void EnableFriendlyUrls(this RouteCollection routes, FriendlyUrlSettings settings)
        {
            routes.Add("AspNet.FriendlyUrls.SwitchView", new Route("__SwitchView/{view}/{__FriendlyUrls_SwitchViews}", new SwitchViewHandler()));
            routes.Add(new ExtensionlessRoute());
        }
    }

    /// <summary>Serves /Name by ~/Name.aspx where that file exists; in the mobile view with the master's .Mobile twin.</summary>
    class ExtensionlessRoute : RouteBase, IRouteHandler
    {
        public override RouteData GetRouteData(HttpContextBase httpContext)
        {
            string path = httpContext.Request.AppRelativeCurrentExecutionFilePath;
            if (VirtualPathUtility.GetExtension(path) != string.Empty || !HostingEnvironment.VirtualPathProvider.FileExists(path + ".aspx"))
                return null;
            RouteData data = new RouteData(this, this);
            data.DataTokens["page"] = path + ".aspx";
            return data;
        }

        public override VirtualPathData GetVirtualPath(RequestContext requestContext, RouteValueDictionary values)
        {
            return null;
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            // Only the master page is swapped for its .Mobile twin in this stub, while the package
            // also serves a Name.Mobile.aspx page in the mobile view; this code never looks for
            // one.
            Page page = (Page)BuildManager.CreateInstanceFromVirtualPath((string)requestContext.RouteData.DataTokens["page"], typeof(Page));
            if (WebFormsFriendlyUrlResolver.IsMobileView(requestContext.HttpContext))
                page.PreInit += delegate
                {
                    string mobile = page.MasterPageFile == null ? null : page.MasterPageFile.Replace(".Master", ".Mobile.Master");
                    if (mobile != null && HostingEnvironment.VirtualPathProvider.FileExists(mobile))
                        page.MasterPageFile = mobile;
                };
            return page;
        }
    }

    /// <summary>Keeps the view that {view} names for the browser and goes back to ReturnUrl.</summary>
    class SwitchViewHandler : IRouteHandler, IHttpHandler
    {
        public bool IsReusable { get { return true; } }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }

        public void ProcessRequest(HttpContext context)
        {
            HttpCookie cookie = new HttpCookie(WebFormsFriendlyUrlResolver.ViewCookie, (string)context.Request.RequestContext.RouteData.Values["view"]);
            cookie.Path = "/";
            context.Response.Cookies.Add(cookie);
            context.Response.Redirect(context.Request.QueryString["ReturnUrl"] ?? "~/");
        }
    }
}

namespace Microsoft.AspNet.FriendlyUrls.Resolvers
{
    public static class WebFormsFriendlyUrlResolver
    {
        internal const string ViewCookie = "FriendlyUrls.View";

        /// <summary>The view kept by the switcher, else what the browser is.</summary>
        public static bool IsMobileView(HttpContextBase httpContext)
        {
            HttpCookie cookie = httpContext.Request.Cookies[ViewCookie];
            if (cookie != null)
                return cookie.Value == "Mobile";
            return httpContext.Request.Browser.IsMobileDevice;
        }
    }
}
