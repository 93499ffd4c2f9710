/*
 * Serves the site's public pages and the signed-in actions that work on them. The news list comes
 * through the injected Interface_news. The gallery, image upload, news saving, user login,
 * comments and search query the controller's own studentbookEntities2 context, which Dispose
 * releases with the controller. checklogin sets Session["login"] for a user, logout clears it
 * together with the admin key "login_admin", and save_img accepts either key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using project_ead.Models;
using System.Web.UI;


namespace project_ead.Controllers
{

    public class HomeController : Controller
    {
        /// <summary>
        /// Supplied by Ninject through the constructor; NinjectWebCommon binds it to Class_news.
        /// </summary>
        private Interface_news  obj;
        public HomeController(Interface_news   objj) 
        {
            obj = objj;
        }
        /// <summary>
        /// Created with each controller instance and released in Dispose(bool) below, only when
        /// disposing is true.
        /// </summary>
        studentbookEntities2 sbe = new studentbookEntities2();
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                sbe.Dispose();
            }
            base.Dispose(disposing);
        }
        public ActionResult scarch_page()
        {

            return View();
        }
        public ActionResult Index()
        {
            List<news> li = obj.getNews();
            return View(li);
        }
        public ActionResult contact_us()
        {
            return View();
        }
        public ActionResult gellery()
        {
            
            List<ImageGallery> li = sbe.ImageGalleries.ToList();
            return View(li);
        }

        public ActionResult add_gellery()
        {
            return View();
        }
        public ActionResult post_news()
        {
            return View();
        }
        [HttpPost]
        public ActionResult save_img()
        {
            
            if (Session["login"] == null && Session["login_admin"] == null)
            {
                return Redirect("/Home/Index");
            }
            HttpPostedFileBase postedFile = Request.Files["uf"];
            // The GUID in "N" format is 32 hex digits without hyphens, so two uploads of cat.jpg
            // get distinct names such as <32 hex>_cat.jpg; Path.GetFileName drops any directory
            // part the client sent.
            string filename = Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(postedFile.FileName);
            // Lowercasing lets .JPG or .Png pass the check below; any other extension, or none,
            // gets a 400 before anything is written.
            string ext = Path.GetExtension(filename).ToLower();
            if (ext != ".png" && ext != ".jpg" && ext != ".jpeg" && ext != ".gif")
            {
                return new HttpStatusCodeResult(400, "Only images can be uploaded");
            }
            postedFile.SaveAs(Server.MapPath("~//img2//" + filename));
            ImageGallery imag = new ImageGallery();
            // The stored path is site-relative and names the same img2 folder the file was just
            // saved to.
            imag.Image = "/img2/" + filename;
            sbe.ImageGalleries.Add(imag);
            sbe.SaveChanges();
             return RedirectToAction("add_gellery");
        }
        public ActionResult course()
        {
            return View();
        }
        public ActionResult scholarShip()
        {
            return View();
        }
        public ActionResult add_course()
        {
            return View();
        }

        public ActionResult add_news()
        {
            return View();
        }
        public ActionResult save_news(news n)
        {
            // Only the user key set by checklogin is checked here; a session holding just
            // login_admin is sent to Index.
            if (Session["login"] == null)
            {
                return Redirect("/Home/Index");
            }
            sbe.news.Add(n);
            sbe.SaveChanges();
            // A relative redirect: from /Home/save_news the browser resolves it to /Home/add_news.
            return Redirect("add_news");
        }
        [HttpPost]
        public ActionResult checklogin()
        {
            string username = Request["t1"];
            string password = Request["t2"];

            // Every account is loaded and compared in memory with case-sensitive string equality;
            // the first match sets Session["login"] and leaves the loop.
            List<Account> li = sbe.Accounts.ToList();
            foreach (Account a in li)
            {
                if (a.username == username && a.password == password)
                {
                    Session["login"] =username ;

                    return Redirect("/Home/post_news");

                }
            }
            return Redirect("Index");
        }
        public ActionResult logout()
        {
            Session["login"] = null;
            Session["login_admin"] = null;
            return Redirect("/Home/Index");
        }
        public ActionResult details(int id)
        {
           // First throws InvalidOperationException when no news row has this id.
           news n = sbe.news.First(x => x.Id == id);
            // The view model gets the news fields plus the comments whose nId equals id, which is
            // an empty list when there are none.
            NewsAndComment n2 = new NewsAndComment();
            n2.Id = n.Id;
            n2.date = n.date;
            n2.detail = n.detail;
            n2.type = n.type;
            
            List<Comment> li = sbe.Comments.Where(y => y.nId == id).ToList();
            n2.Lc = li;
            return View(n2);
        }
        [HttpPost]
        public ActionResult save_comment()
        {
            Comment c = new Comment();
            c.comment1 = Request["cmt"];
            string x = Request["idP"];
            // int.Parse throws if idP is missing or not an integer, so in that case no comment is
            // added.
            c.nId = int.Parse(x);
            sbe.Comments.Add(c);
            sbe.SaveChanges();
            return RedirectToAction("details/" + x);
        }
        /// <summary>
        /// cat picks the table: "News" searches detail, "Course" searches name, and any other
        /// value, null included, searches scholarships by scholerShip. Each match is copied into a
        /// new object so the JSON holds only the listed fields; a news copy also carries the empty
        /// Comments set from its constructor.
        /// </summary>
        public JsonResult search_json(string cat, string txt)
        {
            if (cat == "News")
            {
                List<news> li2 = new List<news>();
                List<news> li = sbe.news.Where(x => x.detail.Contains(txt)).ToList();
                foreach (news n1 in li)
                {
                    news n = new news();
                    n.Id = n1.Id;
                    n.date = n1.date;
                    n.detail = n1.detail;
                    n.type = n1.type;
                    
                    li2.Add(n);
                }
                // AllowGet is needed because MVC's JsonResult refuses GET requests by default.
                return Json(li2, JsonRequestBehavior.AllowGet);

            }
            else if (cat == "Course")
            {
                List<course> c = new List<course>();
                List<course> cc = sbe.courses.Where(x => x.name.Contains(txt)).ToList();
                foreach (course c1 in cc)
                {
                    course n = new course();
                    n.Id = c1.Id;
                    n.name = c1.name;
                    n.duration = c1.duration;
                    n.eligibility_ = c1.eligibility_;
                    c.Add(n);
                }
                return Json(c, JsonRequestBehavior.AllowGet);


            }
            else
            {
                List<scholarship> s = new List<scholarship>();
                List<scholarship> ss = sbe.scholarships.Where(x => x.scholerShip.Contains(txt)).ToList();
                foreach (scholarship s1 in ss)
                {
                    scholarship n = new scholarship();
                    n.Id = s1.Id;
                    n.scholerShip = s1.scholerShip;
                    n.marks = s1.marks;
                    n.fees = s1.fees;
                    s.Add(n);
                }
                return Json(s, JsonRequestBehavior.AllowGet);
            }
        }
    }
}
