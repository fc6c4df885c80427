/*
 * Contract for adding and changing a single CRM bank account.
 */
using pl.com.lanvilia.merp.domain.model.crm;

namespace pl.com.lanvilia.merp.ui.rest.crm
{
    public interface IBankAccountHelper
    {
        object AddBankAccount(CrmBankAccount crmBankAccount);
        object ChangeBankAccount(CrmBankAccount crmBankAccount);
    }
}
