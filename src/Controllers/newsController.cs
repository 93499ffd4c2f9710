/*
 * Admin pages for news behind the class-level AdminLogin filter, each delegating to the injected
 * Interface_news. update_news loads a row for editing and conf_update_news writes the posted copy
 * back. Each write ends with a redirect to the list or to the add form.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using project_ead.Models;

namespace project_ead.Controllers
{
    [AdminLogin]
    public class newsController : Controller
    {
        private Interface_news obj;
        public newsController(Interface_news objj) 
        {
            obj = objj;
        }
        studentbookEntities2 sbe = new studentbookEntities2();
        public ActionResult show_news()
        {
            List<news> li = obj.getNews();
            return View(li);
        }
        public ActionResult update_news(int id)
        {
            news  row = obj.UpdateNews(id);
            return View(row);

        }
        public ActionResult conf_update_news(news row)
        {
            obj.ConfUpdateNews(row);
            return Redirect("show_news");
        }
        public ActionResult delete_show_news(int id)
        {
            // DeleteShowNews throws when the id has no row, so in that case no redirect happens.
            obj.DeleteShowNews(id);
           
            return Redirect("show_news");
        }

        public ActionResult add_news()
        {
            return View();
        }
        public ActionResult save_news(news n)
        {
            obj.SaveNews(n);
            return Redirect("add_news");
        }
        
    }
}
