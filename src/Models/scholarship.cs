/*
 * Scholarship entity row; marks and fees are stored as strings, and search_json matches text in
 * scholerShip.
 */
namespace project_ead.Models
{

    public class scholarship
    {
        public int Id
        {
            get;
            set;
        }

        
        public string marks
        {
            get;
            set;
        }

        
        public string scholerShip
        {
            get;
            set;
        }

        
        public string fees
        {
            get;
            set;
        }
    }
}
