/*
 * News operations bound to Class_news and used by both HomeController and newsController.
 */
using System.Collections.Generic;
using System.Web;

namespace project_ead.Models
{
    public interface Interface_news
    {
        List<news> getNews();
        void SaveNews(news n);
        news UpdateNews(int id);
        void ConfUpdateNews(news row);
        void DeleteShowNews(int id);
    }
}
