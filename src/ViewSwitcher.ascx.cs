/*
 * User control that links between the desktop and mobile views of friendly URLs. On load it
 * records the current and the opposite view, then builds SwitchUrl from the switch-view route,
 * hiding itself when that route is not registered.
 */
using System;
using System.Web;
using System.Web.Optimization;
using System.Web.Routing;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Microsoft.AspNet.FriendlyUrls.Resolvers;

namespace TesteIntegracao
{
    public partial class ViewSwitcher : System.Web.UI.UserControl
    {
        protected string CurrentView { get; private set; }
        protected string AlternateView { get; private set; }
        protected string SwitchUrl { get; private set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            bool isMobile = WebFormsFriendlyUrlResolver.IsMobileView(new HttpContextWrapper(Context));

            CurrentView = isMobile ? "Mobile" : "Desktop";
            AlternateView = isMobile ? "Desktop" : "Mobile";

            string routeName = "AspNet.FriendlyUrls.SwitchView";
            RouteBase route = RouteTable.Routes[routeName];

            // Without the route no link can be built, so the control hides and SwitchUrl stays
            // null.
            if (route == null)
            {
                Visible = false;
                return;
            }

            string switchUrl = GetRouteUrl(routeName, new { view = AlternateView, __FriendlyUrls_SwitchViews = true });

            // The raw current URL is encoded into one ReturnUrl value so that its own query string
            // survives intact.
            switchUrl = switchUrl + "?ReturnUrl=" + HttpUtility.UrlEncode(Request.RawUrl);

            SwitchUrl = switchUrl;
        }
    }
}
