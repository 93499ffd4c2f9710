using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace project_ead.Tests
{
    public class SiteTests : IClassFixture<Site>
    {
        private readonly Site site;
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Site.Url) };
        private readonly string word = "w" + Guid.NewGuid().ToString("N").Substring(0, 10);

        public SiteTests(Site site)
        {
            this.site = site;
        }

        private string Get(string path)
        {
            return client.GetStringAsync(path).Result;
        }

        // The path that a request lands on once redirects are followed.
        private static string Landing(Task<HttpResponseMessage> request)
        {
            return request.Result.RequestMessage.RequestUri.AbsolutePath;
        }

        private string Post(string path, params string[] form)
        {
            var fields = Enumerable.Range(0, form.Length / 2).Select(i => new KeyValuePair<string, string>(form[2 * i], form[2 * i + 1]));
            return Landing(client.PostAsync(path, new FormUrlEncodedContent(fields)));
        }

        private string Search(string cat, string text)
        {
            return Get("Home/search_json?cat=" + cat + "&txt=" + text);
        }

        private void SignUp(string email)
        {
            Assert.Equal("/accounts/signUp", Post("accounts/save_signUp", "name", "Ann", "email", email, "username", word, "password", "pw"));
        }

        [Fact]
        public void ContactPageOpens()
        {
            Assert.Contains("student office", Get("Home/contact_us"));
        }

        [Fact]
        public void SignUpTakesTheUsername()
        {
            Assert.Equal("false", Get("accounts/check_accounts?u_name=" + word));
            SignUp("a@b.c");
            Assert.Equal("true", Get("accounts/check_accounts?u_name=" + word));
        }

        [Fact]
        public void SearchFindsEachCategoryByAWordOfItsText()
        {
            Post("news/save_news", "type", "Event", "detail", "Fair " + word, "date", "2026-12-01");
            Post("course/save_course", "name", "Chemistry " + word, "duration", "1 year", "eligibility_", "FSc");
            Post("scholarship/save_scholarship", "scholerShip", "Merit " + word, "marks", "80", "fees", "half");
            foreach (var cat in new[] { "News", "Course", "Scholarship" })
            {
                Assert.Contains(word, Search(cat, word));
                Assert.Equal("[]", Search(cat, "x" + word));
            }
        }

        [Fact]
        public void CourseIsRenamedAndDeleted()
        {
            Post("course/save_course", "name", "Old " + word, "duration", "1 year", "eligibility_", "FSc");
            string id = Regex.Match(Search("Course", word), "\"Id\":(\\d+)").Groups[1].Value;
            Assert.Equal("/course/course", Post("course/conf_update_course", "Id", id, "name", "New " + word, "duration", "1 year", "eligibility_", "FSc"));
            Assert.Contains("New " + word, Search("Course", word));
            Assert.Equal("/course/course", Landing(client.GetAsync("course/delete_course/" + id)));
            Assert.Equal("[]", Search("Course", word));
        }
    }
}
