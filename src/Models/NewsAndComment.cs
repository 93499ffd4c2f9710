/*
 * View model for the news details page: the news fields copied one by one, plus the news item's
 * comments in Lc, which stays null until assigned.
 */
using System;
using System.Collections.Generic;
namespace project_ead.Models
{

    public class NewsAndComment
    {
        public int Id { get; set; }
        public string type { get; set; }
        public string detail { get; set; }
        public Nullable<System.DateTime> date { get; set; }
        private List<Comment> list;

        public List<Comment> Lc
        {
            get
            {
                return list;
            }
            set
            {
                list = value;
            }
        }
    }
}
