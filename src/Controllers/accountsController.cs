/*
 * Lets admins list, edit and delete user accounts through the injected Interface_accounts, and
 * lets anyone sign up, check a username or attempt an admin login. The AdminLogin filter on the
 * management actions sends requests without Session["login_admin"] to /Home/Index.
 * checklogin_admin is what sets that key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using project_ead.Models;

namespace project_ead.Controllers
{
    public class accountsController : Controller
    {
        private Interface_accounts obj;
        public accountsController(Interface_accounts objj) 
        {
            obj = objj;
        }
        
        
        /// <summary>
        /// Used only by check_accounts and checklogin_admin, and disposed with the controller.
        /// </summary>
        studentbookEntities2 sbe = new studentbookEntities2();
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                sbe.Dispose();
            }
            base.Dispose(disposing);
        }
        [AdminLogin]
        public ActionResult users()
        {

            return View(obj.getAccount());

        }

        [AdminLogin]
        public ActionResult update_user(int id)
        {
            Account row = obj.updateAccount(id);
            return View(row);
        }

        [AdminLogin]
        public ActionResult ConfUpdateUser(Account row)
        {
            obj.ConfUpdateAccount(row);
            // Relative redirect, which the browser resolves to /accounts/users.
            return Redirect("users");
        }

        [AdminLogin]
        public ActionResult delete_user(int id)
        {
            obj.deleteAccount(id);
            return Redirect("users");
        }
        public ActionResult signUp()
        {
            return View();
        }
        public JsonResult check_accounts(string u_name)
        {
            bool flag = false;
            // flag ends true when at least one account has exactly this username, so a taken name
            // such as "amy" returns true and a free name returns false.
            List<Account> li = (from x in sbe.Accounts where x.username == u_name select x).ToList();
            foreach (Account i in li)
            {
                flag = true;
                break;
            }
            return Json(flag, JsonRequestBehavior.AllowGet);

        }
        public ActionResult save_signUp(Account a)
        {
           obj.SaveSignUp(a);
            return Redirect("signUp");
        }
        

        public ActionResult admin_option()
        {
            return View();
        }
        [HttpPost]
        public ActionResult checklogin_admin()
        {
            string username = Request["tt1"];
            string password = Request["tt2"];
            List<AdminTable> li = sbe.AdminTables.ToList();
            foreach (AdminTable a in li)
            {
                // Case-sensitive comparison against every admin row; the first match stores the
                // username and goes to admin_option.
                if (a.username.Equals(username) && a.password.Equals(password))
                {
                    Session["login_admin"] = username;
                    return Redirect("admin_option");

                }
            }
            // Reached when no admin matched, sending the request back to the home page.
            return Redirect("/Home/Index");
        }
    }
}
