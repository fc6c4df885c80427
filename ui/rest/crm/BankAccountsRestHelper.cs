/*
 * Lists and removes bank accounts behind IBankAccountsHelper, separate from the single-record
 * helper, using GetWithSession under the bankAccount tag.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;

namespace pl.com.lanvilia.merp.ui.rest.crm
{
    public class BankAccountsRestHelper : IBankAccountsHelper
    {
        public BankAccountsRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        /// <summary>
        /// The passed CrmBankAccount is sent as the request entity for a List&lt;CrmBankAccount&gt;
        /// result.
        /// </summary>
        public object GetBankAccounts(CrmBankAccount crmBankAccount)
        {
            return restHelper.GetWithSession<List<CrmBankAccount>>(crmBankAccount, crmEntityType.bankAccount, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }

        /// <summary>
        /// Removal sends only the id, with removeEntity, and names CrmBankAccount as the result
        /// type.
        /// </summary>
        public object DeleteBankAccount(long? id)
        {
            return restHelper.GetWithSession<CrmBankAccount>(id, crmEntityType.bankAccount, coreOperation.basic.removeEntity, Helper.Server.Url);
        }
    }
}
