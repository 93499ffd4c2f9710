/*
 * Course operations bound to Class_course; UpdateCourse reads a row for editing and
 * ConfUpdateCourse saves it.
 */
using System.Collections.Generic;
using System.Web;

namespace project_ead.Models
{
    public interface Interface_course
    {
        List<course> getCourse();
        void SaveCourse(course c);
        course UpdateCourse(int id);
        void ConfUpdateCourse(course row);
        void DeleteCourse(int id);
    }
}
