/*
 * Opens and commits transaction groups through IRestHelper behind ITransactionHelper.
 * BeginTransaction is expected to come before EndTransaction for the same group.
 */
using pl.com.lanvilia.merp.domain.message.@is.rest.common;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.@is.rest.domain.message;

namespace pl.com.lanvilia.merp.ui.rest.core
{
    public class TransactionRestHelper : ITransactionHelper
    {
        public TransactionRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        public object BeginTransaction(CoreTransaction coreTransaction)
        {
            // No entity tag is sent, only the beginTransactionGroup operation; IsRestRoute is the
            // generic type argument.
            return restHelper.GetWithSession<IsRestRoute>(coreTransaction, null, coreOperation.beginTransactionGroup, Helper.Server.Url);
        }


        public object EndTransaction(CoreTransaction coreTransaction, CoreTransaction previousTransaction)
        {
            // The transaction is passed twice, as the request entity and as the transaction-group
            // argument after the URL. The prior transaction follows it, matching the extra
            // parameters of OnceRestHelper.GetCounter.
            return restHelper.GetWithSession<CoreTransaction>(coreTransaction, null, coreOperation.commitTransactionGroup, Helper.Server.Url, coreTransaction, previousTransaction);
        }
    }
}
