/*
 * Keeps the list of assortment groups for a grid. The constructor loads the list once.
 * RefreshDataGrid reloads it, rebinds the grid and then has SessionController refresh its own
 * groups, so the order is fetch, bind, then session update.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.controller.audit;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.warehouse;

namespace pl.com.lanvilia.merp.ui.controller.warehouse
{
    /// <summary>
    ///     Lista grup towarów
    /// </summary>
    public class AssortmentsGroupController
    {
        private IRestHelper restHelper;
        private IAssortmentGroupHelper assortmentGroupHelper;
        private List<warehouseAssortmentGroup.AlgebraicProduct> assortmentGroups = new List<warehouseAssortmentGroup.AlgebraicProduct>();
        private warehouseAssortmentGroup.AlgebraicProduct selectedAssortmentGroup;

        public AssortmentsGroupController(IRestHelper restHelper, IAssortmentGroupHelper assortmentGroupHelper)
        {
            this.restHelper = restHelper;
            this.assortmentGroupHelper = assortmentGroupHelper;
            GetAssortmentGroups();
        }

        public List<warehouseAssortmentGroup.AlgebraicProduct> AssortmentGroups
        {
            get { return this.assortmentGroups; }
        }

        public warehouseAssortmentGroup.AlgebraicProduct SelectedAssortmentGroup
        {
            get { return this.selectedAssortmentGroup; }
            set { this.selectedAssortmentGroup = value; }
        }

        public bool GetAssortmentGroups()
        {
            try
            {
                // An empty example group requests all groups.
                var response = assortmentGroupHelper.GetAssortmentGroups(new warehouseAssortmentGroup.AlgebraicProduct());
                if (restHelper.CheckRequest<List<warehouseAssortmentGroup.AlgebraicProduct>>(response))
                {
                    // The list is replaced only on an accepted response; otherwise the previous
                    // list stays.
                    assortmentGroups = (List<warehouseAssortmentGroup.AlgebraicProduct>)response;
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
        }

        public void RefreshDataGrid(DataGrid dataGrid)
        {
            // The grid is rebound even when the reload fails, and it then shows the earlier list.
            GetAssortmentGroups();
            dataGrid.ItemsSource = assortmentGroups;
            // grupy w pamięci sesji (lista w oknie towaru)
            new SessionController().UpdateAssortmentGroups();
        }
    }
}
