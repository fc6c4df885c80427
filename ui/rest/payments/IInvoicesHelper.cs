/*
 * Contract for listing invoices by a sample and fetching one invoice by id.
 */
using pl.com.lanvilia.merp.domain.model.registry;

namespace pl.com.lanvilia.merp.ui.rest.payments
{
    public interface IInvoicesHelper
    {
        object GetBlRegistryGiveMeInvoices(RegistryInvoice registryInvoice);
        object GetInvoiceSll(long? id);
    }
}
