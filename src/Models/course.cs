/*
 * Course entity row of the courses set; search_json matches on name, and ConfUpdateCourse copies
 * the three text fields.
 */
namespace project_ead.Models
{

    public class course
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

        
        public string duration
        {
            get;
            set;
        }

        
        public string eligibility_
        {
            get;
            set;
        }
    }
}
