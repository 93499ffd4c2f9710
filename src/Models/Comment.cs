/*
 * Entity row of the Comments set. nId links a comment to a news Id; save_comment sets it and
 * HomeController.details filters on it. news is the comment's navigation property.
 */
using System;

namespace project_ead.Models
{

    public class Comment
    {
        public int Id
        {
            get;
            set;
        }

        
        public Nullable<int> nId
        {
            get;
            set;
         }

        
        public string comment1
        {
            get;
            set;
        }

        
        public string u_name
        {
            get;
            set;
        }

        public virtual news news
        {
            get;
            set;
        }
    }
}
