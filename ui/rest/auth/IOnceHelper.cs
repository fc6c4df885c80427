/*
 * Contract for setting and reading one-time configuration: number definitions, counters, warehouse
 * document types, invoice types and warehouse types.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.domain.model.warehouse;
using NumberDefinitionProduct = pl.com.lanvilia.merp.domain.model.core.coreNumberDefinition.AlgebraicProduct;
using WarehouseTypeProduct = pl.com.lanvilia.merp.domain.model.warehouse.warehouseWarehouseType.AlgebraicProduct;

namespace pl.com.lanvilia.merp.ui.rest.auth
{
    public interface IOnceHelper
    {
        object SetNumberDefinition(NumberDefinitionProduct numberDefinition = null);
        /// <summary>
        /// This is the only member typed as a list rather than object; an omitted argument arrives
        /// as null.
        /// </summary>
        List<NumberDefinitionProduct> GetNumberDefinitions(NumberDefinitionProduct numberDefinition = null);
        object SetCounter(CoreCounter counter = null);
        object GetCounter(CoreCounter counter = null, CoreTransaction transactionGroup = null, CoreTransaction previousTransaction = null);
        object SetWarehouseDocumentType(WarehouseWarehouseDocumentType warehouseDocumentType);
        object SetInvoiceType(RegistryInvoiceType invoiceType);
        object SetWarehouseType(WarehouseTypeProduct warehouseType = null);
    }
}
