/*
 * Account operations that controllers get from Ninject; updateAccount only loads a row, and
 * ConfUpdateAccount writes one back.
 */
using System.Collections.Generic;
using System.Web;

namespace project_ead.Models
{
    public interface Interface_accounts
    {
        void SaveSignUp(Account a);
        List<Account> getAccount();
        void deleteAccount(int id);
        Account updateAccount(int id);
        void ConfUpdateAccount(Account row);
    }
}
