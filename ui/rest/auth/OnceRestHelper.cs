/*
 * Sends one-time setup records to the server through IRestHelper behind IOnceHelper: number
 * definitions, counters, warehouse document types, invoice types, warehouse types and locations.
 * Most setters use createEntity with an optional argument that defaults to null, so a bare call
 * sends a null entity. The two readers use giveMeEntities and return list results.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.auth;
using pl.com.lanvilia.merp.domain.model.core;
using NumberDefinitionProduct = pl.com.lanvilia.merp.domain.model.core.coreNumberDefinition.AlgebraicProduct;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.domain.model.warehouse;
using WarehouseTypeProduct = pl.com.lanvilia.merp.domain.model.warehouse.warehouseWarehouseType.AlgebraicProduct;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;

namespace pl.com.lanvilia.merp.ui.rest.auth
{
    public class OnceRestHelper : IOnceHelper {
        public OnceRestHelper(IRestHelper restHelper) { 
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        /// <summary>
        /// With the default argument, the request carries null as its entity.
        /// </summary>
        public object SetNumberDefinition(NumberDefinitionProduct numberDefinition = null)
        {
            return restHelper.GetWithSession<NumberDefinitionProduct>(numberDefinition, coreEntityType.numberDefinition, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        /// <summary>
        /// The as-cast yields null instead of throwing when the result is not a
        /// List&lt;NumberDefinitionProduct&gt;, so callers must check for null. The other methods
        /// return the raw object unconverted.
        /// </summary>
        public List<NumberDefinitionProduct> GetNumberDefinitions(NumberDefinitionProduct numberDefinition = null)
        {
            return restHelper.GetWithSession<List<NumberDefinitionProduct>>(numberDefinition, coreEntityType.numberDefinition, coreOperation.basic.giveMeEntities, Helper.Server.Url) as List<NumberDefinitionProduct>;
        }

        public object SetCounter(CoreCounter counter = null)
        {
            return restHelper.GetWithSession<CoreCounter>(counter, coreEntityType.counter, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        /// <summary>
        /// This is the only method here that passes two extra transaction arguments after the URL.
        /// Both default to null, so a call without them matches CounterRestHelper.GetCounter.
        /// </summary>
        public object GetCounter(CoreCounter counter = null, CoreTransaction transactionGroup = null, CoreTransaction previousTransaction = null)
        {
            return restHelper.GetWithSession<List<CoreCounter>>(counter, coreEntityType.counter, coreOperation.basic.giveMeEntities, Helper.Server.Url, transactionGroup, previousTransaction);
        }

        /// <summary>
        /// No default here, so the caller must supply the document type. SetInvoiceType follows the
        /// same rule.
        /// </summary>
        public object SetWarehouseDocumentType(WarehouseWarehouseDocumentType warehouseDocumentType)
        {
            return restHelper.GetWithSession<WarehouseWarehouseDocumentType>(warehouseDocumentType, warehouseEntityType.warehouseDocumentType, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        public object SetInvoiceType(RegistryInvoiceType invoiceType)
        {
            return restHelper.GetWithSession<RegistryInvoiceType>(invoiceType, registryEntityType.invoiceType, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        public object SetWarehouseType(WarehouseTypeProduct warehouseType = null)
        {
            return restHelper.GetWithSession<WarehouseTypeProduct>(warehouseType, warehouseEntityType.warehouseType, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        public object SetLocation(CoreLocation location = null)
        {
            return restHelper.GetWithSession<CoreLocation>(location, coreEntityType.location, coreOperation.basic.createEntity, Helper.Server.Url);
        }
    }
}
