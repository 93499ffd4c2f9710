using System.Web;
using System.Web.Mvc;

namespace project_ead
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            // Renders the shared error view for unhandled exceptions when custom errors are
            // enabled.
            filters.Add(new HandleErrorAttribute());
        }
    }

    // Sends a request without an admin login to /Home/Index, as a failed admin login does.
    public class AdminLoginAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            if (filterContext.HttpContext.Session["login_admin"] == null)
            {
                // Setting Result stops the pipeline, so the action never runs.
                filterContext.Result = new RedirectResult("/Home/Index");
            }
        }
    }
}
