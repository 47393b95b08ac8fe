/*
 * Razor view extensions that turn the current route and the signed-in user into navigation CSS
 * classes, and that read the user's name and role from AuthHelper for display.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using ReportTMS.Helpers;

namespace Angle
{
    public static class HtmlHelpers
    {
        /// <summary>
        /// Returns "active" when AuthHelper allows the user the report named by action and the
        /// target matches the current route, "" when allowed but elsewhere, and "hidden" when not
        /// allowed or no user is given. Omitted controller or action fall back to the current route
        /// values, and only the action is passed to the authorization check.
        /// </summary>
        public static string isActive(this IHtmlHelper html,
                                        string controller = null,
                                        string action = null,
                                        System.Security.Claims.ClaimsPrincipal user = null)
        {
            string cssClass = "active";
            string cssInactive = string.Empty;
            string cssHidden = "hidden";
            string activeAction = (string)html.ViewContext.RouteData.Values["action"];
            string activeController = (string)html.ViewContext.RouteData.Values["controller"];

            if (string.IsNullOrEmpty(controller))
                controller = activeController;

            if (string.IsNullOrEmpty(action))
                action = activeAction;

            if (user != null)
            {
                var result = AuthHelper.AuthorizeReport(action, user) ? ((controller == activeController && action == activeAction) ? cssClass : cssInactive) : cssHidden;
                return result;
            }
            else
                return cssHidden;
        }

        public static string GetUserFullName(this IHtmlHelper html,
                                        System.Security.Claims.ClaimsPrincipal user)
        {
            return AuthHelper.GetCurrentUserFullName(user);
        }

        public static string GetUserRole(this IHtmlHelper html,
                                        System.Security.Claims.ClaimsPrincipal user)
        {
            return AuthHelper.GetCurrentUserRole(user);
        }
    }
}
