/*
 * Declares void operations that fill a bank model or a bank account model.
 */
using CaldeTec.Web.Models.BankAccounts;

namespace CaldeTec.Web.Factories.Abstract
{
    public partial interface IBankAccountModelFactory
    {
        void PrepareBankModel(BankModel model);

        void PrepareBankAccountModel(BankAccountModel model);
    }
}
