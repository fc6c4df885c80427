/*
 * Contract for invoice work: create, change, read and remove invoices, and create, change and
 * remove their specifications and warehouse documents.
 */
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.domain.model.warehouse;

namespace pl.com.lanvilia.merp.ui.rest.payments
{
    public interface IInvoiceHelper
    {
        /// <summary>
        /// Transaction arguments default to null. Only the invoice and warehouse document creating
        /// calls here take them.
        /// </summary>
        object AddBlRegistryCreateInvoice(RegistryInvoice invoice, CoreTransaction transactionGroup = null, CoreTransaction previousTransaction = null);
        object ChangeBlRegistryChangeInvoice(RegistryInvoice invoice);
        object GetBlRegistryGiveMeInvoice(long? id);
        object DeleteBlRegistryRemoveInvoice(long? id);
        object AddBlRegistryCreateSpecification(WarehouseWarehouseDocumentSpecification specification);
        object ChangeBlRegistrySpecification(WarehouseWarehouseDocumentSpecification specification);
        object ChangeBlRegistryChangeWarehouseDocument(WarehouseWarehouseDocument warehouseWarehouseDocument);
        object DeleteRegistrySpecification(long? id);
        object AddBlWarehouseDocument(WarehouseWarehouseDocument document, CoreTransaction transactionGroup = null, CoreTransaction previousTransaction = null);
    }
}
