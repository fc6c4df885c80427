/*
 * Implements IInvoiceHelper as thin wrappers over IRestHelper.GetWithSession for invoices,
 * warehouse documents, their specifications and positions, and the currency and voivodeship lists.
 * Each method picks the entity type, a basic operation and the result type T, and passes its
 * payload through unchanged. The untyped result should be tested with CheckRequest. Only invoice
 * and warehouse document creation accept transactionGroup and previousTransaction, which go into
 * the request headers.
 */
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.helper;
using System.Collections.Generic;
using System.Windows;

namespace pl.com.lanvilia.merp.ui.rest.payments
{
    public class InvoiceRestHelper : IInvoiceHelper
    {
        IRestHelper restHelper { get; set; }
        public InvoiceRestHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        /// <summary>
        /// With NewRestHelper, a reply that carries a transaction group, or a commit result, comes
        /// back as a route or transaction envelope rather than a RegistryInvoice, so
        /// CheckRequest&lt;RegistryInvoice&gt; on it returns false.
        /// </summary>
        public object AddBlRegistryCreateInvoice(RegistryInvoice invoice, [System.Runtime.InteropServices.Optional] CoreTransaction transactionGroup, 
            [System.Runtime.InteropServices.Optional] CoreTransaction previousTransaction)
        {
            return restHelper.GetWithSession<RegistryInvoice>(invoice, registryEntityType.invoice, coreOperation.basic.createEntity, Helper.Server.Url, transactionGroup, previousTransaction);
        }
        public object ChangeBlRegistryChangeInvoice(RegistryInvoice invoice)
        {
            return restHelper.GetWithSession<RegistryInvoice>(invoice, registryEntityType.invoice, coreOperation.basic.changeEntity, Helper.Server.Url);
        }
        public object GetBlRegistryGiveMeInvoice(long? id)
        {
            return restHelper.GetWithSession<RegistryInvoice>(id, registryEntityType.invoice, coreOperation.basic.giveMeEntity, Helper.Server.Url);
        }

        public object DeleteBlRegistryRemoveInvoice(long? id)
        {
            return restHelper.GetWithSession<RegistryInvoice>(id, registryEntityType.invoice, coreOperation.basic.removeEntity, Helper.Server.Url);
        }
        /// <summary>
        /// Sends null as the payload inside the basic-mode wrapper. The list element type is named
        /// AlgebraicProduct, so NewRestHelper writes only a one-line log for this call.
        /// </summary>
        public object GetBlCoreHandleCurrency()
        {
            return restHelper.GetWithSession<List<coreCurrency.AlgebraicProduct>>(null, coreEntityType.currency, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }
        /// <summary>
        /// Same request shape as the currency call, for the voivodeship entity type.
        /// </summary>
        public object GetBlCoreGiveMeVoivodeships()
        {
            return restHelper.GetWithSession<List<coreVoivodeship.AlgebraicProduct>>(null, coreEntityType.voivodeship, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }
        public object AddBlRegistryCreateSpecification(WarehouseWarehouseDocumentSpecification specification)
        {
            return restHelper.GetWithSession<WarehouseWarehouseDocumentSpecification>(specification, warehouseEntityType.warehouseDocumentSpecification, coreOperation.basic.createEntity, Helper.Server.Url);
        }
        public object ChangeBlRegistrySpecification(WarehouseWarehouseDocumentSpecification specification)
        {
            return restHelper.GetWithSession<WarehouseWarehouseDocumentSpecification>(specification, warehouseEntityType.warehouseDocumentSpecification, coreOperation.basic.changeEntity, Helper.Server.Url);
        }
        public object ChangeBlRegistryChangeWarehouseDocument(WarehouseWarehouseDocument warehouseWarehouseDocument)
        {
            return restHelper.GetWithSession<WarehouseWarehouseDocument>(warehouseWarehouseDocument, warehouseEntityType.warehouseDocument, coreOperation.basic.changeEntity, Helper.Server.Url);
        }
        /// <summary>
        /// The id alone is the payload; under NewRestHelper, a removal reply yields an empty
        /// WarehouseWarehouseDocumentSpecification.
        /// </summary>
        public object DeleteRegistrySpecification(long? id)
        {
            return restHelper.GetWithSession<WarehouseWarehouseDocumentSpecification>(id, warehouseEntityType.warehouseDocumentSpecification, coreOperation.basic.removeEntity, Helper.Server.Url);
        }

        /// <summary>
        /// Forwards the optional transaction headers exactly as invoice creation does.
        /// </summary>
        public object AddBlWarehouseDocument(WarehouseWarehouseDocument document, [System.Runtime.InteropServices.Optional] CoreTransaction transactionGroup,
            [System.Runtime.InteropServices.Optional] CoreTransaction previousTransaction)
        {
            return restHelper.GetWithSession<WarehouseWarehouseDocument>(document, warehouseEntityType.warehouseDocument, coreOperation.basic.createEntity, Helper.Server.Url,transactionGroup,previousTransaction);
        }

        public object AddBlDocumentPosition(WarehouseWarehouseDocumentPosition documentPosition)
        {
            return restHelper.GetWithSession<WarehouseWarehouseDocumentPosition>(documentPosition, warehouseEntityType.warehouseDocumentPosition, coreOperation.basic.createEntity, Helper.Server.Url);

        }

    }
}
