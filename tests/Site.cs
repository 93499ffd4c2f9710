/*
 * Copies the repository's src folder into a new temp directory, deletes the studentbook.db copied
 * with it, and runs the start script through bash with PORT and SITE pointing at that copy. The
 * constructor then polls the contact page once a second and returns on the first answer. Dispose
 * kills the script's process, waits for it, and removes the copy.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;

namespace project_ead.Tests
{
    // Starts a copy of the built site with ./start, on a port and a database of its own.
    public class Site : IDisposable
    {
        public const string Url = "http://127.0.0.1:18080/";
        public readonly string Root = Path.Combine(Path.GetTempPath(), "project_ead_" + Guid.NewGuid().ToString("N"));
        private readonly Process start;

        public Site()
        {
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
            Run("cp", "-r", Path.Combine(repo, "src"), Root);
            // Removes the database file that came over with src, so the copy does not run on that
            // file.
            File.Delete(Path.Combine(Root, "App_Data", "studentbook.db"));
            var info = new ProcessStartInfo("bash", Path.Combine(repo, "start")) { UseShellExecute = false };
            info.EnvironmentVariables["PORT"] = "18080";
            info.EnvironmentVariables["SITE"] = Root;
            start = Process.Start(info);
            using (var client = new HttpClient())
                for (int i = 0; ; i++)
                    try
                    {
                        // The loop makes up to 121 attempts: failures at i = 0 to 119 sleep one
                        // second and retry, and a failure at i = 120 tears the site down and
                        // rethrows.
                        client.GetStringAsync(Url + "Home/contact_us").Wait();
                        return;
                    }
                    catch (Exception) when (i < 120)
                    {
                        Thread.Sleep(1000);
                    }
                    catch (Exception)
                    {
                        Dispose();
                        throw;
                    }
        }

        public static void Run(string file, params string[] args)
        {
            // Blocks until the command exits. Each argument is wrapped in double quotes so a path
            // with spaces stays one argument.
            Process.Start(new ProcessStartInfo(file, string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false }).WaitForExit();
        }

        public void Dispose()
        {
            // The kill goes to the bash process by id, and the code waits for it to exit before
            // deleting the folder it served from.
            Run("kill", start.Id.ToString());
            start.WaitForExit();
            Run("rm", "-rf", Root);
        }
    }
}
