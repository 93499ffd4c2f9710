/*
 * Returns the Index view for Default1 and holds no state.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace project_ead.Views.Home
{
    public class Default1Controller : Controller
    {
        // GET: /Default1/

        public ActionResult Index()
        {
            return View();
        }

    }
}
