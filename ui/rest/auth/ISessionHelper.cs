/*
 * Contract for fetching dictionaries used across the session: units, VAT rates, payment forms,
 * price kinds, currencies, assortment groups, document types, invoice types and warehouse types.
 */
using pl.com.lanvilia.merp.domain.model.registry;
using pl.com.lanvilia.merp.domain.model.warehouse;
using PaymentFormProduct = pl.com.lanvilia.merp.domain.model.core.corePaymentForm.AlgebraicProduct;
using PriceKindProduct = pl.com.lanvilia.merp.domain.model.core.corePriceKind.AlgebraicProduct;
using CurrencyProduct = pl.com.lanvilia.merp.domain.model.core.coreCurrency.AlgebraicProduct;
using UnitOfMeasureProduct = pl.com.lanvilia.merp.domain.model.core.coreUnitOfMeasure.AlgebraicProduct;
using VatRateProduct = pl.com.lanvilia.merp.domain.model.core.coreVatRate.AlgebraicProduct;
using WarehouseTypeProduct = pl.com.lanvilia.merp.domain.model.warehouse.warehouseWarehouseType.AlgebraicProduct;
using AssortmentGroupProduct = pl.com.lanvilia.merp.domain.model.warehouse.warehouseAssortmentGroup.AlgebraicProduct;

namespace pl.com.lanvilia.merp.ui.rest.auth
{
    public interface ISessionHelper
    {
        /// <summary>
        /// Every parameter defaults to null, so callers can ask without a sample; results come back
        /// untyped as object.
        /// </summary>
        object GetUnitOfMeasures(UnitOfMeasureProduct unitOfMeasure = null);
        object GetVatRates(VatRateProduct vatRate = null);
        object GetPaymentForms(PaymentFormProduct paymentForm = null);
        object GetPriceKinds(PriceKindProduct priceKind = null);
        object GetCurrencies(CurrencyProduct currency = null);
        object GetAssortmentGroups(AssortmentGroupProduct assortmentGroup = null);
        object GetWarehouseDocumentType(WarehouseWarehouseDocumentType documentType = null);
        object GetRegistryInvoiceType(RegistryInvoiceType invoiceType = null);
        object GetWarehouseTypes(WarehouseTypeProduct warehouseType = null);
    }
}
