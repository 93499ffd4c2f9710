/*
 * Implements Interface_scholarship over its own studentbookEntities2 context. Reads return tracked
 * rows, and each add, edit or delete calls SaveChanges within the same method, so nothing waits
 * for a later save.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace project_ead.Models
{
    public class Class_scholarship:Interface_scholarship
    {
        studentbookEntities2 sbe = new studentbookEntities2();
        public List<scholarship> getScholarship()
        {
            List<scholarship> li = sbe.scholarships.ToList();
            return li;
        }
        public void SaveScholarship(scholarship s)
        {
            sbe.scholarships.Add(s);
            sbe.SaveChanges();
        }
        public scholarship UpdateScholarship(int id)
        {
            scholarship row = sbe.scholarships.First(x => x.Id == id);
            return row;

        }
        public void ConfUpdateScholarship(scholarship row)
        {
            // The edited row from the form is not attached to this context, so its marks, fees and
            // scholerShip are copied onto the stored row instead.
            scholarship s= sbe.scholarships.First(x => x.Id == row.Id);
            s.marks = row.marks;
            s.fees = row.fees;
            s.scholerShip = row.scholerShip;
            sbe.SaveChanges();
        }
        public void DeleteScholarship(int id)
        {
            scholarship s = sbe.scholarships.First(x => x.Id == id);
            sbe.scholarships.Remove(s);
            sbe.SaveChanges();
        }
    }
}
