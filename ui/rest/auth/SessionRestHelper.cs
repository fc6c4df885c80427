/*
 * Fetches the reference lists used during a session, behind ISessionHelper: units of measure, VAT
 * rates, payment forms, price kinds, currencies, assortment groups, warehouse document types,
 * invoice types and warehouse types. Each method takes an optional entity defaulting to null and
 * requests a list with giveMeEntities. It passes through IRestHelper.GetWithSession and returns
 * the result uncast as object. Several model types are AlgebraicProduct classes from different
 * namespaces, so aliases keep them apart.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.auth;
using pl.com.lanvilia.merp.domain.model.core;
using PaymentFormProduct = pl.com.lanvilia.merp.domain.model.core.corePaymentForm.AlgebraicProduct;
using PriceKindProduct = pl.com.lanvilia.merp.domain.model.core.corePriceKind.AlgebraicProduct;
using CurrencyProduct = pl.com.lanvilia.merp.domain.model.core.coreCurrency.AlgebraicProduct;
using UnitOfMeasureProduct = pl.com.lanvilia.merp.domain.model.core.coreUnitOfMeasure.AlgebraicProduct;
using VatRateProduct = pl.com.lanvilia.merp.domain.model.core.coreVatRate.AlgebraicProduct;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;
using WarehouseTypeProduct = pl.com.lanvilia.merp.domain.model.warehouse.warehouseWarehouseType.AlgebraicProduct;
using AssortmentGroupProduct = pl.com.lanvilia.merp.domain.model.warehouse.warehouseAssortmentGroup.AlgebraicProduct;
using pl.com.lanvilia.merp.domain.model.registry;

namespace pl.com.lanvilia.merp.ui.rest.auth
{
    public class SessionRestHelper : ISessionHelper
    {
        public SessionRestHelper(IRestHelper restHelper) { 
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        /// <summary>
        /// The first five lookups use coreEntityType tags; the later ones switch to warehouse and
        /// registry tags.
        /// </summary>
        public object GetUnitOfMeasures(UnitOfMeasureProduct unitOfMeasure = null)
        {
            return restHelper.GetWithSession<List<UnitOfMeasureProduct>>(unitOfMeasure, coreEntityType.unitOfMeasure, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }

        public object GetVatRates(VatRateProduct vatRate = null)
        {
            return restHelper.GetWithSession<List<VatRateProduct>>(vatRate, coreEntityType.vatRate, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }

        public object GetPaymentForms(PaymentFormProduct paymentForm = null)
        {
            return restHelper.GetWithSession<List<PaymentFormProduct>>(paymentForm, coreEntityType.paymentForm, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }

        public object GetPriceKinds(PriceKindProduct priceKind = null)
        {
            return restHelper.GetWithSession<List<PriceKindProduct>>(priceKind, coreEntityType.priceKind, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }

        public object GetCurrencies(CurrencyProduct currency = null)
        {
            return restHelper.GetWithSession<List<CurrencyProduct>>(currency, coreEntityType.currency, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }
        
        /// <summary>
        /// Assortment groups, document types and warehouse types are tagged with
        /// warehouseEntityType, not coreEntityType.
        /// </summary>
        public object GetAssortmentGroups(AssortmentGroupProduct assortmentGroup = null)
        {
            return restHelper.GetWithSession<List<AssortmentGroupProduct>>(assortmentGroup, warehouseEntityType.assortmentGroup, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }

        /// <summary>
        /// Despite the singular name, this requests a List&lt;WarehouseWarehouseDocumentType&gt;.
        /// </summary>
        public object GetWarehouseDocumentType(WarehouseWarehouseDocumentType documentType = null)
        {
            return restHelper.GetWithSession<List<WarehouseWarehouseDocumentType>>(documentType, warehouseEntityType.warehouseDocumentType, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }

        /// <summary>
        /// This is the only lookup here tagged with registryEntityType; it asks for a
        /// List&lt;RegistryInvoiceType&gt;.
        /// </summary>
        public object GetRegistryInvoiceType(RegistryInvoiceType invoiceType = null)
        {
            return restHelper.GetWithSession<List<RegistryInvoiceType>>(invoiceType, registryEntityType.invoiceType, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }
        public object GetWarehouseTypes(WarehouseTypeProduct warehouseType = null)
        {
            return restHelper.GetWithSession<List<WarehouseTypeProduct>>(warehouseType, warehouseEntityType.warehouseType, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }
    }
}
