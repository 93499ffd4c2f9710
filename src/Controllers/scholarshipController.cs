/*
 * Admin pages for scholarships, with every action guarded by the class-level AdminLogin filter and
 * backed by the injected Interface_scholarship. The list, edit form, edit save, delete and add
 * steps each make one repository call and then render a view or redirect.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using project_ead.Models;

namespace project_ead.Controllers
{
    [AdminLogin]
    public class scholarshipController : Controller
    {
        private Interface_scholarship obj;
        public scholarshipController(Interface_scholarship objj) 
        {
            obj = objj;
        }
        studentbookEntities2 sbe = new studentbookEntities2();
        public ActionResult scholarship()
        {
            List<scholarship> li = obj.getScholarship();
            return View(li);
        }
        public ActionResult update_scholarship(int id)
        {
            scholarship row = obj.UpdateScholarship(id);
            return View(row);

        }
        /// <summary>
        /// The posted row must carry the Id of an existing scholarship, because the repository
        /// looks the stored row up by that Id before copying fields.
        /// </summary>
        public ActionResult conf_update_scholarship(scholarship row)
        {
           obj.ConfUpdateScholarship(row);
            return Redirect("scholarship");
        }
        public ActionResult delete_scholarship(int id)
        {
            obj.DeleteScholarship(id);
            return RedirectToAction("scholarship");
        }
        public ActionResult add_scholarship()
        {
            return View();
        }
        public ActionResult save_scholarship(scholarship s)
        {
           obj.SaveScholarship(s);
            return Redirect("add_scholarship");
        }
    }
}
