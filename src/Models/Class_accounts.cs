/*
 * Implements Interface_accounts over its own studentbookEntities2 context. Each write calls
 * SaveChanges at once, and lookups by id use First, which throws when no row matches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace project_ead.Models
{
    public class Class_accounts : Interface_accounts
    {
        studentbookEntities2 sbe = new studentbookEntities2();
        public void SaveSignUp(Account a)
        {
            sbe.Accounts.Add(a);
            sbe.SaveChanges();
        }
        public void deleteAccount(int id)
        {
            Account a = sbe.Accounts.First(x => x.Id == id);
            sbe.Accounts.Remove(a);
            sbe.SaveChanges();
        }
        public Account updateAccount(int id)
        {
            Account row = sbe.Accounts.First(x => x.Id == id);
            return row;
        }
        public void ConfUpdateAccount(Account row)
        {
            // The posted row is not tracked, so the stored one is reloaded by Id and only
            // username, email and password are copied onto it; name keeps its stored value.
            Account a = sbe.Accounts.First(x => x.Id == row.Id);
            a.username = row.username;
            a.email = row.email;
            a.password = row.password;
            sbe.SaveChanges();
        }
        public List<Account> getAccount()
        {
            List<Account> li = sbe.Accounts.ToList();
            return li;
        }
    }
}
