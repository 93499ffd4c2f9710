/*
 * Admin pages for courses: every action sits behind the class-level AdminLogin filter and passes
 * its work to the injected Interface_course. Edits take two steps: update_course shows a loaded
 * row and conf_update_course writes the posted one back.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using project_ead.Models;

namespace project_ead.Controllers
{
    [AdminLogin]
    public class courseController : Controller
    {
        private Interface_course obj;
        public courseController(Interface_course objj) 
        {
            obj = objj;
        }
        studentbookEntities2 sbe = new studentbookEntities2();
        public ActionResult course()
        {
            List<course> li = obj.getCourse();
            return View(li);
        }
        public ActionResult update_course(int id)
        {
            course row =obj.UpdateCourse(id);
            return View(row);

        }
        public ActionResult conf_update_course(course row)
        {
            obj.ConfUpdateCourse(row);
            return Redirect("course");
        }
        public ActionResult delete_course(int id)
        {
            obj.DeleteCourse(id);

            // Lands on the same /course/course page that the relative Redirect in
            // conf_update_course reaches.
            return RedirectToAction("course");
        }
        public ActionResult add_course()
        {
            return View();
        }
        public ActionResult save_course(course c)
        {
            obj.SaveCourse(c);
            return Redirect("add_course");
        }
    }
}
