/*
 * Backs a window that adds, edits or shows one bank account. The WindowTypes value given at
 * construction decides what BankAccountDo does. Name, Number and SelectedCurrency read and write
 * straight through to the BankAccount object, so bound edits change that object in place. The
 * currency choices are loaded once from a new SessionController when the controller is built.
 */
using pl.com.lanvilia.merp.ui.helper;
using static pl.com.lanvilia.merp.ui.helper.Helper.Enum;
using pl.com.lanvilia.merp.domain.model.core;
using static pl.com.lanvilia.merp.domain.model.core.coreCurrency;
using pl.com.lanvilia.merp.domain.model.crm;
using pl.com.lanvilia.merp.ui.controller.audit;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.crm;
using pl.com.lanvilia.merp.ui.view.model.crm;
using System;
using System.Collections.Generic;
using System.Windows;

namespace pl.com.lanvilia.merp.ui.controller.crm
{
    public class BankAccountController
    {
        /// <summary>
        /// When bankAccount is null, the empty CrmBankAccount from the field initializer stays, as
        /// an Add window needs. Otherwise the caller's object is kept by reference, so edits
        /// through this controller change it too.
        /// </summary>
        public BankAccountController(WindowTypes windowType, IRestHelper restHelper, IBankAccountHelper bankAccountHelper, CrmBankAccount bankAccount = null)
        {
            this.restHelper = restHelper;
            this.bankAccountHelper = bankAccountHelper;
            this.windowType = windowType;

            var session = new SessionController();
            enumCurrencies = session.GetCurrencies();

            if (bankAccount != null)
                this.bankAccount = bankAccount;
        }

        #region Fields

        private WindowTypes windowType;
        private IRestHelper restHelper;
        private IBankAccountHelper bankAccountHelper;

        private CrmBankAccount bankAccount = new CrmBankAccount();
        private List<AlgebraicProduct> enumCurrencies = new List<AlgebraicProduct>();

        #endregion

        #region Parameters

        
        /// <summary>
        /// Replacing BankAccount redirects Name, Number and SelectedCurrency to the new object,
        /// because each of them reads BankAccount on every access.
        /// </summary>
        public CrmBankAccount BankAccount
        {
            get { return bankAccount; }
            set
            {
                bankAccount = value;
            }
        }

        public AlgebraicProduct SelectedCurrency
        {
            get
            {
                return BankAccount.currency;
            }
            set
            {
                BankAccount.currency = value;
            }
        }

        public List<AlgebraicProduct> EnumCurrencies
        {
            get { return enumCurrencies; }
            set
            {
                enumCurrencies = value;
            }
        }

       

        public string Name
        {
            get { return BankAccount.name; }
            set
            {
                BankAccount.name = value;
            }
        }

        public string Number
        {
            get { return BankAccount.number; }
            set
            {
                BankAccount.number = value;
            }
        }

        #endregion

        #region Functions

        public CrmBankAccount BankAccountOnce = null;
     

        /// <summary>
        /// Add sends the account to AddBankAccount and Edit sends it to ChangeBankAccount. In both
        /// cases the result is whether CheckRequest accepts the helper's response. View calls no
        /// helper and passes the local account itself to CheckRequest. Any other window type
        /// returns false.
        /// </summary>
        public bool BankAccountDo()
        {
            try
            {
                if (windowType == WindowTypes.Add)
                {
                    return restHelper.CheckRequest<CrmBankAccount>(bankAccountHelper.AddBankAccount(BankAccount));
                }
                else if (windowType == WindowTypes.Edit)
                {
                    return restHelper.CheckRequest<CrmBankAccount>(bankAccountHelper.ChangeBankAccount(BankAccount));
                }
                else if (windowType == WindowTypes.View)
                {
                    return restHelper.CheckRequest<CrmBankAccount>(BankAccount);
                }
                else
                    return false;
            }
            catch (Exception e)
            {
                // Failures are only logged to the console, so callers see the same false as a
                // rejected request.
                Console.WriteLine(e);
                return false;
            }
        }

      
        #endregion

    }
}
