/*
 * Contract for listing bank accounts that match a sample account.
 */
using pl.com.lanvilia.merp.domain.model.crm;

namespace pl.com.lanvilia.merp.ui.rest.crm
{
    public interface IBankAccountsHelper
    {
        object GetBankAccounts(CrmBankAccount crmBankAccount);
    }
}
