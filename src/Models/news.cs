/*
 * News entity row. The constructor gives Comments an empty set, so a new instance never has it
 * null, and the virtual members allow Entity Framework proxies.
 */
namespace project_ead.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class news
    {
        public news()
        {

            this.Comments = new HashSet<Comment>();
        }

        public int Id { get; set; }
        public string type { get; set; }
        public string detail { get; set; }
        public Nullable<System.DateTime> date { get; set; }

        public virtual ICollection<Comment> Comments { get; set; }
    }
}
