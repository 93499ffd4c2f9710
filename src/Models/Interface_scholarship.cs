/*
 * Scholarship operations bound to Class_scholarship by Ninject; the Update and ConfUpdate pair
 * separates loading an edit form from saving it.
 */
using System.Collections.Generic;
using System.Web;

namespace project_ead.Models
{
    public interface Interface_scholarship
    {
        List<scholarship> getScholarship();
        void SaveScholarship(scholarship s);
        scholarship UpdateScholarship(int id);
        void ConfUpdateScholarship(scholarship row);
        void DeleteScholarship(int id);
    }
}
