/*
 * Declares list getters for news, courses and scholarships in one contract.
 */
using System.Collections.Generic;
using System.Web;

namespace project_ead.Models
{
    public interface Interface_show
    {
        List<news> getNews();
        List<course> getCourse();
        List<scholarship> getScholarship();
    }
}
