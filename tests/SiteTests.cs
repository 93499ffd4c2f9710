/*
 * Drives the running site over HTTP as end-to-end tests. xUnit shares one Site across the class
 * but builds a new instance for each test, so each test gets its own cookie-keeping client and a
 * random word. That word tags every row the test creates, so searches and page scans match only
 * that test's data. The helpers post forms and report the path reached after redirects. They also
 * sign up, log in as a user, or insert an admin row straight into the copy's SQLite file and log
 * in as admin.
 */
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
        /// <summary>
        /// The cookie container keeps the login session across the requests of one test.
        /// </summary>
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Site.Url) };
        /// <summary>
        /// An example value is "w" followed by ten hex digits, such as w3f9a0c12be. It contains
        /// only letters and digits and is new for each test instance.
        /// </summary>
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
            // This works because HttpClientHandler follows redirects by default, and
            // RequestMessage then holds the last request sent. Result blocks, and it rethrows a
            // failure wrapped in an AggregateException.
            return request.Result.RequestMessage.RequestUri.AbsolutePath;
        }

        private string Post(string path, params string[] form)
        {
            // The form is a flat list of name and value pairs: ("t1", w, "t2", "pw") becomes t1=w
            // and t2=pw. With an odd count, integer division drops the last element.
            var fields = Enumerable.Range(0, form.Length / 2).Select(i => new KeyValuePair<string, string>(form[2 * i], form[2 * i + 1]));
            return Landing(client.PostAsync(path, new FormUrlEncodedContent(fields)));
        }

        private string Search(string cat, string text)
        {
            return Get("Home/search_json?cat=" + cat + "&txt=" + text);
        }

        // The Id of what search_json finds by this test's word.
        private string FoundId(string cat)
        {
            // Takes the first "Id": number in the JSON, or an empty string when nothing matches.
            return Regex.Match(Search(cat, word), "\"Id\":(\\d+)").Groups[1].Value;
        }

        private void SignUp(string email)
        {
            Assert.Equal("/accounts/signUp", Post("accounts/save_signUp", "name", "Ann", "email", email, "username", word, "password", "pw"));
        }

        private void UserLogIn()
        {
            SignUp("a@b.c");
            Assert.Equal("/Home/post_news", Post("Home/checklogin", "t1", word, "t2", "pw"));
        }

        private void AdminLogIn()
        {
            // Each call adds one more admin row with the same credentials, because the fixture's
            // database lives on through every test of the class.
            Site.Run("sqlite3", site.Root + "/App_Data/studentbook.db",
                "INSERT INTO AdminTable (name, email, username, password) VALUES ('Admin', 'admin@example.com', 'admin', 'secret')");
            Assert.Equal("/accounts/admin_option", Post("accounts/checklogin_admin", "tt1", "admin", "tt2", "secret"));
        }

        // Where a request without a login lands.
        private static string Anonymous(string path)
        {
            // A fresh client shares none of this test's cookies, so the request carries no login.
            return Landing(new HttpClient { BaseAddress = new Uri(Site.Url) }.GetAsync(path));
        }

        private MultipartFormDataContent Upload(byte[] bytes, string extension)
        {
            // The file goes in form field "uf" named after the word, and the gallery test later
            // finds it by the pattern _word.png.
            return new MultipartFormDataContent { { new ByteArrayContent(bytes), "uf", word + extension } };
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
            AdminLogIn();
            Post("news/save_news", "type", "Event", "detail", "Fair " + word, "date", "2026-12-01");
            Post("course/save_course", "name", "Chemistry " + word, "duration", "1 year", "eligibility_", "FSc");
            Post("scholarship/save_scholarship", "scholerShip", "Merit " + word, "marks", "80", "fees", "half");
            foreach (var cat in new[] { "News", "Course", "Scholarship" })
            {
                Assert.Contains(word, Search(cat, word));
                // Prefixing x gives a text that was never saved, so each category must answer with
                // an empty JSON array.
                Assert.Equal("[]", Search(cat, "x" + word));
            }
        }

        [Theory]
        [InlineData("course", "course", "Course", "name", "duration", "eligibility_")]
        [InlineData("news", "show_news", "News", "detail", "type", "date")]
        [InlineData("scholarship", "scholarship", "Scholarship", "scholerShip", "marks", "fees")]
        public void ItemIsAddedUpdatedAndDeletedThroughItsPages(string x, string list, string cat, string text, string other1, string other2)
        {
            AdminLogIn();
            Assert.Contains("save_" + x, Get(x + "/add_" + x));
            // The date string fills both other fields in every row. For course that gives name =
            // Old w…, duration = 2026-12-01 and eligibility_ = 2026-12-01; for news, type also
            // gets the date.
            Assert.Equal("/" + x + "/add_" + x, Post(x + "/save_" + x, text, "Old " + word, other1, "2026-12-01", other2, "2026-12-01"));
            string id = FoundId(cat);
            Assert.Contains("Old " + word, Get(x + "/update_" + x + "/" + id));
            Assert.Equal("/" + x + "/" + list, Post(x + "/conf_update_" + x, "Id", id, text, "New " + word, other1, "2026-12-01", other2, "2026-12-01"));
            Assert.Equal("/Home/Index", Anonymous(x + "/delete_" + list + "?id=" + id));
            Assert.Contains("New " + word, Get(x + "/" + list));
            Assert.Contains("New " + word, Search(cat, word));
            Assert.Equal("/" + x + "/" + list, Landing(client.GetAsync(x + "/delete_" + list + "?id=" + id)));
            Assert.DoesNotContain(word, Get(x + "/" + list));
            Assert.Equal("[]", Search(cat, word));
        }

        [Fact]
        public void HomeListsNewsAndDetailsShowsItsComments()
        {
            // Before login, posting news lands on the home page, and the word must not appear
            // there.
            Assert.Equal("/Home/Index", Post("Home/save_news", "type", "Event", "detail", "Fair " + word, "date", "2026-12-01"));
            Assert.DoesNotContain(word, Get("Home/Index"));
            UserLogIn();
            Assert.Equal("/Home/add_news", Post("Home/save_news", "type", "Event", "detail", "Fair " + word, "date", "2026-12-01"));
            Assert.Contains("Fair " + word, Get("Home/Index"));
            string id = FoundId("News");
            // The comment form sends its text as cmt and the news id as idP, then lands on that
            // news item's details page.
            Assert.Equal("/Home/details/" + id, Post("Home/save_comment", "cmt", "Nice " + word, "idP", id));
            Assert.Contains("Nice " + word, Get("Home/details/" + id));
        }

        [Fact]
        public void UserLogsInAndOut()
        {
            SignUp("a@b.c");
            Assert.Equal("/accounts/signUp", Post("accounts/save_signUp", "name", "Ann", "email", "e", "username", "", "password", ""));
            // A wrong password lands on the home page, not on post_news.
            Assert.Equal("/Home/Index", Post("Home/checklogin", "t1", word, "t2", "wrong"));
            Assert.DoesNotContain(word, Get("Home/Index"));
            Assert.Equal("/Home/post_news", Post("Home/checklogin", "t1", word, "t2", "pw"));
            Assert.Contains(word, Get("Home/Index"));
            Assert.DoesNotContain(word, Get("Home/logout"));
        }

        [Fact]
        public void AdminLogsIn()
        {
            AdminLogIn();
            Get("Home/logout");
            // After logout, a wrong admin password lands on the home page.
            Assert.Equal("/Home/Index", Post("accounts/checklogin_admin", "tt1", "admin", "tt2", "wrong"));
        }

        [Fact]
        public void UploadedImageShowsInTheGallery()
        {
            Assert.Equal("/Home/Index", Landing(client.PostAsync("Home/save_img", Upload(new byte[] { 1 }, ".png"))));
            UserLogIn();
            // The .txt extension alone, with the same one-byte body as the .png upload, must draw
            // a 400 once logged in.
            Assert.Equal(HttpStatusCode.BadRequest, client.PostAsync("Home/save_img", Upload(new byte[] { 1 }, ".txt")).Result.StatusCode);
            var uploads = new[] { Guid.NewGuid().ToByteArray(), Guid.NewGuid().ToByteArray() };
            foreach (var bytes in uploads)
                Assert.Equal("/Home/add_gellery", Landing(client.PostAsync("Home/save_img", Upload(bytes, ".png"))));
            // Collects the image paths in page order: img2/, word characters, an underscore, this
            // test's word and .png.
            var images = Regex.Matches(Get("Home/gellery"), "img2/\\w+_" + word + "\\.png").Cast<Match>().Select(m => m.Value).ToArray();
            // The comparison runs element by element, so the gallery must list both uploads in
            // upload order and serve back exactly the 16 bytes each one held.
            Assert.Equal(uploads, images.Select(i => client.GetByteArrayAsync(i).Result));
        }

        [Fact]
        public void UserIsUpdatedAndDeleted()
        {
            SignUp("old@b.c");
            AdminLogIn();
            // Because . stops at newlines and .* is greedy, this takes the last update_user/N on
            // the same line after the word.
            string id = Regex.Match(Get("accounts/users"), word + ".*update_user/(\\d+)").Groups[1].Value;
            Assert.Contains("old@b.c", Get("accounts/update_user/" + id));
            Assert.Equal("/accounts/users", Post("accounts/ConfUpdateUser", "Id", id, "username", word, "email", "new@b.c", "password", "pw"));
            Assert.Equal("/Home/Index", Anonymous("accounts/delete_user?id=" + id));
            // The users page must show the username and the new email separated by one space.
            Assert.Contains(word + " new@b.c", Get("accounts/users"));
            Assert.Equal("/accounts/users", Landing(client.GetAsync("accounts/delete_user?id=" + id)));
            Assert.DoesNotContain(word, Get("accounts/users"));
        }

        [Fact]
        public void PagesWithoutAModelOpen()
        {
            // This client never logs in. Since redirects are followed, a page that redirects to
            // another page answering 200 also passes.
            foreach (var page in new[] { "Home/scarch_page", "accounts/signUp", "Home/post_news", "Home/add_news", "Home/course", "Home/scholarShip",
                "Home/add_course", "Home/add_gellery", "accounts/admin_option", "Default1/Index" })
                Assert.Equal(HttpStatusCode.OK, client.GetAsync(page).Result.StatusCode);
        }
    }
}
