/*
 * Declares the warehouse-document calls behind the documents views: fetch, create, change and
 * remove a document, and remove a specification by a nullable id, each returning an untyped
 * object.
 */
using pl.com.lanvilia.merp.domain.model.warehouse;

namespace pl.com.lanvilia.merp.ui.rest.warehouse.documents
{
    public interface IDocumentsHelper
    {
        object GetBlRegistryGiveMeWarehouseDocuments(WarehouseWarehouseDocument document);
        object AddBlRegistryCreateWarehouseDocument(WarehouseWarehouseDocument document);
        object ChangeBlRegistryChangeWarehouseDocument(WarehouseWarehouseDocument document);
        object DeleteBlRegistryRemoveWarehouseDocument(long? id);
        object DeleteRegistrySpecification(long? id);
    }
}
