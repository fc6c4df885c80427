/*
 * Adds, edits or deletes one assortment group, chosen by the window type given at construction.
 * The constructor loads the existing group for any type other than Add. AssortmentGroupDo later
 * sends the create, change or delete request that matches that same type.
 */
using System;
using pl.com.lanvilia.merp.domain.model.warehouse;
using pl.com.lanvilia.merp.ui.helper;
using pl.com.lanvilia.merp.ui.rest;
using pl.com.lanvilia.merp.ui.rest.warehouse;

namespace pl.com.lanvilia.merp.ui.controller.warehouse
{
    /// <summary>
    ///     Dodawanie, edycja i usuwanie grupy towarów
    /// </summary>
    public class AssortmentGroupController
    {
        private IRestHelper restHelper;
        private IAssortmentGroupHelper assortmentGroupHelper;
        private Helper.Enum.WindowTypes windowType;
        private long? id;

        public AssortmentGroupController(IRestHelper restHelper, IAssortmentGroupHelper assortmentGroupHelper, Helper.Enum.WindowTypes windowType, long? id)
        {
            this.restHelper = restHelper;
            this.assortmentGroupHelper = assortmentGroupHelper;
            this.windowType = windowType;
            this.id = id;
            // The controller starts with an empty group, so the window has an object to bind even
            // when loading is skipped or fails.
            AssortmentGroup = new warehouseAssortmentGroup.AlgebraicProduct();
            try
            {
                if (windowType != Helper.Enum.WindowTypes.Add)
                {
                    var response = assortmentGroupHelper.GetAssortmentGroup(id);
                    // On a rejected response or an exception, the empty group is kept.
                    if (restHelper.CheckRequest<warehouseAssortmentGroup.AlgebraicProduct>(response))
                        AssortmentGroup = (warehouseAssortmentGroup.AlgebraicProduct)response;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        public warehouseAssortmentGroup.AlgebraicProduct AssortmentGroup { get; set; }

        public bool AssortmentGroupDo()
        {
            try
            {
                // Add and Edit send the bound AssortmentGroup, while Delete sends only the id
                // passed to the constructor.
                if (windowType == Helper.Enum.WindowTypes.Add)
                    return restHelper.CheckRequest<warehouseAssortmentGroup.AlgebraicProduct>(assortmentGroupHelper.AddAssortmentGroup(AssortmentGroup));
                else if (windowType == Helper.Enum.WindowTypes.Edit)
                    return restHelper.CheckRequest<warehouseAssortmentGroup.AlgebraicProduct>(assortmentGroupHelper.ChangeAssortmentGroup(AssortmentGroup));
                else if (windowType == Helper.Enum.WindowTypes.Delete)
                    return restHelper.CheckRequest<warehouseAssortmentGroup.AlgebraicProduct>(assortmentGroupHelper.DeleteAssortmentGroup(id));
                // Any other window type sends nothing and reports failure.
                return false;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }
        }
    }
}
