/*
 * Fetches every bank account through the bank accounts helper, using an empty CrmBankAccount as
 * the filter. The result is stored in BankAccounts only when restHelper.CheckRequest accepts the
 * response.
 */
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.crm;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace pl.com.lanvilia.merp.ui.controller.crm
{
    public class BankAccountsController
    {
        #region Constructor
        public BankAccountsController(IRestHelper restHelper, IBankAccountsHelper bankAccountsHelper)
        {
            this.restHelper = restHelper;
            this.bankAccountsHelper = bankAccountsHelper;

            // Starting with an empty list keeps BankAccounts non-null before the first fetch
            // succeeds.
            BankAccounts = new List<CrmBankAccount>();
        }
        #endregion

        #region Fields

        IRestHelper restHelper;
        IBankAccountsHelper bankAccountsHelper;

        private List<CrmBankAccount> bankAccounts;

        #endregion

        #region Param

        public List<CrmBankAccount> BankAccounts
        {
            get { return bankAccounts; }
            set { bankAccounts = value; }
        }

        #endregion

        #region Functions

        /// <summary>
        /// On a rejected response the previous list stays in place. Exceptions are not caught here,
        /// so they reach the caller.
        /// </summary>
        public void GetBankAccounts()
        {
            object response = bankAccountsHelper.GetBankAccounts(new CrmBankAccount());
            if (restHelper.CheckRequest<List<CrmBankAccount>>(response))
            {
                BankAccounts = response as List<CrmBankAccount>;
            }
        }

        #endregion

    }
}
