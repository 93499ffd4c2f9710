/*
 * Implements Interface_course over its own studentbookEntities2 context and saves each insert,
 * edit and removal immediately. UpdateCourse only reads the row for the edit form;
 * ConfUpdateCourse does the write.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace project_ead.Models
{
    public class Class_course:Interface_course
    {
        studentbookEntities2 sbe = new studentbookEntities2();
        public List<course> getCourse()
        {
            List<course> li = sbe.courses.ToList();
            return li;
        }
        public void SaveCourse(course c)
        {
            sbe.courses.Add(c);
            sbe.SaveChanges();
        }
        public course UpdateCourse(int id)
        {
            course row = sbe.courses.First(x => x.Id == id);
            return row;

        }
        public void ConfUpdateCourse(course row)
        {
            // Reloads the stored course by the posted Id and copies duration, eligibility_ and
            // name onto it; First throws if that Id has no row.
            course c = sbe.courses.First(x => x.Id == row.Id);
            c.duration = row.duration;
            c.eligibility_ = row.eligibility_;
            c.name = row.name;
            sbe.SaveChanges();
        }
        public void DeleteCourse(int id)
        {
            course c = sbe.courses.First(x => x.Id == id);
            sbe.courses.Remove(c );
            sbe.SaveChanges();
        }
    }
}
