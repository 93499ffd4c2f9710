/*
 * Entity row of the AdminTables set, with the same five fields as Account;
 * accountsController.checklogin_admin matches username and password here to set
 * Session["login_admin"].
 */
namespace project_ead.Models
{
    public class AdminTable
    {
        public int Id
        {
            get;
            set;
        }

        
        public string name
        {
            get;
            set;
        }

        
        public string email
        {
            get;
            set;
        }

        
        public string username
        {
            get;
            set;
        }

        
        public string password
        {
            get;
            set;
        }
    }
}
