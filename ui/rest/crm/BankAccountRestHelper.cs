/*
 * Handles single bank-account records behind IBankAccountHelper: create, change and fetch by id.
 * Each is one GetWithSession call under the bankAccount tag, and the result is returned as object.
 */
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;

namespace pl.com.lanvilia.merp.ui.rest.crm
{
    public class BankAccountRestHelper : IBankAccountHelper
    {
        public BankAccountRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        /// <summary>
        /// Create and change send the whole CrmBankAccount; only the operation tag differs,
        /// createEntity versus changeEntity.
        /// </summary>
        public object AddBankAccount(CrmBankAccount crmBankAccount)
        {
            return restHelper.GetWithSession<CrmBankAccount>(crmBankAccount, crmEntityType.bankAccount, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        public object ChangeBankAccount(CrmBankAccount crmBankAccount)
        {
            return restHelper.GetWithSession<CrmBankAccount>(crmBankAccount, crmEntityType.bankAccount, coreOperation.basic.changeEntity, Helper.Server.Url);
        }

        /// <summary>
        /// Only the nullable id is sent here, with giveMeEntity; a null id is forwarded unchecked.
        /// </summary>
        public object GetBankAccount(long? id)
        {
            return restHelper.GetWithSession<CrmBankAccount>(id, crmEntityType.bankAccount, coreOperation.basic.giveMeEntity, Helper.Server.Url);
        }
    }
}
