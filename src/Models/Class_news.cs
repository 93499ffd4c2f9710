/*
 * Implements Interface_news over its own studentbookEntities2 context. HomeController.Index and
 * newsController both read through getNews, and every change is saved as soon as it is made.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace project_ead.Models
{
    public class Class_news:Interface_news
    {
        studentbookEntities2 sbe = new studentbookEntities2();
        public List<news> getNews()
        {
            List<news> li = sbe.news.ToList();
            return li;
        }
        public void SaveNews(news n)
        {
            sbe.news.Add(n);
            sbe.SaveChanges();
        }
        public news UpdateNews(int id)
        {
            news row = sbe.news.First(x => x.Id == id);
            return row;

        }
        public void ConfUpdateNews(news row)
        {
            // Copies type, detail and date onto the stored row found by the posted Id; First
            // throws when no such row exists.
            news n = sbe.news.First(x => x.Id == row.Id);
            n.type = row.type;
            n.detail = row.detail;
            n.date = row.date;
            sbe.SaveChanges();
        }
        public void DeleteShowNews(int id)
        {
            news n = sbe.news.First(x => x.Id == id);
            sbe.news.Remove(n);
            sbe.SaveChanges();

        }
    }
}
