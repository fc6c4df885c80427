/*
 * Contract for opening a transaction and for closing one given the transaction it follows.
 */
using pl.com.lanvilia.merp.domain.model.core;

namespace pl.com.lanvilia.merp.ui.rest.core
{
    public interface ITransactionHelper
    {
        object BeginTransaction(CoreTransaction coreTransaction);
        object EndTransaction(CoreTransaction coreTransaction, CoreTransaction previousTransaction);
    }
}
