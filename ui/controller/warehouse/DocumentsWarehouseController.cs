/*
 * Loads warehouse documents and narrows them for a list view by warehouse, document kind and
 * current month. The constructor fetches the warehouses for the selector. FilterDocuments fetches
 * documents again for the selected warehouse and then filters the stored list in place, and
 * refreshGrid binds whatever the last fetch or filter left there. The filter options are plain
 * display strings that the code compares as literals, so changing a label means changing the
 * matching check too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using pl.com.lanvilia.merp.domain.model.warehouse;
using Helper = pl.com.lanvilia.merp.ui.helper.Helper;
using pl.com.lanvilia.merp.ui.rest.warehouse;
using pl.com.lanvilia.merp.ui.rest.warehouse.documents;

namespace pl.com.lanvilia.merp.ui.controller.warehouse
{
    /// <summary>
    ///     Lista dokumentów magazynowych wybranego magazynu, z filtrami rodzaju i okresu
    /// </summary>
    public class DocumentsWarehouseController
    {
        private IDocumentsHelper documentsHelper;
        private IWarehousesHelper warehousesHelper;
        private List<WarehouseWarehouse> warehouses = new List<WarehouseWarehouse>();
        private List<WarehouseWarehouseDocument> documents = new List<WarehouseWarehouseDocument>();

        //Filtry
        private List<string> documentKinds = new List<string> { "Wszystkie", "PZ", "WZ", "PW", "RW", "MM" };
        /// <summary>
        /// The second option is matched literally in FilterDocuments to switch on the month filter.
        /// </summary>
        private List<string> documentTime = new List<string> { "Wszystkie", "Bieżący miesiąc" };
        private string selectedDocumentKind = "Wszystkie";
        private string selectedDocumentTime = "Wszystkie";

        public DocumentsWarehouseController(IDocumentsHelper documentsHelper, IWarehousesHelper warehousesHelper)
        {
            this.documentsHelper = documentsHelper;
            this.warehousesHelper = warehousesHelper;
            // The as cast yields null for any other response type, and the empty list is then
            // kept.
            var response = warehousesHelper.GetBlWarehouseGiveMeWarehouses(new WarehouseWarehouse()) as List<WarehouseWarehouse>;
            if (response != null) warehouses = response;
        }

        #region Properties

        public List<WarehouseWarehouse> Warehouses
        {
            get { return this.warehouses; }
        }

        public WarehouseWarehouse SelectedWarehouse { get; set; }

        public List<WarehouseWarehouseDocument> Documents
        {
            get { return this.documents; }
        }

        public WarehouseWarehouseDocument SelectedDocument { get; set; }

        public List<string> DocumentKinds
        {
            get { return this.documentKinds; }
        }

        public string SelectedDocumentKind
        {
            get { return this.selectedDocumentKind; }
            set { this.selectedDocumentKind = value; }
        }

        public List<string> DocumentTime
        {
            get { return this.documentTime; }
        }

        public string SelectedDocumentTime
        {
            get { return this.selectedDocumentTime; }
            set { this.selectedDocumentTime = value; }
        }

        #endregion

        #region Functions

        public bool GetDocuments(WarehouseWarehouseDocument filter)
        {
            try
            {
                // A response that is not a document list counts as failure, and the previous
                // documents stay.
                var response = documentsHelper.GetBlRegistryGiveMeWarehouseDocuments(filter) as List<WarehouseWarehouseDocument>;
                if (response == null) return false;
                documents = response;
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
        }

        public void refreshGrid(DataGrid dataGrid)
        {
            dataGrid.ItemsSource = documents;
        }

        public void deleteDocument(long? id)
        {
            // The response of the delete call is not examined, and the stored list still holds the
            // document until the next fetch.
            documentsHelper.DeleteBlRegistryRemoveWarehouseDocument(id);
        }

        //Dokumenty wybranego magazynu wg rodzaju i okresu
        public List<WarehouseWarehouseDocument> FilterDocuments()
        {
            // With no selected warehouse, the filter has no source warehouse set. If the fetch
            // fails, the filters below run on the previous, possibly already filtered, list.
            GetDocuments(new WarehouseWarehouseDocument { sourceWarehouse = SelectedWarehouse == null ? null : new WarehouseWarehouse { id = SelectedWarehouse.id } });
            // Kind codes are compared case-insensitively, so a code "pz" passes the "PZ" option.
            // Documents with no type are dropped.
            if (selectedDocumentKind != null && selectedDocumentKind != "Wszystkie")
                documents = documents.Where(d => d.warehouseDocumentType != null && string.Equals(d.warehouseDocumentType.code, selectedDocumentKind, StringComparison.OrdinalIgnoreCase)).ToList();
            if (selectedDocumentTime == "Bieżący miesiąc")
                documents = documents.Where(d =>
                {
                    // Documents whose date does not convert are dropped. Month and year must both
                    // match the local clock, so a document from the same month a year earlier is
                    // excluded.
                    DateTime? date = Helper.NewDateTime.ToDateTime(d.date);
                    return date != null && date.Value.Month == DateTime.Now.Month && date.Value.Year == DateTime.Now.Year;
                }).ToList();
            // documents now holds the filtered list, so Documents and refreshGrid show it too.
            return documents;
        }

        #endregion
    }
}
