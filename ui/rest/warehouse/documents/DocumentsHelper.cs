/*
 * Lists, creates, changes and removes warehouse documents, and removes document specifications,
 * through the shared REST helper against the configured server. Each method picks the entity type,
 * the basic operation and the result shape.
 */
using System.Collections.Generic;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.rest.warehouse.documents
{
    public class DocumentsHelper : IDocumentsHelper
    {
        public DocumentsHelper(IRestHelper restHelper)
        {
            this.restHelper = restHelper;
        }

        private IRestHelper restHelper { get; set; }

        public object GetBlRegistryGiveMeWarehouseDocuments(WarehouseWarehouseDocument document)
        {
            // The sample document is the message, and a list type argument asks for many
            // documents.
            return restHelper.GetWithSession<List<WarehouseWarehouseDocument>>(document, warehouseEntityType.warehouseDocument, coreOperation.basic.giveMeEntities, Helper.Server.Url);
        }

        public object AddBlRegistryCreateWarehouseDocument(WarehouseWarehouseDocument document)
        {
            return restHelper.GetWithSession<WarehouseWarehouseDocument>(document, warehouseEntityType.warehouseDocument, coreOperation.basic.createEntity, Helper.Server.Url);
        }

        public object ChangeBlRegistryChangeWarehouseDocument(WarehouseWarehouseDocument document)
        {
            return restHelper.GetWithSession<WarehouseWarehouseDocument>(document, warehouseEntityType.warehouseDocument, coreOperation.basic.changeEntity, Helper.Server.Url);
        }

        public object DeleteBlRegistryRemoveWarehouseDocument(long? id)
        {
            // Removals pass only the id, but the type argument still names the single document
            // type.
            return restHelper.GetWithSession<WarehouseWarehouseDocument>(id, warehouseEntityType.warehouseDocument, coreOperation.basic.removeEntity, Helper.Server.Url);
        }

        public object DeleteRegistrySpecification(long? id)
        {
            // Specifications have their own entity type, so removing one goes through that type
            // rather than the document type.
            return restHelper.GetWithSession<WarehouseWarehouseDocumentSpecification>(id, warehouseEntityType.warehouseDocumentSpecification, coreOperation.basic.removeEntity, Helper.Server.Url);
        }
    }
}
